using System;

namespace PRINOTRA
{
	/// <summary>
	/// Reads the edited boxes of the air heater output form back to MKS, undoing the conversion
	/// of DataConversionOutput (SI shows these values in MKS units).
	/// </summary>
	public class DataConversionRedesign
	{
		private InputData Input;
		private double flow = 1, small = 1, large = 1;

		public double InputTubesideFlow, InputTubesideInletTemp, InputShellsideFlow, InputShellsideInletTemp;
		public double EconTubeOD, EconTubeThk, EconSt, EconSl, EconTubeLength, EconDuctWidth, EconDuctLength;
		public int EconNoOfTubesWide, EconNoOfTubesDeep, EconNoOfShellPasses;
		public double InputFinHeight, InputFinThk, InputFinDensity, InputFinRootOD, InputFinTubeOD, InputFinUnitArea,
			InputFinSerrationWidth;

		public DataConversionRedesign(OutputFormWG OutFrm, InputData Input)
		{
			Console.WriteLine("***************** Dc Redesign *******************");
			this.Input = Input;
			// FPS shows flows in lb/hr, diameters and pitches in inches, lengths in feet.
			if (Input.Units == "FPS") { flow = 2.204; small = 25.4; large = 304.8; }

			InputTubesideFlow		= double.Parse(OutFrm.TbTubesideFlow.Text) / flow;
			InputTubesideInletTemp	= Temperature(OutFrm.TbTubesideInletTemp.Text);
			InputShellsideFlow		= double.Parse(OutFrm.TbShellsideFlow.Text) / flow;
			InputShellsideInletTemp	= Temperature(OutFrm.TbShellsideInletTemp.Text);

			EconTubeOD				= double.Parse(OutFrm.TbTubeOD.Text) * small;
			EconTubeThk				= double.Parse(OutFrm.TbTubeThk.Text) * small;
			EconSt					= double.Parse(OutFrm.TbSt.Text) * small;
			EconSl					= double.Parse(OutFrm.TbSl.Text) * small;
			EconTubeLength			= double.Parse(OutFrm.TbTubeLength.Text) * large;
			EconDuctWidth			= double.Parse(OutFrm.TbDuctWidth.Text) * large;
			EconDuctLength			= double.Parse(OutFrm.TbDuctLength.Text) * large;
			EconNoOfTubesWide		= int.Parse(OutFrm.TbNoWide.Text);
			EconNoOfTubesDeep		= int.Parse(OutFrm.TbNoDeep.Text);
			EconNoOfShellPasses		= int.Parse(OutFrm.TbNoOfGasPasses.Text);

			InputFinHeight			= double.Parse(OutFrm.TbFinHeight.Text) * small;
			InputFinThk				= double.Parse(OutFrm.TbFinThk.Text) * small;
			InputFinRootOD			= double.Parse(OutFrm.TbFinRootOD.Text) * small;
			InputFinSerrationWidth	= double.Parse(OutFrm.TbSerrationWidth.Text) * small;
			// The form has no box for the fin tube OD: it stays as designed.
			InputFinTubeOD			= Input.FinTubeOD;
			if (Input.Units == "FPS")
			{
				InputFinDensity		= double.Parse(OutFrm.TbFinDensity.Text) / 0.0254;
				InputFinUnitArea	= double.Parse(OutFrm.TbFinUnitArea.Text) / 3.281;
			}
			else
			{
				InputFinDensity		= double.Parse(OutFrm.TbFinDensity.Text);
				InputFinUnitArea	= double.Parse(OutFrm.TbFinUnitArea.Text);
			}
		}

		private double Temperature(string text)
		{
			double t = double.Parse(text);
			return Input.Units == "FPS" ? (t - 32.0) / 1.8 : t;
		}
	}
}
