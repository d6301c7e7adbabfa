using System;
namespace PRINOTRA
{
	/// <summary>
	/// Calculates heat transfer and pressure drops across the AirHeater
	/// </summary>
	public class AirHeater
	{
		private InputData Input;

		private ZenriTia.Gas gas;
		private ZenriTia.Gas TubesideGas;
		private ZenriTia.Gas TubesideAir;
		private ZenriTia.Gas ShellsideGas;
		private ZenriTia.Gas ShellsideAir;
		private ZenriTia.HeatTransfer HT;
		private ZenriTia.Steam Stm;
		private ZenriTia.Steam TubesideStm;
		private ZenriTia.Steam ShellsideStm;
		private ZenriTia.Combustion Comb;
		private ZenriTia.Water Wat;
		private ZenriTia.Water TubesideWater;

		public double st,sl,tubeid,tubeod,tubethk,TubeCrossSection,TubeCrossSectionRequired,ductwidth,ductlength,
			tubelength,Height,AvgGasTemp,FilmTemp,TubeConductivity,HeatLoad,HeatingSurfaceArea,heatingsurfaceareaprovided,PressureDrop,DraftLoss,
			De,Ree,HSARedesigned=0,ShellsidePc=0,ShellsidePw=0,TubeMassVelocity,TubeMassVelocityActual,FreeTubeArea,HSAProvidedPerPass,
			TubesideOutletTempActual,ShellMassVelocity,ShellMassVelocityActual,FreeShellArea,ShellsideAvgTemp,TubesideAvgTemp,ShellsideOutletTempActual,
			TubesideSpHeat,TubesideConductivity,TubesideDynViscosity,TubesideDensity,TubesideNormalDensity,TubesideRe,TubesidePr,TubesideNu,TubesideHeatLoad,
			ShellsideSpHeat,ShellsideConductivity,ShellsideDynViscosity,ShellsideDensity,ShellsideNormalDensity,ShellsideRe,ShellsidePr,ShellsideNu,
			ShellsideHeatLoad,HSAPerPass;
		public int TotalNoOfTubes,nooftubesdeep,nooftubeswide,shellsidepasses,tubesidepasses,NdApproximate;
		public string pitchtype;

		/// <summary>
		/// The Function Class For the AirHeater
		/// </summary>
		/// <param name="Input">The class Holding the Main Input</param>
		/// <param name="gas">The Class Holding the Gas Properties</param>
		/// <param name="HT">The Clas holding the Heat Transfer Functions</param>
		/// <param name="Stm">The Class holding the Steam Properties</param>
		/// <param name="Wat">The Class Hooding the water properties</param>
		/// <param name="Comb">The Class Holding Combustion Properties</param>
		public AirHeater(InputData Input,ZenriTia.Gas gas,ZenriTia.HeatTransfer HT,ZenriTia.Steam Stm,ZenriTia.Water Wat,ZenriTia.Combustion Comb)
		{
			Console.WriteLine("**********  AirHeater ******************");
			this.Input=Input;
			this.gas=gas;
			this.HT=HT;
			this.Stm=Stm;
			this.Wat=Wat;
			this.Comb=Comb;

			Initialize();

			// Initialize must come first: it sets the pitches, tube counts and length that
			// RunInitial reads.
			RunInitial();
		}

		/// <summary>
		/// The function run the initial calculations to get the number of rows etc
		/// </summary>
		public void RunInitial()
		{
			// Width and length are refreshed before FSA, because FSA uses both.
			GetDuctWidth();
			GetDuctLength();
			//free tube area(tube area)and free shell area to be maintained as the compact as posiible, calculation tube length based on the
			//assumed free shell area i.e motion of flow or flow area
			FSA();
			GetSMV();
			GetTMV();
			GetOutletTemperaturesInitial();
			ShellsideProperties(ShellsideAvgTemp);
			TubesideProperties(TubesideAvgTemp);
			GetHeatLoad();
			HTC();
			HSACalculated();
			//total no of rows(elementsPerConnection) calculation required to satisfy the heating surface area required
			//calculation of draft loss based on the final duct length and avgtemp
			//pressure drop based on the final tube length and avgtemp
			HSARedesign();
			//performance caclulation(i.e outlet tempareture calculation)
			//and drafft loss and pressure drop calcualtion with the final avg tempareture to end the initial calculations
			Performance();
			GetDraftLoss();
			GetTubeSidePressureDrop();
		}

		/// <summary>
		/// The function run the initial calculations to get the number of rows etc
		/// </summary>
		public void Run()
		{
			// Run() skips HSACalculated and the geometry refresh. It relies on pass count, width
			// and length from an earlier run.
			FSA();
			GetSMV();
			GetTMV();
			GetOutletTemperaturesInitial();
			ShellsideProperties(ShellsideAvgTemp);
			TubesideProperties(TubesideAvgTemp);
			GetHeatLoad();
			HTC();
			//performance caclulation(i.e outlet tempareture calculation)
			//and drafft loss and pressure drop calcualtion with the final avg tempareture to end the initial calculations
			HSARedesign();
			Performance();
			GetDraftLoss();
			GetTubeSidePressureDrop();
		}


		/// <summary>
		/// Air Heater Initialisation
		/// 1) Setting the tube pitches st and sl and the shell mass velocity as a function of the element type
		/// 2) Calculating Required Tube Cross Section =Tubeside Flow / Tube Mass Velocity
		/// 3) Calculate a tube Cross Section =0.7854 x Tubeid-sq=Area
		/// 4) Calculating Number Of Tubes=Tube Cross Section required mm2/ Tube Cross Section
		/// 5) Duct Width=St x (Number Of Tubes wide-1) + 150
		/// 6) Calculating the Free Shell area required=Shellside Flow / Shell Mass Velocity
		/// 7) Tube length and duct length are calculated from the free shell area
		/// </summary>
		public void Initialize()
		{
			Console.WriteLine("Input.EconomiserType="+Input.EconomiserType);

			//elements pacing
			if(Input.EconomiserType.Trim().ToUpper()=="FINNED TUBE")
			{
				st=108; sl=108;ShellMassVelocity=20500;
			}
			else if(Input.EconomiserType.Trim().ToUpper()=="GILLED TUBE")
			{
				st=152;sl=152;ShellMassVelocity=20500;
			}
			else
			{
				st=80;sl=80;ShellMassVelocity=20500;
			}

			TubeConductivity=38;
			pitchtype="INLINE";
			//flow related no of passes or rows in a hx
			shellsidepasses=3;
			tubesidepasses=1;

			//Duct mass valocity and provided duct mass velocity
			TubeMassVelocity=30000;

			//tube sectional area and no of tubes in the flow direction and tube pitch in the flow direction
			if(Input.FinTubeOD.ToString()=="" || Input.FinTubeOD==0)tubeod=63.5;
			else tubeod=Input.FinTubeOD;
			tubethk=2.03;
			// Uses the TubeOD property, which reads tubeod, so tubeod must be set on the lines
			// above first.
			tubeid=TubeOD-2*TubeThk;
			TubeCrossSection=0.7854*Math.Pow(tubeid,2);
			TubeCrossSectionRequired=Input.TubesideFlow/TubeMassVelocity;
			// The factor 1e6 turns the required area from m2 to mm2 so it matches
			// TubeCrossSection, which is in mm2 from tubeid in mm. The cast truncates toward zero.
			TotalNoOfTubes=(int)(TubeCrossSectionRequired*1e6/TubeCrossSection);

			Console.WriteLine("TotalNoOfTubes="+TotalNoOfTubes);

			//number of tubes deep(flow direction), number of tubes wide(cross directio), total no of tubes
			//duct width
			nooftubesdeep=Math.Max(1,(int)Math.Pow(TotalNoOfTubes*0.22,0.5));
			// Integer square root of 22% of the tube count, truncated. Example: 1000 tubes gives
			// sqrt(220)=14.8, so 14 deep and 1000/14=71 wide. Fewer than 5 tubes stand one deep.
			nooftubeswide=TotalNoOfTubes/NoOfTubesDeep;
			// Recomputed because integer division drops the remainder, so the count can fall below
			// the earlier estimate (1000 becomes 71*14=994).
			TotalNoOfTubes=NoOfTubesWide*NoOfTubesDeep;
			GetDuctWidth();

			//Freeshell area required
			FreeShellArea=Input.ShellsideFlow/ShellMassVelocity;

			//tubelength-this is as a function of the free shell area or flow area available
			//duct length-free shell area based on the distribution/axial area and radial area available
			GetTubeLength();
			GetDuctLength();
			Console.WriteLine("nw,fga,dw,dl,tl="+NoOfTubesWide+"-"+DuctWidth+"-"+ductlength+"-"+TubeLength);
			Console.WriteLine("TotalNoOfTubes,nooftubesdeep,nooftubeswide="+TotalNoOfTubes+"-"+NoOfTubesDeep+"-"+NoOfTubesWide);
		}

		/// <summary>
		/// To Get The Shell side Gas properties as the function of temperature
		/// </summary>
		/// <param name="t">average temperature</param>
		public void ShellsideProperties(double t)
		{
			if(Input.ShellsideFluid.Trim().ToUpper()=="GAS")
			{
				ShellsideGas=new ZenriTia.Gas(Comb);
				ShellsideGas.Properties(t);

				ShellsideSpHeat=ShellsideGas.SpHeat;
				ShellsideConductivity=ShellsideGas.Conductivity;
				ShellsideDynViscosity=ShellsideGas.DynViscosity;
				ShellsideDensity=ShellsideGas.Density;
				ShellsideNormalDensity=ShellsideGas.NormalDensity;
				ShellsidePr=ShellsideSpHeat*ShellsideDynViscosity/ShellsideConductivity*3600;

				Console.WriteLine("ShellsideGas- k,cp,dmu,intemp,outtemp,density,normalden="+ShellsideGas.Conductivity+"-"+ShellsideGas.SpHeat+"-"+ShellsideGas.DynViscosity+"-"+ShellsideGas.Density);
			}
			else if(Input.ShellsideFluid.Trim().ToUpper()=="AIR")
			{
				ShellsideAir=new ZenriTia.Gas(0,0,21,79,0,0,0,0);
				ShellsideAir.SpProperties(t);

				ShellsideSpHeat=ShellsideAir.SpSpHeat;
				ShellsideConductivity=ShellsideAir.SpConductivity;
				ShellsideDynViscosity=ShellsideAir.SpDynViscosity;
				ShellsideDensity=ShellsideAir.SpDensity;
				ShellsideNormalDensity=ShellsideAir.SpNormalDensity;
				ShellsidePr=ShellsideSpHeat*ShellsideDynViscosity/ShellsideConductivity*3600;

				Console.WriteLine("ShellsideAir- k,cp,dmu,intemp,outtemp,density,normalden="+ShellsideAir.SpConductivity+"-"+ShellsideAir.SpSpHeat+"-"+ShellsideAir.SpDynViscosity+"-"+ShellsideAir.SpDensity);
			}

			ShellsideHeatLoad=Input.ShellsideFlow*ShellsideSpHeat*Math.Abs(Input.ShellsideInletTemp-Input.ShellsideOutletTemp);
			Console.WriteLine("ShellsideHeatLoad="+ShellsideHeatLoad);

		}

		/// <summary>
		/// To Get The Tubeside Properties as the function of temperature
		/// </summary>
		/// <param name="t">average temperature</param>
		public void TubesideProperties(double t)
		{
			Console.WriteLine("Input.TubesideFluid,t="+Input.TubesideFluid+"-"+t);
			if(Input.TubesideFluid.Trim().ToUpper()=="GAS")
			{
				TubesideGas=new ZenriTia.Gas(Comb);
				TubesideGas.Properties(t);

				TubesideSpHeat=TubesideGas.SpHeat;
				TubesideConductivity=TubesideGas.Conductivity;
				TubesideDynViscosity=TubesideGas.DynViscosity;
				TubesideDensity=TubesideGas.Density;
				TubesideNormalDensity=TubesideGas.NormalDensity;
				TubesidePr=TubesideSpHeat*TubesideDynViscosity/TubesideConductivity*3600;

				Console.WriteLine("TubesideGas- k,cp,dmu,density,normalden,avgtemp="+
					TubesideGas.Conductivity+"-"+TubesideGas.SpHeat+"-"+TubesideGas.DynViscosity+"-"+TubesideGas.Density+"-"+
					TubesideGas.NormalDensity+"-"+TubesideAvgTemp);
			}
			else if(Input.TubesideFluid.Trim().ToUpper()=="AIR")
			{
				TubesideAir=new ZenriTia.Gas(0,0,21,79,0,0,0,0);
				TubesideAir.SpProperties(t);

				TubesideSpHeat=TubesideAir.SpSpHeat;
				TubesideConductivity=TubesideAir.SpConductivity;
				TubesideDynViscosity=TubesideAir.SpDynViscosity;
				TubesideDensity=TubesideAir.SpDensity;
				TubesideNormalDensity=TubesideAir.SpNormalDensity;
				TubesidePr=TubesideSpHeat*TubesideDynViscosity/TubesideConductivity*3600;

				Console.WriteLine("TubesideAir- k,cp,dmu,density,normalden,avgtemp="+
					TubesideAir.SpConductivity+"-"+TubesideAir.SpSpHeat+"-"+TubesideAir.SpDynViscosity+"-"+TubesideAir.SpDensity+"-"+
					TubesideAir.SpNormalDensity+"-"+TubesideAvgTemp);
			}
			else if(Input.TubesideFluid.Trim().ToUpper()=="WATER")
			{
				TubesideWater=new ZenriTia.Water();
				TubesideWater.Properties(t);

				TubesideSpHeat=TubesideWater.SpHeat;
				TubesideConductivity=TubesideWater.Conductivity;
				TubesideDynViscosity=TubesideWater.DynViscosity;
				TubesideDensity=TubesideWater.Density;
				TubesidePr=TubesideSpHeat*TubesideDynViscosity/TubesideConductivity*3600;

				Console.WriteLine("TubesideWater- k,cp,dmu,density,normalden,avgtemp="+
					TubesideWater.Conductivity+"-"+TubesideWater.SpHeat+"-"+TubesideWater.DynViscosity+"-"+TubesideWater.Density+"-"+TubesideAvgTemp);
			}

			TubesideHeatLoad=Input.TubesideFlow*TubesideSpHeat*Math.Abs(Input.TubesideInletTemp-Input.TubesideOutletTemp);
			Console.WriteLine("TubesideHeatLoad="+TubesideHeatLoad);
		}

		/// <summary> Gets the initial iutlet tempereture.All Physical properties are dependanat on the average temperature of the gas
		/// as explained in the VGB.so a rational guess of the initial outlet temperature is much needed here.The iteration wont bw
		/// converged if the avgtemp is not correct for the physical properties,so the simplie approximation (0.25DT*DTt=0.25DT*DTs)and
		/// (inletTemp+outlettemp/2(average temp) is used as the initial guess to converge the avg temp )
		/// 
		/// calculation of the tubeside and shellside average temperature based on the estiamted outlet temperature.which are the 
		/// determinati0n of the physical properties	 
		/// </summary>
		private void GetOutletTemperaturesInitial()
		{
			// Approximate heat capacities used only to guess the outlet temperatures: t1 for gas,
			// t2 for air and i for water. The averages that feed the property lookups depend on
			// this guess.
			double t1=0.26,t2=0.25,i=1; //Cp gas=1.04kj/m3.c ,au=3600*0.87 ,Water=4.187 Kj/kg/oC

			switch(Input.ShellsideFluid.Trim().ToUpper())
			{
				case "GAS" :
					// This overwrites Input.ShellsideOutletTemp, so later calls start from the
					// guess rather than from the user value.
					Input.ShellsideOutletTemp=Input.ShellsideInletTemp - (Input.TubesideFlow*t2*(Input.TubesideOutletTemp-Input.TubesideInletTemp)/(Input.ShellsideFlow*t1));
					ShellsidePc=Comb.CO2ByVol;ShellsidePw=Comb.H2OByVol;
					break;
				case "AIR" :
					switch(Input.TubesideFluid.Trim().ToUpper())
					{
						case "AIR" :
							// t2 appears on both sides, so this is a flow-ratio balance only.
							// Input.TubesideOutletTemp is overwritten.
							Input.TubesideOutletTemp=Input.TubesideInletTemp - (Input.ShellsideFlow*t2*(Input.ShellsideOutletTemp-Input.ShellsideInletTemp)/(Input.TubesideFlow*t2));
							break;
						case "GAS" :
							Input.TubesideOutletTemp=Input.TubesideInletTemp - (Input.ShellsideFlow*t2*(Input.ShellsideOutletTemp-Input.ShellsideInletTemp)/(Input.TubesideFlow*t1));
							break;
						case "WATER" :
							Input.TubesideOutletTemp=Input.TubesideInletTemp - (Input.ShellsideFlow*t2*(Input.ShellsideOutletTemp-Input.ShellsideInletTemp)/(Input.TubesideFlow*i));
							break;
						case "SAT STEAM" :
							break;
					}
					break;
				case "SAT STEAM" :
					break;
			}

			// Mean of inlet and outlet, which are the values the fluid properties are evaluated
			// at.
			TubesideAvgTemp=(Input.TubesideInletTemp+Input.TubesideOutletTemp)/2;
			ShellsideAvgTemp=(Input.ShellsideInletTemp+Input.ShellsideOutletTemp)/2;

			Console.WriteLine("shell in/out, tube in/out temp-"+Input.ShellsideInletTemp+"-"+Input.ShellsideOutletTemp+"-"+Input.TubesideInletTemp+"-"+
				Input.TubesideOutletTemp);
			Console.WriteLine("TubesideAvgTemp,ShellsideAvgTemp="+TubesideAvgTemp+"-"+ShellsideAvgTemp);
		}

		/// <summary>
		/// available/Required Heat Load based on the inlet and outlet temperature of the hot gas
		/// </summary>
		private void GetHeatLoad()
		{
			// Air on the shell side takes the shellside load; any other fluid the tubeside load.
			if(Input.ShellsideFluid.Trim().ToUpper()=="AIR")HeatLoad=Input.ShellsideFlow*ShellsideSpHeat*Math.Abs(Input.ShellsideInletTemp-Input.ShellsideOutletTemp);
			else HeatLoad=Input.TubesideFlow*TubesideSpHeat*Math.Abs(Input.TubesideInletTemp-Input.TubesideOutletTemp);
		}

		/// <summary>
		/// Calculation of heat transfer coefficent for the shell side and the tubeside and the overall heat transfer coefficent.
		/// if the tube arrangement is bare tube the fin is Zero and if the finned tube the fin dimension  and thermal storage is applied
		/// </summary>
		public void HTC()
		{
			Console.WriteLine("++++++++++++++ HTC AHT +++++++++++++++++++");

			// The mass velocity is in kg/m2h, so dividing by 3600 gives per second. The diameter
			// in mm is converted to metres.
			TubesideRe=(TubeMassVelocityActual/3600)*(TubeOD-2*TubeThk)/1000/TubesideDynViscosity;
			ShellsideRe=(ShellMassVelocityActual/3600)*TubeOD/1000/ShellsideDynViscosity;

			// Pitch-to-diameter ratios, which the HT correlations take.
			double std=St/TubeOD,sld=Sl/TubeOD;
			Console.WriteLine("std,sld="+std+"-"+sld);

			if(Input.EconomiserType.Trim().ToUpper()=="BARE TUBE")
				HT.HTC(TubeOD,TubeThk,std,sld,TubesideConductivity, TubesideRe,TubesidePr,Input.TubesideFouling,ShellsideConductivity,ShellsideRe, ShellsidePr,Input.ShellsideFouling, TubeConductivity,ShellsidePc/100,ShellsidePw/100,ShellsideAvgTemp,TubesideAvgTemp, ShellMassVelocityActual,ShellsideDensity,TubesideDensity,TubeMassVelocityActual,PitchType,"AIRHEATER");

			else if(Input.EconomiserType.Trim().ToUpper()=="FINNED TUBE")
			{
				Console.WriteLine("TubeOD,TubeThk,std,sld,TubesideConductivity,TubesideRe,TubesidePr,Input.TubesideFouling,ShellsideConductivity,ShellsideRe,ShellsidePr,Input.ShellsideFouling,TubeConductivity,ShellsidePc/100,ShellsidePw/100,ShellsideAvgTemp,TubesideAvgTemp,PitchType,ShellsideDynViscosity,TubeLength,NoOfTubesWide,ShellsideSpHeat,ShellsideDensity,NoOfTubesDeep,TubesideDensity,TubeMassVelocityActual="+TubeOD+"-"+TubeThk+"-"+std+"-"+sld+"-"+TubesideConductivity+"-"+TubesideRe+"-"+TubesidePr+"-"+Input.TubesideFouling+"-"+ShellsideConductivity+"-"+ShellsideRe+"-"+ShellsidePr+"-"+Input.ShellsideFouling+"-"+TubeConductivity+"-"+ShellsidePc/100+"-"+ShellsidePw/100+"-"+ShellsideAvgTemp+"-"+TubesideAvgTemp+"-"+PitchType+"-"+ShellsideDynViscosity+"-"+TubeLength+"-"+NoOfTubesWide+"-"+ShellsideSpHeat+"-"+ShellsideDensity+"-"+NoOfTubesDeep+"-"+TubesideDensity+"-"+TubeMassVelocityActual);
				HT.HTCFinTube(TubeOD,TubeThk,std,sld,TubesideConductivity, TubesideRe,TubesidePr,Input.TubesideFouling,ShellsideConductivity, ShellsideRe,ShellsidePr,Input.ShellsideFouling,TubeConductivity,ShellsidePc/100,ShellsidePw/100,ShellsideAvgTemp, TubesideAvgTemp,PitchType,"AIRHEATER",ShellsideDynViscosity,TubeLength,NoOfTubesWide, ShellsideSpHeat,ShellsideDensity,NoOfTubesDeep,TubesideDensity, TubeMassVelocityActual);
			}

			else
			{
				// Must run first because it sets De, which is passed to the gill correlation.
				GetGillEquivalentValues();
				HT.HTCGillTube(TubeOD,TubeThk,std,sld,TubesideConductivity, TubesideRe,TubesidePr,Input.TubesideFouling,ShellsideConductivity,ShellsideRe,ShellsidePr,Input.ShellsideFouling,TubeConductivity,ShellsidePc/100,ShellsidePw/100,ShellsideAvgTemp,TubesideAvgTemp,PitchType, "AIRHEATER",ShellsideDynViscosity,TubeLength,NoOfTubesWide,ShellsideSpHeat,De,ShellMassVelocityActual,ShellsideNormalDensity,TubesideDensity,TubeMassVelocityActual);
			}
		}

		/// <summary> Gill Tube
		///To get the tube root diameter for Gilled tube:The root diameter is a function of disc diameter,number of disc,disc thickness,disc
		/// density and the disc density compared to tube density.Reynolds number is calculated baswed on the gill tube root diameter
		/// </summary>
		private void GetGillEquivalentValues()
		{
			double  finOD = Input.FinRootOD+2*Input.FinHeight;
			double finDiaSq =Math.Pow(finOD,2)-Math.Pow(Input.FinRootOD,2); //fin OD squared less root diameter squared
			double rootDiaSq =Math.Pow(Input.FinRootOD,2); //root diameter squared
			double finTerm=Input.FinDensity/1000* Input.FinThk *finDiaSq;	//discs per mm * disc thk * finDiaSq
			// Equivalent diameter: the square root of the root diameter squared plus a fin
			// contribution. Fin density is per metre, so /1000 gives per mm.
			De =	Math.Pow(finTerm + rootDiaSq,0.5)  ;

			// Uses the viscosity of the gas passed to the constructor, not the shellside property
			// set.
			Ree=ShellMassVelocityActual/3600*(De/1000)/gas.DynViscosity;
			Console.WriteLine("De,Ree="+De+"-"+Ree);
		}

		/// <summary>
		/// Calculation of the approximate row numbers required by combing the total availble heating surface area with area
		/// for per row
		/// </summary>
		private void GetApproximateNd()
		{
			double d=Input.TubesideInletTemp-Input.ShellsideOutletTemp;
			double e=Input.TubesideOutletTemp-Input.ShellsideInletTemp;

			// When both end differences are equal, LMTD becomes 0/0. Nudging d by 0.01% keeps the
			// log defined, and the result is close to the common difference.
			if(d==e)d=1.0001*e;

			double LMTD=(d-e)/Math.Log(d/e);
			double hsa=HeatLoad/40/LMTD;
			double hsaperrow=Input.FinUnitArea*(TubeLength/1000)*NoOfTubesWide;

			NdApproximate=(int)(hsa/hsaperrow)+1 ;

			Console.WriteLine("hsa,hsaperrow,NdApproximate="+hsa+"-"+hsaperrow+"-"+NdApproximate);

		}

		/// <summary>
		/// Calculation of the onle total heat transfering area in a single pass/shell in m2(based that only  a vertical chamber)
		/// </summary>
		public void GetHSAProvidedPerPass()
		{
			HSAProvidedPerPass=3.1416*TubeOD*TubeLength*TotalNoOfTubes/1e6;
			Console.WriteLine("HSAProvidedPerPass"+HSAProvidedPerPass);
		}

		/// <summary>
		/// Calculation of heating surface area from the condition.Heat required =U*LMTD* hsa
		/// </summary>
		public void HSACalculated()
		{
			double d=Input.TubesideInletTemp-Input.ShellsideOutletTemp;
			double e=Input.TubesideOutletTemp-Input.ShellsideInletTemp;

			// Same guard as in GetApproximateNd: equal end differences would give 0/0 in the LMTD
			// formula.
			if(d==e)d=1.0001*e;

			double LMTD=(d-e)/Math.Log(d/e);
			// Abs keeps the area positive whichever side is the hotter one. The sign of d-e and of
			// log(d/e) depend on flow direction.
			LMTD=Math.Abs(LMTD);

			HeatingSurfaceArea=HeatLoad/HT.Uo/LMTD;

			// Bare tube area is pi*OD*L per tube in mm2, divided by 1e6 to give m2. Finned and
			// gilled tubes use FinUnitArea per metre of tube instead.
			if(Input.EconomiserType.Trim().ToUpper()=="BARE TUBE")HSAPerPass=3.1416*TubeOD*TubeLength*TotalNoOfTubes/1000000;
			else HSAPerPass=Input.FinUnitArea*(TubeLength/1000)*TotalNoOfTubes;

			// Truncating and adding one always rounds the pass count up, even when the area
			// divides exactly. Example: 95 m2 needed at 40 m2 per pass gives 3 passes and 120 m2
			// provided.
			shellsidepasses=(int)(HeatingSurfaceArea/HSAPerPass)+1;
			Height=shellsidepasses*TubeLength;
			heatingsurfaceareaprovided=HSAPerPass*shellsidepasses;

			Console.WriteLine("hsa,shellsidepasses,heatingsurfaceareaprovided,HSAPerPass,LMTD,hl="+HeatingSurfaceArea+"-"+shellsidepasses+"-"+heatingsurfaceareaprovided+"-"+HSAPerPass+"-"+LMTD+"-"+HeatLoad);
		}

		public void HSARedesign()
		{
			double HSAPerPassRedesigned;
			if(Input.EconomiserType.Trim().ToUpper()=="BARE TUBE")HSAPerPassRedesigned=3.1416*TubeOD*TubeLength*TotalNoOfTubes/1000000;
			else HSAPerPassRedesigned=Input.FinUnitArea*(TubeLength/1000)*TotalNoOfTubes;

			// Uses the pass count fixed by HSACalculated. Run() skips HSACalculated, so it reuses
			// the passes from the last RunInitial or a value set through ShellsidePasses.
			HSARedesigned=HSAPerPassRedesigned*ShellsidePasses;

			Console.WriteLine("TubeOD,TubeLength,NoOfTubesWide,HSAPerPassRedesigned,ShellsidePasses="+TubeOD+"-"+TubeLength+"-"+NoOfTubesWide+"-"+HSAPerPassRedesigned+"-"+ShellsidePasses);
			Console.WriteLine("HSARedesigned,heatingsurfaceareaprovided="+HSARedesigned+"-"+heatingsurfaceareaprovided);
		}
		
		/// <summary>
		/// Performance Calculation For finding the shell side and tubeside outlet tempareture 
		/// </summary>
		private void Performance()
		{
			Console.WriteLine("++++++  Performance ++++++++++");

			double ntu;

			// Zero means no redesign value has been computed yet, so the area provided by
			// HSACalculated is used instead.
			double hsa;if(HSARedesigned==0)hsa=heatingsurfaceareaprovided;else hsa=HSARedesigned;
			// NTU is based on the shellside capacity rate, and c is shellside over tubeside
			// capacity. The counterflow effectiveness below uses the same convention.
			ntu=HT.Uo*hsa/(Input.ShellsideFlow*ShellsideSpHeat);
			double c=(Input.ShellsideFlow*ShellsideSpHeat)/(Input.TubesideFlow*TubesideSpHeat);
			double nc=ntu*(1-c),pc=ntu*(1+c);
			// Counterflow effectiveness in terms of exp(NTU(1-c)). When c equals 1, numerator and
			// denominator are both zero and the result is NaN.
			double ec=(Math.Exp(nc)-1)/(Math.Exp(nc)-c);
			double ep=(1-Math.Exp(-pc))/(1+c);
			// Only the counterflow value is used. ep is computed only for the log line.
			double eta=ec;
			Console.WriteLine("EfficiencyWighted="+eta);

			ShellsideOutletTempActual=Input.ShellsideInletTemp-(Input.ShellsideInletTemp-Input.TubesideInletTemp)*eta;
			// Energy balance: the tubeside temperature rise equals c times the shellside drop.
			TubesideOutletTempActual=Input.TubesideInletTemp+c*(Input.ShellsideInletTemp-ShellsideOutletTempActual);

			if(Input.ShellsideFluid.Trim().ToUpper()=="AIR")HeatLoad=Input.ShellsideFlow*ShellsideSpHeat*Math.Abs(Input.ShellsideInletTemp-ShellsideOutletTempActual);
			else HeatLoad=Input.TubesideFlow*TubesideSpHeat*Math.Abs(Input.TubesideInletTemp-TubesideOutletTempActual);

			Console.WriteLine("c,Input.ShellsideFlow,ShellsideSpHeat,nput.TubesideFlow,TubesideSpHeat="+c+"-"+Input.ShellsideFlow+"-"+
				ShellsideSpHeat+"-"+Input.TubesideFlow+"-"+TubesideSpHeat);
			Console.WriteLine("ntu,ap,EfficiencyCounter,EfficiencyParallel,EfficiencyWighted="+ntu+"-"+hsa+"-"+ec+"-"+ep+"-"+eta);
			Console.WriteLine("ShellsideOutletTempActual,TubesideOutletTempActual="+
				ShellsideOutletTempActual+"-"+TubesideOutletTempActual);

		}
		/// <summary>
		/// Calculation of the draft loss based on number of rows,draftlosspertow,number of connection in parallel referred internally as
		/// shell side passes.This calculation is based on the final duct length and the average temperature
		/// </summary>
		private void GetDraftLoss()
		{
			Console.WriteLine("DraftLoassPerRow="+HT.DraftLossPerRow);
			// DraftLossPerRow is multiplied by rows per pass and by passes. The factor 25.4
			// converts inches to millimetres.
			DraftLoss=HT.DraftLossPerRow*NoOfTubesDeep*ShellsidePasses*25.4;
			Console.WriteLine("Total DraftLoss="+DraftLoss);
		}

		/// <summary>
		/// Calculation of the tube presssure drops in bar based on the distance traveled(TubeLength),diameter,fluid velocity,fluid density
		/// and roughness due to soot, fouling, scaling etc.This calculation is based on the final duct length and the average temperature
		/// </summary>
		private void GetTubeSidePressureDrop()
		{
			Console.WriteLine("TubeSidePressureDroppermt="+HT.PressureDropPerMt);
			// The length per pass includes one tube diameter for the bend, in metres. The factor
			// 1e4 scales the per-metre result from HT.
			PressureDrop=HT.PressureDropPerMt*((TubeLength+(TubeOD-TubeThk))/1000)*ShellsidePasses*1e4;
			Console.WriteLine("PressureDrop,HT.PressureDropPerMt,ShellsidePasses="+PressureDrop+"-"+HT.PressureDropPerMt+"-"+ShellsidePasses);
		}

		/// <summary>
		/// Free Shell Area Calculation based on the tube pitch selection. FSA is a function of tube pitch and duct width
		/// </summary>
		public void FSA()
		{
			double e,c;

			if(Input.EconomiserType.Trim().ToUpper()=="BARE TUBE")
			{
				if(PitchType.ToUpper()!="INLINE")
				{	
					// Diagonal-pitch check for staggered layouts. When Sl reaches a, the
					// transverse gap governs; otherwise the diagonal gap does.
					double a=0.5*Math.Pow(2*St*TubeOD+TubeOD*TubeOD,0.5);
					if(Sl>=a)
					{
						FreeShellArea=DuctWidth*DuctLength-(TubeOD*TubeLength*NoOfTubesWide);
						Console.WriteLine("IMP St is govern");
						Console.WriteLine("FSA="+FreeShellArea);
					}
					else
					{
						Console.WriteLine("IMP Sd is govern");
						e=(DuctWidth-St*(NoOfTubesWide-0.5)-TubeOD)/2;
						c=Math.Pow(Sl*Sl+St*St/4,0.5)-TubeOD;
						FreeShellArea=((2*NoOfTubesWide-1)*c+2*e)*DuctLength;

						Console.WriteLine("e,c,FSA="+e+"-"+c+"-"+FreeShellArea);
					}
				}
				else FreeShellArea=DuctWidth*DuctLength-(TubeOD*TubeLength*NoOfTubesWide);
			}

			else if(Input.EconomiserType.Trim().ToUpper()=="FINNED TUBE")
				FreeShellArea=DuctWidth*DuctLength-(TubeOD*TubeLength*NoOfTubesWide)-2*
					(Input.FinDensity/1000)*
					Input.FinThk*
					Input.FinHeight*
					TubeLength*
					NoOfTubesWide;

			else FreeShellArea=DuctWidth*DuctLength-(Input.FinRootOD*TubeLength*NoOfTubesWide)-2*
					(Input.FinDensity/1000)*
					Input.FinThk*
					Input.FinHeight*
					TubeLength*
					NoOfTubesWide;

			Console.WriteLine("DuctWidth,DuctLength,TubeOD,TubeLength,Sl,NoOfTubesWide,Input.FinDensity,"+
				"Input.FinThk,Input.FinHeight,NoOfTubesWide="+DuctWidth+"-"+DuctLength+"-"+TubeOD+"-"+
				TubeLength+"-"+Sl+"-"+NoOfTubesWide+"-"+
				Input.FinDensity+"-"+Input.FinThk+"-"+Input.FinHeight+"-"+NoOfTubesWide);

			Console.WriteLine("FreeShellArea cal="+FreeShellArea);

		}

		/// <summary>
		/// Duct width calculaton as a fumction of transverse or pitch direction
		///  based on the number tubes wide in a single pass(i.e total no of tubes/no of pass in tube side)
		/// </summary>
		public void GetDuctWidth()
		{
			ductwidth=st*(NoOfTubesWide-1)+150;
			Console.WriteLine("ductwidth="+ductwidth);
		}

		/// <summary>
		///Not a function of pitch unlike the tube and duct width, different cases or nimber of flow
		/// where one side is the gas and the other side with air the one of heat transfering side
		/// and duct width now Now characters the flow area on the other side
		/// </summary>
		private void GetTubeLength()
		{
			Console.WriteLine("++GetTubeLength++");
			if(Input.EconomiserType.Trim().ToUpper()=="BARE TUBE")
				tubelength=(FreeShellArea*1e6/(DuctWidth-TubeOD*NoOfTubesWide));
			else if(Input.EconomiserType.Trim().ToUpper()=="FINNED TUBE")
				tubelength=(FreeShellArea*1e6/(DuctWidth-TubeOD*NoOfTubesWide-2*(Input.FinDensity/1000)*Input.FinThk*Input.FinHeight*NoOfTubesWide));
			else tubelength=(FreeShellArea*1e6/(DuctWidth-Input.FinRootOD*NoOfTubesWide-2*(Input.FinDensity/1000)*Input.FinThk*Input.FinHeight*NoOfTubesWide));

			Console.WriteLine("tubelength,FreeShellArea,DuctWidth,Sl,TubeOD,NoOfTubesWide,NoOfTubesWide,"+
				"Input.FinDensity,Input.FinThk,Input.FinHeight"+tubelength+"-"+FreeShellArea+"-"+DuctWidth+
				"-"+Sl+"-"+TubeOD+"-"+NoOfTubesWide+"-"+
				Input.FinDensity+"-"+Input.FinThk+"-"+Input.FinHeight);
		}

		/// <summary>
		/// Duct length can be decided to maintain the duct velocity and to match the space available in the plant
		/// </summary>
		public void GetDuctLength()
		{
			// Duct length always equals tube length, so FSA depends on length squared.
			ductlength=TubeLength;
		}
		

		/// <summary>
		/// To Get the shellside Mass Velocity
		/// </summary>
		public void GetSMV()
		{
			// FreeShellArea is in mm2 here, so dividing by 1e6 converts to m2. This differs from
			// Initialize, which sets it from flow/velocity in m2.
			ShellMassVelocityActual=Input.ShellsideFlow/(FreeShellArea/1e6);
			Console.WriteLine("ShellMassVelocityActual,ShellMassVelocity="+ShellMassVelocityActual+"-"+ShellMassVelocity);
		}
 
		/// <summary>
		///To Get the tubeside Mass Velocity 
		/// </summary>
		public void GetTMV()
		{
			// Resets the tube count to wide times deep, so any outside change to either one takes
			// effect here.
			TotalNoOfTubes=NoOfTubesWide*NoOfTubesDeep;
			TubeMassVelocityActual=Input.TubesideFlow/(0.7854*Math.Pow(TubeOD-2*TubeThk,2)*TotalNoOfTubes/1000000);
			Console.WriteLine("TubeMassVelocityActual,TubeMassVelocity="+TubeMassVelocityActual+"-"+TubeMassVelocity);
		}
		public double TubeOD
		{
			get{return tubeod;}set{tubeod=value;}
		}
		public double TubeThk
		{
			get{return tubethk;}set{tubethk=value;}
		}
		public double TubeLength
		{
			get{return tubelength;}set{tubelength=value;}
		}
		public double Sl
		{
			get{return sl;}set{sl=value;}
		}
		public double St
		{
			get{return st;}set{st=value;}
		}
		public double DuctWidth
		{
			get{return ductwidth;}set{ductwidth=value;}
		}
		public double DuctLength
		{
			get{return ductlength;}set{ductlength=value;}
		}
		public int NoOfTubesWide
		{
			get{return nooftubeswide;}set{nooftubeswide=value;}
		}

		public string PitchType
		{
			get{return pitchtype;}set{pitchtype=value;}
		}
		public double HeatingSurfaceAreaProvided
		{
			get{return heatingsurfaceareaprovided;}set{heatingsurfaceareaprovided=value;}
		}
		public int NoOfTubesDeep
		{
			get{return nooftubesdeep;}set{nooftubesdeep=value;}
		}
		public int ShellsidePasses
		{
			get{return shellsidepasses;}set{shellsidepasses=value;}
		}
	}
}
