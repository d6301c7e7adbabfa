/*
 * Converts results computed in MKS units by the combustion, air heater and fired boiler
 * calculations into the unit system named by Input.Units ("MKS", "SI" or "FPS"). The results are
 * stored in public fields for output. The four-argument constructor serves the unfired air heater:
 * it calls RunWG, which picks one of three hand-written conversion methods by matching the unit
 * string. The seven-argument constructor serves the fired boiler: it calls Run, which computes
 * each factor once and applies it to every result. Each path fills only its own fields, so any
 * field the other path would set keeps its default value.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
	/// <summary>
	/// Summary description for DataConversionOutput.
	/// </summary>
	public class DataConversionOutput
	{
		/// <summary>
		/// References to the calculation objects whose MKS results are read. Each constructor
		/// assigns only the objects its own path uses, and the rest stay null.
		/// </summary>
		private InputData Input;
		private Combustion Comb;
		private AirHeater Aht;
		private Economiser Econ;
		private HeatLoad HL;
		private Furnace Furn;
		private SecondPass Sec;
		private ThirdPass Third;
		private Steam Stm;

		public double WaterInletTemp;
		public double StmPressure;

		/// <summary>
		/// Any public field that the path which ran does not assign keeps its default of zero,
		/// false or null.
		/// </summary>
		public double InputStmPressure;
		public double InputWaterFlow;
		public double InputWaterInletTemp;

		/// <summary>
		/// In the unfired path these Econ-prefixed fields carry the air heater's results, read from
		/// Aht.
		/// </summary>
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

		/// <summary>
		/// Assigned only by Run from the Economiser. The counts, steaming flag and pitch type are
		/// copied without conversion.
		/// </summary>
		public int EconNoOfWaterPassesCounter;
		public int EconNoOfWaterPassesParallel;
		public bool EconIsSteaming;
		public string EconPitchType;

		// Air heater
		public double InputTubesideFlow, InputTubesideInletTemp, InputShellsideFlow, InputShellsideInletTemp;
		/// <summary>
		/// Assigned only by the unfired methods, from Aht and Input.
		/// </summary>
		public double EconTubesideOutletTempActual, EconShellsideOutletTempActual;
		public double EconShellMassVelocityActual, EconTubeMassVelocityActual;
		public double EconShellsidePasses, EconNoOfTubesDeep;

		// Fired boiler
		public double InputStmCapacity, InputExcessAir, InputUnBurnt, InputUnAccounted;
		/// <summary>
		/// Assigned only by Run. Efficiencies and losses are copied unscaled, while GCV and NCV are
		/// multiplied by the heat-value factor.
		/// </summary>
		public double CombEfficiencyGCV, CombEfficiencyNCV, CombGCV, CombNCV, CombDryGasLoss, CombMoistLoss,
			CombMoistAirLoss, CombTotalLoss, CombUnitWetGas, CombUnitWetActAir;
		public double HLGrossHeatInput, HLNetHeatInput, HLTotalHeatLoad, HLFuelConsumption, HLGasFlow;
		public double FurnID, FurnLength, FurnQty, FurnExitGasTemp;
		public double SecTubeOD, SecTubeLength, SecTubeThk, SecNoOfTubes, SecExitGasTemp;
		public double ThirdTubeOD, ThirdTubeLength, ThirdTubeThk, ThirdNoOfTubes, ThirdExitGasTemp, ThirdGasNormalFlow;
		public double PressureDrop, TotalHSA;

		/// <summary>
		/// The references are stored before RunWG is called because RunWG reads Input, Aht and Comb
		/// straight away.
		/// </summary>
		public DataConversionOutput(
			InputData Input, 
			Combustion Comb, 
			AirHeater Aht,
			Steam Stm)
		{
			this.Input=Input;
			this.Comb=Comb;
			this.Aht=Aht;
			this.Stm=Stm;

			RunWG();
		}


		/// <summary>
		/// The fired boiler: the chain's results and its economiser, converted by Run.
		/// </summary>
		public DataConversionOutput(InputData Input, Combustion Comb, HeatLoad HL, Furnace Furn,
			SecondPass Sec, ThirdPass Third, Economiser Econ)
		{
			// Every reference is assigned before Run, since Run reads all seven, and a null one
			// throws a NullReferenceException at its first use.
			this.Input=Input;
			this.Comb=Comb;
			this.HL=HL;
			this.Furn=Furn;
			this.Sec=Sec;
			this.Third=Third;
			this.Econ=Econ;
			Run();
		}

		/// <summary>
		/// MKS to the units of the input, with the factors of the conversions below.
		/// </summary>
		public void Run()
		{
			// Run reads HL, Furn, Sec, Third and Econ, so it can only succeed on an object built
			// by the fired constructor.
			Console.WriteLine("***************** DCO - Fired *******************");
			// The match is exact and case-sensitive. Any Units value other than "SI" or "FPS",
			// including "MKS", sets every factor to 1, so values pass through unchanged.
			bool si = Input.Units == "SI", fps = Input.Units == "FPS";
			// Worked examples: under FPS a mass of 1000 becomes 2204. A pressure of 10 becomes
			// 0.981 under SI or 142.23 under FPS. A heating value of 1000 becomes 4186 under SI or
			// 1800 under FPS.
			double mass = fps ? 2.204 : 1, press = si ? 0.0981 : fps ? 14.223 : 1, cal = si ? 4.186 : fps ? 1.8 : 1;
			// A heat flow of 1000 becomes 1162.78 under SI or about 3968.25 under FPS. Draft and
			// area scale only under FPS, so SI keeps the MKS draft and area.
			double heat = si ? 1.16278 : fps ? 1 / 0.252 : 1, draft = fps ? 1 / 25.4 : 1, area = fps ? 10.765 : 1;
			// Small dimensions are divided by 25.4 and large ones by 304.8 under FPS: a tube OD of
			// 50.8 becomes 2, and a length of 3048 becomes 10.
			double small = fps ? 1 / 25.4 : 1, large = fps ? 1 / 304.8 : 1, normal = fps ? 0.6207 : 1, velocity = fps ? 1 / 4.884 : 1;

			// Capacity takes the mass factor, while excess air and the loss allowances are copied
			// as entered.
			InputStmCapacity = Input.StmCapacity * mass;
			InputStmPressure = Input.StmPressure * press;
			InputWaterInletTemp = Temperature(Input.WaterInletTemp);
			InputExcessAir = Input.ExcessAir;
			InputRadiationLoss = Input.RadiationLoss;
			InputUnBurnt = Input.UnBurnt;
			InputUnAccounted = Input.UnAccounted;

			CombEfficiencyGCV = Comb.EfficiencyGCV;
			CombEfficiencyNCV = Comb.EfficiencyNCV;
			CombGCV = Comb.GCV * cal;
			CombNCV = Comb.NCV * cal;
			CombDryGasLoss = Comb.DryGasLoss;
			CombMoistLoss = Comb.MoistLoss;
			CombMoistAirLoss = Comb.MoistAirLoss;
			CombTotalLoss = Comb.TotalLoss;
			CombUnitWetGas = Comb.UnitWetGas;
			CombUnitWetActAir = Comb.UnitWetActAir;
			// Gas composition fractions are copied unchanged in every unit system.
			CombCO2ByVol = Comb.CO2ByVol; CombH2OByVol = Comb.H2OByVol; CombSO2ByVol = Comb.SO2ByVol; CombN2ByVol = Comb.N2ByVol;
			CombO2ByVol = Comb.O2ByVol; CombSO3ByVol = Comb.SO3ByVol; CombCOByVol = Comb.COByVol; CombH2ByVol = Comb.H2ByVol;
			CombCO2ByWt = Comb.CO2ByWt; CombH2OByWt = Comb.H2OByWt; CombSO2ByWt = Comb.SO2ByWt; CombN2ByWt = Comb.N2ByWt;
			CombO2ByWt = Comb.O2ByWt; CombSO3ByWt = Comb.SO3ByWt; CombCOByWt = Comb.COByWt; CombH2ByWt = Comb.H2ByWt;

			// Heat quantities take the heat factor, while fuel consumption and gas flow take the
			// mass factor.
			HLGrossHeatInput = HL.GrossHeatInput * heat;
			HLNetHeatInput = HL.NetHeatInput * heat;
			HLTotalHeatLoad = HL.TotalHeatLoad * heat;
			HLFuelConsumption = HL.FuelConsumption * mass;
			HLGasFlow = HL.GasFlow * mass;

			// Diameters and wall thicknesses use the small factor, lengths use the large factor,
			// and counts are copied.
			FurnID = Furn.ID * small;
			FurnLength = Furn.Length * large;
			FurnQty = Furn.Qty;
			FurnExitGasTemp = Temperature(Furn.ExitGasTemp);
			SecTubeOD = Sec.TubeOD * small;
			SecTubeLength = Sec.TubeLength * large;
			SecTubeThk = Sec.TubeThk * small;
			SecNoOfTubes = Sec.NoOfTubes;
			SecExitGasTemp = Temperature(Sec.ExitGasTemp);
			ThirdTubeOD = Third.TubeOD * small;
			ThirdTubeLength = Third.TubeLength * large;
			ThirdTubeThk = Third.TubeThk * small;
			ThirdNoOfTubes = Third.NoOfTubes;
			ThirdExitGasTemp = Temperature(Third.ExitGasTemp);
			ThirdGasNormalFlow = Third.GasNormalFlow * normal;
			// The second- and third-pass drops are summed before scaling: 20 + 30 = 50, which
			// becomes about 1.97 under FPS.
			PressureDrop = (Sec.PressureDrop + Third.PressureDrop) * draft;
			// The furnace gross area is counted once per furnace: 10 × 2 + 30 + 40 = 90, which
			// becomes 968.85 under FPS.
			TotalHSA = (Furn.GrossArea * Furn.Qty + Sec.Area + Third.Area) * area;

			// The economiser page
			InputWaterFlow = Input.WaterFlow * mass;
			// Gas flow takes the same mass factor as the water flow above.
			InputGasFlow = Input.GasFlow * mass;
			InputGasInletTemp = Temperature(Input.GasInletTemp);
			InputGasOutletTemp = Temperature(Input.GasOutletTemp);
			// Temperatures go through Temperature, because FPS needs an offset as well as a scale.
			EconGasOutletTempActual = Temperature(Econ.GasOutletTempActual);
			EconWaterOutletTempActual = Temperature(Econ.WaterOutletTempActual);
			EconTubeOD = Econ.TubeOD * small;
			EconTubeThk = Econ.TubeThk * small;
			EconSt = Econ.St * small;
			EconSl = Econ.Sl * small;
			EconTubeLength = Econ.TubeLength * large;
			EconDuctWidth = Econ.DuctWidth * large;
			EconDuctLength = Econ.DuctLength * large;
			EconNoOfTubesWide = Econ.NoOfTubesWide;
			EconNoOfRowsDeep = Econ.NoOfRowsDeep;
			EconNoOfWaterPassesCounter = Econ.NoOfWaterPassesCounter;
			EconNoOfWaterPassesParallel = Econ.NoOfWaterPassesParallel;
			// The economiser's pressure drop takes the pressure factor, while its draft loss takes
			// the draft factor.
			EconPressureDrop = Econ.PressureDrop * press;
			EconDraftLoss = Econ.DraftLoss * draft;
			EconHeatLoad = Econ.HeatLoad * heat;
			EconHSARedesigned = Econ.HSARedesigned * area;
			// Scaled only under FPS: 4884 becomes 1000.
			EconGasMassVelocityActual = Econ.GasMassVelocityActual * velocity;
			EconIsSteaming = Econ.IsSteaming;
			EconPitchType = Econ.PitchType;
		}

		/// <summary>
		/// Under FPS this converts Celsius to Fahrenheit, so 100 becomes 212. Any other unit value
		/// returns t unchanged, so SI keeps Celsius. Input.Units is re-read on every call.
		/// </summary>
		private double Temperature(double t)
		{
			return Input.Units == "FPS" ? t * 1.8 + 32.0 : t;
		}

		/// <summary>
		/// The switch is case-sensitive and has no default branch, so an unmatched Units value,
		/// such as "mks", leaves every unfired field at its default.
		/// </summary>
		public void RunWG()
		{
			
			Console.WriteLine("***************** DCO - Unfired *******************");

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
		/// Every value is copied unchanged, because the calculations already work in MKS.
		/// </summary>
		public void ConvertMKStoMKSWG()
		{		
		
			InputStmPressure=Input.StmPressure;
			

			InputGasInletTemp=Input.GasInletTemp;
			InputGasOutletTemp=Input.GasOutletTemp;
			EconShellsideOutletTempActual=Aht.ShellsideOutletTempActual;

			InputTubesideFlow=Input.TubesideFlow;
			InputTubesideInletTemp=Input.TubesideInletTemp;			
			EconTubesideOutletTempActual=Aht.TubesideOutletTempActual;

			EconTubeOD=Aht.TubeOD;
			EconTubeThk=Aht.TubeThk;

			EconSt=Aht.St;
			EconSl=Aht.Sl;

			EconTubeLength=Aht.TubeLength;
			EconNoOfTubesWide=Aht.NoOfTubesWide;

			EconNoOfTubesDeep=Aht.NoOfTubesDeep;
			EconDuctWidth=Aht.DuctWidth;

			EconDuctLength=Aht.DuctLength;
			EconPressureDrop=Aht.PressureDrop;

			EconDraftLoss=Aht.DraftLoss;
			EconHeatLoad=Aht.HeatLoad;

			EconHSARedesigned=Aht.HSARedesigned;
			EconShellMassVelocityActual=Aht.ShellMassVelocityActual;

			EconPitchType=Aht.PitchType;
			EconTubeMassVelocityActual=Aht.TubeMassVelocityActual;

			EconShellsidePasses=Aht.ShellsidePasses;
			// Radiation loss is copied unconverted in all three unfired methods.
			InputRadiationLoss=Input.RadiationLoss;

			InputShellsideFlow=Input.ShellsideFlow;
			InputShellsideInletTemp=Input.ShellsideInletTemp;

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

			// Fouling is copied as is here. The SI method multiplies it by 0.86 and the FPS method
			// by 4.882.
			InputInsideFoulingWG=Input.TubesideFouling;
			InputOutsideFoulingWG=Input.ShellsideFouling;

		}	// end ConvertMKStoMKSWG()

		/// <summary>
		/// Only steam pressure, heat load and fouling change here. Temperatures, flows, dimensions,
		/// drops and mass velocities stay as computed.
		/// </summary>
		public void ConvertMKStoSIWG()
		{							

			// A steam pressure of 10 becomes 0.981, the same factor Run uses for SI.
			InputStmPressure=Input.StmPressure*0.0981;

			InputGasInletTemp=Input.GasInletTemp;
			InputGasOutletTemp=Input.GasOutletTemp;
			EconShellsideOutletTempActual=Aht.ShellsideOutletTempActual;

			InputTubesideFlow=Input.TubesideFlow;
			InputTubesideInletTemp=Input.TubesideInletTemp;			
			EconTubesideOutletTempActual=Aht.TubesideOutletTempActual;

			EconTubeOD=Aht.TubeOD;
			EconTubeThk=Aht.TubeThk;

			EconSt=Aht.St;
			EconSl=Aht.Sl;

			EconTubeLength=Aht.TubeLength;
			EconNoOfTubesWide=Aht.NoOfTubesWide;

			EconNoOfTubesDeep=Aht.NoOfTubesDeep;
			EconDuctWidth=Aht.DuctWidth;

			EconDuctLength=Aht.DuctLength;
			EconPressureDrop=Aht.PressureDrop;

			EconDraftLoss=Aht.DraftLoss;
			// A heat load of 1000 becomes 1162.78, matching Run's SI heat factor.
			EconHeatLoad=Aht.HeatLoad*1.16278;

			EconHSARedesigned=Aht.HSARedesigned;
			EconShellMassVelocityActual=Aht.ShellMassVelocityActual;

			EconPitchType=Aht.PitchType;
			EconTubeMassVelocityActual=Aht.TubeMassVelocityActual;

			EconShellsidePasses=Aht.ShellsidePasses;
			InputRadiationLoss=Input.RadiationLoss;

			InputShellsideFlow=Input.ShellsideFlow;
			InputShellsideInletTemp=Input.ShellsideInletTemp;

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
		
			// A fouling value of 0.001 becomes 0.00086.
			InputInsideFoulingWG=Input.TubesideFouling*0.86;
			InputOutsideFoulingWG=Input.ShellsideFouling*0.86;
	
		}	// end ConvertMKStoSIWG()

		/// <summary>
		/// Temperatures, flows, dimensions, areas, heat and mass velocities are converted. Counts,
		/// passes, pitch type and composition fractions are copied.
		/// </summary>
		public void ConvertMKStoFPSWG()
		{
			
			InputStmPressure=Input.StmPressure*14.223;

			// A temperature of 300 becomes 572, the same formula as Temperature.
			InputGasInletTemp=Input.GasInletTemp*1.8+32.0;
			InputGasOutletTemp=Input.GasOutletTemp*1.8+32.0;
			EconShellsideOutletTempActual=Aht.ShellsideOutletTempActual*1.8+32.0;

			InputTubesideFlow=Input.TubesideFlow*2.204;
			InputTubesideInletTemp=Input.TubesideInletTemp*1.8+32.0;			
			EconTubesideOutletTempActual=Aht.TubesideOutletTempActual*1.8+32.0;

			// Small dimensions are divided by 25.4, so 25.4 becomes 1. Lengths are divided by
			// 304.8, so 6096 becomes 20.
			EconTubeOD=Aht.TubeOD/25.4;
			EconTubeThk=Aht.TubeThk/25.4;

			EconSt=Aht.St/25.4;
			EconSl=Aht.Sl/25.4;

			EconTubeLength=Aht.TubeLength/304.8;
			EconNoOfTubesWide=Aht.NoOfTubesWide;

			EconNoOfTubesDeep=Aht.NoOfTubesDeep;
			EconDuctWidth=Aht.DuctWidth/304.8;

			EconDuctLength=Aht.DuctLength/304.8;
			// The air heater pressure drop is divided by 25.4, like the draft loss, rather than
			// scaled by the steam pressure factor.
			EconPressureDrop=Aht.PressureDrop/25.4;

			EconDraftLoss=Aht.DraftLoss/25.4;
			// A heat load of 1000 becomes about 3968.25.
			EconHeatLoad=Aht.HeatLoad/0.252;

			EconHSARedesigned=Aht.HSARedesigned*10.765;
			// Both the shell-side and tube-side mass velocities are divided by 4.884.
			EconShellMassVelocityActual=Aht.ShellMassVelocityActual/4.884;

			EconPitchType=Aht.PitchType;
			EconTubeMassVelocityActual=Aht.TubeMassVelocityActual/4.884;

			EconShellsidePasses=Aht.ShellsidePasses;
			InputRadiationLoss=Input.RadiationLoss;

			InputShellsideFlow=Input.ShellsideFlow*2.204;
			InputShellsideInletTemp=Input.ShellsideInletTemp*1.8+32.0;

			InputFinHeight=Input.FinHeight/25.4;
			InputFinThk=Input.FinThk/25.4;

			// Fin density is multiplied by 0.0254, so 250 becomes 6.35, while the fin dimensions
			// around it are divided by 25.4.
			InputFinDensity=Input.FinDensity*0.0254;
			InputFinRootOD=Input.FinRootOD/25.4;

			InputFinTubeOD=Input.FinTubeOD/25.4;
			// A fin unit area of 2 becomes 6.562.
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

			// A fouling value of 0.001 becomes 0.004882.
			InputInsideFoulingWG=Input.TubesideFouling*4.882;
			InputOutsideFoulingWG=Input.ShellsideFouling*4.882;
	
		}	// end ConvertMKStoFPSWG()

	}
}
