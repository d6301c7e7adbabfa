using System;
using ZenriTia;

namespace PRINOTRA
{
	/// <summary>
	/// Summary description for DataConversionOutput.
	/// </summary>
	public class DataConversionOutput
	{
		private InputData Input;
		private Combustion Comb;
		private Economiser Econ;
		private Steam Stm;

		public double WaterInletTemp;
		public double StmPressure;

		public double InputStmPressure;
		public double InputWaterFlow;
		public double InputWaterInletTemp;

		public double EconWaterOutletTempActual;
		public double EconPressureDrop;
		public double EconDraftLoss;

		public double InputRadiationLoss;
		public double EconTubeOD;
		public double EconTubeLength;
		public double EconTubeThk;
		
		public double EconNoOfTubesWide;
		public double EconNoOfRowsDeep;
		public double EconNoOfWaterPasses;
		public double EconNoOfGasPasses;

		public double EconGasNormalFlow;
			

		public double InputGasInletTemp;		
		public double InputGasOutletTemp;		
		public double InputGasFlow;	
		public double EconHeatLoad;	
		public double EconHSARedesigned;	
		public double EconGasMassVelocityActual;	
		public double EconSt;	
		public double EconSl;	
		public double EconGasOutletTempActual;	
		public double EconDuctWidth;
		public double EconDuctLength;

		public double CombSO3ByVol;
		public double CombCOByVol;
		public double CombH2ByVol;

		public double CombSO3ByWt;
		public double CombCOByWt;
		public double CombH2ByWt;

		public double CombO2ByVol;
		public double CombCO2ByWt;
		public double CombH2OByWt;
		public double CombSO2ByWt;
		public double CombN2ByWt;

		public double CombO2ByWt;
		public double CombCO2ByVol;
		public double CombH2OByVol;
		public double CombSO2ByVol;
		public double CombN2ByVol;

		public double InputInsideFoulingWG;
		public double InputOutsideFoulingWG;
		
		public double InputFinHeight;
		public double InputFinThk;
		public double InputFinDensity;
		public double InputFinRootOD;
		public double InputFinTubeOD;
		public double InputFinUnitArea;
		public double InputFinSerrationWidth;

		public int EconNoOfWaterPassesCounter;
		public int EconNoOfWaterPassesParallel;
		public bool EconIsSteaming;
		public string EconPitchType;

		public DataConversionOutput(
			InputData Input, 
			Combustion Comb, 
			Economiser Econ,
			Steam Stm)
		{
			this.Input=Input;
			this.Comb=Comb;
			this.Econ=Econ;
			this.Stm=Stm;

			// The constructor converts immediately, so the public fields are filled as soon as the
			// object exists. Calling RunWG again after the source objects change refreshes them.
			RunWG();
		}


		public void RunWG()
		{
			
			Console.WriteLine("***************** DCO - Unfired *******************");

			// Only "MKS", "SI" and "FPS" are matched, and the match is case-sensitive. Any other
			// value sets nothing, so every output field keeps its default of 0, null or false.
			switch(Input.Units)
			{
				case "MKS":
					ConvertMKStoMKSWG();
					break;

				case "SI":
					ConvertMKStoSIWG();
					break;

				case "FPS":
					ConvertMKStoFPSWG();
					break;
			}		// end switch
		}	// end RunWG()

		/// <summary>
		/// The calculation already works in metric, so this path copies every value unchanged. Each
		/// method must assign the same set of fields so the report reads the same members whatever
		/// the unit choice.
		/// </summary>
		public void ConvertMKStoMKSWG()
		{		
		
			InputStmPressure=Input.StmPressure;
			

			InputGasInletTemp=Input.GasInletTemp;
			InputGasOutletTemp=Input.GasOutletTemp;
			EconGasOutletTempActual=Econ.GasOutletTempActual;

			InputWaterFlow=Input.WaterFlow;
			InputWaterInletTemp=Input.WaterInletTemp;			
			EconWaterOutletTempActual=Econ.WaterOutletTempActual;

			EconTubeOD=Econ.TubeOD;
			EconTubeThk=Econ.TubeThk;

			EconSt=Econ.St;
			EconSl=Econ.Sl;

			EconTubeLength=Econ.TubeLength;
			EconNoOfTubesWide=Econ.NoOfTubesWide;

			EconNoOfRowsDeep=Econ.NoOfRowsDeep;
			EconDuctWidth=Econ.DuctWidth;

			EconDuctLength=Econ.DuctLength;
			EconPressureDrop=Econ.PressureDrop;

			EconDraftLoss=Econ.DraftLoss;
			EconHeatLoad=Econ.HeatLoad;

			EconHSARedesigned=Econ.HSARedesigned;
			EconGasMassVelocityActual=Econ.GasMassVelocityActual;

			EconPitchType=Econ.PitchType;
			EconIsSteaming=Econ.IsSteaming;

			EconNoOfWaterPassesCounter=Econ.NoOfWaterPassesCounter;
			EconNoOfWaterPassesParallel=Econ.NoOfWaterPassesParallel;

			EconNoOfGasPasses=Econ.NoOfGasPasses;
			InputRadiationLoss=Input.RadiationLoss;

			InputGasFlow=Input.GasFlow;

			InputFinHeight=Input.FinHeight;
			InputFinThk=Input.FinThk;

			InputFinDensity=Input.FinDensity;
			InputFinRootOD=Input.FinRootOD;

			InputFinTubeOD=Input.FinTubeOD;
			InputFinUnitArea=Input.FinUnitArea;

			InputFinSerrationWidth=Input.FinSerrationWidth;

			// Combustion Data
			CombCO2ByVol=Comb.CO2ByVol;
			CombH2OByVol=Comb.H2OByVol;
			CombSO2ByVol=Comb.SO2ByVol;
			CombN2ByVol=Comb.N2ByVol;

			// Combustion Data
			CombO2ByVol = Comb.O2ByVol;
			CombSO3ByVol = Comb.SO3ByVol;
			CombCOByVol = Comb.COByVol;
			CombH2ByVol = Comb.H2ByVol;

			CombCO2ByWt=Comb.CO2ByWt;
			CombH2OByWt=Comb.H2OByWt;
			CombSO2ByWt=Comb.SO2ByWt;
			CombN2ByWt=Comb.N2ByWt;
			
			// Combustion Data
			CombO2ByWt = Comb.O2ByWt;
			CombSO3ByWt = Comb.SO3ByWt;
			CombCOByWt = Comb.COByWt;
			CombH2ByWt = Comb.H2ByWt;

			InputInsideFoulingWG=Input.InsideFoulingWG;
			InputOutsideFoulingWG=Input.OutsideFoulingWG;

		}	// end ConvertMKStoMKSWG()

		/// <summary>
		/// Only pressures, heat load and fouling change for SI. Temperatures, lengths, flows and
		/// geometry stay metric.
		/// </summary>
		public void ConvertMKStoSIWG()
		{							

			// kg/cm² to MPa. For example, 10 kg/cm² gives 0.981 MPa.
			InputStmPressure=Input.StmPressure*0.0981;

			InputGasInletTemp=Input.GasInletTemp;
			InputGasOutletTemp=Input.GasOutletTemp;
			EconGasOutletTempActual=Econ.GasOutletTempActual;

			InputWaterFlow=Input.WaterFlow;
			InputWaterInletTemp=Input.WaterInletTemp;			
			EconWaterOutletTempActual=Econ.WaterOutletTempActual;

			EconTubeOD=Econ.TubeOD;
			EconTubeThk=Econ.TubeThk;

			EconSt=Econ.St;
			EconSl=Econ.Sl;

			EconTubeLength=Econ.TubeLength;
			EconNoOfTubesWide=Econ.NoOfTubesWide;

			EconNoOfRowsDeep=Econ.NoOfRowsDeep;
			EconDuctWidth=Econ.DuctWidth;

			EconDuctLength=Econ.DuctLength;
			EconPressureDrop=Econ.PressureDrop*0.0981;

			EconDraftLoss=Econ.DraftLoss;

			EconWaterOutletTempActual=Econ.WaterOutletTemp;
			// kcal/h to W. For example, 1,000,000 kcal/h gives about 1,162,780 W.
			EconHeatLoad=Econ.HeatLoad*1.16278;

			EconHSARedesigned=Econ.HSARedesigned;
			EconGasMassVelocityActual=Econ.GasMassVelocityActual;

			EconPitchType=Econ.PitchType;
			EconIsSteaming=Econ.IsSteaming;

			EconNoOfWaterPassesCounter=Econ.NoOfWaterPassesCounter;
			EconNoOfWaterPassesParallel=Econ.NoOfWaterPassesParallel;

			EconNoOfGasPasses=Econ.NoOfGasPasses;
			InputRadiationLoss=Input.RadiationLoss;

			InputGasFlow=Input.GasFlow;

			InputFinHeight=Input.FinHeight;
			InputFinThk=Input.FinThk;

			InputFinDensity=Input.FinDensity;
			InputFinRootOD=Input.FinRootOD;

			InputFinTubeOD=Input.FinTubeOD;
			InputFinUnitArea=Input.FinUnitArea;

			InputFinSerrationWidth=Input.FinSerrationWidth;			

			// Combustion Data
			CombCO2ByVol=Comb.CO2ByVol;
			CombH2OByVol=Comb.H2OByVol;
			CombSO2ByVol=Comb.SO2ByVol;
			CombN2ByVol=Comb.N2ByVol;

			// Combustion Data
			CombO2ByVol = Comb.O2ByVol;
			CombSO3ByVol = Comb.SO3ByVol;
			CombCOByVol = Comb.COByVol;
			CombH2ByVol = Comb.H2ByVol;

			CombCO2ByWt=Comb.CO2ByWt;
			CombH2OByWt=Comb.H2OByWt;
			CombSO2ByWt=Comb.SO2ByWt;
			CombN2ByWt=Comb.N2ByWt;
			
			// Combustion Data
			CombO2ByWt = Comb.O2ByWt;
			CombSO3ByWt = Comb.SO3ByWt;
			CombCOByWt = Comb.COByWt;
			CombH2ByWt = Comb.H2ByWt;
		
			// m²·h·°C/kcal to m²·K/W, because 1 kcal/h is about 1.163 W. For example, 0.001 gives
			// 0.00086.
			InputInsideFoulingWG=Input.InsideFoulingWG*0.86;
			InputOutsideFoulingWG=Input.OutsideFoulingWG*0.86;
	
		}	// end ConvertMKStoSIWG()

		/// <summary>
		/// Imperial output. Counts, pitch type, steaming flag, radiation loss and the gas
		/// composition percentages have no unit, so they are copied unchanged.
		/// </summary>
		public void ConvertMKStoFPSWG()
		{
			
			// kg/cm² to psi. For example, 10 kg/cm² gives 142.23 psi.
			InputStmPressure=Input.StmPressure*14.223;

			// °C to °F. For example, 150 °C gives 302 °F.
			InputGasInletTemp=Input.GasInletTemp*1.8+32.0;
			InputGasOutletTemp=Input.GasOutletTemp*1.8+32.0;
			EconGasOutletTempActual=Econ.GasOutletTempActual*1.8+32.0;

			// kg/h to lb/h, using a rounded factor.
			InputWaterFlow=Input.WaterFlow*2.204;
			InputWaterInletTemp=Input.WaterInletTemp*1.8+32.0;			
			EconWaterOutletTempActual=Econ.WaterOutletTempActual*1.8+32.0;

			// mm to inches.
			EconTubeOD=Econ.TubeOD/25.4;
			EconTubeThk=Econ.TubeThk/25.4;

			EconSt=Econ.St/25.4;
			EconSl=Econ.Sl/25.4;

			// mm to feet, because 304.8 mm make one foot.
			EconTubeLength=Econ.TubeLength/304.8;
			EconNoOfTubesWide=Econ.NoOfTubesWide;

			EconNoOfRowsDeep=Econ.NoOfRowsDeep;
			EconDuctWidth=Econ.DuctWidth/304.8;

			EconDuctLength=Econ.DuctLength/304.8;
			EconPressureDrop=Econ.PressureDrop*14.223;

			// mm water gauge to inches water gauge.
			EconDraftLoss=Econ.DraftLoss/25.4;
			// kcal/h to Btu/h, because 1 Btu is 0.252 kcal.
			EconHeatLoad=Econ.HeatLoad/0.252;

			// m² to ft².
			EconHSARedesigned=Econ.HSARedesigned*10.765;
			// kg/m²·h to lb/ft²·h, because 1 lb/ft² is about 4.88 kg/m².
			EconGasMassVelocityActual=Econ.GasMassVelocityActual/4.884;

			EconPitchType=Econ.PitchType;
			EconIsSteaming=Econ.IsSteaming;

			EconNoOfWaterPassesCounter=Econ.NoOfWaterPassesCounter;
			EconNoOfWaterPassesParallel=Econ.NoOfWaterPassesParallel;

			EconNoOfGasPasses=Econ.NoOfGasPasses;
			InputRadiationLoss=Input.RadiationLoss;

			InputGasFlow=Input.GasFlow*2.204;

			InputFinHeight=Input.FinHeight/25.4;
			InputFinThk=Input.FinThk/25.4;

			// Fins per metre to fins per inch. For example, 200 per m gives 5.08 per inch.
			InputFinDensity=Input.FinDensity*0.0254;
			InputFinRootOD=Input.FinRootOD/25.4;

			InputFinTubeOD=Input.FinTubeOD/25.4;
			// m² of fin area per metre of tube to ft² per foot: 10.765 / 3.281 ≈ 3.281.
			InputFinUnitArea=Input.FinUnitArea*3.281;

			InputFinSerrationWidth=Input.FinSerrationWidth/25.4;			

			// Combustion Data
			CombCO2ByVol=Comb.CO2ByVol;
			CombH2OByVol=Comb.H2OByVol;
			CombSO2ByVol=Comb.SO2ByVol;
			CombN2ByVol=Comb.N2ByVol;

			// Combustion Data
			CombO2ByVol = Comb.O2ByVol;
			CombSO3ByVol = Comb.SO3ByVol;
			CombCOByVol = Comb.COByVol;
			CombH2ByVol = Comb.H2ByVol;

			CombCO2ByWt=Comb.CO2ByWt;
			CombH2OByWt=Comb.H2OByWt;
			CombSO2ByWt=Comb.SO2ByWt;
			CombN2ByWt=Comb.N2ByWt;

			// Combustion Data
			CombO2ByWt = Comb.O2ByWt;
			CombSO3ByWt = Comb.SO3ByWt;
			CombCOByWt = Comb.COByWt;
			CombH2ByWt = Comb.H2ByWt;

			// m²·h·°C/kcal to h·ft²·°F/Btu, because 1 of the former is about 4.882 of the latter.
			InputInsideFoulingWG=Input.InsideFoulingWG*4.882;
			InputOutsideFoulingWG=Input.OutsideFoulingWG*4.882;
	
		}	// end ConvertMKStoFPSWG()

	}
}
