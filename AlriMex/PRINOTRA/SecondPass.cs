/*
 * Sizes the second pass tubes from the gas flow and a fixed mass velocity, and sets their length
 * to the furnace length. It then iterates on the exit gas temperature: each round takes gas
 * properties at the mean of the furnace exit and the assumed exit and gets Uo and the pressure
 * drop from HeatTransfer. The exit temperature comes from an exponential approach to the
 * saturation temperature. Rounds repeat with the new exit as the assumption until the two lie
 * within 50 degrees. The constructor runs everything, so the public fields hold results once it
 * returns.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{

    /// <summary>
    /// The second pass of fire tubes: the gas leaving the furnace cools toward the saturation
    /// temperature along tubes as long as the furnace. Sized and iterated as the third pass is.
    /// </summary>
    public class SecondPass
    {
        private HeatTransfer HT;
        private Gas gas;
        private Furnace Furn;
        HeatLoad HL;
        private InputData Input;

        public int nooftubes;
        public double ExitGasTemp, AssumedExitGasTemp, AvgGasTemp, TubeConductivity, TubeID, TubeCSArea;
        public double InsideFouling, OutsideFouling;
        public double GasNormalFlow;

        private double tubeod, tubelength, tubethk;
        public double PressureDrop;

        public SecondPass(Gas gas, HeatTransfer HT, Furnace Furn, HeatLoad HL, InputData Input)
        {
            this.gas = gas;
            this.HT = HT;
            this.Furn = Furn;
            this.HL = HL;
            this.Input = Input;
            Initialize();
            Run();
        }

        public void Run()
        {
            Console.WriteLine("******************************* II Pass *********************");
            // Reading Area here also sets TubeID and TubeCSArea; HTC needs TubeID, which is
            // assigned nowhere else.
            Console.WriteLine("area=" + Area);
            GasProperties();
            HTC();
            OutletTemp();
            // Each round adopts the last computed exit, and the recursion stops once the gap is 50
            // degrees or less.
            if (Math.Abs(AssumedExitGasTemp - ExitGasTemp) > 50.0)
            {
                AssumedExitGasTemp = ExitGasTemp;
                Run();
            }
        }

        public void Initialize()
        {
            // The hotter gas of the second pass gets more tubes than the third pass: a lower mass
            // velocity, kg/m2.s.
            double GasMassVel = 9.0;
            // Below 4000 of capacity the tubes are 63.5 mm, otherwise 76.1 mm, and all are 3.66 mm
            // thick.
            if (Input.StmCapacity < 4000.0) this.tubeod = 63.5;
            else this.tubeod = 76.1;
            this.tubethk = 3.66;
            AssumedExitGasTemp = 400.0;
            this.TubeConductivity = 38;
            this.InsideFouling = Input.FuelType.Trim().Equals("GAS") ? 0.001 : 0.002;
            this.OutsideFouling = 0.0003;
            this.TubeCSArea = Math.PI * (Math.Pow((this.TubeOD - 2.0 * this.TubeThk), 2.0) / 4.0) / 1000000.0;
            // The tube count is truncated: a 76.1 x 3.66 tube has a 68.78 mm bore of 0.003715 m2,
            // so 9000 kg/h gives 2.5 / 9 / 0.003715 = 74.8, hence 74 tubes.
            this.nooftubes = (int)(HL.GasFlow / 3600.0 / GasMassVel / this.TubeCSArea);
            // The tubes run alongside the furnace.
            this.tubelength = Furn.Length;
        }

        public double Area
        {
            get
            {
                this.TubeID = TubeOD - 2.0 * TubeThk;
                TubeCSArea = Math.PI * (Math.Pow((this.TubeID), 2.0) / 4.0) / (1000000.0);
                return (NoOfTubes * Math.PI * TubeOD * TubeLength / 1000000.0);
            }
        }

        public void GasProperties()
        {
            // gas.Properties fills the values that HTC and OutletTemp read next.
            AvgGasTemp = (AssumedExitGasTemp + Furn.ExitGasTemp) / 2;
            gas.Properties(AvgGasTemp);
        }

        public void HTC()
        {
            double pr, re;
            pr = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600.0;
            // Mass velocity through all the bores; the bore in mm is divided by 1000 for the
            // Reynolds number.
            double gmv = HL.GasFlow / 3600.0 / (this.TubeCSArea * this.NoOfTubes);
            GasNormalFlow = HL.GasFlow / gas.NormalDensity;
            re = (gmv * this.TubeID / 1000.0) / this.gas.DynViscosity;
            HT.HTC(TubeOD, TubeThk, gas.Conductivity, this.TubeConductivity, re, pr, InsideFouling, OutsideFouling);
            PressureDrop = HT.PressureDrop(Furn.ExitGasTemp, AssumedExitGasTemp, gmv, this.TubeID, TubeLength, gas.Density);
            Console.WriteLine("ii pass re,uo,pressure drop=" + re + "-" + HT.Uo + "-" + PressureDrop);
        }

        public void OutletTemp()
        {
            // The exponent is UA over flow times specific heat: with a 184 saturation, a 1000
            // furnace exit and an exponent of 1, the exit is 184 + 816 x 0.368, about 484.
            double power = HT.Uo * Area / (HL.GasFlow * gas.SpHeat);
            ExitGasTemp = HL.SatTemp + (Furn.ExitGasTemp - HL.SatTemp) * Math.Exp(-power);
            Console.WriteLine("Assumed,Actual exit temp=" + AssumedExitGasTemp + "-" + ExitGasTemp);
        }

        public double TubeLength
        {
            get { return this.tubelength; }
            set { this.tubelength = value; }
        }

        public double TubeOD
        {
            get { return this.tubeod; }
            set { this.tubeod = value; }
        }

        public int NoOfTubes
        {
            get { return this.nooftubes; }
            set { this.nooftubes = value; }
        }

        public double TubeThk
        {
            get { return this.tubethk; }
            set { this.tubethk = value; }
        }
    }
}
