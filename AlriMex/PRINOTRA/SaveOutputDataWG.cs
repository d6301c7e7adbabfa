/*
 * Writes one economiser design case to an XML file, taking process data from an InputData object
 * and tube-bundle geometry from an AirHeater object. All the work happens inside the
 * SaveOutputDataWG constructor. It writes elements in a fixed order under one INPUT-ECON root:
 * title and units, boiler and efficiency settings, tube side and shell side, the gas block, then
 * ECONOMISER geometry and TUBETYPE fin data. Errors are shown to the user in a message box rather
 * than passed back to the caller.
 */
namespace PRINOTRA
{
	using System; 
	using System.IO; 
	using System.Xml; 
	using System.Windows.Forms; 



		/// <summary>
		/// The class holds no fields. Constructing it is the save operation, and the caller gets no
		/// result value or exception back.
		/// </summary>
		public class SaveOutputDataWG
		{ 
 
			/// <summary>
			/// OutputFile is created or overwritten. Input and Aht must be non-null, as must the
			/// string members that are trimmed or upper-cased below; a null there raises
			/// NullReferenceException, which the general catch turns into an error box.
			/// </summary>
			public SaveOutputDataWG(string OutputFile, InputData Input, AirHeater Aht)
			{
				Console.WriteLine("***************** Save op data *******************"); 

			// Starts as null so the finally block can tell whether the writer was ever created.
			XmlTextWriter myXmlTextWriter=null;
			try
			{
				// A null encoding makes the writer emit UTF-8 and leave the encoding attribute out
				// of the XML declaration.
				myXmlTextWriter=new XmlTextWriter(OutputFile,null);
				myXmlTextWriter.Formatting=Formatting.Indented;
				myXmlTextWriter.WriteStartDocument();
				myXmlTextWriter.WriteStartElement("INPUT-ECON");

				
				myXmlTextWriter.WriteElementString("TITLE",Input.Title);
				myXmlTextWriter.WriteElementString("UNITS",Input.Units);

				myXmlTextWriter.WriteStartElement("BOILERRATING");
				// Numbers go through ToString() with no format provider, so they are written in
				// the current culture, and a reader of the file must parse them the same way.
				myXmlTextWriter.WriteAttributeString("PRESSURE",Input.StmPressure.ToString());
				myXmlTextWriter.WriteEndElement();

				Console.WriteLine(23);
					
				myXmlTextWriter.WriteStartElement("EFFICIENCY");
				myXmlTextWriter.WriteAttributeString("RADIATIONLOSS",Input.RadiationLoss.ToString());
				myXmlTextWriter.WriteEndElement();


				myXmlTextWriter.WriteStartElement("TUBESIDE");
				myXmlTextWriter.WriteAttributeString("FLUID",Input.TubesideFluid);
				myXmlTextWriter.WriteAttributeString("FLOW",Input.TubesideFlow.ToString());
				myXmlTextWriter.WriteAttributeString("INLETTEMP",Input.TubesideInletTemp.ToString());
				myXmlTextWriter.WriteAttributeString("OUTLETTEMP",Input.TubesideOutletTemp.ToString());
				myXmlTextWriter.WriteAttributeString("FOULING",Input.TubesideFouling.ToString());
				myXmlTextWriter.WriteEndElement();

				myXmlTextWriter.WriteStartElement("SHELLSIDE");
				myXmlTextWriter.WriteAttributeString("FLUID",Input.ShellsideFluid);
				myXmlTextWriter.WriteAttributeString("FLOW",Input.ShellsideFlow.ToString());
				myXmlTextWriter.WriteAttributeString("INLETTEMP",Input.ShellsideInletTemp.ToString());
				myXmlTextWriter.WriteAttributeString("OUTLETTEMP",Input.ShellsideOutletTemp.ToString());
				myXmlTextWriter.WriteAttributeString("FOULING",Input.ShellsideFouling.ToString());
				myXmlTextWriter.WriteEndElement();

				
				myXmlTextWriter.WriteStartElement("GAS");
				myXmlTextWriter.WriteElementString("GASSOURCE",Input.GasSource);

				myXmlTextWriter.WriteStartElement("COMPOSITION");
				// The type is normalised before it is written and tested, so " weight" or "Weight"
				// both select the by-weight values. Any other text, including an empty string,
				// selects the by-volume values. Both branches write the same eight attribute
				// names, so a reader can tell them apart only by TYPE.
				myXmlTextWriter.WriteAttributeString("TYPE",Input.GasCompositionType.Trim().ToUpper());
				if (Input.GasCompositionType.Trim().ToUpper() != "WEIGHT")
				{
					myXmlTextWriter.WriteAttributeString("SO2",Input.WGSO2ByVol.ToString());
					myXmlTextWriter.WriteAttributeString("SO3",Input.WGSO3ByVol.ToString());
					myXmlTextWriter.WriteAttributeString("O2",Input.WGO2ByVol.ToString());
					myXmlTextWriter.WriteAttributeString("N2",Input.WGN2ByVol.ToString());
					myXmlTextWriter.WriteAttributeString("H2O",Input.WGH2OByVol.ToString());
					myXmlTextWriter.WriteAttributeString("CO",Input.WGCOByVol.ToString());
					myXmlTextWriter.WriteAttributeString("CO2",Input.WGCO2ByVol.ToString());
					myXmlTextWriter.WriteAttributeString("H2",Input.WGH2ByVol.ToString());
				}
				else
				{
					myXmlTextWriter.WriteAttributeString("SO2",Input.WGSO2ByWt.ToString());
					myXmlTextWriter.WriteAttributeString("SO3",Input.WGSO3ByWt.ToString());
					myXmlTextWriter.WriteAttributeString("O2",Input.WGO2ByWt.ToString());
					myXmlTextWriter.WriteAttributeString("N2",Input.WGN2ByWt.ToString());
					myXmlTextWriter.WriteAttributeString("H2O",Input.WGH2OByWt.ToString());
					myXmlTextWriter.WriteAttributeString("CO",Input.WGCOByWt.ToString());
					myXmlTextWriter.WriteAttributeString("CO2",Input.WGCO2ByWt.ToString());
					myXmlTextWriter.WriteAttributeString("H2",Input.WGH2ByWt.ToString());
				
				}
					Console.WriteLine(55);
				// RI and RO are still attributes of COMPOSITION, since that element is not closed
				// until just after them.
				myXmlTextWriter.WriteAttributeString("RI",Input.InsideFoulingWG.ToString());
				myXmlTextWriter.WriteAttributeString("RO",Input.OutsideFoulingWG.ToString());
					
				
				// Closes COMPOSITION, so PARAMETERS becomes its sibling inside GAS.
				myXmlTextWriter.WriteEndElement();

				myXmlTextWriter.WriteStartElement("PARAMETERS");
				myXmlTextWriter.WriteAttributeString("FLOWVALUE",Input.GasFlowValue.ToString());
				myXmlTextWriter.WriteAttributeString("FLOW",Input.GasFlow.ToString());
				myXmlTextWriter.WriteAttributeString("GASFLOWUNITSINDEX",Input.GasFlowUnitsIndex.ToString());
				myXmlTextWriter.WriteAttributeString("INLETTEMP",Input.GasInletTemp.ToString());
				myXmlTextWriter.WriteAttributeString("OUTLETTEMP",Input.GasOutletTemp.ToString());
				myXmlTextWriter.WriteEndElement();
					
				// Closes GAS, so ECONOMISER and TUBETYPE sit directly under the root.
				myXmlTextWriter.WriteEndElement();
					

				myXmlTextWriter.WriteStartElement("ECONOMISER");
				myXmlTextWriter.WriteAttributeString("PITCHTYPE",Aht.PitchType.ToUpper());
				myXmlTextWriter.WriteAttributeString("TUBEOD",Aht.TubeOD.ToString());
				myXmlTextWriter.WriteAttributeString("TUBETHK",Aht.TubeThk.ToString());
				myXmlTextWriter.WriteAttributeString("TUBELENGTH",Aht.TubeLength.ToString());
				myXmlTextWriter.WriteAttributeString("ST",Aht.St.ToString());
				myXmlTextWriter.WriteAttributeString("SL",Aht.Sl.ToString());
				myXmlTextWriter.WriteAttributeString("WIDE",Aht.NoOfTubesWide.ToString());
				myXmlTextWriter.WriteAttributeString("DEEP",Aht.NoOfTubesDeep.ToString());
				myXmlTextWriter.WriteAttributeString("SHELLPASSES",Aht.ShellsidePasses.ToString());
				myXmlTextWriter.WriteAttributeString("DUCTWIDTH",Aht.DuctWidth.ToString());
				myXmlTextWriter.WriteAttributeString("DUCTLENGTH",Aht.DuctLength.ToString());
				myXmlTextWriter.WriteEndElement();
				Console.WriteLine(84);
					
				myXmlTextWriter.WriteStartElement("TUBETYPE");
				myXmlTextWriter.WriteAttributeString("ECONOMISERTYPE",Input.EconomiserType.ToUpper());
				myXmlTextWriter.WriteAttributeString("FINHEIGHT",Input.FinHeight.ToString());
				myXmlTextWriter.WriteAttributeString("FINTHK",Input.FinThk.ToString());
				myXmlTextWriter.WriteAttributeString("FINDENSITY",Input.FinDensity.ToString());
				myXmlTextWriter.WriteAttributeString("FINROOTOD",Input.FinRootOD.ToString());
				myXmlTextWriter.WriteAttributeString("FINTUBEOD",Input.FinTubeOD.ToString());
				myXmlTextWriter.WriteAttributeString("FINUNITAREA",Input.FinUnitArea.ToString());
				myXmlTextWriter.WriteAttributeString("FINSERRATIONWIDTH",Input.FinSerrationWidth.ToString());
				myXmlTextWriter.WriteAttributeString("FINNAME",Input.FinName);
				myXmlTextWriter.WriteAttributeString("FINTYPE",Input.FinType.ToUpper());
				myXmlTextWriter.WriteEndElement();

				Console.WriteLine(Input.EconomiserType + "-"+Input.FinHeight +"-"+Input.FinThk+"-"+Input.FinDensity);
				Console.WriteLine(Input.FinRootOD +"-"+Input.FinTubeOD+"-"+Input.FinUnitArea+"-"+Input.FinSerrationWidth+"-"+Input.FinName+"-"+Input.FinType);

				// Closes the INPUT-ECON root element.
				myXmlTextWriter.WriteEndElement();

				   Console.WriteLine(102); 
					
				// WriteEndDocument also closes any element still open, so the document ends
				// well-formed.
				myXmlTextWriter.WriteEndDocument();

				// Pushes buffered output to the file before Close releases it.
				myXmlTextWriter.Flush();
					
				myXmlTextWriter.Close();
			}

				

			catch (System.IO.DirectoryNotFoundException ex) 

			{
				// This specific catch must come before the general one. It fires when the folder
				// in OutputFile does not exist, in which case no file is created. After either
				// catch the constructor returns normally, and any part of the file already written
				// stays on disk.
				System.Windows.Forms.MessageBox.Show(ex.Message,"Directory not Found. Check for PRINOTRA\\xmlUnFired directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} 
			catch(Exception e1)
			{
				System.Windows.Forms.MessageBox.Show(e1.Message,"Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs on success and on failure alike, so the file handle is released even when
				// writing stops partway.
				if (myXmlTextWriter != null)
					myXmlTextWriter.Close();
			}


				
			}
				
		}
}
