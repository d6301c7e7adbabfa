////////////////////////////////////////////////////////////
///
/// Economiser Counterflow Shell and Tube Configuration Heat Transfer Calculations
/// ECON  Calculations based on 
/// Boiler Design Data Book,BHEL Technology Books, 
/// 1998, Bharat Heavy Electricals Limited - Boilers
////////////////////////////////////////////////////////////
using System;
using ZenriTia;
namespace PRINOTRA
{
    public class Economiser
    {
        #region Declaration Area
        private InputData Input;
        private ZenriTia.Gas gas;
        private ZenriTia.HeatTransfer HT;
        private ZenriTia.Steam Stm;
        private ZenriTia.Combustion Comb;
        private ZenriTia.Water Wat;
        #endregion

        #region Member Data
        public int noofgaspasses = 1;//only Single gas pass possible
        public double st;
        public double sl;
        public double tubeid;
        public double tubeod;
        public double tubethk;
        public double GasMassVelocity;
        public double GasMassVelocityActual;
        public double WaterMassVelocityDown;
        public double WaterMassVelocityUp;
        public double TubeCrossSection;
        public double TubeCrossSectionRequired;
        public double FreeGasArea;
        public double ductwidth;
        public double ductlength;
        public double tubelength;
        public double Height;
        public int nooftubeswide;
        public int NoOfWaterPassesTotal;
        public int noofwaterpassescounter;
        public int noofwaterpassesparallel;
        public int nooftubeswideperpass;
        public int noofrowsdeep;
        public double AvgGasTemp;
        public double HSARedesigned = 0.0;
        public double FilmTemp;
        public double TubeConductivity;
        public double HeatLoad;
        public double HeatingSurfaceArea;
        public double heatingsurfaceareaprovided;
        public double WaterOutletTemp;
        public double WaterOutletTempActual;
        public double PressureDrop;
        public double DraftLoss;
        public double GasOutletTempActual;
        public double De;
        public double Ree;
        public int NdApproximate;
        public string pitchtype;
        public bool IsSteaming;
        public Boolean runinitial = true;
        #endregion

        #region Constructor,RunInitial,Run and Initialize
        /// <summary>
        /// Instantiate and Initialize Class and Properties, calculate Draft and Pressure Loss, 
        /// Check for Steaming
        /// Required by PRINOTRA to determine some process parameters
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="gas"></param>
        /// <param name="HT"></param>
        /// <param name="Stm"></param>
        /// <param name="Wat"></param>
        /// <param name="Comb"></param>

        public Economiser(InputData Input, 
            ZenriTia.Gas gas, 
            ZenriTia.HeatTransfer HT, 
            ZenriTia.Steam Stm,
            ZenriTia.Water Wat,
            ZenriTia.Combustion Comb)
        {         
          Console.WriteLine("**********  Economiser ******************");  
          this.Input = Input;
          this.gas=gas;
          this.HT=HT;
          this.Stm=Stm;
          this.Wat = Wat;
          this.Comb=Comb;
          Initialize();
          RunInitial();
         }//class constructor

        /// <summary>
        /// Runinitial for all cases where pre-heat option is outside boiler. 
        /// Calculate all dimensions, process variables, draft and pressure loss. Check for Steaming
        /// Required by PRINOTRA to determine some process parameters
        /// </summary>
        public void RunInitial()
        {
            // This flag turns on the 299 °C water outlet cap in GetHeatLoadAndWOT. Run clears it,
            // so redesigns are not capped.
            runinitial = true;
            // The order matters: duct size feeds free gas area, which feeds gas mass velocity,
            // which feeds the Reynolds number in HTC. HTC sets Uo, which HSACalculated needs.
            this.GetDuctWidth();
            this.GetDuctLength();
            this.FGA();
            this.GetGMV();
            this.GasProperties();
            this.HTC();
            this.HSACalculated();
            this.GetDraftLoss();
            this.GetTubeSidePressureDrop();
            this.CheckForSteaming();
        }//end RunInitial()

        /// <summary>
        /// Called only for all cases where pre-heat option is inside box. 
        /// Update dimensions on basis of user input, recalculate HSADesigned, 
        /// process variables and Draft and Pressure losses, check for steaming
        /// Required by PRINOTRA to determine some process parameters
        /// </summary>
        public void Run()
        {
            runinitial = false;
            // Passes and tubes per pass are rebuilt from values the user may have changed, but
            // duct width and length are kept as given.
            this.GetTubesPerPass();
            this.FGA();
            this.GetGMV();
            this.GasProperties();
            this.HTC();
            this.HSARedesign();
            this.Performance();
            this.GetDraftLoss();
            this.GetTubeSidePressureDrop();
            this.CheckForSteaming();
        }//end Run()

        
        public void Initialize()
        {
            System.Console.WriteLine("Input.EconomiserType="+Input.EconomiserType);
            // Each tube type sets its own transverse pitch and design gas mass velocity. Any type
            // other than finned or gilled falls back to the bare-tube values.
            if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                st = 108;
                sl = 150;
                GasMassVelocity = 26000;
            }
            else if (Input.EconomiserType.Trim().ToUpper() == "GILLED TUBE")
            {
                st = 152;
                sl = 150;
                GasMassVelocity = 26000;
            }
            else
            {
                st = 85;
                sl = 150;
                GasMassVelocity = 20500;
            }
            TubeConductivity =38;//stainless steel
            pitchtype = "INLINE";// as of now only inline pitch configuration available   
            NoOfWaterPassesTotal = 1;
            noofwaterpassescounter = 1;
            noofwaterpassesparallel = 0;
            WaterMassVelocityDown = 3000000;
            WaterMassVelocityUp = 1800000;
            if (Input.FinTubeOD.ToString() == "" || Input.FinTubeOD==0.0)
                tubeod = 50.8;//ASME standards
            else
                tubeod = Input.FinTubeOD;
            tubethk = 3.66;//as per BHEL-5verRef. BWG 13
            // Example: 50.8 OD with a 3.66 wall gives an inner diameter of 43.48 mm.
            tubeid = TubeOD - 2 * TubeThk;
            // 0.7854 is pi/4, so this is the inner flow area of one tube in mm².
            TubeCrossSection = (0.7854) * System.Math.Pow(tubeid, 2);
            TubeCrossSectionRequired = Input.WaterFlow / WaterMassVelocityUp;
            // Tubes per pass is rounded up by truncating and adding one, so an exact fit still
            // gets one extra tube. Mass velocity is in kg/h per m² and the tube area is in mm²,
            // hence the 10^6 factor.
            nooftubeswideperpass = NoOfTubesWide = (int)((TubeCrossSectionRequired * (1000 * 1000)) / TubeCrossSection) + 1;
            System.Console.WriteLine("nooftubeswide=" + nooftubeswide);
            // Fifteen tubes or fewer at the upward water velocity switches to three passes (two
            // counterflow, one parallel) sized at the higher downward velocity. Total tubes wide
            // then becomes the per-pass count times three.
            if (nooftubeswide <= 15)
            {
                TubeCrossSectionRequired = Input.WaterFlow / WaterMassVelocityDown;
                nooftubeswideperpass = (int)(TubeCrossSectionRequired * (1000 * 1000) / TubeCrossSection) + 1;
                NoOfWaterPassesTotal = 3;
                noofwaterpassescounter = 2;
                noofwaterpassesparallel = 1;
                nooftubeswide = NoOfTubesWidePerPass * NoOfWaterPassesTotal;
            }
            //Step-IV Cal-6.13 Proceed by Fixing tube OD,nw,np,st and sl
            this.GetDuctWidth();
            //Step-V Cal-6.14
            FreeGasArea = Input.GasFlow / GasMassVelocity;
            // Tube length depends on duct width and on the free gas area just set, so it must come
            // after both. Duct length in turn depends on tube length.
            GetTubeLength();
            GetDuctLength();
            System.Console.WriteLine("nw,nwperpass,fga,dw,dl,tl=" + nooftubeswide + "-" + NoOfTubesWidePerPass + "-"
                + FreeGasArea + "-" + DuctWidth + "-" + ductlength + "-" + TubeLength);
        }//end Initialize()
        #endregion

        #region Property Data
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

        public int NoOfWaterPassesCounter
        {
            get { return noofwaterpassescounter; }
            set { noofwaterpassescounter = value; }
        }

        public int NoOfWaterPassesParallel
        {
            get { return noofwaterpassesparallel; }
            set { noofwaterpassesparallel = value; }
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
        public double HeatingSurfaceAreaProvided
        {
            get { return heatingsurfaceareaprovided; }
            set { heatingsurfaceareaprovided = value; }
        }
       
        #endregion

        #region GasProp,HTC,HSACalculated & Redesign
        /// <summary>
        /// Calcaulate avg gas temp, bulk temp(film) and gas transport props
        /// Required by PRINOTRA
        /// </summary>
        public void GasProperties()
        {
            AvgGasTemp = (Input.GasInletTemp + Input.GasOutletTemp) / 2;//Cal-6.22 OK
            // The film temperature averages the mean gas temperature with the water inlet plus 25.
            FilmTemp = (AvgGasTemp + ((2 * Input.WaterInletTemp + 50) / 2)) / 2;//Cal-6.62
            gas.Properties(AvgGasTemp);
        }//end GasProperties()

        /// <summary>
        /// Heat transfer calculations
        /// Required by PRINOTRA
        /// </summary>
        public void HTC()
        {
            System.Console.WriteLine("++++++++++++++ HTC ECON +++++++++++++++++++");
            double ReGas, PrGas;
            double Pr, Kwater, Re;
            Kwater = 0.0; Re = 0.0; Pr = 0.0;
            // Heat load and water outlet temperature must be known before the water
            // bulk-temperature properties can be taken.
            GetHeatLoadAndWOT();
            Wat.Properties((Input.WaterInletTemp + WaterOutletTemp) / 2);
            double WaterBulkTemp = (Input.WaterInletTemp + WaterOutletTemp) / 2;
            //Prandtl Number
            Pr = Wat.SpHeat * Wat.DynViscosity / Wat.Conductivity * 3600;//Cal-1.10
            //Inner water reynoldsnumber
            double water_cross_section = (0.7854) * System.Math.Pow(TubeOD - 2 * TubeThk, 2) * NoOfTubesWidePerPass;
            double water_velocity = Input.WaterFlow / water_cross_section * 1000000;
            Re = water_velocity / 3600 * ((TubeOD - 2 * TubeThk) / 1000) / (Wat.DynViscosity);//Cal-HG7.3
            //Conductivity
            Kwater = Wat.Conductivity;//OK
            System.Console.WriteLine("Pri,Rei,ki,dmu="+Pr + "-" + Re + "-" + Kwater + "-" + Wat.DynViscosity);
            //Gas Reynolds and Prandtl numbers
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
            {
                // Bare tubes take gas properties at film temperature and finned or gilled tubes at
                // the mean gas temperature. Line 386 restores the mean-temperature properties for
                // the callers that follow.
                gas.Properties(FilmTemp);
            }
            else
            {
                gas.Properties(AvgGasTemp);
            }

            PrGas = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;//Cal-1.10   
            // Gas mass velocity is per hour, so it is divided by 3600, and OD is converted from mm
            // to m.
            ReGas = GasMassVelocityActual / 3600 * ((TubeOD / 1000) / gas.DynViscosity);//Cal-HG5.3
            System.Console.WriteLine("re,pr,cp,dmu,k,rho" + ReGas + "-" + PrGas + "-" + gas.SpHeat + "-" + gas.DynViscosity + "-" + gas.Conductivity + "-" + FreeGasArea + "-" + gas.Density);
            //Cal-6.26 Pitch Diameter Ratio
            double stdtube,sldtube;
            stdtube = St / TubeOD;
            sldtube = Sl / TubeOD;
            System.Console.WriteLine("std,sld="+stdtube + "-" + sldtube);
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
            {
                HT.HTC(TubeOD, TubeThk, stdtube, sldtube, Kwater, Re, Pr,
                    Input.InsideFoulingWG, gas.Conductivity,
                    ReGas, PrGas, Input.OutsideFoulingWG,
                    TubeConductivity,
                    Comb.CO2ByVol / 100,
                    Comb.H2OByVol / 100, AvgGasTemp, WaterBulkTemp, GasMassVelocityActual, gas.Density,
                    Wat.Density, water_velocity, PitchType, "ECONOMISER");

            }
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                this.GetApproximateNd();
                HT.HTCFinTube(TubeOD, TubeThk, stdtube, sldtube, Kwater, Re, Pr,
                    Input.InsideFoulingWG, gas.Conductivity,
                    ReGas, PrGas, Input.OutsideFoulingWG,
                    TubeConductivity,
                    Comb.CO2ByVol / 100,
                    Comb.H2OByVol / 100, AvgGasTemp, WaterBulkTemp,
                    PitchType, "ECONOMISER", gas.DynViscosity, TubeLength, NoOfTubesWide,
                    gas.SpHeat, gas.Density, NdApproximate, Wat.Density, water_velocity);
            }
            else
            {
                this.GetGillEquivalentValues();
                HT.HTCGillTube(TubeOD, TubeThk, stdtube, sldtube, Kwater, Re, Pr,
                    Input.InsideFoulingWG, gas.Conductivity,
                    ReGas, PrGas, Input.OutsideFoulingWG,
                    TubeConductivity,
                    Comb.CO2ByVol / 100,
                    Comb.H2OByVol / 100, AvgGasTemp, WaterBulkTemp, PitchType, "ECONOMISER", gas.DynViscosity,
                    TubeLength, NoOfTubesWide,
                    gas.SpHeat, De, GasMassVelocityActual, gas.NormalDensity, Wat.Density, water_velocity);
            }
            System.Console.WriteLine(TubeOD + "-" + TubeThk + "-" + stdtube + "-" + sldtube + "-" +
                    Kwater + "-" + Re + "-" + Pr + "-" + Input.InsideFoulingWG + "-" +
                    gas.Conductivity + "-" + ReGas + "-" + PrGas + "-" + Input.OutsideFoulingWG + "-" +
                    TubeConductivity + "-" + Comb.CO2ByVol / 100 + "-" +
                    Comb.H2OByVol / 100 + "-" + AvgGasTemp + "-" + "-" + PitchType + "-BOILERBANK");
            gas.Properties(AvgGasTemp);
            System.Console.WriteLine("sec pass uo=" + HT.Uo);
        }//end HTC()

        /// <summary>
        /// Heat Load, wot and saturation conditions 
        /// calculation of heat absorbed by water/steam (sensible heat or sensible+latent heat
        /// or sensible+latent+degree of super heat)
        /// Required by PRINOTRA
        /// Input.WaterOutletTemp = Input.WaterInletTemp + (change in enthalpy of water)water flow/water density;
        /// to get f(X,X) and g(X,X) - user inputs of water side P,T required
        /// to get state diagram - user inputs of steam pressure and steam temperature required
        /// </summary>
        private void GetHeatLoadAndWOT()
        {
            //Heat balance approach
            HeatLoad = Input.GasFlow * gas.SpHeat *
                (Input.GasInletTemp - Input.GasOutletTemp) *
                ((100 - Input.RadiationLoss) / 100);//In PRINOTRA heat balance calculated first and then gas sp. ht.
            //Please note check heat balance and gas sp. heat before fixing dependence
            System.Console.WriteLine("\tHeatLoad,GasFlow,gas.SpHeat,Input.Input.GasOutletTemp,Input.RadiationLoss" + HeatLoad + "-"
                + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasOutletTemp + "-" + Input.RadiationLoss);
            //Please note that whenever user input steam parameter is provided,
            //it is to be ignored in case of economiser
            Wat.Properties(Input.WaterInletTemp);//Cal-2-77
            double WaterOutletEnthalpy = HeatLoad / Input.WaterFlow + Wat.Enthalpy;//Cal-6.28
            System.Console.WriteLine("WaterOutletEnthalpy=" + WaterOutletEnthalpy);
            // The inlet temperature is averaged with an enthalpy value here. The outlet
            // temperature is then enthalpy divided by specific heat, which treats enthalpy as
            // measured from 0 °C.
            Wat.Properties((Input.WaterInletTemp + WaterOutletEnthalpy) / 2);//Cal-2.72
            WaterOutletTemp = WaterOutletEnthalpy / Wat.SpHeat;//Cal-6.29
            System.Console.WriteLine("WaterOutletTemp,HL.SatTemp=" + WaterOutletTemp);
            //if steam params given process saturation conditions at desired pressure
            if (Input.StmPressure.ToString() != "" && Input.StmPressure != 0)
            {
                if (runinitial)
                {
                    // The water outlet is capped at 299 °C. Heat load is then recomputed from the
                    // water side, and the required gas outlet temperature in Input is rewritten to
                    // match.
                    if (WaterOutletTemp >= 299f)
                    {
                        WaterOutletTemp = 299f;
                        //heat balancing
                        Wat.Properties((WaterOutletTemp + Input.WaterInletTemp) / 2);
                        HeatLoad = Input.WaterFlow * Wat.SpHeat * (WaterOutletTemp - Input.WaterInletTemp);
                        Input.GasOutletTemp = Input.GasInletTemp - (HeatLoad / (
                           Input.GasFlow * gas.SpHeat *
                           ((100 - Input.RadiationLoss) / 100)));
                        System.Console.WriteLine("WaterOutletTemp,WaterOutletTemp=" + WaterOutletTemp + "-"
                            + WaterOutletTemp);
                    }//end if(WaterOutletTemp>=299)
                }//end if(runinitial)
            }//end if(Input.StmPressure.ToString()!="||Input.StmPressure!=0
        }//end GetHeatLoadAndWOT()

        /// <summary>
        /// Gill tube- get De, REgill
        /// </summary>
        private void GetGillEquivalentValues()
        {
            double a = (System.Math.Pow((Input.FinRootOD + 2 * Input.FinHeight), 2) - System.Math.Pow((Input.FinRootOD), 2));
            double b = (System.Math.Pow(Input.FinRootOD, 2));
            // The gill equivalent diameter spreads the fin face area over the root OD, weighted by
            // fin density per mm times thickness.
            De = System.Math.Pow(((Input.FinDensity / 1000) * Input.FinThk * a + b), 0.5);
            Ree = GasMassVelocityActual / 3600 * ((De / 1000) / gas.DynViscosity);//Cal-HG5.3
            System.Console.WriteLine("De,Ree=" + De + "-" + Ree);
        }

        /// <summary>
        /// Required for Fin Tube
        /// Cal-6.68
        /// </summary>
        private void GetApproximateNd()
        {
            double GasDTI = Input.GasInletTemp - WaterOutletTemp;
            double GasDTO = Input.GasOutletTemp - Input.WaterInletTemp;
            //Avoiding div by 0 and ln(1)=0
            if (GasDTI == 0) GasDTI = 0.01;
            if (GasDTO == 0) GasDTO = 0.01;
            if (GasDTI == GasDTO) GasDTI = 1.0001 * GasDTO;
            double GasMtd = (GasDTI - GasDTO) / (System.Math.Log(GasDTI / GasDTO));
            // This is a rough area found with a fixed overall coefficient of 40. Its only use is
            // to estimate the row count passed to the fin-tube correlation.
            double hsa = (HeatLoad) / (40) / GasMtd;
            double hsaperrow = (Input.FinUnitArea) * (TubeLength / 1000) * NoOfTubesWide;
            // The row count is rounded up by truncating and adding one.
            NdApproximate = (int)(hsa / hsaperrow) + 1;
            System.Console.WriteLine("hsa,hsaperrow,NdApproximate=" + hsa + "-" + hsaperrow + "-" + NdApproximate);
        }

        /// <summary>
        /// Calculate heating surface area requiredd, no of rows deep reqd, initial design
        /// outlet gas temp estimation (performance), verify user input against design
        /// Required by PRINOTRA
        /// </summary>
        public void HSACalculated()
        {
            int flag = 0;
            gas.Properties(AvgGasTemp);
            double hsaperrow;
            double GasDTI = Input.GasInletTemp - WaterOutletTemp;
            double GasDTO = Input.GasOutletTemp - Input.WaterInletTemp;
            //Avoiding div by 0 and ln(1)=0
            if (GasDTI == 0) GasDTI = 0.01;
            if (GasDTO == 0) GasDTO = 0.01;
            if (GasDTI == GasDTO) GasDTI = 1.0001 * GasDTO;
            double GasMtd = (GasDTI - GasDTO) / (System.Math.Log(GasDTI / GasDTO));
            // The required area is Q/(Uo·LMTD). Rows are rounded up, so the area provided is at
            // least the area required.
            HeatingSurfaceArea = (HeatLoad) / (HT.Uo) / GasMtd;//Cal-6.31
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                hsaperrow = (3.1416 * TubeOD * (TubeLength + 3.1416 * Sl / 2) * NoOfTubesWide) / (1000 * 1000);//Cal-6.30
            else
                hsaperrow = (Input.FinUnitArea) * (TubeLength / 1000) * NoOfTubesWide;
            noofrowsdeep = (int)(HeatingSurfaceArea / hsaperrow) + 1;
            Height = noofrowsdeep * Sl;
            heatingsurfaceareaprovided = (hsaperrow * noofrowsdeep);
            System.Console.WriteLine("hsa,nd,wot,woenthalpy=" + HeatingSurfaceArea
                + "-" + noofrowsdeep + "-" + WaterOutletTemp);
            // The estimate is rated first. Rows are added while the gas outlet is more than 2 °C
            // above the target, or else removed, down to one, while it is more than 2 °C below
            // it. Rows only bring the gas outlet toward the limit of an endless bank, where the
            // counterflow passes reach an effectiveness of 1 (1/Cmin when water has the smaller
            // capacity) and the parallel pass 1/(1+Cmin); a target below that limit gives way to
            // it.
            double Cmin = (Input.GasFlow * gas.SpHeat) / (Input.WaterFlow * Wat.SpHeat);
            double GasOutletTempLimit = Input.GasInletTemp - (Input.GasInletTemp - Input.WaterInletTemp) *
                (NoOfWaterPassesCounter * System.Math.Min(1, 1 / Cmin) + NoOfWaterPassesParallel / (1 + Cmin)) / NoOfWaterPassesTotal;
            double GasOutletTempStop = System.Math.Max(Input.GasOutletTemp, GasOutletTempLimit) + 2;
            this.HSARedesign();
            this.Performance();
            if (this.GasOutletTempActual > GasOutletTempStop)
            do
            {
                this.noofrowsdeep = noofrowsdeep + 1;
                this.HSARedesign();
                this.Performance();
                flag = 1;
                System.Console.WriteLine("++GasOutletTempActual,Input.GasOutletTemp,noofrowsdeep="
                    + GasOutletTempActual + "-" + Input.GasOutletTemp + "-" + noofrowsdeep);
            } while (this.GasOutletTempActual > GasOutletTempStop);
            if (flag != 1 && noofrowsdeep > 1 && this.GasOutletTempActual < (Input.GasOutletTemp - 2))
            {
                do
                {
                    this.noofrowsdeep = noofrowsdeep - 1;
                    this.HSARedesign();
                    this.Performance();
                    flag = 2;
                    System.Console.WriteLine("+++GasOutletTempActual,Input.GasOutletTemp,noofrowsdeep="
                        + GasOutletTempActual + "-" + Input.GasOutletTemp + "-" + noofrowsdeep);
                } while (noofrowsdeep > 1 && this.GasOutletTempActual < (Input.GasOutletTemp - 2));
            }
        }//end HSACalculated()

        /// <summary>
        /// Required by PRINOTRA
        /// To process HSADesigned(=hsaperrow*noofrows), which is compared to user input 
        /// </summary>
        public void HSARedesign()
        {
            double hsaperrow=0.0;
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                hsaperrow = (3.1416 * TubeOD * (TubeLength + (3.1416 * Sl / 2)) * NoOfTubesWide) / (1000 * 1000);//Cal-6.30
            else
                hsaperrow = (Input.FinUnitArea) * (TubeLength / 1000) * NoOfTubesWide;
            HSARedesigned = hsaperrow * noofrowsdeep;
            System.Console.WriteLine("TubeOD,TubeLength,NoOfTubesWide,HSAPerRowRedesigned,NoOfRowsDeep=" 
                + TubeOD + "-" + TubeLength + "-" + NoOfTubesWide + "-" + hsaperrow + "-" + noofrowsdeep);
            System.Console.WriteLine("HSARedesigned,heatingsurfaceareaprovided=" + HSARedesigned + "-"
                + heatingsurfaceareaprovided);
        }//end HSARedesign()

        /// <summary>
        /// Calculates performance values - gas, water, heat load (as a check)
        /// Required by PRINOTRA
        /// </summary>
        public void Performance()
        {
            double ap, ntu;
            // A zero redesigned area means HSARedesign has not run yet, so the provided area is
            // used instead.
            if (this.HSARedesigned == 0)
                ap = this.heatingsurfaceareaprovided;
            else
                ap = this.HSARedesigned;
            ntu = (HT.Uo * ap) / (Input.GasFlow * gas.SpHeat);//Cal-6.33
            // This is the ratio of gas to water heat capacity rates. The effectiveness formulas
            // assume it is the smaller side, that is, below 1.
            double Cmin = (Input.GasFlow * gas.SpHeat) /
                (Input.WaterFlow * Wat.SpHeat);//Cal-6.34
            double expcounter = ntu * (1 - Cmin);//Cal-6.35
            double expparallel = ntu * (1 + Cmin);//Cal-6.36
            // Counterflow effectiveness becomes 0/0 when Cmin equals 1 exactly.
            double EfficiencyCounter = ((System.Math.Exp(expcounter) - 1) / (System.Math.Exp(expcounter) - Cmin));//Cal-6.37
            double EfficiencyParallel = ((1 - System.Math.Exp(-expparallel)) / (1 + Cmin));//Cal-6.38
            // Effectiveness is weighted by the number of counterflow and parallel passes. Example:
            // 2 counter and 1 parallel give (2·Ec + Ep)/3.
            double EfficiencyWeighted = (((EfficiencyCounter * NoOfWaterPassesCounter) + (EfficiencyParallel * NoOfWaterPassesParallel)) / NoOfWaterPassesTotal);//Cal-6.39
            GasOutletTempActual = (Input.GasInletTemp) -
               ((Input.GasInletTemp - Input.WaterInletTemp) * EfficiencyWeighted);//Cal-6.40
            WaterOutletTempActual = Input.WaterInletTemp + (Cmin * (Input.GasInletTemp - GasOutletTempActual));//Cal-6.41
            //Heat balance approach
            HeatLoad = Input.GasFlow * gas.SpHeat * 
                (Input.GasInletTemp - GasOutletTempActual) * 
                ((100 - Input.RadiationLoss) / 100);//Cal-6.42
            System.Console.WriteLine("ntu,ap,EfficiencyCounter,EfficiencyParallel,EfficiencyWeighted" +
            ntu + "-" + ap + "-" + EfficiencyCounter + "-" + EfficiencyParallel + "-" + EfficiencyWeighted);
            System.Console.WriteLine("GasOutletTempActual,WaterOutletTempActual=" + GasOutletTempActual +
                "-" + WaterOutletTempActual);
        }//end Performance()
        #endregion

        #region Draft and Pressure
        /// <summary>
        /// Calculated draft loss
        /// </summary>
        private void GetDraftLoss()
        {
            System.Console.WriteLine("DraftLoassPerRow=" + HT.DraftLossPerRow);
            // HT gives draft loss per row in inches of water, and 25.4 converts it to mm.
            DraftLoss = HT.DraftLossPerRow * NoOfRowsDeep * 25.4;//Cal-6.50
            System.Console.WriteLine("DraftLoss=" + DraftLoss);
        }

        /// <summary>
        /// Calculate tubeside pressure drop
        /// Required by PRINOTRA
        /// </summary>
        private void GetTubeSidePressureDrop()
        {
            System.Console.WriteLine("TubeSidePressureDroppermt=" + HT.PressureDropPerMt);
            //HT.PressureDropPerMt is Full length of tube
            //PD of subsequent pass=PressureDropPerMt*TubeLength+ChangePDPerPass
            PressureDrop = HT.PressureDropPerMt *//Cal-6.51
              ((TubeLength + (1.57 * Sl) + 5 * (TubeOD - TubeThk)) / 1000) *
              NoOfRowsDeep * NoOfWaterPassesTotal;
            System.Console.WriteLine("PressureDrop,NoOfWaterPassesTotal,NoOfRowsDeep=" + 
                PressureDrop + "-" + NoOfWaterPassesTotal + "-" + NoOfRowsDeep);
        }
		#endregion

        #region TubeConfig,DuctConfig and FGA and GMV
        /// <summary>
        /// Free Gas Area(FGA) (only tentative one) required for given gas flow rate
        /// according to permissble gas veolcities inside ECN.
        /// This has nothing to do with Hopper Opening (used for Air Preheater).
        /// FGA = Duct Area - Tube Permiter covered Area - Excess area due to finned area
        /// Hopper opening area is always  required to be greater than FGA
        /// Finneness factor and other relevant variables required forFGA,
        /// GetDraftLoss() and GetDuctWidth().Hence shifted
        /// Should not be forgotten but effect can be calculated only after DW and DL
        /// are finalized. Hence shifted.
        /// </summary>
        public void FGA()
        {
            System.Console.WriteLine("FreeGasArea=" + FreeGasArea);
            // All lengths here are in mm, so free gas area comes out in mm². Initialize's value is
            // in m², and GetGMV uses the mm² value.
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                FreeGasArea = (DuctWidth * DuctLength - (TubeOD * TubeLength * NoOfTubesWide));//Cal-6.14
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
                FreeGasArea = (DuctWidth * DuctLength - (TubeOD * TubeLength * NoOfTubesWide)
                    - (2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * TubeLength 
                    * NoOfTubesWide));//Cal-6.14
            else//GILL
                FreeGasArea = (DuctWidth * DuctLength - (Input.FinRootOD * TubeLength * NoOfTubesWide)
                    - (2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * TubeLength
                    * NoOfTubesWide));//Cal-6.14
            System.Console.WriteLine("DuctWidth,DuctLength,TubeOD,TubeLength,Sl,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight,NoOfTubesWide="
                + DuctWidth + "-" + DuctLength + "-" + TubeOD + "-" + TubeLength
                + "-" + Sl + "-" + NoOfTubesWide + "-" + Input.FinDensity + "-" + Input.FinThk+"-"+ Input.FinHeight
                + "-" + NoOfTubesWide);
            System.Console.WriteLine("FreeGasArea cal=" + FreeGasArea);
        }//end FGA()

        private void GetTubesPerPass()
        {
            // Passes are always rebuilt from the counter and parallel counts, so set those rather
            // than the total.
            NoOfWaterPassesTotal = noofwaterpassescounter + noofwaterpassesparallel;
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfWaterPassesTotal;
        }
        public void GetDuctWidth()
        {
            // Integer division drops leftover tubes, so per-pass count times passes can be less
            // than tubes wide.
            NoOfWaterPassesTotal = noofwaterpassescounter + noofwaterpassesparallel;
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfWaterPassesTotal;
            // The width holds st*(n-1) per pass for each pass, an st+20 gap between adjacent
            // passes and half a pitch at each wall. Example: 10 tubes per pass, 3 passes, st 85
            // gives 2295+210+85 = 2590 mm.
            ductwidth = (st * (nooftubeswideperpass - 1) * NoOfWaterPassesTotal) + 
                ((NoOfWaterPassesTotal - 1) * (St + 20)) + 2 * (St / 2);
            System.Console.WriteLine("ductwidth="+ ductwidth);
        }


        /// <summary>
        /// Tube length comes from the free gas area (m² to mm²) divided by the open width per
        /// millimetre of length. The bare-tube case also takes off the bend allowance.
        /// </summary>
        private void GetTubeLength()
        {
            System.Console.WriteLine("++GetTubeLength++");
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                tubelength = ((FreeGasArea * (1000) * (1000) - (DuctWidth * 2 * Sl)) / (DuctWidth - TubeOD * NoOfTubesWide));
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
                tubelength = ((FreeGasArea * (1000) * (1000)) / (DuctWidth - TubeOD * NoOfTubesWide
                    - (2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * NoOfTubesWide)));
            else // GILL TUBE
                tubelength = ((FreeGasArea * (1000) * (1000)) / (DuctWidth - Input.FinRootOD * NoOfTubesWide
                    - (2 * (Input.FinDensity / 1000) * Input.FinThk * Input.FinHeight * NoOfTubesWide)));
            System.Console.WriteLine("tubelength,FreeGasArea,DuctWidth,Sl,TubeOD,NoOfTubesWide,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight"
                + tubelength + "-" + FreeGasArea + "-" + DuctWidth
                + "-" + Sl + "-" + TubeOD + "-" + NoOfTubesWide
                + "-" + NoOfTubesWide + "-" + Input.FinDensity
                + "-" + Input.FinThk + "-" + Input.FinHeight);
            // Any computed length under 200 mm, including a negative one from a small duct, is
            // raised to 200.
            if (TubeLength < 200)
                tubelength = 200;
        }

        public void GetDuctLength()
        {
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                ductlength = TubeLength + Sl + (2 * (Sl / 2));//as per bhel
            else
                ductlength = TubeLength;
        }
        #endregion

        #region Additional

        public void GetGMV()
        {
            // The 10^6 factor turns kg/h per mm² into kg/h per m². Free gas area must be positive
            // here, or the velocity and Reynolds number become infinite or negative.
            GasMassVelocityActual = (Input.GasFlow / FreeGasArea) * 1000 * 1000;
            System.Console.WriteLine("GasMassVelocityActual,GasMassVelocity="
                + GasMassVelocityActual + "-" + GasMassVelocity);
        }//end GetGMV()

        private void CheckForSteaming()
        {
            IsSteaming = false;
            System.Console.WriteLine("IsSteaming=" + IsSteaming);
            System.Console.WriteLine("Input.StmPressure=" + Input.StmPressure);
            // Steaming is flagged when the predicted water outlet is above saturation at the given
            // steam pressure. A zero pressure skips the check, and the flag stays false.
            if (Input.StmPressure.ToString() != "" && Input.StmPressure != 0)
            {
                Stm.Properties(Input.StmPressure);
                if (this.WaterOutletTempActual > Stm.SatTemp)
                {
                    IsSteaming = true;
                    System.Console.WriteLine("IsSteaming=" + IsSteaming);
                }
            }
        }//end CheckForSteaming()
       #endregion

    }//End class Economiser
}//End namespace PRINOTRA
