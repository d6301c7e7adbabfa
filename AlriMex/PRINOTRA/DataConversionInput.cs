/*
 * Reads the numeric text boxes of one of two project input forms, converts each value into the MKS
 * units named above the fields, and stores it in public fields for other code to read. The first
 * constructor keeps the fired form and calls Run at once, which picks one of three converters from
 * the units box text. The second constructor converts the air heater form inline, and its
 * temperatures go through TemperatureWG. The two paths fill different groups of fields, and the
 * rest stay at zero.
 */
using System;
using System.Windows.Forms;
using ZenriTia;

namespace PRINOTRA
{
	public class DataConversionInput
	{
		/// <summary>
		/// Set only by the first constructor; Run and the three converters read it, so calling them
		/// on an instance built from the air heater form throws NullReferenceException.
		/// </summary>
		private NewProjectForm NewPrjFrm;
		/// <summary>
		/// Set only by the second constructor and read by TemperatureWG.
		/// </summary>
		private NewProjectFormWG NewPrjFrmWG;

		// MKS
		public double WaterInletTemp;
		public double StmCapacity;
		public double StmPressure;
		public double GCV;
		public double BackEndTemp;
		public double StmTemp;
		public double AmbientTemp;
		public double FinHeight;
		public double FinThk;
		public double FinDensity;
		public double FinRootOD;
		public double FinTubeOD;
		public double FinUnitArea;
		public double FuelSensibleHeat;
		public double TubesideFlow, TubesideInletTemp, TubesideOutletTemp, TubesideFouling;
		public double ShellsideFlow, ShellsideInletTemp, ShellsideOutletTemp, ShellsideFouling;
		public double GasFlow, GasInletTemp, GasOutletTemp;
		
		/// <summary>
		/// Every field is filled before the constructor returns, because Run is called here; a
		/// parse failure in Run escapes from the constructor.
		/// </summary>
		public DataConversionInput( NewProjectForm NewPrjFrm)
		{
			this.NewPrjFrm = NewPrjFrm;
			Run();
		}
		// End of Method

		/// <summary>
		/// The air heater input form: its flows, temperatures, fouling and fins to MKS. The gas
		/// values are the tube side's, whose flow the demo limits.
		/// </summary>
		public DataConversionInput(NewProjectFormWG NewPrjFrmWG, Gas gas)
		{
			this.NewPrjFrmWG = NewPrjFrmWG;
			// Both factors start at 1, so MKS or any other units text leaves flows and fouling as
			// typed.
			double flow = 1, fouling = 1;
			if (NewPrjFrmWG.CbUnits.Text == "SI") fouling = 0.86;
			else if (NewPrjFrmWG.CbUnits.Text == "FPS") { flow = 2.204; fouling = 4.882; }
			// In FPS, 2204 typed here gives 2204 / 2.204 = 1000.
			TubesideFlow		= double.Parse(NewPrjFrmWG.TbTubesideFlow.Text)			/ flow;
			TubesideInletTemp	= TemperatureWG(NewPrjFrmWG.TbTubesideInletTemp);
			TubesideOutletTemp	= TemperatureWG(NewPrjFrmWG.TbTubesideOutletTemp);
			// In SI, fouling is divided by 0.86; in FPS, by 4.882.
			TubesideFouling		= double.Parse(NewPrjFrmWG.TbTubesideFouling.Text)		/ fouling;
			ShellsideFlow		= double.Parse(NewPrjFrmWG.TbShellsideFlow.Text)			/ flow;
			ShellsideInletTemp	= TemperatureWG(NewPrjFrmWG.TbShellsideInletTemp);
			ShellsideOutletTemp	= TemperatureWG(NewPrjFrmWG.TbShellsideOutletTemp);
			ShellsideFouling	= double.Parse(NewPrjFrmWG.TbShellsideFouling.Text)		/ fouling;
			// The gas fields copy the tube side values after conversion, so they are already in
			// MKS.
			GasFlow = TubesideFlow; GasInletTemp = TubesideInletTemp; GasOutletTemp = TubesideOutletTemp;
			FinHeight			= double.Parse(NewPrjFrmWG.TbFinHeight.Text);
			FinThk				= double.Parse(NewPrjFrmWG.TbFinThk.Text);
			FinDensity			= double.Parse(NewPrjFrmWG.TbFinDensity.Text);
			FinRootOD			= double.Parse(NewPrjFrmWG.TbFinRootOD.Text);
			FinTubeOD			= double.Parse(NewPrjFrmWG.TbFinTubeOD.Text);
			FinUnitArea			= double.Parse(NewPrjFrmWG.TbFinUnitArea.Text);
			// Fin sizes are parsed unchanged above, and only FPS rescales them here.
			if (NewPrjFrmWG.CbUnits.Text == "FPS")
			{
				// Inches to mm, fins per inch to fins per metre, ft2/ft to m2/m, as for the fired form.
				FinHeight *= 25.4; FinThk *= 25.4; FinRootOD *= 25.4; FinTubeOD *= 25.4;
				FinDensity /= 0.0254; FinUnitArea /= 3.281;
			}
		}

		/// <summary>
		/// Turns Fahrenheit into Celsius only when the units box reads FPS, so 212 gives (212 - 32)
		/// / 1.8 = 100; any other units text returns the number as typed.
		/// </summary>
		private double TemperatureWG(TextBox Tb)
		{
			// double.Parse throws FormatException on empty or non-numeric text, and it parses with
			// the current culture.
			double t = double.Parse(Tb.Text);
			return NewPrjFrmWG.CbUnits.Text == "FPS" ? (t - 32.0) / 1.8 : t;
		}

		public void Run()
		{
			Console.WriteLine("***************** Dc Input *******************");
			
			// The switch has no default, so units text other than these three leaves every field
			// at zero.
			switch(NewPrjFrm.CbUnits.Text)
			{
				case "MKS":
					ConvertMKStoMKS();
				break;

				case "SI":
					ConvertSItoMKS();
				break;

				case "FPS":
					ConvertFPStoMKS();
				break;

			}// End of Switch

		}// End of Method
		
		/// <summary>
		/// Every value is parsed as typed, with no scaling.
		/// </summary>
		public void ConvertMKStoMKS()
		{

			WaterInletTemp		= double.Parse(NewPrjFrm.TbWaterInletTemp.Text);
			BackEndTemp			= double.Parse(NewPrjFrm.TbBackEndTemp.Text);
			StmTemp				= double.Parse(NewPrjFrm.TbStmTemp.Text);
			StmCapacity			= double.Parse(NewPrjFrm.TbStmCapacity.Text);
			StmPressure			= double.Parse(NewPrjFrm.TbStmPressure.Text);
			GCV					= double.Parse(NewPrjFrm.TbGCV.Text);
			FuelSensibleHeat	= double.Parse(NewPrjFrm.TbSHFuel.Text);
			AmbientTemp			= double.Parse(NewPrjFrm.TbAmbientTemp.Text);
			FinHeight			= double.Parse(NewPrjFrm.TbFinHeight.Text);
			FinThk				= double.Parse(NewPrjFrm.TbFinThk.Text);
			FinDensity			= double.Parse(NewPrjFrm.TbFinDensity.Text);
			FinRootOD			= double.Parse(NewPrjFrm.TbFinRootOD.Text);
			FinTubeOD			= double.Parse(NewPrjFrm.TbFinTubeOD.Text);
			FinUnitArea			= double.Parse(NewPrjFrm.TbFinUnitArea.Text);

		}// End of Method

		// =================================================
		// SI Units Converting to MKS Metric Unit. 
		// =================================================

		public void ConvertSItoMKS()
		{

			// In SI, temperatures and fin data pass unchanged; only pressure and the two heat
			// values are scaled.
			WaterInletTemp		= double.Parse(NewPrjFrm.TbWaterInletTemp.Text);
			BackEndTemp			= double.Parse(NewPrjFrm.TbBackEndTemp.Text);
			StmTemp				= double.Parse(NewPrjFrm.TbStmTemp.Text);
			StmCapacity			= double.Parse(NewPrjFrm.TbStmCapacity.Text);
			// Typing 9.81 gives 9.81 / 0.0981 = 100.
			StmPressure			= double.Parse(NewPrjFrm.TbStmPressure.Text)				/ 0.0981;
			GCV					= double.Parse(NewPrjFrm.TbGCV.Text)						/ 4.186;
			FuelSensibleHeat	= double.Parse(NewPrjFrm.TbSHFuel.Text)						/ 4.186;
			AmbientTemp			= double.Parse(NewPrjFrm.TbAmbientTemp.Text);
			FinHeight			= double.Parse(NewPrjFrm.TbFinHeight.Text);
			FinThk				= double.Parse(NewPrjFrm.TbFinThk.Text);
			FinDensity			= double.Parse(NewPrjFrm.TbFinDensity.Text);
			FinRootOD			= double.Parse(NewPrjFrm.TbFinRootOD.Text);
			FinTubeOD			= double.Parse(NewPrjFrm.TbFinTubeOD.Text);
			FinUnitArea			= double.Parse(NewPrjFrm.TbFinUnitArea.Text);

		}// End of Method


		// =================================================
		// FPS Units  Converting to Metric Unit.
		// =================================================

		public void ConvertFPStoMKS()
		{

			// Temperatures subtract 32 before dividing by 1.8, so 32 typed gives 0.
			WaterInletTemp		= (double.Parse(NewPrjFrm.TbWaterInletTemp.Text)-32.0)	/ 1.8;
			BackEndTemp			= (double.Parse(NewPrjFrm.TbBackEndTemp.Text)-32.0)		/ 1.8;
			StmTemp				= (double.Parse(NewPrjFrm.TbStmTemp.Text)-32.0)			/ 1.8;
			StmCapacity			= double.Parse(NewPrjFrm.TbStmCapacity.Text)			/ 2.204;
			StmPressure			= double.Parse(NewPrjFrm.TbStmPressure.Text)			/ 14.223;
			// Unlike the temperatures, both heat values are divided by 1.8 with no offset, so 1800
			// gives 1000.
			GCV					= double.Parse(NewPrjFrm.TbGCV.Text)					/ 1.8;
			FuelSensibleHeat	= double.Parse(NewPrjFrm.TbSHFuel.Text)					/1.8;
			AmbientTemp			= (double.Parse(NewPrjFrm.TbAmbientTemp.Text)-32.0)		/ 1.8;
			// Fin scaling matches the FPS branch of the air heater constructor.
			FinHeight			= double.Parse(NewPrjFrm.TbFinHeight.Text)				* 25.4;
			FinThk				= double.Parse(NewPrjFrm.TbFinThk.Text)					* 25.4;
			FinDensity			= double.Parse(NewPrjFrm.TbFinDensity.Text)				/ 0.0254;
			FinRootOD			= double.Parse(NewPrjFrm.TbFinRootOD.Text)				* 25.4;
			FinTubeOD			= double.Parse(NewPrjFrm.TbFinTubeOD.Text)				* 25.4;
			FinUnitArea			= double.Parse(NewPrjFrm.TbFinUnitArea.Text)/3.281;

		}// End of Method

		
	}// End of Class
}// End of NameSpace
