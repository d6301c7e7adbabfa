/*
 * Sizes a heat exchanger whose gas flows inside tubes, using the inputs handed to the constructor.
 * Initialize fixes the tube geometry and derives a tube count from a target gas mass velocity. Run
 * then computes gas properties at the mean gas temperature, the tube-side Reynolds and Prandtl
 * numbers fed to HT.HTC, the heat load and steam output, and finally the area, tube length and
 * pressure drop. The shared Input, gas, HT and Stm objects carry results between steps, so the
 * call order in Run matters.
 */
using System;
using ZenriTia;
using System.Windows.Forms;

namespace PRINOTRA
{
    public class HRFTB
    {
        #region classvariables


        public int nooftubes;
        public double AvgGasTemp;
        public double TubeConductivity;
        public double TubeID;
        public double TubeCSArea;
        public double InsideFouling;
        public double OutsideFouling;
       public  double GasNormalFlow;
        private double tubeod, tubelength, tubethk;
        double AllowedGMV;
        public double PressureDrop;
        public double Area;
        public double TotalHeatLoad;
        public double StmCapacity;

        public double GasMassVelocity;

        #endregion
        #region objects
        InputData Input;
        ZenriTia.Gas gas;
        ZenriTia.HeatTransfer HT;
        ZenriTia.Steam Stm;
        #endregion
        public HRFTB(InputData Input, ZenriTia.Gas gas, ZenriTia.HeatTransfer HT, ZenriTia.Steam Stm)
        {
            this.gas = gas;
            this.Input = Input;
            this.HT = HT;
            this.Stm = Stm;
            Initialize();
            Run();

        }
        public void Run()
        {
            Console.WriteLine("******************************* Hrftb *********************");
            Console.WriteLine("gas flow= hrftb run "+Input.GasFlow );
            GasProperties();
            HTC();
            TotalHeat();
            HSA();
            Console.WriteLine("gmv=" + GasMassVelocity);
        }
        public void Initialize()
        {
                     
            // Target mass flow per second per square metre of tube bore; it sets the tube count
            // only, not the final velocity.
            AllowedGMV = 12;
            TubeOD = 50.8;
            TubeThk = 3.66;
            TubeConductivity = 38;
            InsideFouling = Input.InsideFoulingWG;
            OutsideFouling = Input.OutsideFoulingWG;      
            // Bore diameter in mm is squared, then divided by 1e6, to give square metres.
            TubeCSArea = Math.PI * Math.Pow(TubeOD - 2.0 * TubeThk, 2) / 4.0 / (1000.0 * 1000.0);
            // The cast truncates the count. For example, 36000 per hour is 10 per second, and 10 /
            // 12 = 0.833 m². With a bore area of about 0.001485 m², that is 561.2 tubes, so 561,
            // and the real velocity ends slightly above 12.
            NoOfTubes = (int)(Input.GasFlow / 3600.0 / AllowedGMV / TubeCSArea);
        }
        public void TotalHeat()
        {
            double Delh;
            Console.WriteLine("gasflow,cp,t1,t2,rad=" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + Input.GasOutletTemp + "-" + Input.RadiationLoss);
            // RadiationLoss is a percentage removed from the gas heat given up. For example, 5
            // keeps 95% of it.
            TotalHeatLoad = Input.GasFlow * gas.SpHeat * (Input.GasInletTemp - Input.GasOutletTemp) * (100.0 - Input.RadiationLoss) / 100.0;
            // Heat per unit of steam is the latent heat plus 1.03 times the feed water's sensible
            // rise from its inlet temperature to saturation.
            Delh = Stm.SatEnthalpy - Stm.SatWaterEnthalpy + 1.03 * (Stm.SatWaterEnthalpy - Stm.WaterEnthalpy(Input.WaterInletTemp));
            StmCapacity = TotalHeatLoad / Delh;
            Console.WriteLine("TotalHeatLoad,StmCapacity,dh" + TotalHeatLoad + "-" + StmCapacity + "-" + Delh);
        }
        public void HSA()
        {
            double Dt1 = Input.GasInletTemp - Stm.StmSatTemp;
            double Dt2 = Input.GasOutletTemp - Stm.StmSatTemp;
            // A gas outlet within 1 degree of saturation would make the log-mean undefined or
            // meaningless. The outlet is raised to saturation plus 5, and everything that depends
            // on it is recomputed.
            if (Dt2 < 1.0)
            {
                MessageBox.Show("Gas Outlet temp less than or equal to Steam saturation temp. Gas Outlet Temp reset to saturation temp+5.", "Warning : Temperature Cross", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Input.GasOutletTemp = Stm.StmSatTemp + 5;
                Dt2 = Input.GasOutletTemp - Stm.StmSatTemp;
                // Mean gas temperature, coefficient and heat load all depend on the outlet
                // temperature, so they are rerun in order.
                GasProperties();
                HTC();
                TotalHeat();
            }
            // Log-mean temperature difference. For example, Dt1 = 300 and Dt2 = 50 give 250 / ln 6
            // ≈ 139.5.
            double Lmtd = (Dt1 - Dt2) / Math.Log(Dt1 / Dt2);
            Area = TotalHeatLoad / Lmtd / HT.Uo;
            // Area divided by the outer circumference of every tube, in metres, gives the length
            // in metres; multiplying by 1000 gives mm.
            TubeLength = Area / (Math.PI * (TubeOD / 1000.0) * NoOfTubes)*1000;
            PressureDrop = HT.PressureDrop(Input.GasInletTemp, Input.GasOutletTemp, GasMassVelocity, TubeID,TubeLength, gas.Density);
            Console.WriteLine("dt1,dt2,lmtd,tsat"+Dt1+"-"+Dt2+"-"+ Lmtd+"-"+ Stm.StmSatTemp);
            Console.WriteLine("TotalHeatLoad,area,length" + TotalHeatLoad + "-" + Area + "-" + TubeLength);
            Console.WriteLine("PressureDrop"+PressureDrop);
        }
        public double TubeLength
        {
            get { return tubelength; }
            set { tubelength = value; }
        }
        public double TubeOD
        {
            get { return tubeod; }
            set { tubeod = value; }
        }
        public int NoOfTubes
        {
            get { return nooftubes; }
            set { nooftubes = value; }
        }
        public double TubeThk
        {
            get { return tubethk; }
            set { tubethk = value; }
        }
        public void GasProperties()
        {
            AvgGasTemp = ((Input.GasInletTemp + Input.GasOutletTemp) / 2.0);
            gas.Properties(AvgGasTemp);

        }
        public void HTC()
        {
            double re, pr, area;
                        Console.WriteLine("od,thk="+TubeOD+"-"+TubeThk+"-"+TubeOD+"-"+TubeThk);
            // Bore diameter in mm; Reynolds number and pressure drop both use it.
            TubeID=TubeOD - 2 * TubeThk;
            pr = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600.0;
            TubeCSArea = Math.PI * Math.Pow(TubeOD - 2.0 * TubeThk, 2) / 4.0 / (1000.0 * 1000.0);
            // Total flow area is the bore area times the truncated tube count.
            area = TubeCSArea * NoOfTubes;
            GasMassVelocity = Input.GasFlow / 3600 / area;
            GasNormalFlow = Input.GasFlow / gas.NormalDensity;
            // Reynolds number uses the bore in metres, for consistency with the mass velocity per
            // square metre.
            re = GasMassVelocity * (TubeID / 1000) / (gas.DynViscosity);
            Console.WriteLine("re,pr,cp,dmu,k,"+re+"-"+pr+"_"+gas.SpHeat+"_"+gas.DynViscosity+"_"+gas.Conductivity+"_"+area);
            // Sets HT.Uo, which HSA then uses to turn the heat load into an area.
            HT.HTC(TubeOD, TubeThk, gas.Conductivity, TubeConductivity, re, pr, InsideFouling,OutsideFouling);
            Console.WriteLine("sec pass uo=" + HT.Uo);
            gas.Properties(AvgGasTemp);
        }
    }
}
