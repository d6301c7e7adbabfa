/*
 * Computes a boiler's heat load, gross and net heat input, fuel consumption, air flow and gas flow
 * from input data, steam and water property objects, and combustion results. The constructor
 * stores the four collaborators and runs the whole calculation at once, so the combustion
 * efficiencies, GCV and unit gas and air values must already be set. Initialize fills the public
 * fields. It also writes SuperHeaterPresent and FGR back into the shared input object. Run prints
 * the main results to the console.
 */
using System;
using PRINOTRA;

namespace ZenriTia
// Class for Heat Load calculation
{
    public class HeatLoad
    {
        public double Hsup;
        public double Hsat;
        public double Hsatwat;
        private Steam Stm;
        private Water Wat;
        private PRINOTRA.InputData Input;
		private Combustion Comb;
        public double HSuperStm;
        public double HSatStm;
        public double HSatWater;
        public double HWater;
        public double SatTemp;
        public double totalheatload;
        public double grossheatinput;
        public double netheatinput;
        public double fuelconsumption;
        public double gasflow;
        public double WaterFlow;
        public double airflow;
        public double SteamFlow;
        public HeatLoad(Steam S,Water W,InputData I, Combustion C)
        {
            Stm = S;
            Wat = W;
            Input = I;
			Comb=C;
            // The calculation happens during construction, so reading the properties needs no
            // further call.
            Run();
        }

        public void Run()
        {
            Console.WriteLine("********* Heat Load ************");

            Initialize();

            Console.WriteLine("input steam -" + Input.StmCapacity);
            Console.WriteLine("fuelcons-" + FuelConsumption);
            Console.WriteLine("Gasflow -" + GasFlow);
            Console.WriteLine("Gross hi -" + GrossHeatInput);
            Console.WriteLine("Net HI -" + NetHeatInput);
        }

        public void Initialize()				// Initialize data
        {
            Console.WriteLine("Input.StmPressure,Input.StmTemp="+Input.StmTemp+"-"+ Input.StmPressure);
            // This pressure-only call gives the saturation temperature that the comparison below
            // needs.
            Stm.Properties(Input.StmPressure);
            // A temperature equal to saturation counts as having no superheater.
            if (Input.StmTemp <= Stm.SatTemp)
            {
                Input.SuperHeaterPresent = false;
                Stm.Properties(Input.StmPressure);
            }
            else
            {
                Input.SuperHeaterPresent = true;
                Stm.Properties(Input.StmPressure, Input.StmTemp);
            }
            HSuperStm = Stm.SuperEnthalpy;
            HSatStm = Stm.SatEnthalpy;
            HSatWater = Stm.SatWaterEnthalpy;
            SatTemp = Stm.SatTemp;

            Wat.Properties(Input.WaterInletTemp);
            HWater = Wat.Enthalpy;
            // With "ACTUAL", capacity is the steam flow and water flow is 3% higher (1000 gives
            // 1030). Otherwise the load is fixed at capacity × 540, and the water flow is solved
            // back from the same enthalpy bracket.
            if (Input.StmCapType.Equals("ACTUAL"))
            {
                WaterFlow = Input.StmCapacity * 1.03;
                totalheatload = Input.StmCapacity * (HSuperStm - HSatWater + 1.03 * (HSatWater - HWater));
            }
            else
            {
                WaterFlow = (Input.StmCapacity * (540) / (HSuperStm - HSatWater + 1.03 * (HSatWater - HWater))) * 1.03;
                totalheatload = Input.StmCapacity * 540;
            }
            // In the ACTUAL case this returns exactly StmCapacity.
            SteamFlow = WaterFlow / 1.03;
            // Efficiencies are percentages. A load of 1,000,000 at 80 gives 1,250,000. A zero
            // efficiency yields infinity rather than an exception.
            grossheatinput = TotalHeatLoad / Comb.EfficiencyGCV * 100;
            netheatinput = TotalHeatLoad / Comb.EfficiencyNCV * 100; 
            // Fuel consumption is taken before the air and FGR heat terms are added below, so it
            // excludes them.
            fuelconsumption = GrossHeatInput / (Comb.GCV + Input.FuelSensibleHeat);
            // Burnt fuel uses EfficiencyBurnt and feeds only the gas flow.
            double fuelburnt = TotalHeatLoad / Comb.EfficiencyBurnt * 100/(Comb.GCV + Input.FuelSensibleHeat);
            Console.WriteLine("\ttotalheatload,Input.StmCapacity,HSuperStm,HSatWater,HSatWater,HWater=" + totalheatload + "-" + Input.StmCapacity + "-" + HSuperStm + "-" + HSatWater + "-" + HSatWater + "-" + HWater);
            Console.WriteLine("SteamFlow,grossheatinput,netheatinput,EfficiencyGCV,EfficiencyNCV=" + SteamFlow + "-" + grossheatinput + "-" + netheatinput + "-" + Comb.EfficiencyGCV + "-" + Comb.EfficiencyNCV);
            Console.WriteLine("Comb.EfficiencyBurnt=" + Comb.EfficiencyBurnt);
            gasflow = fuelburnt * Comb.UnitWetGas;
            Input.FGR = GasFlow * (Input.FGRPercent / 100.0);
            airflow = GasFlow * Comb.UnitWetActAir / Comb.UnitWetGas;
            gasflow = GasFlow + Input.FGR;
            double grossheatloss = AirFlow * 0.24 * (Input.HotAirTemp - Input.AmbientTemp);
            double fgrsensheatloss = Input.FGR * 0.25 * (Input.BET - Input.AmbientTemp);
            // Both inputs get the same air and FGR sensible-heat terms, computed from temperature
            // rises over ambient.
            grossheatinput = grossheatinput + grossheatloss + fgrsensheatloss;
            netheatinput = netheatinput + grossheatloss + fgrsensheatloss;
            
            Console.WriteLine("gasflow,Input.FGR,airflow="+gasflow+"-"+Input.FGR+"-"+airflow);
        }

        /// <summary>
        /// Only the gross and net heat inputs have setters. The other results are read-only views
        /// of fields filled by Initialize.
        /// </summary>
        public double TotalHeatLoad
                {
                   get{ return (totalheatload); }
                 }

        public double GrossHeatInput
                {
                get { return (grossheatinput); }
                set { grossheatinput = value; }
                }

        public double NetHeatInput
        {
            get { return netheatinput; }
            set { netheatinput = value; }
        }               


        public double FuelConsumption
                {
                get { return (fuelconsumption); }
                } 

        public double GasFlow
                {
                    get { return (gasflow); }
                } 

        public double AirFlow
                {
                    get{return(airflow);}
                }

       

    }

  

}
