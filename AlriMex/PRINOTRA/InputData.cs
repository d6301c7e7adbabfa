/*
 * Holds one calculation case as public, writable fields covering fuel, steam, water, gas, fouling
 * and finned-tube data, with text fields starting null and numeric fields starting at zero or a
 * fixed default. Creating an instance also writes a banner line to the console.
 */
using System;

namespace PRINOTRA
{
    public class InputData
    {
        /// <summary>
        /// Each construction writes to standard output, so any code that creates an InputData, test
        /// code included, produces this console line.
        /// </summary>
        public InputData()
        {
            Console.WriteLine("***************** Input data *******************");
        }
        /// <summary>
        /// Text fields start null, so code that reads them before they are set must handle null;
        /// MoistureInFuel is the only string in this group with a starting value.
        /// </summary>
        public string Title = null;
        public string DesignedBy = null;
        public string MoistureInFuel = "LIQUID";
        public string CustomerName = null;
        public string Units = null;
        public string FuelType = null;
        public string BackEnd = null;
        public String BoilerType = null;
        public string HeatRecovery = null;
        public string GasPasses = null;
        public string Ferrules = null;
        public string StmCapType = null;
        public string FuelName = null;
        public string FuelComposition = null;

        public double StmCapacity = 0;
        public double StmTemp = 0;
        public double StmCapacityFullLoad = 0;
        public double StmPressure = 0;
        public double SatTemp = 0;

        public double WaterFlow = 0;
        public double WaterFlowFullLoad = 0;
        public double WaterPressure = 0;
        /// <summary>
        /// WaterInletTemp starts at 30 while WaterOutletTemp starts at 0, so a caller that never
        /// sets the inlet value still gets 30.
        /// </summary>
        public double WaterInletTemp = 30;
        public double WaterOutletTemp = 0;

        public double GasOutletTemp = 0;

        /// <summary>
        /// BET and PressureDrop start at fixed non-zero values rather than zero, so these defaults
        /// are used unless the caller overwrites them.
        /// </summary>
        public double BET = 240;
        public double PressureDrop = 100;

        public double RadiationLoss = 0.8;
        public double UnBurnt = 0.5;
        public double UnAccounted = 0.5;
        /// <summary>
        /// The same 0.002 and 0.0002 pair also appears in TubesideFouling/ShellsideFouling and
        /// InsideFoulingWG/OutsideFoulingWG, but each is a separate field, so changing one default
        /// leaves the others as they are.
        /// </summary>
        public double InsideFouling = 0.002;
        public double OutsideFouling = 0.0002;
        public double BlowDownLoss = 3;
        public double EfficiencyGCV = 0;

        /// <summary>
        /// Every fuel composition field starts at zero, and nothing in this class checks that they
        /// add up to a total.
        /// </summary>
        public double FuelC = 0;
        public double FuelH = 0;
        public double FuelN = 0;
        public double FuelO = 0;
        public double FuelS = 0;
        public double FuelAsh = 0;
        public double FuelH2O = 0;
        public double ExcessAir = 0;
        public double GCV = 0;
        public double FuelCH4 = 0;
        public double FuelC2H4 = 0;
        public double FuelC2H6 = 0;
        public double FuelC3H6 = 0;
        public double FuelC3H8 = 0;
        public double FuelC4H10 = 0;
        public double FuelC5H12 = 0;
        public double FuelC6H6 = 0;
        public double FuelH2 = 0;
        public double FuelCO = 0;
        public double FuelH2S = 0;
        public double FuelH2OGAS = 0;
        public double FuelSO2 = 0;
        public double FuelCO2 = 0;
        public double FuelN2 = 0;
        public double FuelO2 = 0;
        /// <summary>
        /// The WG fields come in ByVol and ByWt pairs for the same eight species; each is stored on
        /// its own, and this class does not keep the pairs consistent.
        /// </summary>
        public double WGSO2ByVol = 0;
        public double WGSO3ByVol = 0;
        public double WGO2ByVol = 0;
        public double WGN2ByVol = 0;
        public double WGH2OByVol = 0;
        public double WGCOByVol = 0;
        public double WGCO2ByVol = 0;
        public double WGH2ByVol = 0;
        public double WGSO2ByWt = 0;
        public double WGSO3ByWt = 0;
        public double WGO2ByWt = 0;
        public double WGN2ByWt = 0;
        public double WGH2OByWt = 0;
        public double WGCOByWt = 0;
        public double WGCO2ByWt = 0;
        public double WGH2ByWt = 0;

        public string TubesideFluid = null;
        public double TubesideFlow = 0;
        public double TubesideInletTemp = 0;
        public double TubesideOutletTemp = 0;
        public double TubesideFouling = 0.002;
        public string ShellsideFluid = null;
        public double ShellsideFlow = 0;
        public double ShellsideInletTemp = 0;
        public double ShellsideOutletTemp = 0;
        public double ShellsideFouling = 0.0002;
        public bool SuperHeaterPresent = false;
        /// <summary>
        /// HotAirTemp and AmbientTemp share the default 26.667, but each field is set on its own.
        /// </summary>
        public double HotAirTemp = 26.667;

        public double GasFlow = 0;
        public double GasFlowValue = 0;
        public double GasInletTemp = 0;
        public double GasNormalDensity = 0;
        public double FuelSensibleHeat = 0;
        public double AmbientTemp = 26.667;
        public double RelativeHumidity = 0.0132;
        public double HeatLoss = 0.1;

        public double FinHeight = 0;
        public double FinThk = 0;
        public double FinDensity = 0;
        public double FinRootOD = 0;
        public double FinTubeOD = 0;
        public double FinUnitArea = 0;
        public double FinSerrationWidth = 0;
        public double FerruleThk = 0;

        public double FGRPercent = 0;
        public double FGR = 0;
        public double InsideFoulingWG = 0.002;
        public double OutsideFoulingWG = 0.0002;
        /// <summary>
        /// Unlike most text fields, EconomiserType, FinType and FinName start with fixed text
        /// rather than null.
        /// </summary>
        public string EconomiserType = "BARE TUBE";
        public string FinType = "SOLID";
        public string FinName = "FIN";
        public string GasSource = null;
        public string GasCompositionType = null;

        /// <summary>
        /// The index is a plain int starting at 0, and this class places no bounds on it.
        /// </summary>
        public int GasFlowUnitsIndex = 0;
    }
}
