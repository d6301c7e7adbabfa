using System;
using System.Collections;
using System.Xml;
namespace PRINOTRA
{
	/// <summary>
	/// Loads an air heater design file. Fields are public and set only by the
	/// constructor. Any value the file leaves out or gives as empty keeps its default of 0 or null.
	/// </summary>
	public class ReadOutputDataWG
	{
		/// <summary>
		/// Maps each element name to the switch case that reads it. Lookup is case-sensitive and
		/// exact, so an element named "Title" is ignored. Add new keywords here and as a case
		/// below.
		/// </summary>
		private static Hashtable KeywordIndex = new Hashtable(20,0.5f)
			{ 
				{"TITLE",0},
				{"UNITS",1},
				{"BOILERRATING",2},
				{"EFFICIENCY",3},
				{"TUBESIDE",4},
				{"GASSOURCE",5},
				{"COMPOSITION",6},
				{"PARAMETERS",7},
				{"ECONOMISER",8},
				{"TUBETYPE",9},
				{"SHELLSIDE",10}
			};

		public string Title;
		public string Units;
		public string GasSource;
		public string GasCompositionType;
		public string PitchType;
		public string EconomiserType;
		public string FinType = "";
		public string FinName;
		public double StmPressure;
		public double WaterFlow;
		public double WaterInletTemp;
		public string TubesideFluid, ShellsideFluid;
		public double TubesideFlow, TubesideInletTemp, TubesideOutletTemp, TubesideFouling;
		public double ShellsideFlow, ShellsideInletTemp, ShellsideOutletTemp, ShellsideFouling;
		public double GasFlowValue;         // gas flow value
		public double GasFlow;              // Could be in kg/hr or Nm3/hr.
		public double GasInletTemp;
		public double GasOutletTemp;
		public double GasSO2;                   // SO2 concentration
		public double GasSO3;                   // SO3 concentration
		public double GasO2;
		public double GasN2;
		public double GasH2O;
		public double GasCO;
		public double GasCO2;
		public double GasH2;
		public double InsideFouling;
		public double OutsideFouling;
		public double RadiationLoss;
		public double TubeOD;
		public double TubeLength;
		public double TubeThk;
		public double TransversePitch,LongitudinalPitch;
		public double DuctWidth;
		public double DuctLength;
		public int GasPasses;
		public int WaterPassesTotal;
		public int WaterPassesCounter;
		public int WaterPassesParallel;
		public int Wide, Deep;
		public int GasFlowUnitsIndex;

		//Fin geometry.
		public double FinHeight;     //  height of the fin
		public double FinThk;        // fin thickness
		public double FinDensity;    //  number of fins per metre
		public double FinRootOD;     //  fin boss diameter
		public double FinTubeOD;     //  tube diameter at the fin location
		public double FinUnitArea;   //  Area of one fin in m2
		public double FinSerrationWidth;// Width of the fin attachment (for serrated fin only).

		// Constructor.

		public ReadOutputDataWG(string InputFile)
		{
			//read the contents of the xml data file that define the input to the simulation
			
		    Console.WriteLine("***************** Read op data *******************");
		    // The file is read forward once, node by node, in document order. A keyword that
		    // appears twice overwrites the earlier values.
		    using XmlTextReader datafile = new XmlTextReader(InputFile);
		    // With no resolver, external DTDs and entities referenced by the file are not fetched.
		    datafile.XmlResolver = null;
		    while(datafile.Read())
		    {
				// An unknown name gives null from the Hashtable, so the nullable cast matches no
				// case and the node is skipped.
				switch((int?)KeywordIndex[datafile.Name])
				{
				    // ReadString takes the element's text and stops on its end tag, so the next Read
				    // moves to the element that follows, with or without whitespace between them.
				    case 0:	// Title
						Title = datafile.ReadString();
						Console.WriteLine("Title=" + Title);
						break;
				    case 1:	// Units
						Units = datafile.ReadString();
						Console.WriteLine("UNITS=" + Units);
						break;
				    case 2:	// Operating parameters.
						if(datafile.HasAttributes == true) {
							// Attributes are read by position, not by name, so their order in the
							// file decides which field each one fills. An empty attribute leaves
							// the field unchanged. Parsing uses the current culture, so a value
							// such as "1.5" depends on the decimal separator.
							if(datafile[0] != "") StmPressure = double.Parse(datafile[0]);
						}
						Console.WriteLine("press,wat in=" + StmPressure + "-" + WaterInletTemp);
						break;
				    case 3:	// Boiler parameters.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") RadiationLoss = double.Parse(datafile[0]);
						}
						Console.WriteLine("rad=" + RadiationLoss);
						break;
				    case 4:	// Tube side: fluid, flow, inlet and outlet temperatures, fouling.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") TubesideFluid = datafile[0];
							if(datafile[1] != "") TubesideFlow = double.Parse(datafile[1]);
							if(datafile[2] != "") TubesideInletTemp = double.Parse(datafile[2]);
							if(datafile[3] != "") TubesideOutletTemp = double.Parse(datafile[3]);
							if(datafile[4] != "") TubesideFouling = double.Parse(datafile[4]);
						}
						Console.WriteLine("tube side=" + TubesideFluid + "-" + TubesideFlow);
						break;
				    case 10:	// Shell side, as the tube side.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") ShellsideFluid = datafile[0];
							if(datafile[1] != "") ShellsideFlow = double.Parse(datafile[1]);
							if(datafile[2] != "") ShellsideInletTemp = double.Parse(datafile[2]);
							if(datafile[3] != "") ShellsideOutletTemp = double.Parse(datafile[3]);
							if(datafile[4] != "") ShellsideFouling = double.Parse(datafile[4]);
						}
						Console.WriteLine("shell side=" + ShellsideFluid + "-" + ShellsideFlow);
						break;
				    case 5:
						GasSource = datafile.ReadString();
						Console.WriteLine("GasSource=" + GasSource);
						break;
				    case 6:	// Gas composition
						// Needs at least eleven attributes, in this order: type, SO2, SO3, O2, N2,
						// H2O, CO, CO2, H2, inside fouling, outside fouling.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") GasCompositionType = datafile[0];
							if(datafile[1] != "") GasSO2 = double.Parse(datafile[1]);
							if(datafile[2] != "") GasSO3 = double.Parse(datafile[2]);
							if(datafile[3] != "") GasO2 = double.Parse(datafile[3]);
							if(datafile[4] != "") GasN2 = double.Parse(datafile[4]);
							if(datafile[5] != "") GasH2O = double.Parse(datafile[5]);
							if(datafile[6] != "") GasCO = double.Parse(datafile[6]);
							if(datafile[7] != "") GasCO2 = double.Parse(datafile[7]);
							if(datafile[8] != "") GasH2 = double.Parse(datafile[8]);
							if(datafile[9] != "") InsideFouling = double.Parse(datafile[9]);
							if(datafile[10] != "") OutsideFouling = double.Parse(datafile[10]);
						}
						Console.WriteLine("FuelComposition=" + GasSO2 + GasSO3 + GasO2 + GasN2 + GasH2O);
						break;
				    case 7:	// Gas flow parameters
						if(datafile.HasAttributes == true) {
							// Needs at least five attributes. Index 2 must be an integer, because
							// int.Parse rejects "1.0".
							if(datafile[0] != "") GasFlowValue = double.Parse(datafile[0]);
							if(datafile[1] != "") GasFlow = double.Parse(datafile[1]);
							if(datafile[2] != "") GasFlowUnitsIndex = int.Parse(datafile[2]);
							if(datafile[3] != "") GasInletTemp = double.Parse(datafile[3]);
							if(datafile[4] != "") GasOutletTemp = double.Parse(datafile[4]);
						}
						Console.WriteLine("PARAMETERS=" + GasFlowValue + "-" + GasFlow + "-" + GasFlowUnitsIndex + GasInletTemp + GasOutletTemp);
						
						break;
				    case 8:	// boiler tube pitch
						// Needs at least eleven attributes. Indices 6 to 8 are counts and must
						// parse as integers.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") PitchType = datafile[0];
							if(datafile[1] != "") TubeOD = double.Parse(datafile[1]);
							if(datafile[2] != "") TubeThk = double.Parse(datafile[2]);
							if(datafile[3] != "") TubeLength = double.Parse(datafile[3]);
							if(datafile[4] != "") TransversePitch = double.Parse(datafile[4]);
							if(datafile[5] != "") LongitudinalPitch = double.Parse(datafile[5]);
							if(datafile[6] != "") Wide = int.Parse(datafile[6]);
							if(datafile[7] != "") Deep = int.Parse(datafile[7]);
							if(datafile[8] != "") GasPasses = int.Parse(datafile[8]);
							if(datafile[9] != "") DuctWidth = double.Parse(datafile[9]);
							if(datafile[10] != "") DuctLength = double.Parse(datafile[10]);
						}
						Console.WriteLine("boiler=-" + TubeOD +  "-" + TubeLength + "-" + TubeThk);						
						break;
				    case 9:	// Economiser type and tube geometry.
						// Needs at least ten attributes. Indices 8 and 9 are names and are kept as
						// text, not parsed.
						if(datafile.HasAttributes == true) {
							if(datafile[0] != "") EconomiserType = datafile[0];
							if(datafile[1] != "") FinHeight = double.Parse(datafile[1]);
							if(datafile[2] != "") FinThk = double.Parse(datafile[2]);
							if(datafile[3] != "") FinDensity = double.Parse(datafile[3]);
							if(datafile[4] != "") FinRootOD = double.Parse(datafile[4]);
							if(datafile[5] != "") FinTubeOD = double.Parse(datafile[5]);
							if(datafile[6] != "") FinUnitArea = double.Parse(datafile[6]);
							if(datafile[7] != "") FinSerrationWidth = double.Parse(datafile[7]);
							if(datafile[8] != "") FinName = datafile[8];
							if(datafile[9] != "") FinType = datafile[9];
						}
						Console.WriteLine("TUBETYPE=-" +
							EconomiserType + "-" +	FinHeight + "-" +
							FinThk + "-" + FinDensity + "-" + FinRootOD + "-"	+ FinTubeOD + "-" + FinUnitArea);
						Console.WriteLine(FinSerrationWidth + "-" +	 FinName + "-" + FinType);
						break;
			    }
		    }
		    // Closes the file. If parsing throws, the using declaration closes it instead.
		    datafile.Close();
		}
	}
}
