/*
 * Reads an XML input file in one forward pass and copies values into the public fields, echoing
 * each one to the console. Each case matches an element name wherever it appears: text elements
 * take their content through ReadString, and the others read their attributes by position. Any
 * element or attribute that is missing or empty leaves its field at the default (null or 0).
 */
using System;
using System.Xml;
namespace PRINOTRA
{
	public class ReadOutputDataWG
	{
		public ReadOutputDataWG(string InputFile)
		{
			Console.WriteLine("***************** Read op data *******************");
			using System.Xml.XmlTextReader reader = new XmlTextReader (InputFile);
			// With no resolver, DTDs or external entities named in the file are not fetched.
			reader.XmlResolver = null;

			while (reader.Read ()) 
			{
						// Name is tested for every node, end tags included; an end tag has no
						// attributes, so for those elements only the console line runs again.
						switch (reader.Name)
						{
							case "TITLE":
								// ReadString stops on the end tag, so the next Read moves to the
								// node that follows it.
								Title = reader.ReadString();
								Console.WriteLine("Title=" + Title);
								break;
                            case "UNITS":
								Units = reader.ReadString();
								Console.WriteLine("UNITS=" + Units);
								break;
							case "BOILERRATING":
								// Attributes are taken by index in the order written, not by name.
								// Double.Parse uses the current culture, and a value it cannot
								// parse throws and ends the constructor.
								if (reader.HasAttributes) 
								{
									if (reader[0]!="")StmPressure = Double.Parse(reader[0]);
								}
								// WaterInletTemp is set only by WATER, so this prints 0 unless a
								// WATER element came earlier.
								Console.WriteLine("press,wat in=" + StmPressure+ "-" +WaterInletTemp);
								break;
							case "EFFICIENCY":
								if (reader.HasAttributes) 
								{
									if (reader[0]!="")RadiationLoss = Double.Parse(reader[0]);
								}
								Console.WriteLine("rad=" + RadiationLoss);
								break;
							case "WATER":
								if (reader.HasAttributes) 
								{
									if (reader[0]!="")WaterFlow = Double.Parse(reader[0]);
									// WATER must carry at least two attributes, or the indexed
									// access fails.
									if (reader[1]!="")WaterInletTemp = Double.Parse(reader[1]);
								}
								Console.WriteLine("rad=" + RadiationLoss);
								break;
							case "GASSOURCE":
								GasSource = reader.ReadString();
								Console.WriteLine("GasSource=" + GasSource);
								break;
							case "COMPOSITION":
								if (reader.HasAttributes) 
								{
									// COMPOSITION needs eleven attributes in this fixed order;
									// only the first is kept as text.
									if (reader[0]!="")GasCompositionType = reader[0];
									if (reader[1]!="")GasSO2 = Double.Parse(reader[1]);
									if (reader[2]!="")GasSO3 = Double.Parse(reader[2]);  
									if (reader[3]!="")GasO2 = Double.Parse(reader[3]);  
									if (reader[4]!="")GasN2 = Double.Parse(reader[4]);  
									if (reader[5]!="")GasH2O = Double.Parse(reader[5]);  
									if (reader[6]!="")GasCO = Double.Parse(reader[6]);  
									if (reader[7]!="")GasCO2 = Double.Parse(reader[7]);  
									if (reader[8]!="")GasH2 = Double.Parse(reader[8]);
									if (reader[9]!="")Ri = Double.Parse(reader[9]);
									if (reader[10]!="")Ro = Double.Parse(reader[10]);
								}
								// Values are joined with no separator, so an SO2 of 5 and an SO3
								// of 10 print as 510.
								Console.WriteLine("FuelComposition=" + GasSO2 + GasSO3 + GasO2 + GasN2 + GasH2O);
								break;
							case "PARAMETERS":
								if (reader.HasAttributes) 
								{
									if (reader[0]!="")GasFlowValue = Double.Parse(reader[0]);
									if (reader[1]!="")GasFlow = Double.Parse(reader[1]);
									// The third attribute must be a whole number; a value like 2.0
									// makes Int32.Parse throw.
									if (reader[2]!="")GasFlowUnitsIndex = Int32.Parse(reader[2]);
									if (reader[3]!="")GasInletTemp = Double.Parse(reader[3]);
									if (reader[4]!="")GasOutletTemp = Double.Parse(reader[4]);
								}
								Console.WriteLine("PARAMETERS=" + GasFlowValue + "-" + GasFlow + "-" + GasFlowUnitsIndex + GasInletTemp+ GasOutletTemp);
								break;
							case "ECONOMISER":
								if (reader.HasAttributes) 
								{
									if (reader[0]!="")TubeOD = Double.Parse(reader[0]);
									if (reader[1]!="")TubeThk = Double.Parse(reader[1]);
									if (reader[2]!="")TubeLength = Double.Parse(reader[2]);
									if (reader[3]!="")St = Double.Parse(reader[3]);
									if (reader[4]!="")Sl = Double.Parse(reader[4]);
									if (reader[5]!="")Wide = Double.Parse(reader[5]);
									if (reader[6]!="")Deep = Double.Parse(reader[6]);
									if (reader[7]!="")GasPasses = Double.Parse(reader[7]);
									if (reader[8]!="")WaterPasses = Double.Parse(reader[8]);
								}
								Console.WriteLine("boiler=-" + TubeOD + "-" + TubeLength+ "-" + TubeThk );
								break;
							default:
							break;
						}
			}
			// If parsing throws, the using declaration closes the file instead.
			reader.Close();
		}

		/// <summary>
		/// These fields are set only by the constructor, and a later element with the same name
		/// overwrites them.
		/// </summary>
		public string Title;
        public string Units;
		public string GasSource;
		public string GasCompositionType;
		public double StmPressure;
		public double WaterFlow;
		public double WaterInletTemp;
		public double GasFlowValue;
		
		public double GasFlow;
		public int GasFlowUnitsIndex;
		public double GasInletTemp;
		public double GasOutletTemp;
        public double GasSO2;		
		public double GasSO3;
		public double GasO2;
		public double GasN2;
		public double GasH2O;
		public double GasCO;
		public double GasCO2;
		public double GasH2;
		public double Ri;
		public double Ro;				
        public double RadiationLoss;
        
        public double TubeOD;
        public double TubeLength;
        public double TubeThk;
        public double St;
        public double Sl;
        public double GasPasses;
        public double WaterPasses;
        public double Wide;
        public double Deep;
	}
}
