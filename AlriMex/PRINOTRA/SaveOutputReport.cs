/*
 * Writes a plain-text boiler design report for one calculation run to the file named in the
 * constructor. It mixes raw inputs from InputData with converted results from
 * DataConversionOutput. All the work happens inside the constructor: it opens the writer, prints
 * the header and the unit legend built by UnitsDesc, then calls the four Print methods in the same
 * order as the report's sections. The writer field is shared by every Print method and is closed
 * in the finally block, so those methods only produce output while the constructor is running.
 * Errors are shown in a message box instead of being thrown to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PRINOTRA {
	public class SaveOutputReport
	{
		/// <summary>
		/// Shared output stream; it stays null if the file cannot be opened, and it is closed
		/// before the constructor returns.
		/// </summary>
		StreamWriter sw;
		InputData Input;
		DataConversionOutput dco;
		/// <summary>
		/// Three legend lines filled by UnitsDesc; they must be set before the constructor writes
		/// them under the header.
		/// </summary>
		string units1, units2, units3;
		
		public SaveOutputReport (string ReportFile, InputData Input, 
		                         DataConversionOutput dco) {
			Console.WriteLine("***************** Save op Report *******************");
			this.Input = Input;
			this.dco = dco;
			
			try
			{
				// Any exception from here on skips the rest of the report, and the file keeps only
				// the text written before the failure.
				sw = new StreamWriter(ReportFile);
				sw.WriteLine("------------------------------------------------------------------------------------------------");
				// An empty title and a title of "0" both print the bare label with no value.
				if (Input.Title == "" || Input.Title == "0") sw.WriteLine("            Title:\t");
				else sw.WriteLine("            Title\t:\t   {0}" , Input.Title);
				sw.WriteLine("            AlriMex -   Email: reports @ mail.example                                ");
				sw.WriteLine("------------------------------------------------------------------------------------------------");
				// Must run before the three legend lines are written; otherwise null strings would
				// be written, which produce blank lines.
				UnitsDesc();
				sw.WriteLine(units1);
				sw.WriteLine(units2);
				sw.WriteLine(units3);
				sw.WriteLine("-------------------------------------------------------------------------------------------------");
				sw.WriteLine("Boiler Rating");
				sw.WriteLine("---------------");
				// The placeholders are numbered out of order: the StmCapType label fills the
				// parentheses and the value follows. N2 gives two decimals with culture grouping,
				// so 12345.678 prints as 12,345.68 under en-US.
				sw.WriteLine("Steam Capacity({1})\t:\t{0:N2}", dco.InputStmCapacity, Input.StmCapType);
				sw.WriteLine("Steam Pressure(g)             \t:\t{0:N2}",dco.InputStmPressure);
				sw.WriteLine("Water Inlet Temperature     \t:\t{0:N2}",dco.InputWaterInletTemp);
				PrintFuelComposition();
				PrintBoilerDetails();
				PrintPerformanceDetails();
				PrintCombustionDetails();
			
			} //End of try
			catch(System.IO.DirectoryNotFoundException e)
			{
				MessageBox.Show(e.Message,"Directory not Found. Check for PRINOTRA directory",MessageBoxButtons.OK,
						MessageBoxIcon.Error);
			}
			catch(Exception e)
			{	MessageBox.Show(e.Message,"Error opening file",MessageBoxButtons.OK,
						MessageBoxIcon.Error);
			}
			finally
			{
				// Close flushes buffered text to disk; the null check covers a failure inside the
				// StreamWriter constructor itself.
				if (sw != null) sw.Close();
			}
		}//End of constructor

		/// <summary>
		/// Writes through sw, so it only works while the constructor holds the writer open; once
		/// construction ends the writer is closed.
		/// </summary>
		public void PrintFuelComposition()
		{
			sw.WriteLine("Fuel Name                        \t:\t {0:N2}",Input.FuelName);
			sw.WriteLine();
			sw.WriteLine("Fuel Composition:");
			sw.WriteLine("---------------------");
			// The comparison is exact and case-sensitive. Only "GAS" selects the gas component
			// list, and any other value, including "gas", prints the C, H, N, O, S, moisture and
			// ash analysis.
			if (Input.FuelType !="GAS")
			{	sw.WriteLine("Carbon   \t:\t{0:N2}\tHydrogen \t:\t{1:N2}",Input.FuelC,Input.FuelH);
				sw.WriteLine("Nitrogen \t:\t{0:N2}\tOxygen    \t:\t{1:N2}", Input.FuelN, Input.FuelO);
				sw.WriteLine("Sulphur  \t:\t{0:N2}\tMoisture   \t:\t{1:N2}", Input.FuelS, Input.FuelH2O);
				sw.WriteLine("Ash      \t:\t{0:N2}",Input.FuelAsh);
			}
			else
			{
				sw.WriteLine("CH4     \t:\t{0:N2}\tC2H4  \t:\t{1:N2}",Input.FuelCH4, Input.FuelC2H4);
				sw.WriteLine("C2H6   \t:\t{0:N2}\tC3H6  \t:\t{1:N2}",Input.FuelC2H6,Input.FuelC3H6);
				sw.WriteLine("C3H8   \t:\t{0:N2}\tC4H10\t:\t{1:N2}",Input.FuelC3H8, Input.FuelC4H10);
				sw.WriteLine("C5H12 \t:\t{0:N2}\tC6H6  \t:\t{1:N2}", Input.FuelC5H12, Input.FuelC6H6);
				sw.WriteLine("H2       \t:\t{0:N2}\tCO      \t:\t{1:N2}", Input.FuelH2,Input.FuelCO);
				sw.WriteLine("H2S     \t:\t{0:N2}\tH2O    \t:\t{1:N2}", Input.FuelH2S, Input.FuelH2OGAS);
				sw.WriteLine("SO2     \t:\t{0:N2}\tCO2    \t:\t{1:N2}",Input.FuelSO2, Input.FuelCO2);
				sw.WriteLine("N2       \t:\t{0:N2}\tO2      \t:\t{1:N2}",Input.FuelN2, Input.FuelO2);
			} //End of Else
		}//End of FuelComposition

		public void PrintBoilerDetails()
		{
			sw.WriteLine();
			sw.WriteLine("Boiler Details:");
			sw.WriteLine("----------------");
			sw.WriteLine("Furnace:");
			sw.WriteLine("Inner Diameter \t\t:\t {0:N2}", dco.FurnID);
			sw.WriteLine("Length             \t\t:\t {0:N2}", dco.FurnLength);
			sw.WriteLine("Quantity           \t\t:\t {0:N2}", dco.FurnQty);
			// BackEnd is a raw input string rather than a converted number, so N2 has no effect on
			// it.
			sw.WriteLine("BackEnd          \t\t:\t {0:N2}",Input.BackEnd);
			sw.WriteLine("Second Pass:");
			sw.WriteLine("Tube OD          \t\t:\t {0:N2}", dco.SecTubeOD);
			sw.WriteLine("Tube Length     \t\t:\t {0:N2}", dco.SecTubeLength);
			sw.WriteLine("Tube Thickness\t\t:\t {0:N2}", dco.SecTubeThk);
			sw.WriteLine("Tube Nos         \t\t:\t {0:N2}", dco.SecNoOfTubes);
			sw.WriteLine("Third Pass:");
			sw.WriteLine("Tube OD          \t\t:\t {0:N2}", dco.ThirdTubeOD);
			sw.WriteLine("Tube Length     \t\t:\t {0:N2}", dco.ThirdTubeLength);
			sw.WriteLine("Tube Thickness\t\t:\t {0:N2}", dco.ThirdTubeThk);
			sw.WriteLine("Tube Nos         \t\t:\t {0:N2}", dco.ThirdNoOfTubes);
		}//End of BoilerDetails

		public void PrintPerformanceDetails()
		{
			sw.WriteLine();
			sw.WriteLine("Performance Details:");
			sw.WriteLine("-------------------------");
			sw.WriteLine("Efficiency(GCV) \t\t:\t {0:N2} ",dco.CombEfficiencyGCV);
			sw.WriteLine("Efficiency(NCV) \t\t:\t {0:N2}", dco.CombEfficiencyNCV);
			sw.WriteLine("Gross Cal Value \t\t:\t {0:N2}", dco.CombGCV);
			sw.WriteLine("Net Cal Value     \t\t:\t {0:N2}", dco.CombNCV);
			// E2 prints scientific notation with two decimals and at least three exponent digits,
			// so 1234567 prints as 1.23E+006.
			sw.WriteLine("Gross Heat Input\t\t:\t  {0:E2}",dco.HLGrossHeatInput);
			sw.WriteLine("Net Heat Input    \t\t:\t {0:E2}", dco.HLNetHeatInput);
			sw.WriteLine("Total Heat Load   \t\t:\t {0:E2}", dco.HLTotalHeatLoad);
			sw.WriteLine("Boiler Heating Surface Area\t:\t {0:N2}", dco.TotalHSA);
			// The note is added only when BackEnd is exactly "WETBACK"; for any other value the
			// area line stands alone.
			if (Input.BackEnd =="WETBACK") sw.WriteLine("(Approx Area, Incl Reversal Chamber)");
			sw.WriteLine("Furnace Exit Temp       \t:\t {0:N2}", dco.FurnExitGasTemp);
			sw.WriteLine("Second Pass Exit Temp\t:\t {0:N2}", dco.SecExitGasTemp);
			sw.WriteLine("Third Pass Exit Temp    \t:\t {0:N2}", dco.ThirdExitGasTemp);
			sw.WriteLine("Boiler Exit Temp           \t:\t  {0:N2}", dco.ThirdExitGasTemp);
			sw.WriteLine("Fuel Consumption        \t:\t {0:N2}   ",dco.HLFuelConsumption);
			sw.WriteLine("Pressure Drop             \t:\t {0:N2}", dco.PressureDrop);
		}//PrintPerformanceDetails

		/// <summary>
		/// Same writer precondition as the other Print methods; the four blank lines separate this
		/// section from the performance block.
		/// </summary>
		public void PrintCombustionDetails()
		{
			sw.WriteLine();
			sw.WriteLine();
			sw.WriteLine();
			sw.WriteLine();
			sw.WriteLine("Combustion Details");
			sw.WriteLine("------------------------");
			sw.WriteLine("Efficiency Loss Breakup (GCV basis):");
			sw.WriteLine("Dry Gas Loss               \t:\t {0:N2}",dco.CombDryGasLoss);
			sw.WriteLine("Moisture Produced + ");
			sw.WriteLine("Moisture in Fuel Losses\t:\t {0:N2}",dco.CombMoistLoss);
			sw.WriteLine("Moisture in Air Loss     \t:\t {0:N2}",dco.CombMoistAirLoss);
			sw.WriteLine("Radiation Loss            \t:\t {0:N2}", dco.InputRadiationLoss);
			sw.WriteLine("UnBurnt Loss              \t:\t {0:N2}", dco.InputUnBurnt);
			sw.WriteLine("UnAccounted Loss      \t:\t {0:N2}", dco.InputUnAccounted);
			sw.WriteLine("Total Losses               \t:\t {0:N2}\t\t\t\t", dco.CombTotalLoss);
			sw.WriteLine("Efficiency(GCV)         \t:\t {0:N2}\t\t\t\t",dco.CombEfficiencyGCV);
			sw.WriteLine("Gas Mass Flow           \t:\t {0:E2}",dco.HLGasFlow);
			sw.WriteLine("Gas Normal Vol Flow   \t:\t {0:E2}",dco.ThirdGasNormalFlow);
			sw.WriteLine("Unit Wet Gas              \t:\t {0:N2}", dco.CombUnitWetGas);
			sw.WriteLine("Unit Wet Air                \t:\t {0:N2}", dco.CombUnitWetActAir);
			sw.WriteLine("Excess Air                   \t:\t {0:N2}\t",dco.InputExcessAir);
			sw.WriteLine();
			sw.WriteLine("Gas Composition :");
			sw.WriteLine("----------------------");
			// Each following row prints the volume share and then the weight share of one gas
			// under these two headings.
			sw.WriteLine("\t%Volume \t%Weight");
			sw.WriteLine("CO2\t{0:N2}\t\t{1:N2}",dco.CombCO2ByVol, dco.CombCO2ByWt);
			sw.WriteLine("H2O\t{0:N2}\t\t{1:N2}",dco.CombH2OByVol, dco.CombH2OByWt);
			sw.WriteLine("SO2\t{0:N2}\t\t{1:N2}",dco.CombSO2ByVol, dco.CombSO2ByWt);
			sw.WriteLine("N2\t{0:N2}\t\t{1:N2}",dco.CombN2ByVol, dco.CombN2ByWt);
			sw.WriteLine("O2\t{0:N2}\t\t{1:N2}",dco.CombO2ByVol, dco.CombO2ByWt);
			sw.WriteLine();
			sw.WriteLine();
			sw.WriteLine("                       ----------------------------x-----------------------------");
		}//end of Combustion Details
	
		/// <summary>
		/// Equals here is ordinal and case-sensitive, so only exact "MKS" and "SI" match. Every
		/// other string, such as "mks" or "FPS", gets the FPS legend. A null Units throws, and the
		/// constructor's general handler reports it as an error opening the file.
		/// </summary>
		public void UnitsDesc () {
			if (Input.Units.Equals("MKS")) {
				units1 = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; ";
				units2 = "HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
				units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr";
			} else if (Input.Units.Equals("SI")) {
				units1 = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg;";
				units2 = "HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
				units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr";
			} else {
				units1 = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; ";
				units2 = "HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;";
				units3 = "Length/Dia = Ft/ In ;Gas Nor Flow-Scfm";
			}
		}
	}//End of Class
}
