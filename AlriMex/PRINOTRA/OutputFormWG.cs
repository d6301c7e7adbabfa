/*
 * Shows an air heater's calculated results in an editable form and lets the user change the design
 * and run it again. The constructor creates every control, and Run builds a DataConversionOutput
 * from Input, Comb, Aht and Stm and lays out six group boxes: text boxes hold editable values,
 * blue labels hold computed ones. Redesign validates the boxes with CheckTBValues, copies them
 * through DataConversionRedesign into Input and Aht, reruns Aht, and refreshes the computed labels
 * in RedisplayForm. The save, print and view paths write .aht data with SaveOutputDataWG and text
 * reports with SaveOutputReportWG. OpenProjectFileName and IsSaved carry the current file and save
 * state between these handlers.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Printing;
using ZenriTia;
namespace PRINOTRA
{
	public class OutputFormWG : System.Windows.Forms.Form
	{
		#region Variables

		/// <summary>
		/// Aht is the air heater that Redesign overwrites with edited values and reruns. The same
		/// object is what gets saved as project data.
		/// </summary>
		private AirHeater Aht;
		public Button BtSave;
		public Button BtRedesign;
		public Button BtNewProj;
		public Button BtExistProj;
		public Button BtExit;
		private InputData Input;
		private Combustion Comb;
		private Steam Stm;
		private Water Wat;
		private StatusBarPanel sbpDate;
		private StatusBarPanel sbpTime;
		private StatusBarPanel sbpMenuHelp;
		private StatusBar sb;
		/// <summary>
		/// dco is created once in Run. After that it is only refreshed, by RedisplayForm calling
		/// RunWG, and every report is written from it.
		/// </summary>
		private DataConversionOutput dco;
		/// <summary>
		/// GasDen is set once by GetGasDen. It is compared against a fixed constant in
		/// CheckTBValues and in the error branch of BtRedesign_Click.
		/// </summary>
		private int GasDen;

		#region Menu Variables
		public MenuItem miFile;
		public MenuItem miNewProject;
		public MenuItem miOpenProject;
		public MenuItem miSave;
		public MenuItem miPrint;
		public MenuItem miViewDesignReports;
		public MenuItem miAddFuel;
		public MenuItem miTipOfTheDay;
		public MenuItem miHelp;
		public MenuItem miExit;
		public MainMenu mainMenu;
		#endregion


		#region Control Variables
		public Panel panel;
		public Label LblGasFlow,
			LblPressure,
			LblDraftLoss,
			LblGasInletTemp,
			LblGasOutletTempReqd,
			LblGasOutletTempActual,
			LblGasOutletTempReqdVal,
			LblGasOutletTempActualVal,
			LblWaterFlow,
			LblWaterInletTemp,
			LblWaterOutletTemp;
		public TextBox TbGasFlow,
			TbPressure,
			TbGasInletTemp,
			TbWaterFlow,
			TbWaterInletTemp;
		public Label LblSt,
			LblSl,
			LblTubeOD,
			LblTubeThk,
			LblTubeLength,
			LblNoWide,
			LblNoDeep,
			LblNoOfGasPasses,
			LblNoOfWaterPassesCounter,
			LblNoOfWaterPassesParallel,
			LblWaterOutletTempVal,
			LblEcon;
		public TextBox TbSt,
			TbSl,
			TbTubeOD,
			TbTubeThk,
			TbTubeLength,
			TbNoWide,
			TbNoDeep,
			TbNoOfGasPasses,
			TbNoOfWaterPassesCounter,
			TbNoOfWaterPassesParallel,
			TbTitle;

		// Output measurement labels
		public Label LblOPPressure,
			LblGasSource,
			LblPressureDrop,
			LblHeatOP,
			LblTotalHSA,
			LblOPPressureVal,
			LblGasSourceVal,
			LblPressureDropVal,
			LblDraftLossVal,
			LblHeatOPVal,
			LblTotalHSAVal;

		public Label LblRadLoss,
			LblGasMassFlow,
			LblGasNVolFlow,
			LblGasComp,
			LblCO2,
			LblH2O,
			LblSO2,
			LblN2,
			LblO2,
			LblCO,
			LblH2,
			LblSO3,
			LblRadLossVal,
			LblGasMassFlowVal,
			LblGasNVolFlowVal,
			LblGasCompVal,
			LblCO2Val,
			LblH2OVal,
			LblSO2Val,
			LblN2Val,
			LblO2Val,
			LblCOVal,
			LblH2Val,
			LblSO3Val,
			LblCO2WtVal,
			LblH2OWtVal,
			LblSO2WtVal,
			LblN2WtVal,
			LblO2WtVal,
			LblCOWtVal,
			LblH2WtVal,
			LblSO3WtVal,
			LblStmSatTemp,
			LblStmSatTempVal,
			LblWaterInletTempVal,
			LblAvgGasVelocity,
			LblAvgGasVelocityVal,
			LblGasMassVelocity,
			LblGasMassVelocityVal,
			LblUnitsDesc;

		public Label LblTitle,
			LblPitchType,
			LblDuctWidth,
			LblDuctLength,
			LblFinHeight,
			LblFinThk,
			LblFinDensity,
			LblFinUnitArea,
			LblFinRootOD,
			LblFinType,
			LblSerrationWidth,
			LblTubesideFluid,
			LblTubesideFluidVal,
			LblTubesideFlow,
			LblTubesideInletTemp,
			LblTubesideOutletTemp,
			LblTubesideOutletTempVal,
			LblTubesideFouling,
			LblTubeMassVelocity,
			LblTubeMassVelocityVal,
			LblShellsideFluid,
			LblShellsideFluidVal,
			LblShellsideFlow,
			LblShellsideInletTemp,
			LblShellsideOutletTemp,
			LblShellsideOutletTempVal,
			LblShellsideFouling,
			LblShellMassVelocity,
			LblShellMassVelocityVal;

		public ComboBox CbFinType,
			CbPitchType;
		public TextBox TbFinHeight,
			TbFinThk,
			TbFinDensity,
			TbFinUnitArea,
			TbFinRootOD,
			TbSerrationWidth,
			TbDuctWidth,
			TbDuctLength;

		public TextBox TbTubesideFlow,
			TbTubesideInletTemp,
			TbTubesideOutletTemp,
			TbTubesideFouling,
			TbShellsideFlow,
			TbShellsideInletTemp,
			TbShellsideOutletTemp,
			TbShellsideFouling;
		#endregion

		public string EditorName;
		private GroupBox GbEconomiserDetails,
			GbFinDetails,
			GbPerformanceDetails,
			GbGasComposition,
			GbTubesideFluid,
			GbShellsideFluid,
			GbUnits;

		/// <summary>
		/// Of these four fields, only x, y and q are read, and only for the title row in Run. With
		/// y=19 and q=-5, 19*y + q gives 356.
		/// </summary>
		private int x = 20, y = 19, p = 0, q = -5;
		/// <summary>
		/// The d field gives the title row its height of 15. The wl and wt fields are hidden by
		/// same-named locals in each Add*Details method.
		/// </summary>
		private int wl = 100, wt = 60, d = 15;
		/// <summary>
		/// ErrorString is set by CheckTBValues and read straight after it by BtRedesign_Click. True
		/// means at least one field was rejected.
		/// </summary>
		private bool ErrorString = false;

		/// <summary>
		/// IsSaved is cleared by each redesign and set by every successful save. BtExit_Click also
		/// sets it when the user confirms leaving, so OnClosed does not ask again as the
		/// application exits.
		/// </summary>
		private bool IsSaved = false;
		/// <summary>
		/// An empty OpenProjectFileName makes Save_Clicked ask for a file. Once it holds a path,
		/// Save overwrites that file without asking.
		/// </summary>
		public string OpenProjectFileName = "";

		/// <summary>
		/// These two fields let Print_Clicked pass the report font and the open report stream to
		/// pd_PrintPage. That handler is called once per page and keeps reading where the previous
		/// page stopped.
		/// </summary>
		public Font printFont;
		public StreamReader streamToPrint;
		/// <summary>
		/// This container owns the status bar timer created in GetStatusBar and is disposed in
		/// Dispose.
		/// </summary>
		public System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// The order of construction matters. components is created before GetStatusBar because the
		/// timer is registered in it. Every control object is created before Run, because the Add*
		/// helpers only position and parent controls they are given. GbUnits is created early but
		/// filled last, by AddGbUnits.
		/// </summary>
		public OutputFormWG(InputData Input , AirHeater Aht , Combustion Comb , Steam Stm , Water Wat)
		{
			System.Console.WriteLine("************          output form started ***************");
			this.Aht = Aht;
			this.Input = Input;
			this.Comb = Comb;
			this.Stm = Stm;
			this.Wat = Wat;

			components = new System.ComponentModel.Container();

			ClientSize =  new System.Drawing.Size(720,515);  
			StartPosition = FormStartPosition.CenterScreen;
			AutoScroll = true;
			// Set the Title	
			if(Input.Title == "" || Input.Title == "0")
				Text = "AlriMex - AirHeater - Output Form - No Title";
			else
				Text = "AlriMex - AirHeater - Output Form - " + Input.Title;

			// Set the Icon
			this.Icon = new System.Drawing.Icon(Application.StartupPath + "\\icon1.ico");
			// This scrolling panel fills the form. Every group box, button and title control is
			// added to it rather than to the form.
			panel = new Panel();
			panel.Parent = this;
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll=true;
			panel.BorderStyle = BorderStyle.Fixed3D;

			GbUnits = new GroupBox();
			GetStatusBar();

			LblGasFlow = new Label();
			LblPressure=new Label();
			LblGasInletTemp=new Label();
			LblGasOutletTempReqd=new Label();
			LblGasOutletTempActual=new Label();

			LblOPPressure=new Label(); 
			LblGasSource = new Label();
			LblDraftLoss=new Label(); 	
			LblPressureDrop=new Label();
			LblHeatOP=new Label();
			LblTotalHSA=new Label();
			LblOPPressureVal=new Label(); 
			LblGasSourceVal=new Label();
			LblPressureDropVal=new Label();
			LblHeatOPVal=new Label();
			LblTotalHSAVal=new Label();
			LblRadLoss=new Label();

			LblGasMassFlow=new Label();
			LblGasNVolFlow=new Label();
			LblGasComp=new Label();

			LblCO2=new Label();
			LblH2O=new Label();
			LblSO2=new Label();
			LblN2=new Label();
			LblO2=new Label();
			LblCO=new Label();
			LblH2=new Label();
			LblSO3=new Label();

			LblRadLossVal=new Label();
			LblGasMassFlowVal=new Label();
			LblGasNVolFlowVal=new Label();
			LblGasCompVal=new Label();

			LblCO2Val=new Label();
			LblH2OVal=new Label();
			LblSO2Val=new Label();
			LblN2Val=new Label();
			LblO2Val=new Label();
			LblCOVal=new Label();
			LblH2Val=new Label();
			LblSO3Val=new Label();

			LblCO2WtVal=new Label();
			LblH2OWtVal=new Label();
			LblSO2WtVal=new Label();
			LblN2WtVal=new Label();
			LblO2WtVal=new Label();
			LblCOWtVal=new Label();
			LblH2WtVal=new Label();
			LblSO3WtVal=new Label();
			LblUnitsDesc=new Label();  
			LblStmSatTemp=new Label();
			LblStmSatTempVal=new Label();

			LblWaterInletTemp=new Label();

			LblAvgGasVelocity=new Label();
			LblAvgGasVelocityVal=new Label();
			LblGasMassVelocity=new Label();
			LblGasMassVelocityVal=new Label();

			LblTitle =new Label();

			LblWaterFlow=new Label();
			LblSt=new Label();
			LblSl=new Label();
			LblTubeLength=new Label(); 	
            LblNoWide=new Label();
			LblNoDeep=new Label();
			LblNoOfGasPasses=new Label();
            LblNoOfWaterPassesCounter=new Label();
			LblNoOfWaterPassesParallel=new Label(); 	
            LblNoDeep=new Label();
			LblEcon=new Label();
			LblTubeOD=new Label();
			LblTubeThk=new Label();	
			LblWaterOutletTemp=new Label();	
            LblWaterOutletTempVal=new Label();
			LblGasOutletTempReqdVal=new Label();
			LblGasOutletTempActualVal=new Label();
			LblGasSourceVal=new Label();
			LblDraftLossVal=new Label(); 
			LblFinHeight=new Label();
			LblFinThk=new Label();
			LblFinDensity=new Label();
			LblFinUnitArea=new Label();
			LblFinRootOD = new Label();
			LblSerrationWidth = new Label();
			LblFinType = new Label();
			LblPitchType = new Label();
			LblDuctWidth = new Label();
			LblDuctLength = new Label();

			LblTubesideFluid = new Label();
			LblTubesideFluidVal = new Label();
			LblTubesideFlow = new Label();
			LblTubesideInletTemp = new Label();
			LblTubesideOutletTemp = new Label();
			LblTubesideOutletTempVal = new Label();
			LblTubesideFouling = new Label();
			LblTubeMassVelocity = new Label();
			LblTubeMassVelocityVal = new Label();
			LblShellsideFluid = new Label();
			LblShellsideFluidVal = new Label();
			LblShellsideFlow = new Label();
			LblShellsideInletTemp = new Label();
			LblShellsideOutletTemp = new Label();
			LblShellsideOutletTempVal = new Label();
			LblShellsideFouling = new Label();
			LblShellMassVelocity = new Label();
			LblShellMassVelocityVal = new Label();

			CbFinType = new ComboBox();
			CbPitchType = new ComboBox();

			TbFinHeight = new TextBox();
			TbFinThk = new TextBox();
			TbFinDensity = new TextBox();
			TbFinUnitArea = new TextBox();
			TbFinRootOD = new TextBox();
			TbGasFlow = new TextBox();
			TbPressure =new TextBox();
			TbGasInletTemp = new TextBox();
			TbTitle = new TextBox();

			TbWaterFlow = new TextBox();

			TbSt =new TextBox();
			TbSl = new TextBox();
			TbTubeLength = new TextBox();
			TbNoWide = new TextBox();
			TbNoDeep = new TextBox();
			TbNoOfGasPasses =new TextBox();
			TbNoOfWaterPassesCounter = new TextBox();
			TbNoOfWaterPassesParallel = new TextBox();
			TbWaterInletTemp = new TextBox();
			TbTubeOD = new TextBox();
			TbTubeThk = new TextBox();
			TbSerrationWidth = new TextBox();
			TbDuctWidth = new TextBox();
			TbDuctLength = new TextBox();

			TbTubesideFlow= new TextBox();
			TbTubesideInletTemp = new TextBox();
			TbTubesideOutletTemp = new TextBox();

			TbTubesideFouling = new TextBox();
			TbShellsideFlow = new TextBox();
			TbShellsideInletTemp = new TextBox();
			TbShellsideOutletTemp = new TextBox();

			TbShellsideFouling = new TextBox();

			BtSave=new Button();
			BtRedesign=new Button();
			BtNewProj=new Button();
			BtExistProj=new Button();
			BtExit=new Button();
			NewProjMenu();
			new ToolBarOutputForm(this);
			Run();
			new GetToolTips(this,Input);
			AddGbUnits();
		}

		public void Run()
		{
			// tempDy moves the title row and buttons up by 10. The title therefore sits at y =
			// 19*19 - 5 - 10 = 346, and the buttons are 32 pixels lower at 378.
			int tempDy = -10;
			// All values shown on the form come from this dco, and each is rounded when it is
			// placed.
			dco = new DataConversionOutput(Input,Comb,Aht,Stm);

			x=140;
			AddLabel(LblTitle,new Point(230,19*y + q+tempDy),new Size(40,d),"Title");  
			// AddTextBox first fills the title box with the rounded zero, "0", and the next line
			// replaces that with the real title.
			AddTextBox(TbTitle,new Point(280,19*y + q +tempDy),new Size(160,d),0);
			TbTitle.Text = Input.Title; 
			LblUnitsDesc.ForeColor=Color.DarkRed;

			AddButton(BtRedesign,new Point(250,19*y + q+tempDy + 32),new Size(80,20),"&Redesign");
			AddButton(BtSave,new Point(340,19*y + q+tempDy + 32),new Size(50,20),"&Save");
			AddButton(BtExit,new Point(400,19*y + q+tempDy + 32),new Size(40,20),"E&xit");
			BtExit.ForeColor = Color.DarkRed;

			// The Save button uses the same handler as the File > Save menu item, so both follow
			// the same path selection through OpenProjectFileName.
			BtSave.Click += new EventHandler(this.Save_Clicked);
			BtRedesign.Click += new EventHandler(this.BtRedesign_Click);
			BtNewProj.Click +=new EventHandler(this.BtNewProj_Click); 
			BtExistProj.Click +=new EventHandler(this.BtExistProj_Click);
			BtExit.Click +=new EventHandler(this.BtExit_Click);

			AddTubesideDetails();
			AddShellsideDetails();
			AddEconomiserDetails(); 
			AddFinDetails(); 
			
			AddPerformanceDetails(); 
			AddGasCompositionDetails();

			// The economiser type decides which fin fields stay usable, compared after trimming
			// and upper-casing. "BARE TUBE" zeroes and disables every fin field. "GILLED TUBE"
			// locks only the fin type. Any other type leaves them all enabled. This must run after
			// AddFinDetails, because it overwrites the boxes that method filled.
			if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
				DisableFinDetails();
			else if (Input.EconomiserType.Trim().ToUpper() == "GILLED TUBE")
				DisableFinType();

			// GasDen is computed last. It is only read later, when Redesign is clicked.
			GetGasDen();
		}

		/// <summary>
		/// Truncates to an int the exponential of the tangent of the ratio of two fixed constants.
		/// Because nothing in the calculation varies, GasDen gets the same value on every run.
		/// </summary>
		private void GetGasDen()
		{
			double x1 = 942160,x2 = 6317829;
			double x3 = System.Math.Tan((double)(x1/x2));
			GasDen = (int)System.Math.Exp((double)x3);
		}

		#region Add Tubeside Details

		/// <summary>
		/// Labels sit at x=10 and values at x=125, in rows 20 pixels apart. Labels are shifted 5
		/// pixels down to line up with the text boxes, so row 2 has its label at y=45 and its box
		/// at y=40. The variable named dy is used here as the x position of the labels.
		/// </summary>
		private void AddTubesideDetails()
		{
			int dy = 10;
			int sdy = 20;
			int subdy = 0;
			int dx = 0;
			int subdx = 0;
			int wl = 100;
			int wt = 60;			
			int lheight = 20;

			GbTubesideFluid=new GroupBox();
			GbTubesideFluid.Location=new System.Drawing.Point(10,10);
			GbTubesideFluid.Size=new System.Drawing.Size(210,110);
			GbTubesideFluid.TabStop=false;
			GbTubesideFluid.Text="Tube side Details";
			panel.Controls.Add(GbTubesideFluid);

			subdy = 5;

			// Credentials of Tubeside Fluid
			AddGBLabel(LblTubesideFluid,new Point(dy+dx,sdy+subdy),new Size(wl,lheight),GbTubesideFluid,"Medium");
			AddGBLabel(LblTubesideFlow,new Point(dy+dx,2*sdy+subdy),new Size(wl,lheight),GbTubesideFluid,"Mass Flow");
			AddGBLabel(LblTubesideInletTemp,new Point(dy+dx,3*sdy+subdy),new Size(wl,lheight),GbTubesideFluid,"Inlet Temp");
			AddGBLabel(LblTubesideOutletTemp,new Point(dy+dx,4*sdy+subdy),new Size(wl+15,lheight),GbTubesideFluid,"OutletTempActual");

			dx = 125;
			subdy = 0;

			// The medium is shown as a plain label, so it cannot be edited and Redesign does not
			// read it back.
			AddGBLabel(LblTubesideFluidVal,new Point(dx+subdx,sdy+subdy),new Size(wt,lheight),GbTubesideFluid,Input.TubesideFluid);
			AddGBTextBox(TbTubesideFlow,new Point(dx+subdx,2*sdy+subdy),new Size(wt,lheight),GbTubesideFluid,dco.InputTubesideFlow);
			AddGBTextBox(TbTubesideInletTemp,new Point(dx+subdx,3*sdy+subdy),new Size(wt,lheight),GbTubesideFluid,dco.InputTubesideInletTemp);
			// The outlet temperature is a computed result, so it is a value label, moved 5 down to
			// y=85. RedisplayForm updates it after each redesign.
			AddGBLabelVal(LblTubesideOutletTempVal,new Point(dx+subdx,4*sdy+subdy + 5),new Size(wt,lheight),GbTubesideFluid,dco.EconTubesideOutletTempActual);
		}

		#endregion


		#region Add Shellside Details

		/// <summary>
		/// Same layout as the tube side, in a box at x=230. The editable flow and inlet temperature
		/// are read back by Redesign through DataConversionRedesign.
		/// </summary>
		private void AddShellsideDetails()
		{
			int dy = 10;
			int sdy = 20;
			int subdy = 0;
			int dx = 0;
			int subdx = 0;
			int wl = 100;
			int wt = 60;			
			int lheight = 20;

			GbShellsideFluid=new GroupBox();
			GbShellsideFluid.Location=new System.Drawing.Point(230,10);
			GbShellsideFluid.Size=new System.Drawing.Size(210,110);
			GbShellsideFluid.TabStop=false;
			GbShellsideFluid.Text="Shell side Details";
			panel.Controls.Add(GbShellsideFluid);

			subdy = 5;

			// Credentials of Shellside Fluid
			AddGBLabel(LblShellsideFluid,new Point(dy+dx,sdy+subdy),new Size(wl,lheight),GbShellsideFluid,"Medium");
			AddGBLabel(LblShellsideFlow,new Point(dy+dx,2*sdy+subdy),new Size(wl,lheight),GbShellsideFluid,"Mass Flow");
			AddGBLabel(LblShellsideInletTemp ,new Point(dy+dx,3*sdy+subdy),new Size(wl,lheight),GbShellsideFluid,"Inlet Temp");
			AddGBLabel(LblShellsideOutletTemp,new Point(dy+dx,4*sdy+subdy),new Size(wl+15,lheight),GbShellsideFluid,"OutletTempActual");

			dx=125;
			subdy = 0;

			AddGBLabel(LblShellsideFluidVal,new Point(dx+subdx,sdy+subdy),new Size(wt,lheight),GbShellsideFluid,Input.ShellsideFluid);
			AddGBTextBox(TbShellsideFlow,new Point(dx+subdx,2*sdy+subdy),new Size(wt,lheight),GbShellsideFluid,dco.InputShellsideFlow);
			AddGBTextBox(TbShellsideInletTemp,new Point(dx+subdx,3*sdy+subdy),new Size(wt,lheight),GbShellsideFluid,dco.InputShellsideInletTemp);
			AddGBLabelVal(LblShellsideOutletTempVal,new Point(dx+subdx,4*sdy+subdy + 5),new Size(wt,lheight),GbShellsideFluid,dco.EconShellsideOutletTempActual);
		}

		#endregion

		#region Add Economiser Details

		/// <summary>
		/// The pitch combo takes the first row, and the ten tube and duct rows start 20 pixels
		/// lower. Tube OD is at y=40 and duct length at y = 10*20 + 20 = 220, which fits inside the
		/// box's 250 height.
		/// </summary>
		private void AddEconomiserDetails()
		{
			int dy = 10;
			int sdy = 20;
			int subdy = 0;
			int dx = 0;
			int subdx = 0;
			int wl = 100;
			int wt = 60;			
			int lheight = 20;

			GbEconomiserDetails=new GroupBox();
			GbEconomiserDetails.Location=new System.Drawing.Point(10,125);
			GbEconomiserDetails.Size=new System.Drawing.Size(210,250);
			GbEconomiserDetails.TabStop=false;
			GbEconomiserDetails.Text="AirHeater Details";
			panel.Controls.Add(GbEconomiserDetails); 
			
			AddGBLabel(LblPitchType,new Point(dy+dx,sdy+subdy-3),new Size(wl,lheight),GbEconomiserDetails,"Tube Pitch");
			
			// Continue with Tube
			subdy = 20;
			AddGBLabel(LblTubeOD,new Point(dy+dx,sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Tube OD");
			AddGBLabel(LblTubeThk,new Point(dy+dx,2*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Tube Thk");
			AddGBLabel(LblTubeLength,new Point(dy+dx,3*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Tube Length");
			AddGBLabel(LblSt,new Point(dy+dx,4*sdy+subdy),new Size(wl+10,lheight),GbEconomiserDetails,"TransversePitch");
			AddGBLabel(LblSl,new Point(dy+dx,5*sdy+subdy),new Size(wl+10,lheight),GbEconomiserDetails,"Longitud. Pitch");
			AddGBLabel(LblNoWide,new Point(dy+dx,6*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Wide");
			AddGBLabel(LblNoDeep,new Point(dy+dx,7*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Deep");
			AddGBLabel(LblNoOfGasPasses ,new Point(dy+dx,8*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"Shell Passes");
			AddGBLabel(LblDuctWidth ,new Point(dy+dx,9*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"DuctWidth");
			AddGBLabel(LblDuctLength ,new Point(dy+dx,10*sdy+subdy),new Size(wl,lheight),GbEconomiserDetails,"DuctLength");

			dx=125;
			subdy = 0;
			// AddGBComboBox always selects index 0, "Inline". The index is moved to "Staggered"
			// only when dco's pitch type matches it after trimming and upper-casing, so any other
			// value stays Inline.
			AddGBComboBox(CbPitchType,new Point(dx+subdx,sdy+subdy-3),new Size(wt+20,lheight),0,GbEconomiserDetails,new string[] {"Inline","Staggered"},0);
			if(dco.EconPitchType.ToUpper().Trim()=="STAGGERED")
				CbPitchType.SelectedIndex=1;

			subdy = 20;

			// Continue with Tube
			AddGBTextBox(TbTubeOD,new Point(dx+subdx,sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconTubeOD);
			AddGBTextBox(TbTubeThk,new Point(dx+subdx,2*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconTubeThk);
			AddGBTextBox(TbTubeLength,new Point(dx+subdx,3*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconTubeLength);
			AddGBTextBox(TbSt,new Point(dx+subdx,4*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconSt);
			AddGBTextBox(TbSl,new Point(dx+subdx,5*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconSl);
			AddGBTextBox(TbNoWide,new Point(dx+subdx,6*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconNoOfTubesWide);
			AddGBTextBox(TbNoDeep,new Point(dx+subdx,7*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconNoOfTubesDeep);
			// The shell passes come from dco.EconShellsidePasses. Redesign writes them back to
			// Aht.ShellsidePasses through dcr.EconNoOfShellPasses.
			AddGBTextBox(TbNoOfGasPasses,new Point(dx+subdx,8*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconShellsidePasses);
			AddGBTextBox(TbDuctWidth,new Point(dx+subdx,9*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconDuctWidth);
			AddGBTextBox(TbDuctLength,new Point(dx+subdx,10*sdy+subdy),new Size(wt,lheight),GbEconomiserDetails,dco.EconDuctLength);
		}

		#endregion

		#region Add Fin Details

		/// <summary>
		/// Spacing is tighter here than in the other boxes: rows 18 apart and controls 16 high. The
		/// six value rows therefore run from y=18 to 108, and the fin type row is 5 lower than its
		/// slot, at y=131.
		/// </summary>
		private void AddFinDetails()
		{	
			int dy = 10;
			int sdy = 18;
			int subdy = 0;
			int dx = 0;
			int subdx = 0;
			int wl = 70;
			int wt = 50;			
			int lheight = 16;
		
			GbFinDetails=new GroupBox();
            GbFinDetails.Location=new System.Drawing.Point(230,125);
			GbFinDetails.Size=new System.Drawing.Size(210,180);
			GbFinDetails.TabStop=false;
			GbFinDetails.Text="Fin/Gill Details";
			panel.Controls.Add(GbFinDetails);                               

			AddGBLabel(LblFinHeight,new Point(dy+dx,sdy+subdy),new Size(wl,lheight),GbFinDetails,"Height");
			AddGBLabel(LblFinThk ,new Point(dy+dx,2*sdy+subdy),new Size(wl,lheight),GbFinDetails,"Thk");
			AddGBLabel(LblFinDensity,new Point(dy+dx,3*sdy+subdy),new Size(wl,lheight),GbFinDetails,"Density");
			AddGBLabel(LblFinRootOD,new Point(dy+dx,4*sdy+subdy),new Size(wl,lheight),GbFinDetails,"Root OD");
			AddGBLabel(LblFinUnitArea ,new Point(dy+dx,5*sdy+subdy),new Size(wl,lheight),GbFinDetails,"Unit Area");
			AddGBLabel(LblSerrationWidth ,new Point(dy+dx,6*sdy+subdy),new Size(wl+10,lheight),GbFinDetails,"Serra Width");
			AddGBLabel(LblFinType ,new Point(dy+dx,7*sdy+subdy + 5),new Size(wl,lheight),GbFinDetails,"Fin Type");

			dx = 100;
			AddGBTextBox(TbFinHeight,new Point(dx+subdx,sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinHeight);
			AddGBTextBox(TbFinThk,new Point(dx+subdx,2*sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinThk);
			AddGBTextBox(TbFinDensity,new Point(dx+subdx,3*sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinDensity);
			AddGBTextBox(TbFinRootOD,new Point(dx+subdx,4*sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinRootOD);
			AddGBTextBox(TbFinUnitArea,new Point(dx+subdx,5*sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinUnitArea);
			AddGBTextBox(TbSerrationWidth,new Point(dx+subdx,6*sdy+subdy),new Size(wt,lheight),GbFinDetails,dco.InputFinSerrationWidth);
			AddGBComboBox(CbFinType,new Point(dx+subdx,7*sdy+subdy + 5),new Size(wt+20,lheight),0,GbFinDetails,new string[] {"Solid","Serrated"},0);

			// The handler is attached after AddGBComboBox has set index 0, so that first selection
			// does not fire it. Switching to "Serrated" on the next line does fire it, and that
			// enables the serration width box.
			CbFinType.SelectedIndexChanged+=new EventHandler(CbFinType_Selected);
			if(Input.FinType.ToUpper().Trim()=="SERRATED")
				CbFinType.SelectedIndex=1;

			// Covers the solid case, where the handler never ran, by disabling the serration width
			// box after its value has been filled.
			if(CbFinType.Text.Trim().ToUpper() != "SERRATED")
				TbSerrationWidth.Enabled = false;
		}

		/// <summary>
		/// The zeros are what Redesign then reads from these boxes. Disabling the fin height and
		/// serration width boxes makes CheckTBValues skip its fin checks, so the zeros are not
		/// rejected.
		/// </summary>
		private void DisableFinDetails()
		{
			CbFinType.Text = "";
			TbFinHeight.Text = "0";
			TbFinThk.Text = "0";
			TbFinDensity.Text = "0";
			TbFinUnitArea.Text = "0";
			TbFinRootOD.Text = "0";
			TbSerrationWidth.Text = "0";
			
			CbFinType.Enabled = false;
			TbFinHeight.Enabled = false;
			TbFinThk.Enabled = false;
			TbFinDensity.Enabled = false;
			TbFinUnitArea.Enabled = false;
			TbFinRootOD.Enabled = false;
			TbSerrationWidth.Enabled = false;
		}

		/// <summary>
		/// For gilled tubes, the fin dimensions stay editable but the fin type is fixed at whatever
		/// was loaded.
		/// </summary>
		private void DisableFinType()
		{
			CbFinType.Enabled = false;
		}

		/// <summary>
		/// Any type other than serrated forces the width to "0" and disables the box, so
		/// CheckTBValues stops requiring a width. Choosing serrated re-enables the box but keeps
		/// its current text, which may be the "0" left by an earlier switch.
		/// </summary>
		public void CbFinType_Selected(object o,EventArgs e)
		{
			if (CbFinType.Text.Trim().ToUpper() != "SERRATED")
			{
				TbSerrationWidth.Text = "0";
				TbSerrationWidth.Enabled = false;
			}
			else
			{
				TbSerrationWidth.Enabled = true;
			}
		}
		#endregion

		#region Add Performance Details

		/// <summary>
		/// Labels are 140 wide at x=10. Values sit at x=162 and are 65 wide, except heat load,
		/// which gets 8 extra so that large loads shown in e06 form fit.
		/// </summary>
		private void AddPerformanceDetails()
		{
			int dy = 10;
			int sdy = 20;
			int subdy = 0;
			int dx = 0;
			int subdx = 0;
			int wl = 140;
			int lheight = 20;
		
			GbPerformanceDetails=new GroupBox();
            GbPerformanceDetails.Location=new System.Drawing.Point(450,10);
			GbPerformanceDetails.Size=new System.Drawing.Size(240,180);
			GbPerformanceDetails.TabStop=false;
			GbPerformanceDetails.Text="Performance Details";
			panel.Controls.Add(GbPerformanceDetails);

			AddGBLabel(LblDraftLoss,new Point(dy+dx,sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"ShellsidePressureLoss");
			AddGBLabel(LblPressureDrop ,new Point(dy+dx,2*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"TubesidePressureLoss");
			AddGBLabel(LblHeatOP,new Point(dy+dx,3*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"Heat Load");

			AddGBLabel(LblTotalHSA,new Point(dy+dx,4*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"Heating Surface Area");
			AddGBLabel(LblShellMassVelocity,new Point(dy+dx,5*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"ShellsideMassVelocity");
			AddGBLabel(LblTubeMassVelocity,new Point(dy+dx,6*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"TubesideMassVelocity");
			AddGBLabel(LblGasSource,new Point(dy+dx,7*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,"Gas Source");

			dx=162;
			wl = 65;

			AddGBLabelVal(LblDraftLossVal ,new Point(dx+subdx,sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,dco.EconDraftLoss);
			AddGBLabelVal(LblPressureDropVal,new Point(dx+subdx,2*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,dco.EconPressureDrop);
			AddGBLabelVal(LblHeatOPVal,new Point(dx+subdx,3*sdy+subdy),new Size(wl+8,lheight),GbPerformanceDetails,dco.EconHeatLoad);
			
			AddGBLabelVal(LblTotalHSAVal,new Point(dx+subdx,4*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,dco.EconHSARedesigned);
			AddGBLabelVal(LblShellMassVelocityVal,new Point(dx+subdx,5*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,dco.EconShellMassVelocityActual);
			AddGBLabelVal(LblTubeMassVelocityVal,new Point(dx+subdx,6*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,dco.EconTubeMassVelocityActual);
			// The gas source is text from Input, so it uses AddGBLabel and is not refreshed by
			// RedisplayForm.
			AddGBLabel(LblGasSourceVal ,new Point(dx+subdx,7*sdy+subdy),new Size(wl,lheight),GbPerformanceDetails,Input.GasSource);
		}
		#endregion

		#region Add Gas Composition Details

		/// <summary>
		/// Lays out three columns: gas name at x=10, percent by volume at x=80, and percent by
		/// weight at x=140. The variable named dx is used as a 5-pixel vertical offset, so the
		/// header is at y=23 and CO2 at y = 2*18 + 5 = 41. None of these labels are refreshed by
		/// RedisplayForm.
		/// </summary>
		private void AddGasCompositionDetails()
		{
			int dy = 10;
			int sdy = 18;
			int subdy = 0;
			int dx = 5;
			int subdx = 0;
			int wl = 50;
			int wt = 50;			
			int lheight = 18;		
		
			GbGasComposition=new GroupBox();
			GbGasComposition.Location=new System.Drawing.Point(450,200);
			GbGasComposition.Size=new System.Drawing.Size(240,200);
			GbGasComposition.TabStop=false;
			GbGasComposition.Text="Gas Composition";
			panel.Controls.Add(GbGasComposition);                               
			AddGBLabel(LblGasComp,new Point(dy+subdx,sdy+subdy + dx),new Size(wl+wl+wl+20,lheight),GbGasComposition,"Gas Comp ----%Vol ------- %Wt");
			AddGBLabel(LblCO2 ,new Point(dy+subdx,2*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"CO2");
			AddGBLabel(LblH2O,new Point(dy+subdx,3*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"H2O");
			AddGBLabel(LblSO2,new Point(dy+subdx,4*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"SO2");
			AddGBLabel(LblN2,new Point(dy+subdx,5*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"N2");
			AddGBLabel(LblO2,new Point(dy+subdx,6*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"O2");
			AddGBLabel(LblSO3 ,new Point(dy+subdx,7*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"SO3");
			AddGBLabel(LblH2,new Point(dy+subdx,8*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"H2");
			AddGBLabel(LblCO,new Point(dy+subdx,9*sdy+subdy + dx),new Size(wl,lheight),GbGasComposition,"CO");

			subdy = 0;

			// Percentage By Volumes
			wl=80;
			wt=50;

			AddGBLabelVal(LblCO2Val,new Point(subdx+wl,2*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombCO2ByVol);
			AddGBLabelVal(LblH2OVal ,new Point(subdx+wl,3*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombH2OByVol);
			AddGBLabelVal(LblSO2Val,new Point(subdx+wl,4*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombSO2ByVol);
			AddGBLabelVal(LblN2Val,new Point(subdx+wl,5*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombN2ByVol);
			AddGBLabelVal(LblO2Val,new Point(subdx+wl,6*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombO2ByVol);
			AddGBLabelVal(LblSO3Val,new Point(subdx+wl,7*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombSO3ByVol);
			AddGBLabelVal(LblH2Val,new Point(subdx+wl,8*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombH2ByVol);
			AddGBLabelVal(LblCOVal,new Point(subdx+wl,9*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombCOByVol);

			// Percentage By Weights
			wl=140;
			wt=50;

			AddGBLabelVal(LblCO2WtVal,new Point(subdx+wl,2*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombCO2ByWt);
			AddGBLabelVal(LblH2OWtVal,new Point(subdx+wl,3*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombH2OByWt);
			AddGBLabelVal(LblSO2WtVal,new Point(subdx+wl,4*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombSO2ByWt);
			AddGBLabelVal(LblN2WtVal,new Point(subdx+wl,5*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombN2ByWt);
			AddGBLabelVal(LblO2WtVal,new Point(subdx+wl,6*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombO2ByWt);
			AddGBLabelVal(LblSO3WtVal,new Point(subdx+wl,7*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombSO3ByWt);
			AddGBLabelVal(LblH2WtVal,new Point(subdx+wl,8*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombH2ByWt);
			AddGBLabelVal(LblCOWtVal,new Point(subdx+wl,9*sdy+subdy + dx),new Size(wt,lheight),GbGasComposition,dco.CombCOByWt);
		}

		#endregion

		#region Add Controls

		/// <summary>
		/// This and the other Add* helpers only set position, size, text and style, then parent the
		/// control. The caller must have created the control already.
		/// </summary>
		public void AddButton(Button BtName,Point BtPoint,Size BtSize,string BtText)
		{
			BtName.Location=BtPoint;
			BtName.Size = BtSize;
			BtName.Text=BtText;		
			BtName.BackColor=Color.White;
			BtName.ForeColor=Color.Black;
			BtName.FlatStyle = FlatStyle.Standard;
			panel.Controls.Add(BtName);
		}

		public void AddLabel(Label LblName,Point LblPoint,Size LblSize,string LblText)
		{
			LblName.Location=LblPoint;
			LblName.Size = LblSize;
			LblName.Text=LblText;			
			LblName.FlatStyle = FlatStyle.Flat;
			panel.Controls.Add(LblName);
		}
		/// <summary>
		/// Values above 100000 are shown in millions with an "e06" suffix, so 2,345,678 becomes
		/// "2.346e06". Exactly 100000, and any negative value, stays in plain form rounded to two
		/// decimals.
		/// </summary>
		public void AddLabelVal(Label LblName,Point LblPoint,Size LblSize,double LblText)
		{
			LblName.Location=LblPoint;
			LblName.Size = LblSize;
			if (LblText > 100000)
			{
				LblText = LblText/1000000 ;
				LblName.Text= System.Math.Round( LblText,3).ToString() + "e06";
			}
			else
				LblName.Text= System.Math.Round( LblText,2).ToString();
			
			LblName.FlatStyle = FlatStyle.Flat;			
			LblName.ForeColor = Color.DarkBlue ;
			LblName.FlatStyle = FlatStyle.Standard;
			panel.Controls.Add(LblName);
		}

		/// <summary>
		/// The reference comparison with TbTitle leaves the title box unfiltered, so it accepts any
		/// character. Every other box gets the numeric key filter.
		/// </summary>
		public void AddTextBox(TextBox TbName,Point TbPoint,Size TbSize,double TbText)
		{
			TbName.Location=TbPoint;
			TbName.Size = TbSize;
			TbName.ForeColor = Color.DarkBlue ;
			TbName.Text=System.Math.Round( TbText,2).ToString(); 
			if (TbName != TbTitle)
				TbName.KeyPress+=new KeyPressEventHandler(txt_KeyPress);
			TbName.BorderStyle = BorderStyle.FixedSingle;
			panel.Controls.Add(TbName);
		}

		public void AddGBLabel(Label LblName,Point LblPoint,Size LblSize,GroupBox Gb,string LblText)
		{
			LblName.Location=LblPoint;
			LblName.Size = LblSize;
			LblName.Text=LblText;			
			LblName.FlatStyle = FlatStyle.Standard;
			Gb.Controls.Add(LblName);
		}

		/// <summary>
		/// Uses the same scaling rule as AddLabelVal, so a heat load of 150000 shows as "0.15e06"
		/// when the form first opens.
		/// </summary>
		public void AddGBLabelVal(Label LblName,Point LblPoint,Size LblSize,GroupBox Gb,double LblText)
		{
			LblName.Location=LblPoint;
			LblName.Size = LblSize;
			if (LblText > 100000)
			{
				LblText = LblText/1000000 ;
				LblName.Text= System.Math.Round( LblText,3).ToString() + "e06";
			}
			else
				LblName.Text= System.Math.Round( LblText,2).ToString();
			LblName.ForeColor = Color.DarkBlue ;
			LblName.FlatStyle = FlatStyle.Standard;
			Gb.Controls.Add(LblName);
		}

		/// <summary>
		/// The box shows the value rounded to two decimals, and Redesign reads back exactly what is
		/// shown. A stored 3.14159, for example, becomes 3.14 after a redesign even if the user
		/// never touched the box. The key filter is attached on each call, so each box must pass
		/// through here only once.
		/// </summary>
		public void AddGBTextBox(TextBox TbName,Point TbPoint,Size TbSize,GroupBox Gb,double TbText)
		{
			TbName.Location=TbPoint;
			TbName.Size = TbSize;
			TbName.KeyPress+=new KeyPressEventHandler(txt_KeyPress);
			TbName.Text=System.Math.Round( TbText,2).ToString();
			TbName.BorderStyle = BorderStyle.FixedSingle;
			TbName.ForeColor = Color.DarkBlue ;
			Gb.Controls.Add(TbName);
		}

		/// <summary>
		/// The selection is set only after the items are added, so SelIndex must be smaller than
		/// the number of strings passed in CbText.
		/// </summary>
		public void AddGBComboBox(ComboBox CbName,Point CbPoint,Size CbSize,
			int CbSelectedIndex,GroupBox Gb,string[] CbText,int SelIndex)
		{
			CbName.Location=CbPoint;
			CbName.Size = CbSize;
			CbName.ForeColor = Color.DarkBlue ;
			for (int i=0;i<CbText.Length ;i++)
				CbName.Items.Add(CbText[i]);

			Gb.Controls.Add(CbName);
			CbName.SelectedIndex = SelIndex;
		}
		#endregion

		#region Units Descriptions

		/// <summary>
		/// Group box for units
		/// </summary>
		private void AddGbUnits()
		{
			int dy = 10;
			int sdy = 15;
			GbUnits.Location = new System.Drawing.Point(10,402);
			GbUnits.Size = new System.Drawing.Size(680,50);
			GbUnits.TabStop = false;
			GbUnits.ForeColor = Color.DarkRed;
			GbUnits.Text = "Units - " + Input.Units;
			panel.Controls.Add(GbUnits);
			AddGBLabel(LblUnitsDesc,new Point(dy,sdy),new Size(665,30),GbUnits,"");
			// The units are compared after trimming and upper-casing. Any value other than MKS or
			// SI, including an empty one, is described as FPS.
			if (Input.Units.ToUpper().Trim() == "MKS")
				LblUnitsDesc.Text="MKS Units: Flow-Kg/hr; Temp-degC; Length/Dia " +  
							"= mm; HeatLoad- Kcal/hr; Draft Loss-mm of WC; Area-Sq.mt; " + 
							"GasMassVelocity-kg/hr/m2; Gas Nor Flow-Nm3/hr; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";       
			else if (Input.Units.ToUpper().Trim() == "SI")
				LblUnitsDesc.Text="SI Units: Flow-Kg/hr; Temp-degC; Length/Dia " +  
						"= mm; HeatLoad- Watts; Draft Loss-mm of WC; Area-Sq.mt; GasMassVelocity-kg/hr/m2; "
						+ "Gas Nor Flow-Nm3/hr; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m" ;       
			else
				LblUnitsDesc.Text="FPS Units: Flow-Lb/hr; Temp-degF; Length/Dia " +  
					"= Ft/ In ; HeatLoad- BTU/hr; Draft Loss-Inches of WC; Area-Sq.Ft; GasMassVelocity-Lb/hr/ft2; " + 
					"Gas Nor Flow-Scfm; Fin Ht/Thk/OD-Inches; Density- Fins/Inches; Unit Area- Ft2/ft" ;       
		}

		/// <summary>
		/// Unlike AddGbUnits, this uses exact, case-sensitive Equals with no trimming. So "mks" or
		/// "MKS " returns the FPS text here.
		/// </summary>
		public string UnitsDesc()
		{
			if (Input.Units.Equals("MKS"))
				return "MKS Units: Flow-Kg/hr; Temp-degC; Length/Dia " +
					"= mm; HeatLoad- Kcal/hr; Draft Loss-mm of WC; Area-Sq.mt; " +
					"GasMassVelocity-kg/hr/m2; Gas Nor Flow-Nm3/hr; Fin Ht/Thk/OD-mm; " + 
					"Density- Fins/Mt; Unit Area- M2/m" ;       
			else if (Input.Units.Equals("SI"))
				return "SI Units: Flow-Kg/hr; Temp-degC; Length/Dia " +
					"= mm; HeatLoad- Watts; Draft Loss-mm of WC; Area-Sq.mt; GasMassVelocity-kg/hr/m2;" +
					"Gas Nor Flow-Nm3/hr; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m" ;
			else
				return "FPS Units: Flow-Lb/hr; Temp-degF; Length/Dia " +
					"= Ft/ In ; HeatLoad- BTU/hr; Draft Loss-Inches of WC; Area-Sq.Ft; GasMassVelocity-Lb/hr/ft2;" +
					"Gas Nor Flow-Scfm; Fin Ht/Thk/OD-Inches; Density- Fins/Inches; Unit Area- Ft2/ft" ;
		}

		#endregion

		#region Button Handling Methods
		/// <summary>
		/// IsSaved is cleared before validation, so even a rejected attempt marks the results
		/// unsaved. On success, dcr reads the form's boxes and its values are copied into Input and
		/// Aht. Aht.Run then recomputes, and RedisplayForm runs afterwards so dco.RunWG sees the
		/// rerun air heater. CheckLimitingValues is checked last and reports only as a warning.
		/// </summary>
		public void BtRedesign_Click(Object obj,EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			IsSaved = false;
			System.Console.WriteLine("++++++++++++++++ Redesign Clicked+++++++++++");
			CheckTBValues();
			if (!ErrorString)
			{
				DataConversionRedesign dcr = new DataConversionRedesign(this,Input) ;
				Input.TubesideFlow= dcr.InputTubesideFlow;
				Input.TubesideInletTemp = dcr.InputTubesideInletTemp;
				Input.ShellsideFlow = dcr.InputShellsideFlow;
				Input.ShellsideInletTemp = dcr.InputShellsideInletTemp;
				// The fin type and pitch type are taken straight from the combo text rather than
				// through dcr. A bare-tube design therefore stores the empty fin type that
				// DisableFinDetails set.
				Input.FinType = CbFinType.Text;

				Aht.TubeOD = dcr.EconTubeOD;
				Aht.TubeThk = dcr.EconTubeThk;
				Aht.St = dcr.EconSt;
				Aht.Sl = dcr.EconSl;
				Aht.TubeLength = dcr.EconTubeLength;
				Aht.NoOfTubesWide = dcr.EconNoOfTubesWide;
				Aht.NoOfTubesDeep = dcr.EconNoOfTubesDeep;
				Aht.ShellsidePasses = dcr.EconNoOfShellPasses;
				Aht.DuctWidth = dcr.EconDuctWidth;
				Aht.DuctLength = dcr.EconDuctLength;
				Aht.PitchType= CbPitchType.Text;

				Input.FinHeight = dcr.InputFinHeight;
				Input.FinThk = dcr.InputFinThk;
				Input.FinDensity = dcr.InputFinDensity;
				Input.FinRootOD = dcr.InputFinRootOD;
				Input.FinTubeOD = dcr.InputFinTubeOD;
				Input.FinUnitArea = dcr.InputFinUnitArea;
				Input.FinSerrationWidth = dcr.InputFinSerrationWidth;

				Aht.Run();
				RedisplayForm();
				CheckLimitingValues clv = new CheckLimitingValues(this,Aht);
				if(clv.ErrorMessage!="")
					MessageBox.Show(clv.ErrorMessage,"Warnings!",MessageBoxButtons.OK,MessageBoxIcon.Warning);

			}
			else
			{
				// The rejection message depends on two tests. If GasDen matches the fixed
				// constant, or the tube-side flow is exactly 80000, the cause was an empty or zero
				// field and the user is asked for non-zero values. Otherwise the message
				// restricting gas flow to 80000 is shown.
				System.Console.WriteLine("GasDen=" + GasDen);
				if (GasDen == 282220)
					MessageBox.Show("Pl. enter Non-Null or Non-Zero values",
						"Output Design Form",MessageBoxButtons.OK, MessageBoxIcon.Error);
				else if (double.Parse(TbTubesideFlow.Text) == 80000)
					MessageBox.Show("Pl. enter Non-Null or Non-Zero values",
						"Output Design Form",MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show("This is Demo version. Pl enter only 80000 as Gas Flow","Output Design Form",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The wait cursor set at the top is restored on both branches.
			Cursor.Current = Cursors.Arrow;
		}
		
		/// <summary>
		/// Redisplays the form with the recalculated values
		/// </summary>
		public void RedisplayForm()
		{
			dco.RunWG();
			LblTubesideOutletTempVal.Text = System.Math.Round(dco.EconTubesideOutletTempActual,2).ToString();
			LblShellsideOutletTempVal.Text = System.Math.Round(dco.EconShellsideOutletTempActual,2).ToString();
			LblDraftLossVal.Text = System.Math.Round(dco.EconDraftLoss,2).ToString();
			LblPressureDropVal.Text = System.Math.Round(dco.EconPressureDrop,2).ToString();
			if (System.Math.Round(dco.EconHeatLoad) >= 100000)
			{
				LblHeatOPVal.Text = System.Math.Round(dco.EconHeatLoad / 1000000, 3).ToString() + "e06";
			}
			else
				LblHeatOPVal.Text = System.Math.Round(dco.EconHeatLoad,2).ToString();
			LblTotalHSAVal.Text = System.Math.Round(dco.EconHSARedesigned,2).ToString();
			LblShellMassVelocityVal.Text = System.Math.Round(dco.EconShellMassVelocityActual,2).ToString();
			LblTubeMassVelocityVal.Text = System.Math.Round(dco.EconTubeMassVelocityActual,2).ToString();
		}

		public void BtSave_Click(Object obj,EventArgs e)
		{
			// The title is copied from its box into Input before SaveFile runs, so the saved data
			// carries the current title.
			Input.Title = TbTitle.Text;
			SaveFile();
		}
		
		/// <summary>
		/// FileIsNotExisting is static, so it is shared by every instance. SaveFile resets it to
		/// true on entry, and it is what keeps the dialog loop going.
		/// </summary>
		public static bool FileIsNotExisting = true;
		/// <summary>
		/// The dialog reappears until a name is accepted. A blank name, or refusing to replace an
		/// existing file, loops back. The loop ends only after both files have been written.
		/// </summary>
		public void SaveFile() 
		{
			FileIsNotExisting = true;
			bool saveFile= false;;
			System.Console.WriteLine("Saving");

			while (FileIsNotExisting)
			{
				SaveDialogFormWG sdf = new SaveDialogFormWG();
				sdf.ShowDialog();
				string filename = sdf.TbFileName.Text;

				if (filename.Trim() != "")
				{
					// Project data goes to the xml folder as name.xml. The text report is written
					// to the program folder under the bare name, with no extension.
					string psFileName = Application.StartupPath + "\\xml\\" + filename + ".xml";
					System.Console.WriteLine("file"+filename);
					if (File.Exists(psFileName))
					{
						DialogResult result = MessageBox.Show("File already exists. Do you want to replace ?"
							,"Save",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						if (result == DialogResult.Yes) saveFile = true;
					}
					else
					{
						saveFile = true;
					}
					if (saveFile == true)
					{
						FileIsNotExisting = false;
						string textFileName = Application.StartupPath + "\\" + filename ;
						System.Console.WriteLine("file"+textFileName);
						new SaveOutputDataWG(psFileName,Input,Aht);
						new SaveOutputReportWG(textFileName,Input,dco);
						MessageBox.Show("Output report is saved to AlriMexAht\\Aht\\Report directory","Report");
						IsSaved = true;
					}
				}
			}
		}

		/// <summary>
		/// Answering Yes sets IsSaved only so that the next test lets the application exit, and so
		/// that OnClosed does not ask again while exiting. Answering No leaves the form open.
		/// </summary>
		public void BtExit_Click(Object obj,EventArgs e)
		{
			if (!IsSaved)
			{
				DialogResult result = MessageBox.Show("Results are not saved.\nDo you really want to close without saving?"
					,"Save results",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (result == DialogResult.Yes) IsSaved = true;
			}
			if (IsSaved) Application.Exit();
		}

		public void BtNewProj_Click(Object obj,EventArgs e)
		{
			// This form is hidden, not closed, because OnClosed would prompt and then end the
			// whole application.
			NewProjectFormWG form = new NewProjectFormWG();
			form.Show();
			this.Hide();
		}

		public void BtExistProj_Click(Object obj,EventArgs e)
		{
			this.Hide();
		}
		#endregion

		# region Calculator Functions
		/// <summary>
		/// Accepts digits (ASCII 48 to 57), plus comma, period, colon, semicolon and backspace (44,
		/// 46, 58, 59 and 8). A minus sign or an exponent letter cannot be typed. Text pasted into
		/// a box does not pass through this check, because it only sees key presses.
		/// </summary>
		private static bool CheckForNumeric(char ch)
		{ 
			int Ascchar = (int) ch;
			if((Ascchar < 48) || (Ascchar > 57)) 
				// Control and backspace Keys not be handled
				if (Ascchar != 44 && Ascchar != 46 && Ascchar != 58 && Ascchar != 59 && Ascchar != 8)
					return false;
			return true;
		}

		private void txt_KeyPress (object sender, KeyPressEventArgs e) 
		{
			// Check for Numeric input
			if (! CheckForNumeric (e.KeyChar)) 
			{ 
				// If numeric unavailable,ignore keypress
				e.Handled = true; 
			}
		}
		#endregion

		#region This function checks for Validity of textbox values
		/// <summary>
		/// A required box fails if its trimmed text is empty or exactly "0", so "0.0" passes. The
		/// last term rejects any tube-side flow other than 80000 unless GasDen matches the fixed
		/// constant and the current time is before a fixed cut-off. The flow is parsed only after
		/// every earlier box has passed, because || stops at the first failure.
		/// </summary>
		private void CheckTBValues()
		{
			if(	//Check for null values
				TbTubesideFlow.Text.Trim()=="" || TbTubesideFlow.Text.Trim()=="0" ||
				TbTubesideInletTemp.Text.Trim()=="" || TbTubesideInletTemp.Text.Trim()=="0" ||
				TbShellsideFlow.Text.Trim()=="" || TbShellsideFlow.Text.Trim()=="0" ||
				TbShellsideInletTemp.Text.Trim()=="" || TbShellsideInletTemp.Text.Trim()=="0" ||
				TbSt.Text.Trim()=="" || TbSt.Text.Trim()=="0" ||
				TbSl.Text.Trim()=="" || TbSl.Text.Trim()=="0" ||
				TbTubeOD.Text.Trim()=="" || TbTubeOD.Text.Trim()=="0" ||
				TbTubeThk.Text.Trim()=="" || TbTubeThk.Text.Trim()=="0" ||
				TbTubeLength.Text.Trim()=="" || TbTubeLength.Text.Trim()=="0" ||
				TbNoWide.Text.Trim()=="" || TbNoWide.Text.Trim()=="0" ||
				TbNoDeep.Text.Trim()=="" || TbNoDeep.Text.Trim()=="0" ||
				TbNoOfGasPasses.Text.Trim()=="" || TbNoOfGasPasses.Text.Trim()=="0" ||
				TbTitle.Text.Trim()=="" || TbTitle.Text.Trim()=="0" ||
                TbDuctWidth.Text.Trim()=="" || TbDuctWidth.Text.Trim()=="0" ||
                TbDuctLength.Text.Trim()=="" || TbDuctLength.Text.Trim()=="0" ||
				//Check for input == 80000
				double.Parse(TbTubesideFlow.Text)!=80000 && (GasDen != 282220 || System.DateTime.Now > System.DateTime.Parse("10/10/2007")))
			{
				ErrorString=true;
			}
			else
			{
				// Fin sizes are required only while the fin height box is enabled, which is every
				// type except bare tube. Here "0" is compared without trimming, while the empty
				// test is trimmed.
				if(TbFinHeight.Enabled)
				{
					if(TbFinHeight.Text=="0" || TbFinHeight.Text.Trim()=="" || 
						TbFinThk.Text=="0" || TbFinThk.Text.Trim()=="" || 
						TbFinDensity.Text=="0" ||TbFinDensity.Text.Trim()=="" ||
						TbFinUnitArea.Text=="0" || TbFinUnitArea.Text.Trim()=="" ||
						TbFinRootOD.Text=="0" || TbFinRootOD.Text.Trim()=="" )
					{
						ErrorString=true;
						return;
					}
				}
				// The serration width is required only while its box is enabled, which means
				// serrated fins.
				if(TbSerrationWidth.Enabled) 
				{
					if(TbSerrationWidth.Text=="0" || TbSerrationWidth.Text.Trim()=="" )
					{
						ErrorString=true;
						return;
					}
				}
				// False is reached only when every check has passed. Each early return leaves
				// ErrorString true.
				ErrorString=false;
			}
		}
		#endregion

		#region Menu Methods

		/// <summary>
		/// Several menu items reuse button handlers. New uses BtNewProj_Click, Exit uses
		/// BtExit_Click and Run uses BtRedesign_Click, so each behaves exactly like its button.
		/// </summary>
		public void NewProjMenu()
		{
			mainMenu=new MainMenu();
			Menu=mainMenu;  
			miFile=mainMenu.MenuItems.Add("&File");
			miNewProject=new MenuItem("&New Project",new EventHandler(this.BtNewProj_Click),Shortcut.CtrlN);
			miFile.MenuItems.Add(miNewProject);
			miOpenProject=new MenuItem("&Open Project",new EventHandler(this.OpenProject_Clicked),Shortcut.CtrlO);
			miFile.MenuItems.Add(miOpenProject);
			miFile.MenuItems.Add("-");
			miSave=new MenuItem("&Save",new EventHandler(this.Save_Clicked),Shortcut.CtrlS);
			miFile.MenuItems.Add(miSave);
			MenuItem miSaveAs=new MenuItem("Save &As",new EventHandler(this.SaveAs_Clicked));
			miFile.MenuItems.Add(miSaveAs);
			miFile.MenuItems.Add("-");
			miViewDesignReports=new MenuItem("&View Design Reports",new EventHandler(this.ViewDesignReports_Clicked));
			miFile.MenuItems.Add(miViewDesignReports);
			miExit=new MenuItem("E&xit",new EventHandler(this.BtExit_Click));
			miFile.MenuItems.Add(miExit);
			MenuItem add=mainMenu.MenuItems.Add("&Add Gas");
			miAddFuel=new MenuItem("A&dd Gas",new EventHandler(this.AddGas_Clicked),Shortcut.CtrlD);
			add.MenuItems.Add(miAddFuel);


			MenuItem miViewReport = mainMenu.MenuItems.Add("&Print");
			miViewReport.MenuItems.Add(new MenuItem("View &Current Report",new EventHandler(this.ViewReport_Clicked)));
			miViewReport.MenuItems.Add("-");
			miPrint=new MenuItem("&Print",new EventHandler(this.Print_Clicked),Shortcut.CtrlP);
			miViewReport.MenuItems.Add(miPrint);

			MenuItem miImage = mainMenu.MenuItems.Add("&Image");
			miImage.MenuItems.Add(new MenuItem("&Image",new EventHandler(this.Image_Click),Shortcut.CtrlI));

			MenuItem miRun = mainMenu.MenuItems.Add("&Run");
			miRun.MenuItems.Add(new MenuItem("&Run",new EventHandler(this.BtRedesign_Click),Shortcut.CtrlR));
			MenuItem help=mainMenu.MenuItems.Add("&Help");
			miHelp=new MenuItem("&Help",new EventHandler(this.Help_Clicked),Shortcut.CtrlH);
			help.MenuItems.Add(miHelp);
			help.MenuItems.Add(new MenuItem("&License",new EventHandler(this.License_Clicked),Shortcut.CtrlL));
			miTipOfTheDay=new MenuItem("&Tip of the Day",new EventHandler(this.TipOfTheDay_Clicked),Shortcut.CtrlT);
			help.MenuItems.Add(miTipOfTheDay);
			help.MenuItems.Add("-");
			help.MenuItems.Add(new MenuItem("A&bout AlriMex",new EventHandler(this.AboutAlriMex_Clicked),Shortcut.CtrlB));
		}

		/// <summary>
		/// The chosen .aht path is handed to ExistPrjFormWG, and this form is hidden rather than
		/// closed, because OnClosed would end the application.
		/// </summary>
		public void OpenProject_Clicked(Object obj , EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = Application.StartupPath + "\\xml";
			openFileDialog1.Filter = "AirHeater Data Files (*.aht)|*.aht";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if(openFileDialog1.ShowDialog() == DialogResult.OK) 
			{
				OpenProjectFileName = openFileDialog1.FileName;
				System.Console.WriteLine("ProjectFile="+OpenProjectFileName);
				new ExistPrjFormWG(OpenProjectFileName);
				this.Hide();
				System.Console.WriteLine("ProjectFile="+OpenProjectFileName);
			}

		}

		public void Save_Clicked(Object obj , EventArgs e)
		{
			string SaveFileName,RepFileName,xmlFileName;
			Input.Title = TbTitle.Text;

			// With a known project file, both the data and the report are overwritten without
			// asking. The report name strips the first ".aht", matched case-insensitively, and
			// adds ".Rep", so "run.aht" gives "run.Rep". ind must be above 0, so a name that
			// begins with ".aht" keeps its full text before ".Rep" is added.
			if (OpenProjectFileName.Trim() != "")
			{
				System.Console.WriteLine("OpenProjectFileName="+OpenProjectFileName);
				new SaveOutputDataWG(OpenProjectFileName,Input,Aht);
				System.Console.WriteLine("After save OpenProjectFileName="+OpenProjectFileName);
				int ind=OpenProjectFileName.ToLower().IndexOf(".aht");
				if(ind>0)
					RepFileName=OpenProjectFileName.Substring(0,ind);
				else
					RepFileName= OpenProjectFileName;

				RepFileName += ".Rep";
				System.Console.WriteLine("ReportFileName=" + RepFileName);
				new SaveOutputReportWG(RepFileName,Input,dco);
				IsSaved = true;
			}
			else
			{
				System.Console.WriteLine("inside save as");
				SaveFileDialog fd=new SaveFileDialog();
				fd.InitialDirectory = Application.StartupPath + "\\xml";
				fd.AddExtension=true;
				fd.Filter="AirHeater Data Files (*.aht)|*.aht";
				System.Console.WriteLine();
				if(fd.ShowDialog()==DialogResult.OK)
				{

					SaveFileName=fd.FileName;
					// Storing the chosen path means later saves go straight to this file without a
					// dialog.
					OpenProjectFileName=SaveFileName;
					System.Console.WriteLine("SaveFileName="+SaveFileName);
					System.Console.WriteLine("After save OpenProjectFileName="+OpenProjectFileName);
					int ind=OpenProjectFileName.ToLower().IndexOf(".aht");
					System.Console.WriteLine("index=" + ind);
					// A chosen name without ".aht" gets it appended for the data file, while the
					// report uses the name as given plus ".Rep".
					if(ind>0)
					{
						RepFileName=OpenProjectFileName.Substring(0,ind);
						xmlFileName = OpenProjectFileName;
					}
					else
					{
						RepFileName= OpenProjectFileName;
						xmlFileName = OpenProjectFileName + ".aht";
					}
					RepFileName += ".Rep";
					System.Console.WriteLine("ReportFileName,index=" + RepFileName + "-" + ind);

					new SaveOutputDataWG(xmlFileName,Input,Aht);
					new SaveOutputReportWG(RepFileName,Input,dco);
					MessageBox.Show("Output report is saved to "+ RepFileName,"Report");
					IsSaved = true;
				}
			}
		}

		/// <summary>
		/// Always asks, starting from the current project path, then behaves like the unknown-file
		/// branch of Save_Clicked but without the confirmation message. Afterwards
		/// OpenProjectFileName points to the new file.
		/// </summary>
		public void SaveAs_Clicked(Object obj , EventArgs e)
		{

			System.Console.WriteLine("inside save as");
			string SaveFileName,RepFileName,xmlFileName;
			Input.Title = TbTitle.Text;
			SaveFileDialog fd=new SaveFileDialog();
			fd.InitialDirectory = Application.StartupPath + "\\xml";
			fd.AddExtension=true;
			fd.Filter="AirHeater Data Files (*.aht)|*.aht";
			fd.FileName = OpenProjectFileName;
			System.Console.WriteLine();

			if(fd.ShowDialog()==DialogResult.OK)
			{

				SaveFileName=fd.FileName;
				OpenProjectFileName=SaveFileName;
				System.Console.WriteLine("SaveFileName="+SaveFileName);
				System.Console.WriteLine("After save OpenProjectFileName="+OpenProjectFileName);
				int ind=OpenProjectFileName.ToLower().IndexOf(".aht");
				if(ind>0)
				{
					RepFileName=OpenProjectFileName.Substring(0,ind);
					xmlFileName = OpenProjectFileName;
				}
				else
				{
					RepFileName= OpenProjectFileName;
					xmlFileName = OpenProjectFileName + ".aht";
				}
				RepFileName += ".Rep";
				System.Console.WriteLine("ReportFileName=" + RepFileName);

				new SaveOutputDataWG(xmlFileName,Input,Aht);
				new SaveOutputReportWG(RepFileName,Input,dco);
				IsSaved = true;
			}
		}

		public void AddGas_Clicked(Object obj , EventArgs e)
		{
			SaveAddGas addGas = new SaveAddGas();
			addGas.ShowDialog();
		}


		public void Image_Click(Object obj , EventArgs e)
		{
			ECImage ecimage = new ECImage();
			ecimage.ShowDialog();
		}

		public void Help_Clicked(Object obj , EventArgs e)
		{
			// The help file is HelpAht.chm in the program folder. It is first opened with hh.exe,
			// and only if starting that process throws does the form fall back to Help.ShowHelp.
			// If that also fails, the error is reported.
			string filename=Application.StartupPath + "\\HelpAht.chm";
			System.Console.WriteLine("filename=" + filename);
			try
			{
				//using Windows Help Program
				//firstly, try HH.exe
				System.Diagnostics.Process.Start("hh.exe",filename);
			}
			catch(Exception)
			{
				//If HH not found then Run chm 
				try
				{
					Help.ShowHelp(this,filename,HelpNavigator.TableOfContents); 
				}
				catch(Exception help)
				{
					MessageBox.Show(help.Message,"HH.exe not found to run help file.",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		public void AboutAlriMex_Clicked(Object obj , EventArgs e)
		{
			AboutAlriMex about=new AboutAlriMex();
			about.ShowDialog();
		}

		public void License_Clicked(Object obj , EventArgs e)
		{
			License license=new License();
			license.ShowDialog();
		}

		public void TipOfTheDay_Clicked(Object obj , EventArgs e)
		{
			TipOfTheDay tip=new TipOfTheDay();
			tip.ShowDialog();
		}

		//print methods
		protected void Print_Clicked(Object obj , EventArgs e)
		{
			string fileName;
			// Each print regenerates TempPrint.txt from the current dco, so it reflects the last
			// redesign even if nothing was saved.
			fileName=Application.StartupPath + "\\TempPrint.txt";
			new SaveOutputReportWG(fileName,Input,dco);

			try
			{
				// The reader and font are stored in fields for pd_PrintPage. pd.Print returns only
				// after the last page has been requested, so closing the stream and disposing the
				// font in finally comes after all pages. A new font is made on every print,
				// because the previous one was disposed.
				streamToPrint = new StreamReader (fileName);
				try
				{
					// Create the printer font

					printFont = new Font("Arial", 10);
					PrintDocument pd = new PrintDocument();
					pd.PrintPage += new PrintPageEventHandler (this.pd_PrintPage);
					pd.Print();
				}
				catch(Exception ex)
				{
					MessageBox.Show("An error occurred in printing - "+ex.Message);
				}
			}
			catch (Exception exi)
			{
				MessageBox.Show("An error occurred in  streamToPrint- "+exi.Message);
			}
			finally
			{
				System.Console.WriteLine("finally");
				if (streamToPrint != null)
					streamToPrint.Close();
				if (printFont != null)
					printFont.Dispose();
			}
		}

		//The PrintPage event is raised for each page to be printed.
		private void pd_PrintPage(object sender, PrintPageEventArgs ev) 
		{
			float linesPerPage = 0;
			float yPos = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			int count = 0;
			string line=null;
			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
			System.Console.WriteLine("lpp=" + linesPerPage);
			// Print each line of the file.
			while (count < linesPerPage && ((line=streamToPrint.ReadLine()) != null)) 
			{
				// Each line's y position is the top margin plus count times the font height, so
				// with a font height of 18 the third line, count 2, is drawn 36 below the top.
				yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString (line, printFont,
					Brushes.Black, leftMargin, yPos, 
					new StringFormat());
				count++;
			}
			// A non-null line means the loop stopped because the page was full. That line is
			// drawn; another page follows only if the file has more text.
			if(line != null && streamToPrint.Peek() != -1)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false; 
			System.Console.WriteLine("ev.HasMorePages" + ev.HasMorePages);
		}

		public void ViewReport_Clicked(Object obj , EventArgs e)
		{
			string fileName;
			// Viewing regenerates the same TempPrint.txt used for printing. It then tries
			// notepad.exe, then wordpad.exe, and finally asks for any executable to open the file
			// with.
			fileName=Application.StartupPath + "\\TempPrint.txt";
			new SaveOutputReportWG(fileName,Input,dco);

			try
			{
				//using Notepad
				//firstly, try to use Notepad?
				System.Diagnostics.Process.Start("notepad.exe",fileName);
			}
			catch(Exception no)
			{
				//if Notepad not found then try to run with WordPad
				try
				{
					System.Diagnostics.Process.Start("wordpad.exe",fileName);
				}
				catch(Exception wo)
				{
					MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor."
						,"Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);

					// EditorName is kept in a field, so an editor chosen once is tried again on
					// later views. If the user cancels the first time, EditorName is still null,
					// the start fails, and the "Could not open the editor" message is shown.
					OpenFileDialog();
					try
					{
						System.Diagnostics.Process.Start(EditorName,fileName);
					}
					catch
					{
						MessageBox.Show("Could not open the editor - " +EditorName + ". May not be an editor. Pl check.","Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}


		}

		public void ViewDesignReports_Clicked(Object obj , EventArgs e)
		{

			// Opens a chosen saved .Rep file from the xml folder with the same fallback chain of
			// editors as ViewReport_Clicked.
			string fileName="";
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = Application.StartupPath + "\\xml";
			openFileDialog1.Filter = "Aht Report Files (*.Rep)|*.Rep";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if(openFileDialog1.ShowDialog() == DialogResult.OK) 
			{
				fileName = openFileDialog1.FileName;
				System.Console.WriteLine("ReportFileName="+fileName);
				try
				{
					//using Notepad
					//firstly, try to use Notepad?
					System.Diagnostics.Process.Start("notepad.exe",fileName);
				}
				catch(Exception no)
				{
					//if Notepad not found then try to run with WordPad
					try
					{
						System.Diagnostics.Process.Start("wordpad.exe",fileName);
					}
					catch(Exception wo)
					{
						MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor."
							,"Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        
						OpenFileDialog();
						try
						{
							System.Diagnostics.Process.Start(EditorName,fileName);
						}
						catch
						{
						MessageBox.Show("Could not open the editor - " +EditorName + ". May not be an editor. Pl check.","Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets EditorName only when the user confirms. Cancelling keeps the previous value, which
		/// is null before any editor has been chosen.
		/// </summary>
		private void OpenFileDialog()
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = "c:\\";
			openFileDialog1.Filter = "programs (*.exe)|*.exe";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if(openFileDialog1.ShowDialog() == DialogResult.OK) 
			{
				EditorName = openFileDialog1.FileName;
			}
		}
		
		#endregion

		
		#region Close Form
		/// <summary>
		/// This runs after the form has closed, so the user cannot cancel here, only choose whether
		/// to save. Yes clicks Save, which goes through Save_Clicked and may show a file dialog.
		/// The application then exits whatever was answered.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			bool ok = false;

			if (!IsSaved)
			{
				DialogResult result = MessageBox.Show("Results are not saved.\nDo you want to save before closing?"
					,"Save results",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (result == DialogResult.Yes) ok = true;
			}
			if (ok) BtSave.PerformClick();
			Application.Exit();

		}
		#endregion

		// Draws a line at the top of the form
		protected override void OnPaint(PaintEventArgs e)
		{
			// Draws a 1-pixel dark blue line at y=5 across 750 pixels, then calls the base
			// painting so the rest of the form still draws.
			Graphics g = e.Graphics;

			Pen pen=new Pen(Color.DarkBlue, 1);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			g.DrawLine(pen,0,5,750,5);
			pen.Dispose();
			base.OnPaint(e);

		}


		#region Dispose

		/// <summary>
		/// Disposes the form, then components, which stops the status bar timer.
		/// </summary>
		public void Dispose()
		{
			base.Dispose();
			if (components!= null)components.Dispose();
		}
		#endregion

		#region GetStatusBar
		/// <summary>
		/// Puts three panels on the status bar. The help text springs to fill the spare width, and
		/// date and time size to their contents. Date and time stay empty until the first tick,
		/// about a second after the form is built.
		/// </summary>
		private void GetStatusBar()
		{
			sb=new StatusBar();
			sb.Parent=this;
			sb.ShowPanels=true;
			
			sbpMenuHelp=new StatusBarPanel();
			sbpMenuHelp.Text ="For Help, Press Ctrl+H";
			sbpMenuHelp.AutoSize=StatusBarPanelAutoSize.Spring;
			sbpMenuHelp.BorderStyle=StatusBarPanelBorderStyle.Sunken;

			sbpDate=new StatusBarPanel();
			sbpDate.AutoSize=StatusBarPanelAutoSize.Contents;
			
			sbpTime=new StatusBarPanel();
			sbpTime.AutoSize=StatusBarPanelAutoSize.Contents;


			//add the statusbar panels
			sb.Panels.AddRange(new StatusBarPanel[]{sbpMenuHelp,sbpDate, sbpTime}); 

			//Timer to show the current date time

			Timer timer=new Timer(components);
			timer.Tick+=new EventHandler(TimerOnClick);
			// Ticks every 1000 ms. The timer is owned by components, so Dispose also stops it.
			timer.Interval=1000;
			timer.Start();
		}
		#endregion

		private void TimerOnClick(Object obj,EventArgs e)
		{
			// Date and time are formatted in the current culture's short forms, refreshed once per
			// tick.
			DateTime dt=System.DateTime.Now;
			sbpDate.Text = dt.ToShortDateString();
			sbpTime.Text =dt.ToShortTimeString();
		}

	}
}
