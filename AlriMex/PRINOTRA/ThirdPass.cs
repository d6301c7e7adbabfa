/*
 * Sizes a bank of gas tubes, then finds by iteration the gas temperature leaving them. The
 * constructor sets tube geometry, fouling and tube count in Initialize, then calls Run. Run
 * evaluates gas properties at a mean temperature, gets the overall coefficient from HT and
 * recomputes the exit temperature. The shared gas and HT objects are updated in place, so
 * GasProperties must run before HTC, and HTC before OutletTemp.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{

    public class ThirdPass
    {
        private HeatTransfer HT;
        private Gas gas;
        private SecondPass SecPass;
        HeatLoad HL;
        private InputData Input;

        public int nooftubes;
        public double ExitGasTemp, AssumedExitGasTemp, AvgGasTemp, TubeConductivity, TubeID, TubeCSArea;
        public double InsideFouling, OutsideFouling;
        public double GasNormalFlow;

        private double tubeod, tubelength, tubethk;
        public double PressureDrop;

        //Constructor
        public ThirdPass(Gas gas, HeatTransfer HT, SecondPass SecPass, HeatLoad HL, InputData Input)
        {
            this.gas = gas;
            this.HT = HT;
            this.SecPass = SecPass;
            this.HL = HL;
            this.Input = Input;
            Initialize();
            Run();
        }


        public void Run()
        {
            Console.WriteLine("******************************* III Pass *********************");
            // Reading Area here also sets TubeID, which HTC needs for the Reynolds number, so this
            // line must stay ahead of HTC.
            Console.WriteLine("area=" + Area);
            GasProperties();
            HTC();
            OutletTemp();
            Console.WriteLine("ini Assumed,Actual exit temp end=" + AssumedExitGasTemp+"-" + ExitGasTemp);
            Console.WriteLine("Diff=" + Math.Abs(AssumedExitGasTemp-ExitGasTemp));
            // Repeats until the guess and the result agree within 50 degrees; each repeat is a
            // recursive call that uses the latest result as the new guess.
            if(Math.Abs(AssumedExitGasTemp-ExitGasTemp)>50.0)
            {
                AssumedExitGasTemp = ExitGasTemp;
                Run();
            }
           
        }


        public void Initialize()
        {
            // Design gas velocity, used only to size the tube count below.
            double GasVel = 11.0;
            if (Input.StmCapacity < 4000.0) this.tubeod = 50.8;
            else this.tubeod = 63.5;
            this.tubethk = 3.66;
            AssumedExitGasTemp = 240.0;
            this.TubeConductivity = 38;
            // Exact match after trimming; any fuel other than LIQUID or GAS gets the LIQUID
            // fouling values.
            if (Input.FuelType.Trim().Equals("LIQUID"))
            {
                this.InsideFouling = 0.002;
                this.OutsideFouling = 0.0003;
            }
            else if(Input.FuelType.Trim().Equals("GAS"))
            {
                this.InsideFouling = 0.001;
                this.OutsideFouling = 0.0003;
            }
            else
            {
                this.InsideFouling = 0.002;
                this.OutsideFouling = 0.0003;
            }
            
            this.TubeCSArea = Math.PI * (Math.Pow((this.TubeOD - 2.0 * this.TubeThk), 2.0) / 4.0) / 1000000.0;
            // Gas flow per second is divided by velocity and by one tube's bore area in square
            // metres, then truncated. Example: GasFlow 36000 with 63.5 mm tubes and 3.66 mm walls
            // gives 10/11/0.002479, about 366.7, so 366 tubes.
            this.nooftubes = (int)(HL.GasFlow / 3600.0 / GasVel / this.TubeCSArea);
            
            // A dry back reuses the second pass length; otherwise length rises in bands of
            // NetHeatInput, so 2,000,000 gives 4900. The string compare is exact and
            // case-sensitive.
            if (Input.BackEnd == "DRYBACK")
                this.tubelength = SecPass.TubeLength;
            else if (HL.NetHeatInput < 1650000.0)
            this.tubelength = 3900.0;
            else if (HL.NetHeatInput < 2600000.0)
            this.tubelength = 4900.0;
            else if (HL.NetHeatInput < 3700000.0)
            this.tubelength = 5500.0;
            else if (HL.NetHeatInput >= 3700000.0)
            this.tubelength = 6000.0;
        }

        public double Area
        {
            get
            {
                this.TubeID = TubeOD - 2.0 * TubeThk;
                TubeCSArea = Math.PI * (Math.Pow((this.TubeID), 2.0) / 4.0) / (1000000.0);
                Console.WriteLine("no,len+" + NoOfTubes + "-" + TubeLength);
                // Outside surface of all tubes, divided by 1e6 to turn square millimetres into
                // square metres.
                return (NoOfTubes * Math.PI * ((this.TubeOD ) *  (this.TubeLength  )) / 1000000.0);
            }
            
        }

    
        public void GasProperties()
        {

            // Mean of the second pass exit temperature and the current guess, so the properties
            // shift on each iteration.
            AvgGasTemp = (AssumedExitGasTemp + SecPass.ExitGasTemp) / 2;
            gas.Properties(AvgGasTemp);
        }
        public void HTC()
        {
            this.TubeCSArea = Math.PI * (Math.Pow(TubeOD - 2.0 * TubeThk, 2.0) / 4.0) / 1000000.0;
            double pr, re;
            pr = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600.0;
            // Mass velocity through the combined bore area of all tubes; the Reynolds number below
            // converts TubeID from millimetres to metres.
            double gmv = HL.GasFlow / 3600.0 / (this.TubeCSArea * this.NoOfTubes);
            GasNormalFlow = HL.GasFlow / gas.NormalDensity;
            re = (gmv * this.TubeID / 1000.0) / this.gas.DynViscosity;
            Console.WriteLine("gmv,gasflow,tubeid,gas dmu=" + gmv + "-" + HL.GasFlow + "-" + this.TubeID + "-" + gas.DynViscosity);
            Console.WriteLine("re,pr,cp,dmu,k,"+re+"-"+pr+"_"+gas.SpHeat+"_"+gas.DynViscosity+"_"+gas.Conductivity+"_"+(this.TubeCSArea*this.NoOfTubes));
            HT.HTC(TubeOD, TubeThk, gas.Conductivity, this.TubeConductivity, re, pr, InsideFouling, OutsideFouling);
            // Uses the current guessed exit temperature, so the value reflects the last
            // iteration's guess.
            PressureDrop = HT.PressureDrop(SecPass.ExitGasTemp, AssumedExitGasTemp, gmv, this.TubeID, TubeLength, gas.Density);
            Console.WriteLine("**Pressure drop III pass=" + PressureDrop);
            Console.WriteLine("iii pass uo=" + HT.Uo);
        }

        public void OutletTemp()
        {
            double power;
            power = HT.Uo * (Area) / (HL.GasFlow * gas.SpHeat);
            // Exponential approach to saturation temperature: with power 1, an inlet of 500 and a
            // SatTemp of 180, the exit is 180 + 320 × 0.368, about 297.7.
            ExitGasTemp = (HL.SatTemp) + (SecPass.ExitGasTemp - HL.SatTemp) * Math.Exp(-power);
            Console.WriteLine("Assumed,Actual exit temp end=" + AssumedExitGasTemp+"-" + ExitGasTemp);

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
