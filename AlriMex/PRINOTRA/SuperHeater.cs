/*
 * Sizes and rates a superheater tube bank set in a gas duct, using the steam, gas, combustion and
 * heat-transfer objects the caller passes in. The constructor runs Initialize, which picks
 * pitches, design mass velocities and steam velocity and then derives tubes across the width, duct
 * width, tube length and duct length. RunInitial then works out free gas area, actual gas mass
 * velocity, heat load, property temperatures, the overall coefficient from HT, rows deep, and a
 * rated performance with draft loss and tube-side pressure drop. Run repeats the rating but leaves
 * the duct size and the row count as they are, so a caller can change passes, rows or geometry
 * through the public members and call it again. All steps share the public fields, so call order
 * matters: HTC needs GasMassVelocityActual from GetGMV, HSACalculated needs HT.Uo from HTC, and
 * Performance needs the area from HSARedesign.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
    public class SuperHeater
    {
        private InputData Input;
        private Gas gas;
        private HeatTransfer HT;
        private Steam Stm;
        private Combustion Comb;


        /// <summary>
        /// st sets the spacing of tubes across the duct width in GetDuctWidth and enters HTC as st
        /// / TubeOD; sl sets Height and the per-tube extra length in the bare-tube area and
        /// pressure-drop formulas.
        /// </summary>
        public double st;
        public double sl;
        public double tubeid;
        public double tubeod;
        public double tubethk;

        /// <summary>
        /// Design gas mass velocity chosen by tube type in Initialize; only the first free gas area
        /// estimate uses it.
        /// </summary>
        public double GasMassVelocity;
        /// <summary>
        /// Gas mass velocity from the free gas area that FGA computes from geometry; HTC and the
        /// gilled-tube Reynolds number use this value.
        /// </summary>
        public double GasMassVelocityActual;
        public double SteamMassVelocity;
        public double SteamVelocity;

        public double TubeCrossSection;
        public double TubeCrossSectionRequired;
        public double FreeGasArea;

        public double ductwidth;
        public double ductlength;

        public double tubelength;

        public double Height;

        public int nooftubeswide;
        public int NoOfSteamPassesTotal;
        /// <summary>
        /// Counter and parallel pass counts weight the two effectiveness values in Performance, and
        /// their sum becomes NoOfSteamPassesTotal.
        /// </summary>
        public int noofsteampassescounter;
        public int noofsteampassesparallel;
        public int nooftubeswideperpass;
        public int noofgaspasses = 1;
        public int noofrowsdeep;

        public double AvgGasTemp;
        public double FilmTemp;
        public double TubeConductivity;
        public double HeatLoad;
        public double HeatingSurfaceArea;
        public double heatingsurfaceareaprovided;
        public double SteamOutletTempActual;
        public double AvgSteamTemp;
        public double PressureDrop;
        public double DraftLoss;
        public double GasOutletTemp;
        public double GasOutletTempActual;

        public double De;
        public double Ree;

        public int NdApproximate;
        public string pitchtype;
        /// <summary>
        /// Zero means HSARedesign has not produced an area yet, and Performance then falls back to
        /// heatingsurfaceareaprovided.
        /// </summary>
        public double HSARedesigned = 0;

        public SuperHeater(InputData Input,Gas gas,HeatTransfer HT,Steam Stm,Combustion Comb)
        {
            Console.WriteLine("**********  SuperHeater ******************");
            this.Input = Input;
            this.gas = gas;
            this.HT = HT;
            this.Stm = Stm;
            this.Comb = Comb;
            // Initialize must run first because it sets the tube count, duct width and tube length
            // that RunInitial starts from.
            Initialize();
            RunInitial();
        }

        /// <summary>
        /// Full pass: it recomputes duct width and length from the current tube count and sizes the
        /// rows deep with HSACalculated, which needs HT.Uo from the HTC call just before it.
        /// </summary>
        public void RunInitial()
        {
            GetDuctWidth();
            GetDuctLength();
            FGA();
            GetGMV();
            GetHeatLoad();
            GasProperties();
            HTC();
            HSACalculated();
            HSARedesign();
            Performance();
            GetDraftLoss();
            GetTubeSidePressureDrop();
        }

        /// <summary>
        /// GetTubesPerPass is used here in place of GetDuctWidth, so changing pass counts only
        /// redistributes tubes and the duct keeps its width; the row count from the last
        /// HSACalculated stays in force.
        /// </summary>
        public void Run()
        {
            GetTubesPerPass();
            FGA();
            GetGMV();
            GetHeatLoad();
            GasProperties();
            HTC();
            HSARedesign();
            Performance();
            GetDraftLoss();
            GetTubeSidePressureDrop();
        }

        public void Initialize()
        {
            Console.WriteLine("Input.EconomiserType=" + Input.EconomiserType);
            // The type text is trimmed and uppercased before each comparison, so case and
            // surrounding spaces do not matter. Any text other than the two fin types gets the
            // defaults below; in FGA, GetTubeLength and HTC, any text other than BARE TUBE or
            // FINNED TUBE takes the gilled-tube branch.
            if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                st = 108;
                sl = 150;
                GasMassVelocity = 21000;
            }
            else if (Input.EconomiserType.Trim().ToUpper() == "GILLED TUBE")
            {
                st = 152;
                sl = 150;
                GasMassVelocity = 21000;
            }
            else
            {
                st = 100;
                sl = 150;
                GasMassVelocity = 17000;
            }
            TubeConductivity = 38;
            pitchtype = "INLINE";
            NoOfSteamPassesTotal = 1;
            // One counter pass and no parallel pass give NoOfSteamPassesTotal = 1, and Performance
            // then uses the counterflow effectiveness alone.
            NoOfSteamPassesCounter = 1;
            NoOfSteamPassesParallel = 0;
            // Steam velocity steps down as pressure rises; for example a pressure of 40 falls in
            // the second band and gives 32.
            if (Input.StmPressure < 30)
                SteamVelocity = 35;
            else if (Input.StmPressure < 50)
                SteamVelocity = 32;
            else if (Input.StmPressure < 70)
                SteamVelocity = 28;
            else if (Input.StmPressure < 105)
                SteamVelocity = 20;
            else
                SteamVelocity = 15;
            // GetSteamMassVelocity also calls Stm.Properties at the steam outlet conditions, which
            // leaves the superheated enthalpy in Stm for GetHeatLoad.
            GetSteamMassVelocity();
            if (Input.FinTubeOD.ToString() == "" || Input.FinTubeOD == 0)
                TubeOD = 50.8;
            else
                TubeOD = Input.FinTubeOD;
            TubeThk = 3.66;
            // With the default 50.8 OD and 3.66 wall, the bore is 50.8 - 7.32 = 43.48 and
            // TubeCrossSection is about 0.7854 × 1890.5 ≈ 1484.8.
            tubeid = TubeOD - 2 * TubeThk;
            TubeCrossSection = 3.1416 / 4 * Math.Pow(tubeid, 2);
            TubeCrossSectionRequired = Input.StmCapacity / SteamMassVelocity;
            // The factor 1000000 puts the required flow area in TubeCrossSection's units, and
            // truncating then adding one always rounds up. A required area of 0.01 gives 10000 /
            // 1484.8 = 6.73, so 7 tubes; an exact whole ratio still gets one extra tube.
            NoOfTubesWidePerPass = NoOfTubesWide = (int)(TubeCrossSectionRequired * 1000000 / TubeCrossSection) + 1;
            Console.WriteLine("nooftubeswide=" + NoOfTubesWide);
            GetDuctWidth();
            // This first estimate is flow over design mass velocity; FGA later replaces it with a
            // geometric area, after which GetGMV scales by 1000000.
            FreeGasArea = Input.GasFlow / GasMassVelocity;
            // GetTubeLength needs DuctWidth and FreeGasArea from the two lines above, and
            // GetDuctLength then needs the tube length.
            GetTubeLength();
            GetDuctLength();
            Console.WriteLine("nw,nwperpass,fga,dw,dl,tl=" + NoOfTubesWide + "-" + NoOfTubesWidePerPass + "-" + FreeGasArea + "-" + DuctWidth + "-" + ductlength + "-" + TubeLength);
        }

        public void GetSteamMassVelocity()
        {
            // The saturated density is read before Stm.Properties runs, so it comes from whatever
            // state Stm already holds; only the superheated density reflects StmPressure and
            // StmTemp.
            double SatDen = Stm.SatDensity;
            Stm.Properties(Input.StmPressure, Input.StmTemp);
            double superden = Stm.SuperDensity;
            double SteamAvgDensity = (SatDen + superden) / 2;
            // The factor 3600 turns the per-second velocity into an hourly mass velocity; for
            // example an average density of 10 at 32 gives 10 × 32 × 3600 = 1,152,000.
            SteamMassVelocity = SteamAvgDensity * SteamVelocity * 3600;
            Console.WriteLine("SteamAvgDensity,SteamMassVelocity=" + SteamAvgDensity + "-" + SteamMassVelocity);
        }

        void GetHeatLoad()
        {
            // The heat picked up by the steam is capacity times the enthalpy rise from saturation
            // to the outlet state held in Stm.
            HeatLoad = Input.StmCapacity * (Stm.SuperEnthalpy - Stm.SatEnthalpy);
            // A first gas outlet estimate using the fixed factor 0.26 in place of gas properties;
            // for example a load of 1,000,000, flow 20,000 and inlet 600 give 600 - 1,000,000 /
            // 5,200 ≈ 407.7. Performance later replaces HeatLoad with a rated value.
            GasOutletTemp = Input.GasInletTemp - HeatLoad / (Input.GasFlow * 0.26);
            Console.WriteLine("Input.GasInletTemp,Input.GasFlow=" + Input.GasInletTemp + "-" + Input.GasFlow);
            Console.WriteLine("stm HeatLoad,GasOutletTemp init=" + HeatLoad + "-" + GasOutletTemp);
        }

        public void GasProperties()
        {
            AvgGasTemp = (Input.GasInletTemp + GasOutletTemp) / 2;
            AvgSteamTemp = (Input.StmTemp + Stm.SatTemp) / 2;
            // Film temperature is the mean of the two stream averages; for example gas 600/400 and
            // steam 450/250 give 500, 350 and a film temperature of 425.
            FilmTemp = (AvgGasTemp + AvgSteamTemp) / 2;
            gas.Properties(AvgGasTemp);
        }

        public void HTC()
        {
            Console.WriteLine("++++++++++++++ HTC SuperHeater +++++++++++++++++++");
            double reynolds, prandtl;
            double steamConductivity = 0, steamRe = 0, steamPr = 0;
            double std, sld;

            Console.WriteLine("\tHeatLoad,Input.GasFlow,gas.SpHeat,Input.GasInletTemp,GasOutletTemp,Input.RadiationLoss" + HeatLoad + "-" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + GasOutletTemp + "-" + Input.RadiationLoss);
            // The steam Prandtl number uses the unscaled conductivity, while the conductivity
            // handed to HT below is multiplied by 3600.
            steamPr = Stm.AvgSpHeat * Stm.SuperDynViscosity / Stm.SuperConductivity;
            // Flow area of one pass only, so the steam mass velocity and Reynolds number grow as
            // more steam passes split the same tube count.
            double TotalArea = 3.1416 / 4 * Math.Pow(TubeOD - 2 * TubeThk, 2) * NoOfTubesWidePerPass;
            double TotalSteamMassVelocity = Input.StmCapacity / TotalArea * 1000000;
            steamRe = TotalSteamMassVelocity / 3600 * (TubeOD - 2 * TubeThk) / 1000 / Stm.SuperDynViscosity;
            steamConductivity = Stm.SuperConductivity * 3600;
            Console.WriteLine("stm AvgSpHeat,superdynvis,cond,AvgSteamTemp,Input.StmPressure=" + Stm.AvgSpHeat
                + "-" + Stm.SuperDynViscosity
                + "-" + Stm.SuperConductivity
                + "-" + AvgSteamTemp + "-" + Input.StmPressure);
            Console.WriteLine("Pri,Rei,ki,dmu=" + steamPr + "-" + steamRe + "-" + steamConductivity + "-" + Stm.SuperDynViscosity);
            // Bare tubes take gas properties at film temperature and the other types at the
            // average gas temperature; gas.Properties overwrites the shared gas state each time.
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                gas.Properties(FilmTemp);
            else
                gas.Properties(AvgGasTemp);
            prandtl = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;
            // GetGMV must have run first, or this Reynolds number uses a stale or zero mass
            // velocity.
            reynolds = GasMassVelocityActual / 3600 * (TubeOD / 1000) / gas.DynViscosity;
            Console.WriteLine("re,pr,cp,dmu,k,rho" + reynolds + "-" + prandtl + "-" + gas.SpHeat + "-" + gas.DynViscosity + "-" + gas.Conductivity + "-" + FreeGasArea + "-" + gas.Density);
            std = st / TubeOD;
            sld = sl / TubeOD;
            Console.WriteLine("std,sld=" + std + "-" + sld);
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                HT.HTC(TubeOD, TubeThk, std, sld, steamConductivity, steamRe, steamPr, Input.InsideFoulingWG, gas.Conductivity, reynolds, prandtl, Input.OutsideFoulingWG, TubeConductivity, Comb.CO2ByVol / 100, Comb.H2OByVol / 100, AvgGasTemp, AvgSteamTemp, GasMassVelocityActual, gas.Density, Stm.SuperDensity, TotalSteamMassVelocity, PitchType, "ECONOMISER");
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                // The finned-tube correlation needs an estimated row count, so NdApproximate is
                // refreshed just before the call.
                GetApproximateNd();
                HT.HTCFinTube(TubeOD, TubeThk, std, sld, steamConductivity, steamRe, steamPr, Input.InsideFoulingWG, gas.Conductivity, reynolds, prandtl, Input.OutsideFoulingWG, TubeConductivity, Comb.CO2ByVol / 100, Comb.H2OByVol / 100, AvgGasTemp, AvgSteamTemp, PitchType, "ECONOMISER", gas.DynViscosity, TubeLength, NoOfTubesWide, gas.SpHeat, gas.Density, NdApproximate, Stm.SuperDensity, TotalSteamMassVelocity, GasOutletTemp);
            }
            else
            {
                // Sets De, which the gilled-tube call takes in place of the tube OD.
                GetGillEquivalentValues();
                HT.HTCGillTube(TubeOD, TubeThk, std, sld, steamConductivity, steamRe, steamPr, Input.InsideFoulingWG, gas.Conductivity, reynolds, prandtl, Input.OutsideFoulingWG, TubeConductivity, Comb.CO2ByVol / 100, Comb.H2OByVol / 100, AvgGasTemp, AvgSteamTemp, PitchType, "ECONOMISER", gas.DynViscosity, TubeLength, NoOfTubesWide, gas.SpHeat, De, GasMassVelocityActual, gas.NormalDensity, Stm.SuperDensity, TotalSteamMassVelocity);
            }
            Console.WriteLine(TubeOD + "-" + TubeThk + "-" + std + "-" + sld + "-" + steamConductivity + "-" + steamRe + "-" + steamPr + "-" + Input.InsideFoulingWG + "-" + gas.Conductivity + "-" + reynolds + "-" + prandtl + "-" + Input.OutsideFoulingWG + "-" + TubeConductivity + "-" + Comb.CO2ByVol / 100 + "-" + Comb.H2OByVol / 100 + "-" + AvgGasTemp + "--" + PitchType + "-BOILERBANK");
            // Restores average-temperature gas properties so later steps, such as Performance's
            // use of gas.SpHeat, do not see film-temperature values left by the bare-tube branch.
            gas.Properties(AvgGasTemp);
            Console.WriteLine("sec pass uo=" + HT.Uo);
        }

        void GetGillEquivalentValues()
        {
            double finDiaSq, rootDiaSq;
            // Difference of squared diameters between the fin tip circle and the fin root.
            finDiaSq = Math.Pow(Input.FinRootOD + 2 * Input.FinHeight, 2) - Math.Pow(Input.FinRootOD, 2);
            rootDiaSq = Math.Pow(Input.FinRootOD, 2);
            // Equivalent diameter is the square root of fin volume per unit length plus root area
            // in squared-diameter form; for example root 50, height 15, fin density 200 and
            // thickness 2 give sqrt(0.2 × 2 × 3900 + 2500) = sqrt(4060) ≈ 63.7.
            De = Math.Pow(((Input.FinDensity / 1000) * Input.FinThk * finDiaSq) + rootDiaSq, 0.5);
            // Ree uses the same mass velocity as the main gas Reynolds number but with De as the
            // length; it is stored and logged only.
            Ree = (GasMassVelocityActual / 3600) * (De / 1000) / gas.DynViscosity;
            Console.WriteLine("De,Ree=" + De + "-" + Ree);
        }

        void GetApproximateNd()
        {
            double GasTemp, SteamTemp;
            double LmtdApproximate;
            double HSA;
            double HSAPerRow;
            // Terminal differences for counterflow: gas inlet against steam outlet, and gas outlet
            // against saturation.
            GasTemp = Input.GasInletTemp - Input.StmTemp;
            SteamTemp = GasOutletTemp - Stm.SatTemp;
            // Log mean of the two differences; for example 150 and 100 give 50 / ln 1.5 ≈ 123.3.
            LmtdApproximate = (GasTemp - SteamTemp) / Math.Log(GasTemp / SteamTemp);
            // Required area from heat load, a fixed coefficient of 40 and the log mean difference,
            // before HT has produced a real coefficient.
            HSA = HeatLoad / 40 / LmtdApproximate;
            HSAPerRow = (Input.FinUnitArea * (TubeLength / 1000) * NoOfTubesWide);
            NdApproximate = (int)(HSA / HSAPerRow) + 1;
            Console.WriteLine("hsa,hsaperrow,NdApproximate=" + HSA + "-" + HSAPerRow + "-" + NdApproximate);
        }

        public void HSACalculated()
        {
            gas.Properties(AvgGasTemp);
            double HSAPerRow;
            double GasTemp, SteamTemp;
            GasTemp = Input.GasInletTemp - Input.StmTemp;
            SteamTemp = GasOutletTemp - Stm.SatTemp;
            // Equal differences would give ln 1 = 0 and a 0/0 log mean, so one is nudged by 1.0001
            // and DT comes out close to the common difference.
            if (GasTemp == SteamTemp)
                GasTemp = 1.0001 * SteamTemp;
            double DT = (GasTemp - SteamTemp) / Math.Log(GasTemp / SteamTemp);
            // Required area uses HT.Uo, so HTC must already have run on the current geometry.
            HeatingSurfaceArea = HeatLoad / HT.Uo / DT;
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                HSAPerRow = ((3.1416 * TubeOD * (TubeLength + 3.1416 * Sl / 2) * NoOfTubesWide) / 1000000);
            else
                HSAPerRow = Input.FinUnitArea * (TubeLength / 1000) * NoOfTubesWide;
            // Rows are rounded up by truncating and adding one, so the area provided always
            // exceeds the area needed; for example 250 / 40 = 6.25 gives 7 rows, 280 provided and
            // a Height of 7 × 150 = 1050.
            NoOfRowsDeep = (int)(HeatingSurfaceArea / HSAPerRow) + 1;
            Height = NoOfRowsDeep * Sl;
            heatingsurfaceareaprovided = HSAPerRow * NoOfRowsDeep;
            Console.WriteLine("hsa,nd,wot,woenthalpy=" + HeatingSurfaceArea + "-" + NoOfRowsDeep + "-" + Input.StmTemp);
        }

        /// <summary>
        /// Recomputes the area per row from current geometry but keeps NoOfRowsDeep from the last
        /// HSACalculated or from the caller, so Run rates a fixed bank instead of resizing it.
        /// </summary>
        public void HSARedesign()
        {
            double HSAPerRowRedesigned;

            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                HSAPerRowRedesigned = ((3.1416 * TubeOD * (TubeLength + 3.1416 * Sl / 2) * NoOfTubesWide) / 1000000);
            else
                HSAPerRowRedesigned = Input.FinUnitArea * (TubeLength / 1000) * NoOfTubesWide;
            HSARedesigned = HSAPerRowRedesigned * NoOfRowsDeep;
            Console.WriteLine("TubeOD,TubeLength,NoOfTubesWide,HSAPerRowRedesigned,NoOfRowsDeep=" + TubeOD + "-" + TubeLength + "-" + NoOfTubesWide + "-" + HSAPerRowRedesigned + "-" + NoOfRowsDeep);
            Console.WriteLine("HSARedesigned,heatingsurfaceareaprovided=" + HSARedesigned + "-" + heatingsurfaceareaprovided);
        }

        public void Performance()
        {
            double ntu, ntu1;
            if (HSARedesigned == 0)
                ntu1 = heatingsurfaceareaprovided;
            else
                ntu1 = HSARedesigned;
            // NTU is based on the gas capacity rate, the same rate that is the numerator of Cmin
            // below.
            ntu = HT.Uo * ntu1 / (Input.GasFlow * gas.SpHeat);
            double Cmin = Input.GasFlow * gas.SpHeat / (Input.StmCapacity * Stm.AvgSpHeat);
            // Cmin is the gas capacity rate divided by the steam capacity rate. eff1 is the
            // counterflow effectiveness and eff2 the parallel-flow one, both based on the gas
            // side.
            double k1 = ntu * (1 - Cmin);
            double k2 = ntu * (1 + Cmin);
            // This is the usual counterflow expression multiplied through by e^k1. For example NTU
            // 1.5 and Cmin 0.5 give k1 = 0.75 and eff1 = 1.117 / 1.617 ≈ 0.691.
            double eff1 = (Math.Exp(k1) - 1) / (Math.Exp(k1) - Cmin);
            double eff2 = (1 - Math.Exp(-k2)) / (1 + Cmin);
            // A pass-weighted average of the two effectiveness values; with the defaults of one
            // counter pass and none parallel it equals eff1.
            double eff3 = (eff1 * NoOfSteamPassesCounter + eff2 * NoOfSteamPassesParallel) / NoOfSteamPassesTotal;
            // Effectiveness applies to the full span from gas inlet to saturation temperature;
            // with inlet 600, saturation 250 and 0.691 the gas leaves at 600 - 241.85 ≈ 358.2.
            GasOutletTempActual = Input.GasInletTemp - ((Input.GasInletTemp - Stm.SatTemp) * eff3);
            // Energy balance: the steam rise is the gas drop times the capacity-rate ratio, so 250
            // + 0.5 × 241.85 ≈ 370.9.
            SteamOutletTempActual = Stm.SatTemp + Cmin * (Input.GasInletTemp - GasOutletTempActual);

            Console.WriteLine("Input.StmCapacity,Stm.AvgSpHeat,SteamOutletTempActual,Stm.SatTemp=" + Input.StmCapacity + "-" + Stm.AvgSpHeat + "-" + SteamOutletTempActual + "-" + Stm.SatTemp);
            // Replaces the enthalpy-based heat load with the rated gas-side duty less the
            // radiation loss percentage; for example a loss of 1 keeps 99 percent.
            HeatLoad = Input.GasFlow * gas.SpHeat * (Input.GasInletTemp - GasOutletTempActual) * (100 - Input.RadiationLoss) / 100;
            Console.WriteLine("HeatLoad,Input.GasFlow,gas.SpHeat,Input.GasInletTemp,GasOutletTempActual,Input.RadiationLoss=" + HeatLoad + "-" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + GasOutletTempActual + "-" + Input.RadiationLoss);
            Console.WriteLine("ntu,ap,EfficiencyCounter,EfficiencyParallel,EfficiencyWighted" + ntu + "-" + ntu1 + "-" + eff1 + "-" + eff2 + "-" + eff3);
            Console.WriteLine("GasOutletTempActual,SteamOutletTempActual=" + GasOutletTempActual + "-" + SteamOutletTempActual);
        }

        void GetDraftLoss()
        {
            Console.WriteLine("DraftLoassPerRow=" + HT.DraftLossPerRow);
            // Per-row loss from the last HT call times the row count, scaled by 25.4.
            DraftLoss = HT.DraftLossPerRow * NoOfRowsDeep * 25.4;
            Console.WriteLine("DraftLoss=" + DraftLoss);
        }

        void GetTubeSidePressureDrop()
        {
            Console.WriteLine("TubeSidePressureDroppermt=" + HT.PressureDropPerMt);
            // The length per row is the tube length plus 1.57 × Sl and five times OD minus wall,
            // converted by /1000 for the per-metre rate and then multiplied by rows and total
            // passes.
            PressureDrop = HT.PressureDropPerMt * (TubeLength + 1.57 * Sl + 5 * (TubeOD - TubeThk)) / 1000 * NoOfRowsDeep * NoOfSteamPassesTotal;
            Console.WriteLine("PressureDrop,NoOfSteamPassesTotal,NoOfRowsDeep=" + PressureDrop + "-" + NoOfSteamPassesTotal + "-" + NoOfRowsDeep);
        }

        public void FGA()
        {
            Console.WriteLine("FreeGasArea=" + FreeGasArea);
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
            {
                // Geometric free area is the duct face minus the projected tubes; for example 700
                // × 2000 - 50.8 × 1800 × 7 = 759,920, so with flow 20,000 GetGMV gives about
                // 26,319.
                FreeGasArea = DuctWidth * DuctLength - (TubeOD * TubeLength * NoOfTubesWide);
            }
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                // Finned tubes deduct a blocked length of TubeLength per tube, the duct length here.
                // Fins are counted on both sides by the factor of 2, with fins per mm times
                // thickness times height.
                FreeGasArea = DuctWidth * DuctLength - (TubeOD * TubeLength * NoOfTubesWide) - 2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * TubeLength * NoOfTubesWide;
            }
            else
            {
                // Gilled tubes block the fin root OD instead of the tube OD, plus the same fin
                // term as the finned case.
                FreeGasArea = DuctWidth * DuctLength - (Input.FinRootOD * TubeLength * NoOfTubesWide) - 2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * TubeLength * NoOfTubesWide;
            }
            Console.WriteLine("DuctWidth,DuctLength,TubeOD,TubeLength,Sl,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight,NoOfTubesWide=" + DuctWidth + "-" + DuctLength + "-" + TubeOD + "-" + TubeLength + "-" + Sl + "-" + NoOfTubesWide + "-" + Input.FinDensity + "-" + Input.FinThk + "-" + Input.FinHeight + "-" + NoOfTubesWide);

            Console.WriteLine("FreeGasArea cal=" + FreeGasArea);
        }

        void GetTubesPerPass()
        {
            NoOfSteamPassesTotal = NoOfSteamPassesCounter + NoOfSteamPassesParallel;
            // Integer division drops any remainder, so 7 tubes over 2 passes gives 3 per pass; the
            // pass total must be at least one or this throws.
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfSteamPassesTotal;
        }

        public void GetDuctWidth()
        {
            NoOfSteamPassesTotal = NoOfSteamPassesCounter + NoOfSteamPassesParallel;
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfSteamPassesTotal;
            // With one pass, 7 tubes and st 100 the width is 100 × 6 + 0 + 100 = 700: the tube
            // pitches plus half a pitch at each wall. Each extra pass adds a gap of St + 20.
            ductwidth = st * (NoOfTubesWidePerPass - 1) * NoOfSteamPassesTotal + (NoOfSteamPassesTotal - 1) * (St + 20) + 2 * (St / 2);
            Console.WriteLine("ductwidth=" + ductwidth);
        }

        void GetTubeLength()
        {
            Console.WriteLine("++GetTubeLength++");
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
            {
                // Bare-tube length is solved from the free gas area equation, with a 2 × Sl strip
                // of duct width taken off first; FreeGasArea here is still the Initialize estimate
                // scaled by 1000000.
                tubelength = (FreeGasArea * 1000000 - DuctWidth * 2 * Sl) / (DuctWidth - TubeOD * NoOfTubesWide);
            }
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                tubelength = FreeGasArea * 1000000 / (DuctWidth - TubeOD * NoOfTubesWide - 2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * NoOfTubesWide);
            }
            else
            {
                tubelength = FreeGasArea * 1000000 / (DuctWidth - (Input.FinRootOD) * NoOfTubesWide - 2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * NoOfTubesWide);
            }
            Console.WriteLine("tubelength,FreeGasArea,DuctWidth,Sl,TubeOD,NoOfTubesWide,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight" + tubelength + "-" + FreeGasArea + "-" + DuctWidth + "-" + Sl + "-" + TubeOD + "-" + NoOfTubesWide + "-" + NoOfTubesWide + "-" + Input.FinDensity + "-" + Input.FinThk + "-" + Input.FinHeight);
            // Tube length is floored at 200 whatever the area equation gives, including a negative
            // result when the tubes are wider than the duct.
            if (TubeLength < 200)
                tubelength = 200;
        }

        public void GetDuctLength()
        {
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                ductlength = TubeLength + Sl + 2 * (Sl / 2);
            else
                ductlength = TubeLength;
        }

        public void GetGMV()
        {
            // Dividing by the geometric area from FGA and scaling by 1000000 gives the mass
            // velocity HTC uses; FGA must run first on the current geometry.
            GasMassVelocityActual = (Input.GasFlow / FreeGasArea) * 1000000;
            Console.WriteLine("GasMassVelocityActual,GasMassVelocity=" + GasMassVelocityActual + "-" + GasMassVelocity);
        }

        /// <summary>
        /// Each property below wraps the lowercase public field beside it, so writing either name
        /// changes the value every calculation reads.
        /// </summary>
        public double TubeOD
        {
            get { return tubeod; }
            set { tubeod = value; }
        }

        public double TubeThk
        {
            get { return tubethk; }
            set { tubethk = value; }
        }

        public double TubeLength
        {
            get { return tubelength; }
            set { tubelength = value; }
        }

        public double Sl
        {
            get { return sl; }
            set { sl = value; }
        }

        public double St
        {
            get { return st; }
            set { st = value; }
        }

        public double DuctWidth
        {
            get { return ductwidth; }
            set { ductwidth = value; }
        }

        public double DuctLength
        {
            get { return ductlength; }
            set { ductlength = value; }
        }

        public int NoOfTubesWide
        {
            get { return nooftubeswide; }
            set { nooftubeswide = value; }
        }

        public int NoOfRowsDeep
        {
            get { return noofrowsdeep; }
            set { noofrowsdeep = value; }
        }

        public int NoOfSteamPassesCounter
        {
            get { return noofsteampassescounter; }
            set { noofsteampassescounter = value; }
        }

        public int NoOfSteamPassesParallel
        {
            get { return noofsteampassesparallel; }
            set { noofsteampassesparallel = value; }
        }

        public int NoOfGasPasses
        {
            get { return noofgaspasses; }
            set { noofgaspasses = value; }
        }

        public int NoOfTubesWidePerPass
        {
            get { return nooftubeswideperpass; }
            set { nooftubeswideperpass = value; }
        }

        public string PitchType
        {
            get { return pitchtype; }
            set { pitchtype = value; }
        }

        /// <summary>
        /// Backs the area that Performance uses when HSARedesigned is still zero.
        /// </summary>
        public double HeatingSurfaceAreaProvided
        {
            get { return heatingsurfaceareaprovided; }
            set { heatingsurfaceareaprovided = value; }
        }
    }
}
