/*
 * Builds and runs the input form for an air heater design. It lays out tube side, shell side, gas
 * composition, fin/gill and units controls on a scrolling panel. It loads gas, fin and gill tables
 * by putting the built-in StdFuels rows first and appending rows read from XML files in the
 * startup folder, and it keeps the controls consistent as the user picks fluids, units, tube type,
 * fin and gas. The constructor fixes the order: the gas table and source combo come first, then
 * menus and toolbar, then Run for layout and handler wiring, and then the fin table. AutoDesign
 * checks the boxes, and Calculate copies them into the shared InputData, runs Combustion, takes
 * converted values from DataConversionInput and builds an AirHeater that OutputFormWG shows. The
 * selected gas and fin are tracked as indexes into the combined tables, so each combo's item
 * positions must match its table's rows.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using System.Diagnostics; //to run process like Notepad	


using ZenriTia;
using PRINOTRA;

namespace PRINOTRA
{
	/// <summary>
	/// Input form whose text boxes and combos hold the design inputs. BtAutoDesign_Click checks
	/// them, and Calculate turns them into Input and the result objects handed to OutputFormWG.
	/// </summary>
	public class NewProjectFormWG : System.Windows.Forms.Form
	{
		 	/// <summary>
		 	/// Shared input record. The constructor creates it before any layout because the tube
		 	/// and shell fouling boxes are seeded from it. Calculate fills the rest before passing
		 	/// it to Combustion, HeatTransfer and AirHeater.
		 	/// </summary>
		 	private InputData Input;
		 	/// <summary>
		 	/// Comb, Aht and Wat are created in Calculate. BtAutoDesign_Click then passes them,
		 	/// with Stm and Input, to a new OutputFormWG.
		 	/// </summary>
		 	private Combustion Comb;
		 	private AirHeater Aht;
		 	private Steam Stm;
		 	private Water Wat;
		 	private OutputFormWG OutFrm;
		 	/// <summary>
		 	/// Combined gas table with standard rows first and GasData.xml rows after. Column 0 is
		 	/// the name listed in CbGasSource and column 1 is the composition type matched against
		 	/// Volume or Weight. Columns 2 to 9 are the SO2, SO3, O2, N2, H2O, CO, CO2 and H2
		 	/// values.
		 	/// </summary>
		 	private string[,] GasData;
		 	/// <summary>
		 	/// Rows as read from GasData.xml, ten columns each: the row's text in column 0 and its
		 	/// attributes, in document order, from column 1 on.
		 	/// </summary>
		 	private string[,] FileGasData;
		 	/// <summary>
		 	/// Combined fin table built the same way as GasData. Columns 2 to 6 feed the height,
		 	/// thickness, density, root OD and tube OD boxes, and columns 2 to 5 feed
		 	/// GetFinSurfaceArea.
		 	/// </summary>
		 	private string[,] FinData;
		 	/// <summary>
		 	/// Combined gill table with the same column layout as FinData. It is loaded only when
		 	/// the tube type is switched to Gilled Tube, which is also the only case that reads it.
		 	/// </summary>
		 	private string[,] GillData;
		 	private string[,] FileFinData;
		 	private string[,] FileGillData;
		 	/// <summary>
		 	/// Path of a program chosen by the user in OpenFileDialog when neither Notepad nor
		 	/// WordPad can be started for a report.
		 	/// </summary>
		 	private string EditorName;
		 	/// <summary>
		 	/// Row of GasData shown in the composition boxes. It equals the CbGasSource index
		 	/// because the combo lists the GasData rows in order.
		 	/// </summary>
		 	private int SelectedGasIndex;
		 	/// <summary>
		 	/// Row of FinData or GillData, whichever the tube type selects. RecreateCbSelectFin
		 	/// resets it to 0, so row 0 is used until a fin or gill is picked.
		 	/// </summary>
		 	private int SelectedFinIndex;
		 	/// <summary>
		 	/// Number set by GetGasDen and compared with a fixed value in the demo check of
		 	/// BtAutoDesign_Click.
		 	/// </summary>
		 	private int GasDen;

		    /// <summary>
		    /// Labels are placed by AddLabel or AddGBLabel. LblStmPressure is shared and moves
		    /// between the tube side and shell side groups when either medium is SATSTEAM.
		    /// </summary>
		    private System.Windows.Forms.Label LblStmPressure;
		    private System.Windows.Forms.Label LblGasFlow;
			
		    private System.Windows.Forms.Label LblUnits;
		    private System.Windows.Forms.Label LblGasSource;
		    private System.Windows.Forms.Label LblTitle;
		    private System.Windows.Forms.Label LblWaterInletTemp;
		    private System.Windows.Forms.Label LblGasInletTemp;
		    private System.Windows.Forms.Label LblGasOutletTemp;
		    private System.Windows.Forms.Label LblAllowablePressureDrop;
		    private System.Windows.Forms.Label LblH2;
		    private System.Windows.Forms.Label LblCO;
		    private System.Windows.Forms.Label LblH2O;
		    private System.Windows.Forms.Label LblSO2;
		    private System.Windows.Forms.Label LblSO3;
		    private System.Windows.Forms.Label LblCO2;
		    private System.Windows.Forms.Label LblN2;
		    private System.Windows.Forms.Label LblO2;
		    private System.Windows.Forms.Label LblRadiationLoss;
		    private System.Windows.Forms.Label LblUnitsDesc;
		    private System.Windows.Forms.Label LblGasCompositionType;
		    private System.Windows.Forms.Label LblInsideFouling;
		    private System.Windows.Forms.Label LblOutsideFouling;
		    private System.Windows.Forms.Label LblEconomiserType;
		    private System.Windows.Forms.Label LblWaterFlow;
		    private System.Windows.Forms.Label LblFinHeight;
		    private System.Windows.Forms.Label LblFinThk;
		    private System.Windows.Forms.Label LblFinDensity;
		    private System.Windows.Forms.Label LblFinUnitArea;
		    private System.Windows.Forms.Label LblFinRootOD;
		    private System.Windows.Forms.Label LblSelectFin;
		    private System.Windows.Forms.Label LblFinTubeOD;
		    private System.Windows.Forms.Label LblTubesideFluid;
		    private System.Windows.Forms.Label LblTubesideFlow;
		    private System.Windows.Forms.Label LblTubesideInletTemp;
		    private System.Windows.Forms.Label LblTubesideOutletTemp;
		    private System.Windows.Forms.Label LblTubesideFouling;
		    private System.Windows.Forms.Label LblShellsideFluid;
		    private System.Windows.Forms.Label LblShellsideFlow;
		    private System.Windows.Forms.Label LblShellsideInletTemp;
		    private System.Windows.Forms.Label LblShellsideOutletTemp;
		    private System.Windows.Forms.Label LblShellsideFouling;

		    /// <summary>
		    /// These boxes are public, and this form is passed to DataConversionInput and
		    /// ToolBarNewProjectForm. Several of them, such as TbGasFlow and TbWaterFlow, are
		    /// created and given a tab index but are never placed on the panel here.
		    /// </summary>
		    public  System.Windows.Forms.TextBox TbTubesideFlow;
		    public  System.Windows.Forms.TextBox TbTubesideInletTemp;
		    public  System.Windows.Forms.TextBox TbTubesideOutletTemp;
		    public  System.Windows.Forms.TextBox TbTubesideFouling;
		    public  System.Windows.Forms.TextBox TbShellsideFlow;
		    public  System.Windows.Forms.TextBox TbShellsideInletTemp;
		    public  System.Windows.Forms.TextBox TbShellsideOutletTemp;
		    public  System.Windows.Forms.TextBox TbShellsideFouling;
		    public  System.Windows.Forms.TextBox TbFinHeight;
		    public  System.Windows.Forms.TextBox TbFinThk;
		    public  System.Windows.Forms.TextBox TbFinDensity;
		    public  System.Windows.Forms.TextBox TbFinUnitArea;
		    public  System.Windows.Forms.TextBox TbFinRootOD;
		    public  System.Windows.Forms.TextBox TbFinTubeOD;
		    public  System.Windows.Forms.TextBox TbStmPressure;
		    public  System.Windows.Forms.TextBox TbTitle;
		    public  System.Windows.Forms.TextBox TbWaterInletTemp;
		    public  System.Windows.Forms.TextBox TbInsideFouling;
		    public  System.Windows.Forms.TextBox TbOutsideFouling;
		    public  System.Windows.Forms.TextBox TbRadiationLoss;
		    public 	System.Windows.Forms.TextBox TbGasFlow;
		    public 	System.Windows.Forms.TextBox TbGasInletTemp;
		    public 	System.Windows.Forms.TextBox TbGasOutletTemp;
		    public  System.Windows.Forms.TextBox TbAllowablePressureDrop;
		    public  System.Windows.Forms.TextBox TbWaterFlow;
		    /// <summary>
		    /// The composition boxes are filled from GasData by AddGasLabels and
		    /// CbGasSource_Selected. BtAutoDesign_Click and Calculate read them back.
		    /// </summary>
		    private System.Windows.Forms.TextBox TbH2;
		    private System.Windows.Forms.TextBox TbCO;
		    private System.Windows.Forms.TextBox TbH2O;
		    private System.Windows.Forms.TextBox TbSO2;
		    private System.Windows.Forms.TextBox TbSO3;
		    private System.Windows.Forms.TextBox TbCO2;
		    private System.Windows.Forms.TextBox TbN2;
		    private System.Windows.Forms.TextBox TbO2;

		    /// <summary>
		    /// Combos are created in the constructor and filled by AddComboBox or AddGBComboBox.
		    /// CbGasSource and CbSelectFin are later replaced by new instances, so keep no
		    /// references to the old ones.
		    /// </summary>
		    public  System.Windows.Forms.ComboBox CbGasSource;
		    public  System.Windows.Forms.ComboBox CbUnits;
		    public  System.Windows.Forms.ComboBox CbGasCompositionType;
		    public  System.Windows.Forms.ComboBox CbGasFlowUnits;
		    public  System.Windows.Forms.ComboBox CbEconomiserType;
		    public  System.Windows.Forms.ComboBox CbSelectFin;
		    public  System.Windows.Forms.ComboBox CbTubesideFluid;
		    public  System.Windows.Forms.ComboBox CbShellsideFluid;
		    
		    private System.Windows.Forms.Button BtAutoDesign;
		    private System.Windows.Forms.Button BtExit;
		
		    /// <summary>
		    /// Delete link beside CbGasSource. DisableGasFields and EnableGasFields switch it
		    /// together with the gas fields.
		    /// </summary>
		    private System.Windows.Forms.LinkLabel LlblDeleteGas;

            /// <summary>
            /// Group boxes for the fin/gill, gas composition, tube side, shell side and units
            /// controls. GbUnits is created once in the constructor, and the others are created in
            /// the layout helpers called from Run.
            /// </summary>
            private System.Windows.Forms.GroupBox GbFinDetails;
		    private System.Windows.Forms.GroupBox GbGasComposition;
		    private System.Windows.Forms.GroupBox GbTubesideFluid;
		    private System.Windows.Forms.GroupBox GbShellsideFluid;
		    private System.Windows.Forms.GroupBox GbUnits;
		
		    /// <summary>
		    /// GasData.xml as last loaded by GetGasData. LlblDeleteGas_Click removes a node from
		    /// this document and saves it back to the same path.
		    /// </summary>
		    private XmlDocument doc;
		    /// <summary>
		    /// Whichever of FinData.xml or GillData.xml was loaded last. This form only reads it.
		    /// </summary>
		    private XmlDocument docFin;
		
		    /// <summary>
		    /// Container that owns the status bar timer, so disposing it in Dispose also disposes
		    /// the timer.
		    /// </summary>
		    private System.ComponentModel.IContainer components;
		    private System.Windows.Forms.StatusBarPanel sbpDate;
		    private System.Windows.Forms.StatusBarPanel sbpTime;
		    private System.Windows.Forms.StatusBarPanel sbpMenuHelp;
		    private System.Windows.Forms.StatusBar sb;
		
		    public System.Windows.Forms.MenuItem miFile;
		    public System.Windows.Forms.MenuItem miNewProject;
		    public System.Windows.Forms.MenuItem miOpenProject;
		    public System.Windows.Forms.MenuItem miSave;
		    public System.Windows.Forms.MenuItem miPrint;
		    public System.Windows.Forms.MenuItem miViewDesignReports;
		    public System.Windows.Forms.MenuItem miAddFuel;
		    public System.Windows.Forms.MenuItem miTipOfTheDay;
		    public System.Windows.Forms.MenuItem miHelp;
		    public System.Windows.Forms.MenuItem miExit;
		    public System.Windows.Forms.MainMenu mainMenu;
		    public System.Windows.Forms.Panel panel;
		
		    /// <summary>
		    /// Fin or gill surface per unit tube length from GetFinSurfaceArea, in m2 per m. It is
		    /// 0 for bare tube because all inputs stay 0.
		    /// </summary>
		    private double FinArea;	
		    /// <summary>
		    /// Vertical offset added to most panel positions. At -50 it moves them up 50 pixels, so
		    /// CbGasSource, placed at 226 + q, lands at y 176.
		    /// </summary>
		    private int q = -50;	
		    /// <summary>
		    /// Extra row offset that Run changes between row blocks: 0 for the units row, 70 for
		    /// the type rows and 50 for the title and buttons. It keeps 50 after Run.
		    /// </summary>
		    private int dq = 0;	
		    /// <summary>
		    /// Creates every control, loads the gas table and fills the source combo, then builds
		    /// menus, toolbar and layout through Run, loads fins and disables them for the default
		    /// bare tube, and finally sets tab order and the units box.
		    /// </summary>
		    public NewProjectFormWG()
		    {
		        // Created first because AddTubesideDetails and AddShellsideDetails read
		        // Input.TubesideFouling and Input.ShellsideFouling, and CbUnits_Selected reads its
		        // WG fouling values.
		        Input = new InputData();

		        #region Add Labels and TextBoxes
		
		        // All labels and boxes are created up front, so layout methods and handlers that
		        // run later can refer to these fields without null checks.
		        this.LblStmPressure = new System.Windows.Forms.Label();
		        this.LblGasFlow = new System.Windows.Forms.Label();
		        this.LblUnits = new System.Windows.Forms.Label();
		        this.LblWaterInletTemp = new System.Windows.Forms.Label();
		        this.LblTitle = new System.Windows.Forms.Label();
		        this.LblRadiationLoss = new System.Windows.Forms.Label();
		        this.LblGasSource = new System.Windows.Forms.Label();
		        this.LblGasCompositionType = new System.Windows.Forms.Label();
		        this.LblEconomiserType = new System.Windows.Forms.Label();
		        this.LblWaterFlow = new System.Windows.Forms.Label();
		        this.LblH2 = new System.Windows.Forms.Label();
		        this.LblCO = new System.Windows.Forms.Label();
		        this.LblH2O = new System.Windows.Forms.Label();
		        this.LblSO2 = new System.Windows.Forms.Label();
		        this.LblSO3 = new System.Windows.Forms.Label();
		        this.LblCO2 = new System.Windows.Forms.Label();
		        this.LblN2 = new System.Windows.Forms.Label();
		        this.LblO2 = new System.Windows.Forms.Label();
		        this.LblUnitsDesc = new System.Windows.Forms.Label(); 
		        this.LblGasInletTemp = new System.Windows.Forms.Label();
		        this.LblGasOutletTemp = new System.Windows.Forms.Label();
		        this.LblAllowablePressureDrop = new System.Windows.Forms.Label();
		        this.LblInsideFouling = new System.Windows.Forms.Label();
		        this.LblOutsideFouling = new System.Windows.Forms.Label();
		        this.LblFinHeight = new System.Windows.Forms.Label();
		        this.LblFinThk = new System.Windows.Forms.Label();
		        this.LblFinDensity = new System.Windows.Forms.Label();
		        this.LblFinUnitArea = new System.Windows.Forms.Label();
		        this.LblFinRootOD = new System.Windows.Forms.Label();
		        this.LblSelectFin = new System.Windows.Forms.Label();
		        this.LblFinTubeOD = new System.Windows.Forms.Label();
		        this.LblTubesideFluid = new System.Windows.Forms.Label();
		        this.LblTubesideFlow= new System.Windows.Forms.Label();
		        this.LblTubesideInletTemp = new System.Windows.Forms.Label();
		        this.LblTubesideOutletTemp = new System.Windows.Forms.Label();
		        this.LblTubesideFouling = new System.Windows.Forms.Label();
		        this.LblShellsideFluid = new System.Windows.Forms.Label();
		        this.LblShellsideFlow = new System.Windows.Forms.Label();
		        this.LblShellsideInletTemp = new System.Windows.Forms.Label();
		        this.LblShellsideOutletTemp = new System.Windows.Forms.Label();
		        this.LblShellsideFouling = new System.Windows.Forms.Label();
		
		        this.TbStmPressure = new System.Windows.Forms.TextBox();
		        this.TbGasFlow = new System.Windows.Forms.TextBox();
		        this.TbWaterInletTemp = new System.Windows.Forms.TextBox();
		        this.TbTitle = new System.Windows.Forms.TextBox();
		        this.TbRadiationLoss = new System.Windows.Forms.TextBox();
		        this.TbH2 = new System.Windows.Forms.TextBox();
		        this.TbCO = new System.Windows.Forms.TextBox();
		        this.TbH2O = new System.Windows.Forms.TextBox();
		        this.TbSO2 = new System.Windows.Forms.TextBox();
		        this.TbSO3 = new System.Windows.Forms.TextBox();
		        this.TbCO2 = new System.Windows.Forms.TextBox();
		        this.TbN2 = new System.Windows.Forms.TextBox();
		        this.TbO2 = new System.Windows.Forms.TextBox();
		        this.TbGasInletTemp = new System.Windows.Forms.TextBox();
		        this.TbGasOutletTemp = new System.Windows.Forms.TextBox();
		        this.TbAllowablePressureDrop = new System.Windows.Forms.TextBox();
		        this.TbInsideFouling = new System.Windows.Forms.TextBox();
		        this.TbOutsideFouling = new System.Windows.Forms.TextBox();
		        this.TbWaterFlow = new System.Windows.Forms.TextBox();
		        this.TbFinHeight = new System.Windows.Forms.TextBox();
		        this.TbFinThk= new System.Windows.Forms.TextBox();
		        this.TbFinDensity = new System.Windows.Forms.TextBox();
		        this.TbFinUnitArea = new System.Windows.Forms.TextBox();
		        this.TbFinRootOD = new System.Windows.Forms.TextBox();
		        this.TbFinTubeOD = new System.Windows.Forms.TextBox();
		        this.TbTubesideFlow = new System.Windows.Forms.TextBox();
		        this.TbTubesideInletTemp = new System.Windows.Forms.TextBox();
		        this.TbTubesideOutletTemp= new System.Windows.Forms.TextBox();
		        this.TbTubesideFouling = new System.Windows.Forms.TextBox();
		        this.TbShellsideFlow= new System.Windows.Forms.TextBox();
		        this.TbShellsideInletTemp= new System.Windows.Forms.TextBox();
		        this.TbShellsideOutletTemp= new System.Windows.Forms.TextBox();
		        this.TbShellsideFouling = new System.Windows.Forms.TextBox();
		
		       #endregion
		
		       #region Add Controls
		
		        // Combos, buttons and the link are only created here. Run and its helpers give
		        // them positions, items and handlers.
		        this.CbUnits = new System.Windows.Forms.ComboBox();
		        this.CbGasSource = new System.Windows.Forms.ComboBox();
		        this.CbGasCompositionType = new System.Windows.Forms.ComboBox();
		        this.CbGasFlowUnits = new System.Windows.Forms.ComboBox();
		        this.CbEconomiserType = new System.Windows.Forms.ComboBox();
		        this.CbSelectFin = new System.Windows.Forms.ComboBox();
		        this.CbTubesideFluid = new System.Windows.Forms.ComboBox();
		        this.CbShellsideFluid = new System.Windows.Forms.ComboBox();
		
		        this.BtAutoDesign = new System.Windows.Forms.Button();
		        this.BtExit = new System.Windows.Forms.Button();
		
		        this.LlblDeleteGas = new System.Windows.Forms.LinkLabel();
		      #endregion
		
		        // The container must exist before GetStatusBar, which hands it to the timer.
		        components = new System.ComponentModel.Container();
		        // A 520 by 515 client area. The docked panel scrolls when its controls reach
		        // beyond it.
		        ClientSize = new System.Drawing.Size(520,515);
		        this.StartPosition = FormStartPosition.CenterScreen;
		        this.Text = "AlriMex -AirHeater - Input Form";
		        // The icon is loaded from icon1.ico in the startup folder. If that file cannot be
		        // read, the Icon constructor throws and the form is not built.
		        this.Icon = new Icon(Application.StartupPath + "\\icon1.ico");
		        // An MDI container, so NewForm_Click can open further input forms as child
		        // windows.
		        this.IsMdiContainer = true;
		
		        // Almost every control is added to this panel rather than to the form. Docked to
		        // fill with AutoScroll, it scrolls all of them together.
		        panel = new System.Windows.Forms.Panel();
		        panel.Parent = this;
		        panel.Dock = DockStyle.Fill;
		        panel.AutoScroll = true;
		        panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		
		        // Created here rather than in AddGbUnits because AddGbUnits runs again on every
		        // units change and only repositions and retitles this one box.
		        GbUnits = new System.Windows.Forms.GroupBox();
		
		        // Adds the status bar with help text, date and time panels, and starts its
		        // one-second clock.
		        GetStatusBar();
		              
		        #region Controls
		
		        // This first fin combo is temporary: GetFinData, called later in the constructor,
		        // removes it and adds a replacement at y 205 through RecreateCbSelectFin.
		        this.CbSelectFin.Location = new System.Drawing.Point(390,290+q); 
		        this.CbSelectFin.AllowDrop = true;
		        this.CbSelectFin.Text = "-Select-";
		        this.CbSelectFin.Size = new System.Drawing.Size(100, 20);
		        this.CbSelectFin.SelectedIndexChanged += new System.EventHandler(this.CbSelectFin_Selected);
		        this.CbSelectFin.ForeColor = Color.DarkBlue;
		        panel.Controls.Add(this.CbSelectFin);
		
		        // Placed at (130, 176) after the q offset, in line with the Gas Source label that
		        // Run puts at y 181.
		        this.CbGasSource.Location = new System.Drawing.Point(130,226+q);
		        this.CbGasSource.DropDownWidth=160;
		        this.CbGasSource.AllowDrop = true;
		        this.CbGasSource.Text = "-Select-";
		        this.CbGasSource.Height = 1;
		        this.CbGasSource.Width = 100;
		        this.CbGasSource.ForeColor = Color.DarkBlue;
		        // GasData must be loaded before Run, because the composition boxes and the type
		        // selection read GasData[SelectedGasIndex].
		        GetGasData();
		        // One item per combined row in the same order, so an item index is also a GasData
		        // row index.
		        for(int i = 0;i<GasData.GetLength(0);i++)
		             this.CbGasSource.Items.Add(GasData[i, 0]);
		        // SelectedGasIndex is 0 at construction, so the first combined gas is preselected and its
		        // composition is shown.
		        this.CbGasSource.SelectedIndex = SelectedGasIndex;
		        // The handler is attached after the preselection, so CbGasSource_Selected does not
		        // run here. Run sets the composition type and AddGasLabels fills the boxes
		        // instead.
		        this.CbGasSource.SelectedIndexChanged += new System.EventHandler(this.CbGasSource_Selected);
		        panel.Controls.Add(this.CbGasSource);
		        // The Delete link sits at (240, 180), just right of the gas combo. Its click
		        // handler is attached in Run.
		        AddLinkLabel(LlblDeleteGas, new System.Drawing.Point(240, 230 + q), new System.Drawing.Size(50, 20), "Delete");

		        // Menus and the toolbar are built before Run. The toolbar is constructed with this
		        // form and is not kept in a field.
		        NewProjMenuWG();
		        new ToolBarNewProjectForm(this);
		        // Run places the rows, wires the handlers and builds the four groups. It reads
		        // GasData, so it must follow GetGasData.
		        Run();
		        // Loads the fin table and rebuilds CbSelectFin with the fin names.
		        GetFinData();
		        // Runs after GetFinData so that it disables the replacement combo rather than the
		        // discarded one, matching the Bare Tube type preselected in Run.
		        DisableFinDetails();
		        // CbUnits_Selected is also hooked to the GotFocus event, so giving the units combo
		        // focus refreshes the fouling boxes and units description.
		        CbUnits.Select();
		
		        #endregion
		
		        // Sets the tab order.
		        IndexAllTextBoxes();
		        SetComboBoxHeights();	
		
		        // Shows the units group for the units chosen in Run from Config.xml.
		        AddGbUnits();
		    }
		     
		    /// <summary>
		    /// Places the units, type, composition type, title and button rows, hooks the handlers,
		    /// matches the composition type to the current gas, and then builds the gas, fin, tube
		    /// side and shell side groups. Row y values are multiples of ht_space (23) plus q and
		    /// dq; for example the Gas Source label sits at 7*23 - 50 + 70 = 181.
		    /// </summary>
		    public void Run()
		    {
               Console.WriteLine("run started");
               int height = 20;
               int ht_space = 23;
               int wd_label = 70;
               int wd_text = 60;
               int wd_unitslabel = 20;
               int wd_compbox = 110;

               #region First Row
               
               // With dq still 0, the units label lands at 3*23 - 50 - 10 = 9 and the combo at 5.
               this.AddLabel(LblUnits,new System.Drawing.Point(200 ,(3*ht_space+q+dq-10)), new System.Drawing.Size(wd_label-40, wd_unitslabel), "Units");
               // The preselected index comes from DefaultUnitsIndex, whose results 0, 1 and 2
               // match the MKS, SI and FPS item order here.
               this.AddComboBox(this.CbUnits, new System.Drawing.Point(240, 3*ht_space+q+dq-14), new System.Drawing.Size(60, height), 0, new string[] { "MKS", "SI", "FPS" }, DefaultUnitsIndex());
               #endregion

               // Moves the next block down 70 pixels.
               dq=70;
               #region Second Row
     
               this.AddLabel(LblGasSource,new System.Drawing.Point(20, 7*ht_space+q+dq), new System.Drawing.Size(wd_label+20, wd_unitslabel), "Gas Source");
               this.AddLabel(LblGasCompositionType,new System.Drawing.Point(20, 8*ht_space+q+dq), new System.Drawing.Size(wd_label+35, wd_unitslabel), "Gas composition");
               this.AddLabel(LblEconomiserType,new System.Drawing.Point(15*20+20, 7*ht_space+q+dq), new System.Drawing.Size(wd_label, wd_unitslabel), "Type");
               this.AddLabel(LblSelectFin,new System.Drawing.Point(15*20+20, 8*ht_space+q+dq), new System.Drawing.Size(wd_label, wd_unitslabel), "Fin/Gill");
     
               // Bare Tube is preselected, which matches the DisableFinDetails call in the
               // constructor.
               this.AddComboBox(this.CbEconomiserType, new System.Drawing.Point(390,7*ht_space+q+dq-5), new System.Drawing.Size(100, height), 0, new string[] { "Bare Tube", "Finned Tube", "Gilled Tube" }, 0);   
     
               // Volume is preselected. The loop below may change it to match the current gas.
               this.AddComboBox(this.CbGasCompositionType, new System.Drawing.Point(20+wd_compbox,8*ht_space+q+dq), new System.Drawing.Size(70,height), 0, new string[] { "Volume", "Weight" }, 0);              
               #endregion

               // With dq at 50, the title row sits at 15*23 - 50 + 50 + 8 = 353 and the buttons at
               // 355 - 50 + 50 + 28 = 383.
               dq=50;
               #region Rows Between
               
               this.AddLabel(LblTitle, new System.Drawing.Point(40,15*(ht_space)+q+dq+8), new System.Drawing.Size(wd_label, wd_unitslabel), "Title");
               // AddTextBox writes Math.Round(0, 2), so the title starts as "0". This is why
               // BtAutoDesign_Click treats a title of "0" like an empty one.
               this.AddTextBox(TbTitle, new System.Drawing.Point(20+wd_compbox,15*(ht_space)+q+dq+8), new System.Drawing.Size(230, height),0);  
               #endregion
     
               #region Buttons
               
               // The ampersands make Alt+D and Alt+X the access keys.
               this.AddButton(BtAutoDesign, new System.Drawing.Point(150, 355+q+dq+28), new System.Drawing.Size(100, 22), "Auto&Design");               
               this.AddButton(BtExit, new System.Drawing.Point(260, 355+q+dq+28), new System.Drawing.Size(70, 22), "E&xit");

               #endregion

               this.LblUnitsDesc.ForeColor = Color.DarkRed;
               this.BtExit.ForeColor = Color.DarkRed;

               // Handlers are attached only after the combos have their first selection, so those
               // selections raise no handler calls.
               this.CbUnits.SelectedIndexChanged += new System.EventHandler(this.CbUnits_Selected);
               // The same handler runs when the units combo gains focus, not only when its
               // selection changes.
               this.CbUnits.GotFocus += new System.EventHandler(this.CbUnits_Selected);
               this.CbEconomiserType.SelectedIndexChanged += new System.EventHandler(this.CbEconomiserType_Selected);
               this.BtAutoDesign.Click += new System.EventHandler(this.BtAutoDesign_Click);
               this.LlblDeleteGas.Click += new System.EventHandler(this.LlblDeleteGas_Click); 
               this.BtExit.Click += new EventHandler(this.BtExit_Click);
               Console.WriteLine("206");
               
               #region Select Types
              
               this.CbGasCompositionType.Text = "-Select-";
               // Each step selects item i and keeps it if it matches the gas's column 1, otherwise
               // it falls back to 0. For a Weight gas: i 0 gives Volume, no match, so 0; i 1 gives
               // Weight, a match, so 1. For a Volume gas, the last step resets to 0, which is
               // Volume. With these two items the result is the matching item.
               for (int i = 0; i < CbGasCompositionType.Items.Count; i++)
               {
                  this.CbGasCompositionType.SelectedIndex = i;
                  if (this.CbGasCompositionType.SelectedItem.ToString().ToUpper() == GasData[SelectedGasIndex, 1].ToUpper())
                      this.CbGasCompositionType.SelectedIndex = i;
                  else
                      this.CbGasCompositionType.SelectedIndex = 0;            
               }
               #endregion

               // Creates GbGasComposition and fills the composition boxes from
               // GasData[SelectedGasIndex].
               AddGasLabels();
               AddFinDetails();
               AddTubesideDetails();
               AddShellsideDetails();
               // Attached only now because the handler writes GbGasComposition.Text, and
               // AddGasLabels has only just created that group.
               CbGasCompositionType.SelectedIndexChanged += new EventHandler(this.CbGasCompositionType_Selected);
               // Sets GasDen for the demo check in BtAutoDesign_Click.
               GetGasDen();

            }

            /// <summary>
            /// Takes the tangent of the ratio of two fixed constants and the exponential of that,
            /// truncates the result to int and stores it in GasDen.
            /// </summary>
            private void GetGasDen()
            {

                 double h1 = 942160;
                 double h2 = 6.317829e+06;
                 double h3 = Math.Tan(h1 / h2);
                 GasDen = (int)Math.Exp(h3);
            }
            
            private void SetComboBoxHeights()
            {
            }

            /// <summary>
            /// Builds the fin/gill group at (260, 230) with two columns of three boxes, each seeded
            /// with "0". DisableFinDetails and EnableFinDetails later switch all six boxes and the
            /// fin combo as one set.
            /// </summary>
            private void AddFinDetails()
            {
                 this.GbFinDetails = new System.Windows.Forms.GroupBox();
                 this.GbFinDetails.Location = new System.Drawing.Point(260, 280 + q);
                 this.GbFinDetails.Size = new System.Drawing.Size(230, 110);
                 this.GbFinDetails.TabStop = false;
                 this.GbFinDetails.Text = "Fin/Gill Details";
                 this.panel.Controls.Add(this.GbFinDetails);

                 AddGBLabel(LblFinHeight, new System.Drawing.Point(15, 20), new System.Drawing.Size(50, 20), GbFinDetails, "Height");
                 AddGBLabel(LblFinThk, new System.Drawing.Point(15, 40), new System.Drawing.Size(50, 20), GbFinDetails, "Thk");
                 AddGBLabel(LblFinDensity, new System.Drawing.Point(15, 60), new System.Drawing.Size(50, 20), GbFinDetails, "Density");
                 AddGBTextBox(TbFinHeight, new System.Drawing.Point(65, 20), new System.Drawing.Size(40, 20), GbFinDetails, 0);
                 AddGBTextBox(TbFinThk, new System.Drawing.Point(65, 40), new System.Drawing.Size(40, 20), GbFinDetails, 0);
                 AddGBTextBox(TbFinDensity, new System.Drawing.Point(65, 60), new System.Drawing.Size(40, 20), GbFinDetails, 0);

                 AddGBLabel(LblFinRootOD, new System.Drawing.Point(115, 20), new System.Drawing.Size(60, 20), GbFinDetails, "Root OD");
                 AddGBLabel(LblFinTubeOD, new System.Drawing.Point(115, 40), new System.Drawing.Size(60, 20), GbFinDetails, "Tube OD");
                 AddGBLabel(LblFinUnitArea, new System.Drawing.Point(115, 60), new System.Drawing.Size(65, 20), GbFinDetails, "Unit Area");
                 AddGBTextBox(TbFinRootOD, new System.Drawing.Point(180, 20), new System.Drawing.Size(40, 20), GbFinDetails, 0);
                 AddGBTextBox(TbFinTubeOD, new System.Drawing.Point(180, 40), new System.Drawing.Size(40, 20), GbFinDetails, 0);
                 AddGBTextBox(TbFinUnitArea, new System.Drawing.Point(180, 60), new System.Drawing.Size(40, 20), GbFinDetails, 0);

            }

            /// <summary>
            /// Builds the tube side group at (20, 35). The medium row is at y 20 and the other rows
            /// at 20*n + 5 for n from 2 to 5, that is 45, 65, 85 and 105. Labels are at x 10 and
            /// inputs at x 125.
            /// </summary>
            private void AddTubesideDetails()
            {
                 int ls=10;

                 int ht_space = 20;
                 
                 int ls1 = 0;
                 int ht_space1 = 0;
                 int wd_label = 100;
                 int wd_textbox = 60;
                 int ht = 20;

               
                 this.GbTubesideFluid = new System.Windows.Forms.GroupBox();
                 this.GbTubesideFluid.Location = new System.Drawing.Point(20, 35 + ht_space1);
                 this.GbTubesideFluid.Size = new System.Drawing.Size(225, 135);
                 this.GbTubesideFluid.TabStop = false;
                 this.GbTubesideFluid.Text = "Tube side Details";
                 this.panel.Controls.Add(this.GbTubesideFluid);
                 
                 this.AddGBLabel(LblTubesideFluid, new System.Drawing.Point(ls+ls1, ht_space + ht_space1), new System.Drawing.Size(wd_label, ht), GbTubesideFluid, "Medium");
                 
                 ht_space1 = 5;
                 this.AddGBLabel(LblTubesideFlow, new System.Drawing.Point(ls + ls1, ht_space * 2 + ht_space1), new System.Drawing.Size(wd_label, ht), GbTubesideFluid, "Mass Flow");
                 this.AddGBLabel(LblTubesideInletTemp, new System.Drawing.Point(ls + ls1, ht_space * 3 + ht_space1), new System.Drawing.Size(wd_label, ht), GbTubesideFluid, "Inlet Temp");
                 this.AddGBLabel(LblTubesideOutletTemp, new System.Drawing.Point(ls + ls1, ht_space * 4 + ht_space1), new System.Drawing.Size(wd_label + 10, ht), GbTubesideFluid, "Outlet Temp");                
                 this.AddGBLabel(LblTubesideFouling, new System.Drawing.Point(ls + ls1, ht_space * 5 + ht_space1), new System.Drawing.Size(wd_label + 10, ht), GbTubesideFluid, "Fouling Factor");


                 ls = 125;
                 ht_space1 = 0;
                 // Gas is preselected before the handler is attached, so CbTubesideFluid_selected
                 // does not run during layout.
                 this.AddGBComboBox(this.CbTubesideFluid, new System.Drawing.Point(ls + ls1, ht_space + ht_space1), new System.Drawing.Size(wd_textbox+20, ht), 0, GbTubesideFluid, new string[] { "Gas", "Air" },0);
                 
                 ht_space1 = 5;
                 AddGBTextBox(TbTubesideFlow, new System.Drawing.Point(ls + ls1, ht_space * 2 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbTubesideFluid, 0);
                 AddGBTextBox(TbTubesideInletTemp, new System.Drawing.Point(ls + ls1, ht_space * 3 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbTubesideFluid, 0);
                 AddGBTextBox(TbTubesideOutletTemp, new System.Drawing.Point(ls + ls1, ht_space * 4 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbTubesideFluid, 0);
                
                 // The fouling default is rounded to two decimals by AddGBTextBox.
                 // CbUnits_Selected later overwrites it with the unit-converted WG value.
                 AddGBTextBox(TbTubesideFouling, new System.Drawing.Point(ls + ls1, ht_space * 5 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbTubesideFluid, Input.TubesideFouling);
                 
                 this.CbTubesideFluid.SelectedIndexChanged += new System.EventHandler(this.CbTubesideFluid_selected);
                 // With Gas in the tubes and Air in the shell, the tube outlet temperature is not
                 // entered. It starts at "0" and disabled, the same state CbTubesideFluid_selected
                 // gives this pair.
                 TbTubesideOutletTemp.Text = "0";
                 TbTubesideOutletTemp.Enabled = false;
            }

            /// <summary>
            /// Builds the shell side group at (260, 35) with the same row layout as the tube side.
            /// The shell outlet box stays enabled, because with Air in the shell its outlet
            /// temperature is an input.
            /// </summary>
            private void AddShellsideDetails()
            {
                 int ls = 10;
                
                 int ht_space = 20;
                 
                 int ls1 = 0;
                 int ht_space1 = 0;
                 int wd_label = 100;
                 int wd_textbox = 60;
                 int ht = 20;

                 this.GbShellsideFluid = new System.Windows.Forms.GroupBox();
                 this.GbShellsideFluid.Location = new System.Drawing.Point(260, 35+ht_space1);
                 this.GbShellsideFluid.Size = new System.Drawing.Size(230, 135);
                 this.GbShellsideFluid.TabStop = false;
                 this.GbShellsideFluid.Text = "Shell side Details";
                 this.panel.Controls.Add(this.GbShellsideFluid);
                 
                 this.AddGBLabel(LblShellsideFluid, new System.Drawing.Point(ls+ls1, ht_space+ ht_space1), new System.Drawing.Size(wd_label, ht), GbShellsideFluid, "Medium"); 

                 ht_space1 = 5;
                 this.AddGBLabel(LblShellsideFlow, new System.Drawing.Point(ls + ls1, ht_space * 2 + ht_space1), new System.Drawing.Size(wd_label, ht), GbShellsideFluid, "Mass Flow");                 
                 this.AddGBLabel(LblShellsideInletTemp, new System.Drawing.Point(ls + ls1, ht_space * 3 + ht_space1), new System.Drawing.Size(wd_label, ht), GbShellsideFluid, "Inlet Temp");
                 this.AddGBLabel(LblShellsideOutletTemp, new System.Drawing.Point(ls + ls1, ht_space * 4 + ht_space1), new System.Drawing.Size(wd_label + 10, ht), GbShellsideFluid, "Outlet Temp");
                 this.AddGBLabel(LblShellsideFouling, new System.Drawing.Point(ls + ls1, ht_space * 5 + ht_space1), new System.Drawing.Size(wd_label + 10, ht), GbShellsideFluid, "Fouling Factor");

                 ls = 125; 
                 ht_space1 = 0;
                 // Only Air is listed at first. CbTubesideFluid_selected rebuilds this list
                 // whenever the tube medium changes.
                 this.AddGBComboBox(this.CbShellsideFluid, new System.Drawing.Point(ls + ls1, ht_space + ht_space1), new System.Drawing.Size(wd_textbox+20, ht), 0, GbShellsideFluid, new string[] { "Air" },0);
                
                 ht_space1 = 5;
                 AddGBTextBox(TbShellsideFlow, new System.Drawing.Point(ls + ls1, ht_space * 2 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbShellsideFluid, 0);
                 AddGBTextBox(TbShellsideInletTemp, new System.Drawing.Point(ls + ls1, ht_space * 3 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbShellsideFluid, 0);
                 AddGBTextBox(TbShellsideOutletTemp, new System.Drawing.Point(ls + ls1, ht_space * 4 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbShellsideFluid, 0);
                 AddGBTextBox(TbShellsideFouling, new System.Drawing.Point(ls + ls1, ht_space * 5 + ht_space1), new System.Drawing.Size(wd_textbox, ht), GbShellsideFluid, Input.ShellsideFouling);

                 
                 this.CbShellsideFluid.SelectedIndexChanged += new EventHandler(this.CbShellsideFluid_selected);
          }

          /// <summary>
          /// Reacts to a new tube side medium. It rebuilds the shell choices, selects the first one
          /// (which runs CbShellsideFluid_selected), switches the flow row to a saturation pressure
          /// row for SATSTEAM, enables or disables the gas fields, and decides which outlet
          /// temperature the user enters.
          /// </summary>
          private void CbTubesideFluid_selected(object o, System.EventArgs e)
          {
              if (CbTubesideFluid.Text.Trim().ToUpper() == "AIR")
              {
                  // With Air in the tubes, the shell may carry Gas or Air. Gas is listed first, so
                  // it becomes the shell medium.
                  CbShellsideFluid.Items.Clear();
                  this.CbShellsideFluid.Items.Add("Gas");
                  this.CbShellsideFluid.Items.Add("Air");
                  
              }
              else
              {
                  if (CbTubesideFluid.Text.Trim().ToUpper() == "GAS" || CbTubesideFluid.Text.Trim().ToUpper() == "SATSTEAM" || CbTubesideFluid.Text.Trim().ToUpper() == "WATER")
                  {
                      CbShellsideFluid.Items.Clear();
                      CbShellsideFluid.Items.Add("Air");
                  }
              }
              // After Items.Clear the index is -1, so selecting 0 raises
              // CbShellsideFluid_selected. That handler runs in full before the rest of this
              // method applies its own rules.
              CbShellsideFluid.SelectedIndex = 0;                            

              // For SATSTEAM, the Sat Pressure label and box take the Mass Flow row at y 45, and
              // the inlet and outlet temperatures are zeroed and locked.
              if (CbTubesideFluid.Text.Trim().ToUpper() == "SATSTEAM")
              {

                  // TbStmPressure and its label are shared with the shell group. Adding them here
                  // takes them out of the shell group if they were there, because a control has
                  // only one parent.
                  this.AddGBLabel(LblStmPressure, new System.Drawing.Point(10, 45), new System.Drawing.Size(110, 20), GbTubesideFluid, "Sat Pressure");
                  this.AddGBTextBox(TbStmPressure, new System.Drawing.Point(125, 45), new System.Drawing.Size(60, 20), GbTubesideFluid, 0);
                  GbTubesideFluid.Controls.Remove(LblTubesideFlow);
                  GbTubesideFluid.Controls.Remove(TbTubesideFlow);
                  TbTubesideInletTemp.Text = "0";
                  TbTubesideInletTemp.Enabled = false;
                  TbTubesideOutletTemp.Text = "0";
                  TbTubesideOutletTemp.Enabled = false;                                    
              }

              else
              {
                  // Putting the flow box back also resets its text to "0" through AddGBTextBox and
                  // subscribes txt_KeyPress again, which has the same effect as one subscription.
                  this.AddGBLabel(LblTubesideFlow, new System.Drawing.Point(10, 45), new System.Drawing.Size(100, 20), GbTubesideFluid, "Mass Flow");
                  this.AddGBTextBox(TbTubesideFlow, new System.Drawing.Point(125, 45), new System.Drawing.Size(60, 20), GbTubesideFluid, 0);
                  // Removing controls that are not in the group leaves the group unchanged.
                  GbTubesideFluid.Controls.Remove(LblStmPressure);
                  GbTubesideFluid.Controls.Remove(TbStmPressure);
                  TbTubesideInletTemp.Enabled = true;
                  TbTubesideOutletTemp.Enabled = true;              
              }

              // The composition fields matter only when one side carries Gas. With Air on both
              // sides they are disabled, and BtAutoDesign_Click then skips the 100 % check.
              if (CbTubesideFluid.Text.Trim().ToUpper() != "GAS" && CbShellsideFluid.Text.Trim().ToUpper() != "GAS")
                    DisableGasFields();
              else
                    EnableGasFields();

              // The gas side's outlet is zeroed and locked. Tubes Air and shell Gas: the tube
              // outlet is entered and the shell outlet is "0" and disabled. Tubes Gas and shell
              // Air: the tube outlet is "0" and disabled and the shell outlet stays as the nested
              // shell handler left it, enabled.
              if (CbShellsideFluid.Text.Trim().ToUpper() == "SATSTEAM" || CbShellsideFluid.Text.Trim().ToUpper() == "GAS")
              {
                  TbTubesideOutletTemp.Enabled = true;
                  TbShellsideOutletTemp.Text = "0";
                  TbShellsideOutletTemp.Enabled = false;
              }
              else
              {
                  TbTubesideOutletTemp.Text = "0";
                  TbTubesideOutletTemp.Enabled = false;                
              }
         }

        /// <summary>
        /// Reacts to a new shell side medium in the same way as the tube side handler. It also runs
        /// nested inside CbTubesideFluid_selected each time that handler rebuilds the shell list.
        /// </summary>
        private void CbShellsideFluid_selected(object o, System.EventArgs e)
        {
        
           // For SATSTEAM, Sat Pressure replaces the shell Mass Flow row, and both shell
           // temperatures are zeroed and locked.
           if (CbShellsideFluid.Text.Trim().ToUpper() == "SATSTEAM")
            {
                this.AddGBLabel(LblStmPressure, new System.Drawing.Point(10, 45), new System.Drawing.Size(110, 20), GbShellsideFluid, "Sat Pressure");
                this.AddGBTextBox(TbStmPressure, new System.Drawing.Point(125, 45), new System.Drawing.Size(60, 20), GbShellsideFluid, 0);
                GbShellsideFluid.Controls.Remove(LblShellsideFlow);
                GbShellsideFluid.Controls.Remove(TbShellsideFlow);
                TbShellsideInletTemp.Text = "0";
                TbShellsideInletTemp.Enabled = false;
                TbShellsideOutletTemp.Text = "0";
                TbShellsideOutletTemp.Enabled = false;             
            }            
            else
            {
                // Restoring the flow row resets the shell flow text to "0".
                this.AddGBLabel(LblShellsideFlow, new System.Drawing.Point(10, 45), new System.Drawing.Size(100, 20), GbShellsideFluid, "Mass Flow");
                this.AddGBTextBox(TbShellsideFlow, new System.Drawing.Point(125, 45), new System.Drawing.Size(60, 20), GbShellsideFluid, 0);
                GbShellsideFluid.Controls.Remove(LblStmPressure);
                GbShellsideFluid.Controls.Remove(TbStmPressure);
                TbShellsideInletTemp.Enabled = true;
                TbShellsideOutletTemp.Enabled = true;              
            }
             
            // Uses the same gas rule as the tube side handler, so both handlers leave the gas
            // fields in the same state for the same pair of media.
            if (CbTubesideFluid.Text.Trim().ToUpper() != "GAS" && CbShellsideFluid.Text.Trim().ToUpper() != "GAS")
               DisableGasFields();
            else
               EnableGasFields();
            // With SATSTEAM or Gas in the shell, the tube outlet is entered and the shell outlet
            // is fixed at "0".
            if (CbShellsideFluid.Text.Trim().ToUpper() == "SATSTEAM" || CbShellsideFluid.Text.Trim().ToUpper() == "GAS")
            {
                TbTubesideOutletTemp.Enabled = true;
                TbShellsideOutletTemp.Text = "0";
                TbShellsideOutletTemp.Enabled = false;
            }
            else
            {
                TbTubesideOutletTemp.Text = "0";
                TbTubesideOutletTemp.Enabled = false;
                // Unlike the tube side handler, this branch re-enables the shell outlet. That
                // covers a shell outlet that was locked while the shell held Gas.
                TbShellsideOutletTemp.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the bare tube state: every fin box holds "0" and is disabled. BtAutoDesign_Click
        /// checks the fin choice only while CbSelectFin is enabled and the fin values only while
        /// TbFinHeight is enabled, so bare tube passes both checks.
        /// </summary>
        private void DisableFinDetails()
        {
             CbSelectFin.Text = "";
             TbFinHeight.Text = "0";
             TbFinThk.Text = "0";
             TbFinDensity.Text = "0";
             TbFinUnitArea.Text = "0";
             TbFinRootOD.Text = "0";
             TbFinTubeOD.Text = "0";

             CbSelectFin.Enabled = false;
             TbFinHeight.Enabled = false;
             TbFinThk.Enabled = false;
             TbFinDensity.Enabled = false;
             TbFinUnitArea.Enabled = false;
             TbFinRootOD.Enabled = false;
             TbFinTubeOD.Enabled = false;
        }

        /// <summary>
        /// Unlocks and blanks the fin boxes, so BtAutoDesign_Click rejects the design until a fin
        /// or gill fills them. The callers then reload the table, which replaces CbSelectFin with a
        /// new, enabled combo.
        /// </summary>
        private void EnableFinDetails()
        {
             CbSelectFin.Enabled = true;
             TbFinHeight.Enabled = true;
             TbFinThk.Enabled = true;
             TbFinDensity.Enabled = true;
             TbFinUnitArea.Enabled = true;
             TbFinRootOD.Enabled = true;
             TbFinTubeOD.Enabled = true;

             CbSelectFin.Text = "-Select-";
             TbFinHeight.Text = "";
             TbFinThk.Text = "";
             TbFinDensity.Text = "";
             TbFinUnitArea.Text = "";
             TbFinRootOD.Text = "";
             TbFinTubeOD.Text = "";
        }
        
        /// <summary>
        /// Reads GasData.xml into FileGasData and builds GasData with the standard gases first and
        /// the file's gases after them. Only XmlException is caught, so other load failures, such
        /// as a missing file, leave this method by exception.
        /// </summary>
        public void GetGasData()
        {
           doc = new XmlDocument();
           string FileName = Application.StartupPath + "\\GasData.xml";
           try
           {
               doc.Load(FileName);
               XmlElement root = doc.DocumentElement;
               int nNoOfRows = root.ChildNodes.Count;
               // Ten columns hold the name plus up to nine attributes. A row with more attributes
               // would index past column 9.
               FileGasData = new string[nNoOfRows, 10];
               int j = 0;
               foreach (XmlNode xRow in root.ChildNodes)
               {
                  // Column 0 takes each child node's Value, which is the text for a text child.
                  // The attributes are rewritten with the same values for every child. A row with
                  // no child nodes leaves its name and attributes null.
                  foreach (XmlNode xItem in xRow)
                  {
                     FileGasData[j, 0] = xItem.Value;
                     XmlAttributeCollection attList = xRow.Attributes;
                     for (int i = 0; i < attList.Count; i++)
                     {
                        FileGasData[j, i + 1] = attList[i].Value;
                     }
                  }
                  j = j + 1;
               }
           }
           catch (XmlException e)
           {
              System.Windows.Forms.MessageBox.Show(e.Message, "Error loading \\Econ\\GASDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
              // Only the standard gases are listed then.
              FileGasData = new string[0, 10];
           }

           StdFuels stdgases = new StdFuels();
           Console.WriteLine("stdgases.StdGasDataGetLength(0)=" + stdgases.StdGasData.GetLength(0));
           for (int i=0; i < stdgases.StdGasData.GetLength(0); i++)
                   Console.WriteLine("i,StdGasData[i,0]=" + i + "-" + stdgases.StdGasData[i, 0]);

           // Example: 3 standard rows and 2 file rows give n = 5.
           int n = FileGasData.GetLength(0) + stdgases.StdGasData.GetLength(0);
           Console.WriteLine("GasDataCombinedLength,GasData.GetLength(0),stdgases.StdGasData.GetLength(0)=" + n + "-" + FileGasData.GetLength(0) + "-" + stdgases.StdGasData.GetLength(0));
           // 19 columns allow wider standard rows. File rows fill only the first 10 columns and
           // the rest stay null.
           GasData = new string[n, 19];
           
           Console.WriteLine("Combined Array");
           for (int i = 0; i < stdgases.StdGasData.GetLength(0); i++)
                 for (int j = 0; j < stdgases.StdGasData.GetLength(1); j++)
                       GasData[i, j] = stdgases.StdGasData[i, j];   
           
           // File rows follow the standard ones: with 3 standard rows, file row 0 becomes GasData
           // row 3 and file row 1 becomes row 4.
           for (int i = stdgases.StdGasData.GetLength(0); i < n; i++)
                 for (int j = 0; j < FileGasData.GetLength(1); j++)
                         GasData[i, j] = FileGasData[i - stdgases.StdGasData.GetLength(0), j];            

           // Writes the combined table to the console for tracing only.
           for (int i = 0; i < GasData.GetLength(0); i++)
           {
               for (int j = 0; j < GasData.GetLength(1); j++)
                   Console.Write(GasData[i, j]);
               Console.WriteLine("");
           }

        }

        /// <summary>
        /// Reads FinData.xml and combines it after the standard fins, in the same way as
        /// GetGasData. It then rebuilds CbSelectFin with one item per combined row, so an item
        /// index equals a FinData row.
        /// </summary>
        public void GetFinData()
        {
           docFin = new XmlDocument();
           string FileName = Application.StartupPath + "\\FinData.xml";
           Console.WriteLine("filename=" + FileName);
           try
           {
               docFin.Load(FileName);
               XmlElement root = docFin.DocumentElement;
               int nNoOfRows = root.ChildNodes.Count;
               // Seven columns hold the name plus six attributes. GetFinDetailsUnits reads columns
               // 2 to 6.
               FileFinData = new string[nNoOfRows, 7];
               int j = 0;
               foreach (XmlNode xRow in root.ChildNodes)
               {
                   foreach (XmlNode xItem in xRow)
                   {
                      FileFinData[j, 0] = xItem.Value;
                      XmlAttributeCollection attList = xRow.Attributes;
                      for (int i = 0; i < attList.Count; i++)
                      {
                         FileFinData[j, i + 1] = attList[i].Value;                    
                      }
                   }
                   j = j + 1;
               }
           }
           catch (XmlException e)
           {
               System.Windows.Forms.MessageBox.Show(e.Message, "Error loading FINDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
               FileFinData = new string[0, 7];
           }

           StdFuels stdfins = new StdFuels();
           Console.WriteLine("stdfins.StdFinDataGetLength(0)=" + stdfins.StdFinData.GetLength(0));
           for (int i=0; i < stdfins.StdFinData.GetLength(0); i++)
                   Console.WriteLine("i,StdFinData[i,0]=" + i + "-" + stdfins.StdFinData[i, 0]);

           // Example: 2 standard fins and 4 file fins give 6 rows, with file row 0 at FinData row
           // 2.
           int n = FileFinData.GetLength(0) + stdfins.StdFinData.GetLength(0);
           Console.WriteLine("FinDataCombinedLength,FinData.GetLength(0),stdfins.StdFinData.GetLength(0)=" + n + "-" + FileFinData.GetLength(0) + "-" + stdfins.StdFinData.GetLength(0));
           FinData = new string[n, 19];
           
           Console.WriteLine("Combined Array");
           for (int i = 0; i < stdfins.StdFinData.GetLength(0); i++)
                 for (int j = 0; j < stdfins.StdFinData.GetLength(1); j++)
                       FinData[i, j] = stdfins.StdFinData[i, j];   
           
           for (int i = stdfins.StdFinData.GetLength(0); i < n; i++)
                 for (int j = 0; j < FileFinData.GetLength(1); j++)
                         FinData[i, j] = FileFinData[i - stdfins.StdFinData.GetLength(0), j];            

           for (int i = 0; i < FinData.GetLength(0); i++)
           {
               for (int j = 0; j < FinData.GetLength(1); j++)
                   Console.Write(FinData[i, j]);
               Console.WriteLine("");
           }

           // The combo is replaced rather than cleared, so earlier fin or gill items go with the
           // old control, and SelectedFinIndex goes back to the first row.
           RecreateCbSelectFin();
           // The new combo starts with Text "-Select-" and no selected item, so the fin boxes stay
           // blank until the user picks one.
           for (int i = 0; i < FinData.GetLength(0); i++)
                this.CbSelectFin.Items.Add(FinData[i, 0]);
        }

        /// <summary>
        /// Reads GillData.xml and combines it after the standard gills in the same way. It reuses
        /// docFin and then lists the gill names in a rebuilt CbSelectFin.
        /// </summary>
        public void GetGillData()
        {
           docFin = new XmlDocument();
           string FileName = Application.StartupPath + "\\GillData.xml";
           Console.WriteLine("filename=" + FileName);
           try
           {
               docFin.Load(FileName);
               XmlElement root = docFin.DocumentElement;
               int nNoOfRows = root.ChildNodes.Count;
               // Seven columns, laid out like FinData.
               FileGillData = new string[nNoOfRows, 7];
               int j = 0;
               foreach (XmlNode xRow in root.ChildNodes)
               {
                     foreach (XmlNode xItem in xRow)
                     {
                           FileGillData[j, 0] = xItem.Value;
                           XmlAttributeCollection attList = xRow.Attributes;
                           for (int i = 0; i < attList.Count; i++)
                           {
                              FileGillData[j, i + 1] = attList[i].Value;                    
                           }
                     }
                     j = j + 1;
               }
           }
           catch (XmlException e)
           {
               System.Windows.Forms.MessageBox.Show(e.Message, "Error loading GILLDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
               FileGillData = new string[0, 7];
           }

           StdFuels stdgills = new StdFuels();
           Console.WriteLine("stdgills.StdGillDataGetLength(0)=" + stdgills.StdGillData.GetLength(0));
           for (int i=0; i < stdgills.StdGillData.GetLength(0); i++)
                   Console.WriteLine("i,StdGillData[i,0]=" + i + "-" + stdgills.StdGillData[i, 0]);

           // Example: 2 standard gills and 1 file gill give 3 rows, with the file gill at row 2.
           int n = FileGillData.GetLength(0) + stdgills.StdGillData.GetLength(0);
           Console.WriteLine("GillDataCombinedLength,GillData.GetLength(0),stdgills.StdGillData.GetLength(0)=" + n + "-" + FileGillData.GetLength(0) + "-" + stdgills.StdGillData.GetLength(0));
           GillData = new string[n, 19];
           
           Console.WriteLine("Combined Array");
           for (int i = 0; i < stdgills.StdGillData.GetLength(0); i++)
                 for (int j = 0; j < stdgills.StdGillData.GetLength(1); j++)
                       GillData[i, j] = stdgills.StdGillData[i, j];   
           
           for (int i = stdgills.StdGillData.GetLength(0); i < n; i++)
                 for (int j = 0; j < FileGillData.GetLength(1); j++)
                         GillData[i, j] = FileGillData[i - stdgills.StdGillData.GetLength(0), j];            

           for (int i = 0; i < FinData.GetLength(0); i++)
           {
               for (int j = 0; j < FinData.GetLength(1); j++)
                   Console.Write(FinData[i, j]);
               Console.WriteLine("");
           }

           // Rebuilding the combo clears any fin names and resets SelectedFinIndex, so combo
           // positions match GillData rows.
           RecreateCbSelectFin();
           for (int i = 0; i < GillData.GetLength(0); i++)
                this.CbSelectFin.Items.Add(GillData[i, 0]);
        }

        /// <summary>
        /// Replaces CbSelectFin with a fresh combo at (390, 205), beside the Fin/Gill label at y
        /// 204, and wires its selection handler. SelectedFinIndex goes back to 0 to match.
        /// </summary>
        private void RecreateCbSelectFin()
        {
            Console.WriteLine("remove cbselectfin");

            this.panel.Controls.Remove(this.CbSelectFin);
            this.CbSelectFin = new System.Windows.Forms.ComboBox();
            this.CbSelectFin.Location = new System.Drawing.Point(390, 255 + q);
            this.CbSelectFin.AllowDrop = true;
            this.CbSelectFin.Text = "-Select-";
            this.CbSelectFin.Size = new System.Drawing.Size(100, 20);
            this.CbSelectFin.ForeColor = Color.DarkBlue;
            this.CbSelectFin.SelectedIndexChanged += new System.EventHandler(this.CbSelectFin_Selected);
            this.panel.Controls.Add(this.CbSelectFin);
            SelectedFinIndex = 0;
        }
        
        /// <summary>
        /// Places a flat label inside a group box.
        /// </summary>
        public void AddGBLabel(Label LblName, Point LblPoint, Size LblSize, GroupBox Gb, string LblText)
        { 
             LblName.Location = LblPoint;
             LblName.Size = LblSize;
             LblName.Text = LblText;
             LblName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
             Gb.Controls.Add(LblName);
        }

        /// <summary>
        /// Places a numeric box inside a group box. The start value is rounded to two decimals, so
        /// 1.236 shows as "1.24" and 0.004 as "0". Each call adds another txt_KeyPress
        /// subscription.
        /// </summary>
        public void AddGBTextBox(TextBox TbName, Point TbPoint, Size TbSize, GroupBox Gb, double TbText)
        {
             TbName.Location = TbPoint;
             TbName.Size = TbSize;
             TbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txt_KeyPress);
             TbName.Text = Math.Round(TbText,2).ToString();
             TbName.BorderStyle = BorderStyle.FixedSingle;
             TbName.ForeColor = Color.DarkBlue;
             Gb.Controls.Add(TbName);
        }

        /// <summary>
        /// Appends items, adds the combo to the group and selects SelIndex last. A handler that is
        /// already attached runs on that selection, and calling this twice would list the items
        /// twice.
        /// </summary>
        public void AddGBComboBox(ComboBox CbName, Point CbPoint, Size CbSize, int CbSelectedIndex, GroupBox Gb, string[] CbText, int SelIndex)
        { 
             CbName.Location = CbPoint;
             CbName.Size = CbSize;
             CbName.ForeColor = Color.DarkBlue;
             for (int i = 0; i < CbText.Length; i++)
                 CbName.Items.Add(CbText[i]);
             Gb.Controls.Add(CbName);
             CbName.SelectedIndex = SelIndex;
        }

        /// <summary>
        /// Places a label directly on the scrolling panel.
        /// </summary>
        public void AddLabel(Label LblName, Point LblPoint, Size LblSize, string LblText)
        {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            LblName.Text = LblText;
            this.panel.Controls.Add(LblName);
        }
      
        /// <summary>
        /// Places a dark red link label on the panel. Its click handler is attached separately.
        /// </summary>
        public void AddLinkLabel(LinkLabel LlblName, Point LlblPoint, Size LlblSize, string LlblText)
        { 
            LlblName.Location = LlblPoint;
            LlblName.Size = LlblSize;
            LlblName.Text = LlblText;
            LlblName.ForeColor = Color.DarkRed;
            this.panel.Controls.Add(LlblName);
        }
      
        /// <summary>
        /// Places a box on the panel. The two fouling boxes keep their value unrounded because
        /// small factors would round to 0 at two decimals. Every other value is rounded to two
        /// places.
        /// </summary>
        public void AddTextBox(TextBox TbName, Point TbPoint, Size TbSize, double TbText)
        {
            TbName.Location = TbPoint;
            TbName.Size = TbSize;
            TbName.ForeColor = Color.DarkBlue;
            if(TbName == TbInsideFouling || TbName == TbOutsideFouling)                       
                TbName.Text = TbText.ToString();
            else
                TbName.Text = Math.Round(TbText, 2).ToString();
            // The title accepts any text. Every other box gets the numeric key filter.
            if(TbName!=TbTitle)
            TbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txt_KeyPress);
            TbName.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(TbName);
        }
      
        /// <summary>
        /// Places a flat white button with black text on the panel.
        /// </summary>
        public void AddButton(Button BtName, Point BtPoint, Size BtSize, string BtText)
        {
            BtName.Location = BtPoint;
            BtName.Size = BtSize;
            BtName.Text = BtText;
            BtName.BackColor = Color.White;
            BtName.ForeColor = Color.Black;
            BtName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.panel.Controls.Add(BtName);
        }

        /// <summary>
        /// Same as AddGBComboBox, but adds the combo to the panel instead of a group.
        /// </summary>
        public void AddComboBox(ComboBox CbName, Point CbPoint, Size CbSize, int CbSelectedIndex, string[] CbText, int SelIndex)
        { 
            CbName.Location = CbPoint;
            CbName.Size = CbSize;
            CbName.ForeColor = Color.DarkBlue;
            for (int i = 0; i < CbText.Length; i++)
                 CbName.Items.Add(CbText[i]);
            this.panel.Controls.Add(CbName);
            CbName.SelectedIndex = SelIndex;
        }
      

      #region GetDefaultUnits & KeyBoard Handling

      /// <summary>
      /// Reads the DEFAULTUNITS element from Config.xml in the startup folder and maps it to a
      /// CbUnits index. A missing file, a missing element or any other text gives 0, which is MKS.
      /// </summary>
      internal static int DefaultUnitsIndex()
      {
              string DefaultUnits = null;
              string ConfigFile = Application.StartupPath + "\\Config.xml";
              
              if (File.Exists(ConfigFile))
              {
                 XmlTextReader reader = new XmlTextReader(ConfigFile);
                 try
                 {
                     // Reads to the end of the file, so when DEFAULTUNITS appears more than once
                     // the last one wins.
                     while (reader.Read())
                     {
                         switch (reader.Name)
                         {
                            case "DEFAULTUNITS":
                                  DefaultUnits = reader.ReadElementString();
                                  Console.WriteLine("DefaultUnits=" + DefaultUnits);
                                 break;
                         } //end of switch               
                     }
                 }
                 catch (XmlException)
                 {
                     // A malformed file keeps what was read before the fault, as Config does.
                 }
                 finally
                 {
                     reader.Close();
                 }
              } //if


              Console.WriteLine("defunits=" + DefaultUnits);
              // The comparison is case-sensitive: "SI" gives 1 and "FPS" gives 2, but "si" falls
              // through to 0.
              if (DefaultUnits == "SI") return 1;
              else if (DefaultUnits == "FPS") return 2;
              else return 0;

     } //end of function DefaultUnitsIndex


        /// <summary>
        /// Accepts digits, the four separators comma, period, colon and semicolon, and Backspace. A
        /// minus sign or an exponent letter cannot be typed into a filtered box.
        /// </summary>
        private static bool CheckForNumeric(char ch)
        {
            switch (ch)
            {
               case ',':
               case '.':
               case ':':
               case ';':
               case (char)(Keys.Back):
                    return true;
            }

            return ch >= '0' && ch <= '9';
            
        }

        /// <summary>
        /// Marking the key as handled drops the character, so filtered boxes ignore any key that
        /// CheckForNumeric rejects.
        /// </summary>
        private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
          if (!CheckForNumeric(e.KeyChar))
          {
            e.Handled = true;
          }
        }
      #endregion

      #region Event Handlers
      /// <summary>
      /// Refreshes the fouling boxes from Input's MKS fouling values in the chosen units, refreshes
      /// the fin boxes, and rebuilds the units description. Any fouling typed by the user is
      /// overwritten.
      /// </summary>
      public void CbUnits_Selected(object obj, System.EventArgs e)
      {

           int i=CbGasSource.SelectedIndex;
           if (CbUnits.Text.Equals("MKS"))
           {
               // MKS shows the stored values as they are.
               TbTubesideFouling.Text = Input.InsideFoulingWG.ToString();
               TbShellsideFouling.Text = Input.OutsideFoulingWG.ToString();
           }
           else if (CbUnits.Text.Equals("SI"))
           {
               // SI multiplies by 0.860 and rounds to 5 places: 0.002 becomes 0.00172.
               TbTubesideFouling.Text = Math.Round(Input.InsideFoulingWG * 0.860, 5).ToString();
               TbShellsideFouling.Text = Math.Round(Input.OutsideFoulingWG * 0.860, 5).ToString();
           }
           else
           {
               // Anything other than MKS or SI is treated as FPS and multiplied by 4.882: 0.002
               // gives 0.009764, shown as 0.00976.
               TbTubesideFouling.Text = Math.Round(Input.InsideFoulingWG * 4.882, 5).ToString();
               TbShellsideFouling.Text = Math.Round(Input.OutsideFoulingWG * 4.882, 5).ToString();
           }

           // Converts the selected fin or gill into the new units. This does nothing visible for
           // bare tube.
           GetFinDetailsUnits();

           AddGbUnits();

      } //end of function CbUnits_Selected
    
        /// <summary>
        /// Moves GbUnits to (10, 410), titles it with the current units and fills its label with
        /// the unit list for MKS, SI or FPS. It runs from the constructor and on every units
        /// change.
        /// </summary>
        private void AddGbUnits()
        {

            int ls = 10;
       
            int ht_space = 15;
                  
            #region Show Units
               this.GbUnits.Location = new System.Drawing.Point(10, 410);
               this.GbUnits.Size = new System.Drawing.Size(485, 52);
               this.GbUnits.TabStop = false;
               this.GbUnits.ForeColor = Color.DarkRed;
               this.GbUnits.Text = "Units - " + this.CbUnits.Text;
               // GbUnits and LblUnitsDesc are added again on every call. They are the same
               // instances, so only their text changes.
               this.panel.Controls.Add(GbUnits);
               this.AddGBLabel(LblUnitsDesc, new System.Drawing.Point(ls, ht_space), new System.Drawing.Size(470, 32), GbUnits, "");
               #endregion

                // Compared after trimming and upper-casing. Any text other than MKS or SI shows
                // the FPS description.
                if (CbUnits.Text.ToUpper().Trim() == "MKS")
                    LblUnitsDesc.Text = "MKS Units: Flow - Kg/hr; Temp-degC; GasComp-%Vol, %Wt; Fouling Factor-Hr.m2.degC/Kcal; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
                else if (CbUnits.Text.ToUpper().Trim() == "SI")
                    LblUnitsDesc.Text = "SI Units:  Flow - Kg/hr; Temp-degC; GasComp-%Vol, %Wt; Fouling Factor-m2.degC/W; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
                else
                    LblUnitsDesc.Text = "FPS Units:  Flow - Lb/hr; Temp-degF; GasComp-%Vol, %Wt; Fouling Factor-Hr.Ft2.degF/BTU; Fin Ht/Thk/OD-In; Density- Fins/In; Unit Area- Ft2/Ft";
        }

        /// <summary>
        /// Recomputes FinArea and writes the selected fin or gill row into the fin boxes in the
        /// current units. SelectedFinIndex is 0 after a table reload, so a units change before a
        /// fin is picked shows row 0.
        /// </summary>
        private void GetFinDetailsUnits()
        {
              Console.WriteLine(CbEconomiserType .Text.ToUpper());

              GetFinSurfaceArea();

              // For MKS and SI, the table strings are shown unchanged in millimetres and fins per
              // metre, and the area is rounded to two places.
              if (CbUnits.Text != "FPS")
              {
                  if (CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")                  
                  {
                        TbFinHeight.Text = FinData[SelectedFinIndex, 2];
                        TbFinThk.Text = FinData[SelectedFinIndex, 3];
                        TbFinDensity.Text = FinData[SelectedFinIndex, 4];
                        TbFinRootOD.Text = FinData[SelectedFinIndex, 5];
                        TbFinTubeOD.Text = FinData[SelectedFinIndex, 6];
                        TbFinUnitArea.Text = Math.Round(FinArea,2).ToString();
                  }
                  else if (CbEconomiserType.Text.ToUpper().Trim() == "GILLED TUBE")
                  {
                        TbFinHeight.Text = GillData[SelectedFinIndex, 2];
                        TbFinThk.Text = GillData[SelectedFinIndex, 3];
                        TbFinDensity.Text = GillData[SelectedFinIndex, 4];
                        TbFinRootOD.Text = GillData[SelectedFinIndex, 5];
                        TbFinTubeOD.Text = GillData[SelectedFinIndex, 6];
                        TbFinUnitArea.Text = Math.Round(FinArea,2).ToString();
                  }
              }
              else
              {
                  if (CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")
                  {
                       // For FPS, lengths are divided by 25.4 and density is multiplied by 0.0254:
                       // 12.7 mm gives 0.5 in, and 236 fins/m gives 5.99 fins/in.
                       TbFinHeight.Text = Math.Round(double.Parse(FinData[SelectedFinIndex, 2])/25.4,2).ToString();
                       TbFinThk.Text =    Math.Round(double.Parse(FinData[SelectedFinIndex, 3])/25.4,2).ToString();
                       TbFinDensity.Text =  Math.Round(double.Parse(FinData[SelectedFinIndex, 4])*0.0254,2).ToString();
                       TbFinRootOD.Text = Math.Round(double.Parse(FinData[SelectedFinIndex, 5])/25.4,2).ToString();
                       TbFinTubeOD.Text = Math.Round(double.Parse(FinData[SelectedFinIndex, 6])/25.4,2).ToString();
                       // Converts m2/m to ft2/ft by multiplying by 3.281, so 0.89 shows as 2.92.
                       TbFinUnitArea.Text = Math.Round(FinArea*3.281,2).ToString();
                  }
                  else if (CbEconomiserType.Text.ToUpper().Trim() == "GILLED TUBE")
                  {
                       TbFinHeight.Text = Math.Round(double.Parse(GillData[SelectedFinIndex, 2])/25.4,2).ToString();
                       TbFinThk.Text =    Math.Round(double.Parse(GillData[SelectedFinIndex, 3])/25.4,2).ToString();
                       TbFinDensity.Text =  Math.Round( double.Parse(GillData[SelectedFinIndex, 4])*0.0254,2).ToString();
                       TbFinRootOD.Text = Math.Round(double.Parse(GillData[SelectedFinIndex, 5])/25.4,2).ToString();
                       TbFinTubeOD.Text = Math.Round(double.Parse(GillData[SelectedFinIndex, 6])/25.4,2).ToString();
                       TbFinUnitArea.Text = Math.Round(FinArea * 3.281,2).ToString();
                 }
              }
        }


        /// <summary>
        /// Computes the outside surface per metre of tube from the selected row, in mm, and divides
        /// by 1,000,000 to get m2/m. Area1 is both faces of Dens annular fins, Area2 is the bare
        /// root left between fins over 1000 mm, and Area3 is the fin tips, which are counted only
        /// for finned tube. Bare tube leaves every input 0, so FinArea becomes 0.
        /// </summary>
        private void GetFinSurfaceArea()
        {
             Console.WriteLine("**********GetFinSurfaceArea*************");
             double Ht=0.0, Thk=0.0, Dens=0.0, Root=0.0;
             double OD;
             if(this.CbEconomiserType.Text.Trim().ToUpper()=="FINNED TUBE")
             {
                  Ht = double.Parse(FinData[SelectedFinIndex, 2]);    
                  Thk = double.Parse(FinData[SelectedFinIndex, 3]);   
                  Dens = double.Parse(FinData[SelectedFinIndex, 4]);  
                  Root = double.Parse(FinData[SelectedFinIndex, 5]);
             }
             else if(this.CbEconomiserType.Text.Trim().ToUpper()=="GILLED TUBE")
             {
                  Ht = double.Parse(GillData[SelectedFinIndex, 2]);
                  Thk = double.Parse(GillData[SelectedFinIndex, 3]);
                  Dens = double.Parse(GillData[SelectedFinIndex, 4]);
                  Root = double.Parse(GillData[SelectedFinIndex, 5]);
             }            
             // Example: Root 38, Ht 12, Thk 1 and Dens 200 give OD 62. Area1 = 0.7854*(3844 -
             // 1444)*2*200 = 753984, Area2 = 3.1416*38*800 = 95504.64 and Area3 = 3.1416*62*200 =
             // 38955.84. Finned tube gives 0.888 m2/m and gilled tube gives 0.849 m2/m.
             OD = Root + 2 * Ht;
             double Area1 = 0.7854 * (Math.Pow(OD, 2) - Math.Pow(Root, 2)) * 2 * Dens;             
             double Area2 = 3.1416 * Root * (1000 - Dens * Thk);
             double Area3 = 3.1416 * OD * Dens * Thk;
             if (this.CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")             
                FinArea = (Area1 + Area2 + Area3) / 1000000;
             else
                FinArea = (Area1 + Area2) / 1000000;
        }


        /// <summary>
        /// Takes the new row from the sending combo, selects the matching composition type, and
        /// copies that row's values into the eight composition boxes.
        /// </summary>
        public void CbGasSource_Selected(object obj, System.EventArgs e)
        {

           SelectedGasIndex = ((ComboBox)obj).SelectedIndex;
           Console.WriteLine("selind=" + SelectedGasIndex);

           // Uses the same select-then-fall-back loop as Run. Each step raises
           // CbGasCompositionType_Selected, which only retitles the group box.
           for (int i = 0; i < CbGasCompositionType.Items.Count; i++)
           {
               Console.WriteLine("gasdata,sel val=" + GasData[SelectedGasIndex, 1] + "-" + CbGasCompositionType.SelectedItem.ToString().Trim());
               CbGasCompositionType.SelectedIndex = i;
               if (this.CbGasCompositionType.SelectedItem.ToString().ToUpper().Trim() == GasData[SelectedGasIndex, 1].ToUpper().Trim())
               {
                   CbGasCompositionType.SelectedIndex = i;
                   Console.WriteLine("i=" + CbGasCompositionType.SelectedIndex);
                   Console.WriteLine("text=" + CbGasCompositionType.SelectedItem.ToString());
                   Console.WriteLine("selind=" + SelectedGasIndex);
                   Console.WriteLine("gasdata=" + GasData[SelectedGasIndex, 1]);
               }
               else
                   CbGasCompositionType.SelectedIndex = 0;
           }

           // The table strings are copied unrounded here, while AddGasLabels rounds them to two
           // decimals at start-up.
           TbSO2.Text = GasData[SelectedGasIndex, 2];
           TbSO3.Text = GasData[SelectedGasIndex, 3];
           TbO2.Text = GasData[SelectedGasIndex, 4];
           TbN2.Text = GasData[SelectedGasIndex, 5];
           TbH2O.Text = GasData[SelectedGasIndex, 6];
           TbCO.Text = GasData[SelectedGasIndex, 7];
           TbCO2.Text = GasData[SelectedGasIndex, 8];
           TbH2.Text = GasData[SelectedGasIndex, 9];

           Console.WriteLine("c0,c02,h2=" + GasData[SelectedGasIndex, 7] + "-" + GasData[SelectedGasIndex, 8] + "-" + GasData[SelectedGasIndex, 9]);

     } //end of function CbGasSource_Selected

     /// <summary>
     /// Bare Tube clears and locks the fin boxes. Finned Tube and any other text unlock them and
     /// reload FinData or GillData, which also rebuilds the fin combo, so changing type always
     /// discards an earlier fin choice.
     /// </summary>
     private void CbEconomiserType_Selected(object obj, System.EventArgs e)
     {
         Console.WriteLine(CbEconomiserType.Text.ToUpper());
         // Compared after upper-casing but without trimming, against the exact item texts.
         if (CbEconomiserType.Text.ToUpper() == "BARE TUBE")
         {
             Console.WriteLine("disable");
             DisableFinDetails();
         }
         else if (CbEconomiserType.Text.ToUpper() == "FINNED TUBE")
         {
             Console.WriteLine("enable");
             EnableFinDetails();
             // Reloads FinData.xml on every switch to Finned Tube, so changes to the file appear
             // without restarting.
             GetFinData();
         }
         else
         {
             Console.WriteLine("enable gill");
             EnableFinDetails();
             GetGillData();
         }
     }

     /// <summary>
     /// Retitles the composition group, for example to "Gas Composition- % weight".
     /// </summary>
     private void CbGasCompositionType_Selected(object obj, System.EventArgs e)
     {
          GbGasComposition.Text = "Gas Composition- % " + CbGasCompositionType.Text.ToLower(); 
     }

     /// <summary>
     /// Stores the picked row and shows it. The combo's items come from whichever table was loaded
     /// last, so the index matches FinData or GillData as the type selects.
     /// </summary>
     private void CbSelectFin_Selected(object obj, System.EventArgs e)
     {
          SelectedFinIndex = ((ComboBox)obj).SelectedIndex;
          GetFinDetailsUnits();
     }

        /// <summary>
        /// Locks the composition boxes, the gas source, the type and the Delete link.
        /// BtAutoDesign_Click skips the composition total check while CbGasSource is disabled.
        /// </summary>
        private void DisableGasFields()
        {
             this.TbH2.Enabled = false;
             this.TbCO.Enabled = false;
             this.TbH2O.Enabled = false;
             this.TbSO2.Enabled = false;
             this.TbSO3.Enabled = false;
             this.TbCO2.Enabled = false;
             this.TbN2.Enabled = false;
             this.TbO2.Enabled = false;

             this.CbGasSource.Enabled = false;
             this.CbGasCompositionType.Enabled = false;
             this.LlblDeleteGas.Enabled = false;
        }

        /// <summary>
        /// Unlocks the same set of gas controls, so the Delete link is usable only while a side
        /// carries Gas.
        /// </summary>
        private void EnableGasFields()
        {
             this.TbH2.Enabled = true;
             this.TbCO.Enabled = true;
             this.TbH2O.Enabled = true;
             this.TbSO2.Enabled = true;
             this.TbSO3.Enabled = true;
             this.TbCO2.Enabled = true;
             this.TbN2.Enabled = true;
             this.TbO2.Enabled = true;
             
             this.CbGasSource.Enabled = true;
             this.CbGasCompositionType.Enabled = true;
             this.LlblDeleteGas.Enabled = true;
        }
        /// <summary>
        /// Builds the composition group at (20, 230), beside the fin group, with SO2 to N2 on the
        /// left and H2O to H2 on the right. It parses the current gas's values, so a blank or
        /// non-numeric entry in GasData makes double.Parse throw during construction.
        /// </summary>
        public void AddGasLabels()
        {
             
               int ls = 40;
               int wd_labelgas = 40;
               int ht = 20;            
               
               #region Gas Composition
               this.GbGasComposition = new System.Windows.Forms.GroupBox();
               this.GbGasComposition.Location = new System.Drawing.Point(20, 280 + q);
               this.GbGasComposition.Size = new System.Drawing.Size(225, 110);
               this.GbGasComposition.TabStop = false;
               // Uses the composition type chosen just before in Run, for example "Gas
               // Composition- % volume".
               this.GbGasComposition.Text = "Gas Composition- % " + CbGasCompositionType.Text.ToLower();
               this.panel.Controls.Add(this.GbGasComposition);
               
               this.AddGBLabel(LblSO2, new System.Drawing.Point(20, 20), new System.Drawing.Size(ls, ht), GbGasComposition, "SO2");
               this.AddGBLabel(LblSO3, new System.Drawing.Point(20, 40), new System.Drawing.Size(ls, ht), GbGasComposition, "SO3");
               this.AddGBLabel(LblO2, new System.Drawing.Point(20, 60), new System.Drawing.Size(ls, ht), GbGasComposition, "O2");
               this.AddGBLabel(LblN2, new System.Drawing.Point(20, 80), new System.Drawing.Size(ls, ht), GbGasComposition, "N2");

               this.AddGBLabel(LblH2O, new System.Drawing.Point(120, 20), new System.Drawing.Size(ls, ht), GbGasComposition, "H2O");
               this.AddGBLabel(LblCO, new System.Drawing.Point(120, 40), new System.Drawing.Size(ls, ht), GbGasComposition, "CO");
               this.AddGBLabel(LblCO2, new System.Drawing.Point(120, 60), new System.Drawing.Size(ls, ht), GbGasComposition, "CO2");
               this.AddGBLabel(LblH2, new System.Drawing.Point(120, 80), new System.Drawing.Size(ls, ht), GbGasComposition, "H2");

               // Each value is parsed and then rounded to two decimals by AddGBTextBox.
               this.AddGBTextBox(TbSO2, new System.Drawing.Point(70, 20), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 2]));
               this.AddGBTextBox(TbSO3, new System.Drawing.Point(70, 40), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 3]));
               this.AddGBTextBox(TbO2, new System.Drawing.Point(70, 60), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 4]));
               this.AddGBTextBox(TbN2, new System.Drawing.Point(70, 80), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 5]));

               this.AddGBTextBox(TbH2O, new System.Drawing.Point(170, 20), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 6]));
               this.AddGBTextBox(TbCO, new System.Drawing.Point(170, 40), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 7]));
               this.AddGBTextBox(TbCO2, new System.Drawing.Point(170, 60), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 8]));
               this.AddGBTextBox(TbH2, new System.Drawing.Point(170, 80), new System.Drawing.Size(wd_labelgas, ht), GbGasComposition, double.Parse(GasData[SelectedGasIndex, 9]));

               #endregion     
        }
        
        /// <summary>
        /// Ends the whole application, not just this form. The Exit menu item uses the same
        /// handler.
        /// </summary>
        public void BtExit_Click(object obj, System.EventArgs e)
        {          
              System.Windows.Forms.Application.Exit();   
        } //end of function

        /// <summary>
        /// Deletes a user-added gas from GasData.xml after confirmation, then rebuilds the source
        /// combo from the reloaded file.
        /// </summary>
        public void LlblDeleteGas_Click(object obj, System.EventArgs e)
        {

            // -1 means nothing is selected.
            if (CbGasSource.SelectedIndex == -1)
                System.Windows.Forms.MessageBox.Show("Pl. select a Gas to delete. ", "Delete Gas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {

                try
                {

                    // The chosen gas element is removed from GasData.xml and the file is saved.
                    // The combo is then rebuilt from the reloaded data and reset to the first
                    // entry, whose composition the boxes then show.
                    XmlNodeList nodes = doc.SelectNodes("GASDATA/GAS");
                    // The combo lists the standard gases first; only the file's gases can go.
                    int GasNode = CbGasSource.SelectedIndex - new StdFuels().StdGasData.GetLength(0);

                    // Example: with 3 standard rows, combo index 4 gives node 1. For a standard
                    // gas GasNode is negative, the node list returns null, and the exception that
                    // follows ends in the Failed message below.
                    Console.WriteLine("name" + nodes[GasNode].Name);
                    Console.WriteLine("name" + nodes[GasNode].InnerText);

                    Console.WriteLine("len" + nodes.Count);
                    string strMessage = "Really delete the Gas\n" + nodes[GasNode].InnerText + "?";

                    if (System.Windows.Forms.MessageBox.Show(strMessage, "Delete Gas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        // Get the node selected in the combo
                        XmlNode node = nodes[GasNode];

                        // Remove node from XML
                        doc.DocumentElement.RemoveChild(node);

                        // Save XML
                        doc.Save(Application.StartupPath + "\\GasData.xml");

                        // The old combo is dropped and a new one is built, so its event wiring and
                        // items start fresh.
                        panel.Controls.Remove(CbGasSource);
                        this.CbGasSource = new System.Windows.Forms.ComboBox();
                        this.CbGasSource.Location = new System.Drawing.Point(130, 226 + q);
                        this.CbGasSource.DropDownWidth = 160;
                        this.CbGasSource.AllowDrop = true;
                        this.CbGasSource.Text = "-Select-";
                        this.CbGasSource.Height = 1;
                        this.CbGasSource.Width = 100;
                        this.CbGasSource.ForeColor = Color.DarkBlue;
                        Console.WriteLine("Fuel len" + GasData.GetLength(0));
                        // Reloads the saved file into doc and GasData, so later deletions index
                        // the updated document.
                        GetGasData();
                        Console.WriteLine("Fuel len" + GasData.GetLength(0));
                        for (int i = 0; i < GasData.GetLength(0); i++)
                            this.CbGasSource.Items.Add(GasData[i, 0]);
                        this.CbGasSource.SelectedIndexChanged += new System.EventHandler(this.CbGasSource_Selected);
                        // The handler is attached first, so selecting row 0 runs
                        // CbGasSource_Selected and the boxes show the first gas.
                        this.CbGasSource.SelectedIndex = 0;
                        panel.Controls.Add(CbGasSource);

                    }
                }
                catch (Exception excep)
                {
                    // Any failure, whether in finding the node, saving the file or rebuilding the
                    // combo, ends in this message.
                    System.Windows.Forms.MessageBox.Show("Unable to delete the file. The Following exception occured:\n" + excep.Message, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        } //end of function LlblDeleteGas_Click

      /// <summary>
      /// Checks the form in a fixed order and stops at the first failure. If every check passes, it
      /// runs Calculate, opens OutputFormWG with the results and hides this form.
      /// </summary>
      public void BtAutoDesign_Click(object obj, System.EventArgs e)
      {
              // The wait cursor is restored in the finally block on every way out, including the
              // early returns and exceptions.
              Cursor.Current = Cursors.WaitCursor;
              try
              {
              double SO3;
              try
              {
                  // Sums all eight composition boxes. The check against 100 comes later and only
                  // when the gas fields are enabled, but this parse runs every time.
                  SO3 = double.Parse(TbSO2.Text) + double.Parse(TbSO3.Text) + double.Parse(TbO2.Text) + double.Parse(TbN2.Text) + double.Parse(TbH2O.Text) + double.Parse(TbCO.Text) + double.Parse(TbCO2.Text) + double.Parse(TbH2.Text);
              }
              catch (FormatException)
              {
                  // A blank or unreadable composition box stops the design even when the gas
                  // fields are disabled, because Calculate reads the boxes in either case.
                  System.Windows.Forms.MessageBox.Show("Total gas composition should be 100. Pl. check gas data", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
              }
              // Flow and inlet temperatures on both sides must be neither blank nor exactly "0". A
              // text such as "0.0" passes this test.
              if (TbTubesideFlow.Text == "0" || TbTubesideFlow.Text.Trim() == "" || TbShellsideFlow.Text == "0" || TbShellsideFlow.Text.Trim() == "" || TbTubesideInletTemp.Text == "0" || TbTubesideInletTemp.Text.Trim() == "" || TbShellsideInletTemp.Text == "0" || TbShellsideInletTemp.Text.Trim() == "")
              {
                   System.Windows.Forms.MessageBox.Show("Pl. enter Gas/Air flows,In/Out Temp", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
              }
              // An outlet temperature is required only on a side whose box is enabled, which the
              // fluid handlers decide.
              if (TbTubesideOutletTemp.Enabled==true)
              if (TbTubesideOutletTemp.Text == "0" || TbTubesideOutletTemp.Text.Trim() == "")
              {
                  System.Windows.Forms.MessageBox.Show("Tube side Outlet temp required", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
              }
              if (TbShellsideOutletTemp.Enabled==true)
              if (TbShellsideOutletTemp.Text == "0" || TbShellsideOutletTemp.Text.Trim() == "")
              {
                  System.Windows.Forms.MessageBox.Show("Shell side Outlet temp required", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
              }

              // "0" counts as missing because TbTitle starts with that text.
              if (TbTitle.Text == "" || TbTitle.Text == "0")
                    System.Windows.Forms.MessageBox.Show("Please enter Title of the Project", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
              else
              { 
                 // The total must lie within 0.1 of 100 when a side carries gas: 0.1 + 4 + 76 + 8
                 // + 11.9 gives 100 and passes, while 99.85 fails.
                 if (CbGasSource.Enabled==true)
                 if (SO3 < 99.9 || SO3 > 100.1)
                 {
                       System.Windows.Forms.MessageBox.Show("Total gas composition should be 100. Pl. check gas data", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                       return;
                 }
                 // No return here: the else branch below is simply skipped, and focus moves to the
                 // fin combo.
                 if (CbSelectFin.Enabled==true && CbSelectFin.Text.Trim().ToUpper() == "-SELECT-")
                 {
                       System.Windows.Forms.MessageBox.Show("Pl. select a fin/gill", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                       this.CbSelectFin.Focus();
                 }
                 else
                 {
                     // With fins enabled, all six fin boxes must be neither blank nor "0".
                     if (TbFinHeight.Enabled == true)
                         if (TbFinHeight.Text == "0" || TbFinHeight.Text.Trim() == "" || TbFinThk.Text == "0" || TbFinThk.Text.Trim() == "" || TbFinDensity.Text == "0" || TbFinDensity.Text.Trim() == "" || TbFinUnitArea.Text == "0" || TbFinUnitArea.Text.Trim() == "" || TbFinRootOD.Text == "0" || TbFinRootOD.Text.Trim() == "" || TbFinTubeOD.Text == "0" || TbFinTubeOD.Text.Trim() == "")
                         {
                            System.Windows.Forms.MessageBox.Show("Pl. enter all fin/gill details", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                         }
                     
                    // Unless the tube side flow is exactly 80000, the design goes ahead only when
                    // GasDen equals the fixed value and the clock is not past a fixed cutoff.
                    // Otherwise a demo message is shown. A flow text that cannot be parsed throws
                    // here, and the finally block still restores the cursor.
                    if (double.Parse(TbTubesideFlow.Text) != 80000.0)
                    {
                         if (GasDen != 282220 || System.DateTime.Now > DateTime.Parse("10/10/2007"))
                         {
                            System.Windows.Forms.MessageBox.Show("This is Demo. Gas Flow can be 80000 only", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.TbGasFlow.Focus();
                            return;
                         }
                     }
                     // Calculate fills Input and creates Comb, Aht and Wat, which the output form
                     // then receives.
                     Calculate();
                     OutFrm = new OutputFormWG(Input, Aht, Comb, Stm, Wat);
                     OutFrm.Show();
                     this.Hide();       
                 } 
              } // else
              }
              finally
              {
                  Cursor.Current = Cursors.Arrow;
              }

       } //end of function BtAutoDesign_Click

              
       /// <summary>
       /// Copies the form into Input, runs the combustion calculation, takes converted flows,
       /// temperatures, fouling and fin values from DataConversionInput, and then builds
       /// HeatTransfer and AirHeater from the finished Input. The order matters because each later
       /// object is built from what the earlier steps stored.
       /// </summary>
       public void Calculate()
       {
                Console.WriteLine("+++++++++ Calculate ++++++++++");
				Input.Units 				= CbUnits.Text;
				Input.GasSource 			= CbGasSource.Text;				
				Input.GasCompositionType 	= CbGasCompositionType.Text;                
             
              	Input.EconomiserType        = CbEconomiserType.Text;
                
                // Any type other than Weight stores the composition as volume percent. Only one of
                // the two sets is written on each run.
                if (Input.GasCompositionType.ToUpper().Trim() != "WEIGHT")    
                {
                    Input.WGSO2ByVol = double.Parse(TbSO2.Text);
                 	Input.WGSO3ByVol = double.Parse(TbSO3.Text);
					Input.WGO2ByVol  = double.Parse(TbO2.Text);
					Input.WGN2ByVol  = double.Parse(TbN2.Text);
					Input.WGH2OByVol = double.Parse(TbH2O.Text);
					Input.WGCOByVol  = double.Parse(TbCO.Text);
					Input.WGCO2ByVol = double.Parse(TbCO2.Text);
					Input.WGH2ByVol  = double.Parse(TbH2.Text);
                }
                else
                { 
					Input.WGSO2ByWt  =  double.Parse(TbSO2.Text);
					Input.WGSO3ByWt  =  double.Parse(TbSO3.Text);
					Input.WGO2ByWt   =  double.Parse(TbO2.Text);
					Input.WGN2ByWt   =  double.Parse(TbN2.Text);
					Input.WGH2OByWt  =  double.Parse(TbH2O.Text);
					Input.WGCOByWt   =  double.Parse(TbCO.Text);
					Input.WGCO2ByWt  =  double.Parse(TbCO2.Text);
					Input.WGH2ByWt   =  double.Parse(TbH2.Text);
                }
              	Input.Title                      = TbTitle.Text;

                
         
              // comb.run
              Console.WriteLine(Input.Units + "-" + Input.GasSource + "-" + Input.GasCompositionType);                                         
              Console.WriteLine(Input.Title);
              // RunWG runs before Gas is built from Comb. The resulting Gas is used for the normal
              // density and is passed to DataConversionInput and AirHeater.
              this.Comb = new Combustion(Input);
              Comb.RunWG();
                        
              Gas Gas = new Gas(Comb);
              Input.GasNormalDensity = Gas.NormalDensity;
              // Receives this form and the Gas object. The tube side, shell side and fin values
              // below are taken from it rather than read directly from the boxes.
              DataConversionInput dci = new DataConversionInput(this,Gas);

              Input.TubesideFlow = dci.TubesideFlow;
              Input.TubesideInletTemp = dci.TubesideInletTemp;
              Input.TubesideOutletTemp = dci.TubesideOutletTemp;
              Input.TubesideFouling = dci.TubesideFouling;
              Input.TubesideFluid = CbTubesideFluid.Text;
              Input.ShellsideFluid = CbShellsideFluid.Text;
              Input.ShellsideFlow = dci.ShellsideFlow;
              Input.ShellsideInletTemp = dci.ShellsideInletTemp;
              Input.ShellsideOutletTemp = dci.ShellsideOutletTemp;
              Input.ShellsideFouling = dci.ShellsideFouling;
              // Unlike the flows above, this is the raw text of the tube side flow box, with no
              // conversion.
              Input.GasFlowValue = double.Parse(TbTubesideFlow.Text);
              Input.FinHeight = dci.FinHeight;
              Input.FinThk = dci.FinThk;
              Input.FinDensity = dci.FinDensity;
              Input.FinRootOD = dci.FinRootOD;
              Input.FinTubeOD = dci.FinTubeOD;
              Input.FinUnitArea = dci.FinUnitArea;              
              Input.FinName = CbSelectFin.Text;


              Console.WriteLine("wat in,gas in,out,gas flow,stm press" + dci.WaterInletTemp + "-" + dci.GasInletTemp + "-" + dci.GasOutletTemp);
              Console.WriteLine(dci.GasFlow + "-" + dci.StmPressure);
              
              Wat = new Water();
              // Built after every Input field above is set.
              HeatTransfer Ht = new HeatTransfer(Input);
             
              this.Aht = new AirHeater(Input, Gas, Ht, Stm, Wat, Comb);             
             

       } //end of function Calculate


       /// <summary>
       /// Builds the File, Add Gas, Config, Run and Help menus. Run calls the same handler as the
       /// AutoDesign button, and Exit calls the same handler as the Exit button.
       /// </summary>
       public void NewProjMenuWG()
      {
              Console.WriteLine("menu started");
              System.Windows.Forms.MainMenu mainMenu = new System.Windows.Forms.MainMenu();
              this.Menu = mainMenu;
              System.Windows.Forms.MenuItem miFile = mainMenu.MenuItems.Add("&File");
              miNewProject = new System.Windows.Forms.MenuItem("&New Project");
              miFile.MenuItems.Add(miNewProject);
              miOpenProject = new System.Windows.Forms.MenuItem("&Open Project", new System.EventHandler(OpenProject_Clicked), Shortcut.CtrlO);
              miFile.MenuItems.Add(miOpenProject);
              miFile.MenuItems.Add("-");
              miSave = new System.Windows.Forms.MenuItem("&Save");
              miFile.MenuItems.Add(miSave);
              System.Windows.Forms.MenuItem miSaveAs = new System.Windows.Forms.MenuItem("Save &As");
              miFile.MenuItems.Add(miSaveAs);
              miFile.MenuItems.Add("-");
              miViewDesignReports = new System.Windows.Forms.MenuItem("&View Design Reports", new System.EventHandler(ViewDesignReports_Clicked));
              miFile.MenuItems.Add(miViewDesignReports);
              miExit = new System.Windows.Forms.MenuItem("&Exit", new System.EventHandler(BtExit_Click), Shortcut.CtrlE);
              miFile.MenuItems.Add(miExit);

              // New Project, Save and Save As are shown but disabled and have no handlers.
              miNewProject.Enabled = false;
              miSave.Enabled = false;
              miSaveAs.Enabled = false;

              System.Windows.Forms.MenuItem Tools = mainMenu.MenuItems.Add("&Add Gas");
              miAddFuel = new System.Windows.Forms.MenuItem("A&dd Gas", new System.EventHandler(AddGas_Clicked), Shortcut.CtrlD);
              Tools.MenuItems.Add(miAddFuel);

              System.Windows.Forms.MenuItem Config = mainMenu.MenuItems.Add("&Config");
              Config.MenuItems.Add(new System.Windows.Forms.MenuItem("&Config", new System.EventHandler(Config_Clicked)));

              System.Windows.Forms.MenuItem Run = mainMenu.MenuItems.Add("&Run");
              Run.MenuItems.Add(new System.Windows.Forms.MenuItem("&Run", new System.EventHandler(BtAutoDesign_Click), Shortcut.CtrlR));


              System.Windows.Forms.MenuItem miHelpmenu = mainMenu.MenuItems.Add("&Help");
              miHelp = new System.Windows.Forms.MenuItem("&Help", new System.EventHandler(Help_Clicked), Shortcut.CtrlH);
              miHelpmenu.MenuItems.Add(miHelp);
              miHelpmenu.MenuItems.Add(new System.Windows.Forms.MenuItem("&License", new System.EventHandler(License_Clicked), Shortcut.CtrlL));
              miTipOfTheDay = new System.Windows.Forms.MenuItem("&Tip of the Day", new System.EventHandler(TipOfTheDay_Clicked), Shortcut.CtrlT);
              miHelpmenu.MenuItems.Add(miTipOfTheDay);
              miHelpmenu.MenuItems.Add("-");
              miHelpmenu.MenuItems.Add(new System.Windows.Forms.MenuItem("A&bout AlriMex", new System.EventHandler(AboutAlriMex_Clicked), Shortcut.CtrlB));

      } //end of function

      /// <summary>
      /// Opens a fresh input form as a child window of this one, which the IsMdiContainer setting
      /// allows.
      /// </summary>
      public void NewForm_Click(object obj, System.EventArgs e)
      {
              NewProjectFormWG form = new NewProjectFormWG();
              form.MdiParent=this;
              form.Show();
      } //end of function NewForm_Click


      /// <summary>
      /// Lets the user pick an .aht project file under the startup xml folder. After a valid pick
      /// it constructs ExistPrjFormWG with the path and hides this form.
      /// </summary>
      public void OpenProject_Clicked(object obj, System.EventArgs e) 
      { 
             OpenFileDialog d1 = new OpenFileDialog();
             d1.InitialDirectory = Application.StartupPath + "\\xml";

             d1.Filter = "AirHeater Data Files (*.aht)|*.aht";
             d1.FilterIndex = 1;
             d1.RestoreDirectory = true;

             if (d1.ShowDialog() == DialogResult.OK)
             {
               string ProjectFile = d1.FileName;
               Console.WriteLine("ProjectFile=" + ProjectFile);
               new ExistPrjFormWG(ProjectFile);
               this.Hide();
             }
     }

     /// <summary>
     /// Opens a .Rep report in Notepad. If that fails it tries WordPad, and then a program the user
     /// picks, with a message for each failure.
     /// </summary>
     public void ViewDesignReports_Clicked(object obj, System.EventArgs e)       
     {
            string FileName = "";
            OpenFileDialog d1 = new OpenFileDialog();
            d1.InitialDirectory = Application.StartupPath + "\\xml";
            d1.Filter = "Aht Report Files (*.Rep)|*.Rep";
            d1.FilterIndex = 1;
            d1.RestoreDirectory = true;

            if (d1.ShowDialog() == DialogResult.OK)
            {
              FileName = d1.FileName;
              Console.WriteLine("ReportFileName=" + FileName);
              try
              {
                 System.Diagnostics.Process.Start("notepad.exe", FileName);
              }
              catch (System.Exception) 
              {
                try
                {
                   System.Diagnostics.Process.Start("wordpad.exe", FileName);
                }
                catch(System.Exception) 
                {
                   System.Windows.Forms.MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.", "Editor not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   // If the user cancels the picker, EditorName keeps its earlier value, which is
                   // null the first time. The start below then fails into the "Not an Editor"
                   // message.
                   this.OpenFileDialog();
                   try
                   {
                      System.Diagnostics.Process.Start(EditorName, FileName);
                     
                   }
                   catch
                   {
                      System.Windows.Forms.MessageBox.Show("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", "Not an Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   }
                }                                   
              }
                            
            }

     } 

        /// <summary>
        /// Lets the user pick an .exe starting at c:\ and stores its path in EditorName only when
        /// OK is pressed.
        /// </summary>
        private void OpenFileDialog()
        {
              OpenFileDialog d1 = new OpenFileDialog();
              
              d1.InitialDirectory = @"c:\";
              d1.Filter = "programs (*.exe)|*.exe";
              d1.FilterIndex = 1;
              d1.RestoreDirectory = true;

              if (d1.ShowDialog() == DialogResult.OK)
                    this.EditorName = d1.FileName;
        }
        

       /// <summary>
       /// Shows the Config dialog modally and then applies its units index to CbUnits.
       /// </summary>
       public void Config_Clicked(object obj, System.EventArgs e)       
       {		
			Config cfg = new Config();
			// Setting the same index again raises no SelectedIndexChanged, so the displays refresh
			// only when the units actually change.
			cfg.ShowDialog();
            // After the dialog closes, the units combo follows the saved units (after Cancel, the
            // ones saved before), which refreshes the fouling and fin displays.
            this.CbUnits.SelectedIndex = cfg.UnitsIndex;
				
       } //end of function Config_Click

      /// <summary>
      /// Shows the dialog for adding a gas, then rebuilds the source combo from the reloaded
      /// GasData.
      /// </summary>
      public void AddGas_Clicked(object obj, System.EventArgs e)      
      {

            SaveAddGas addGas = new SaveAddGas();
            addGas.ShowDialog();
            panel.Controls.Remove(CbGasSource);
            this.CbGasSource = new System.Windows.Forms.ComboBox();
            this.CbGasSource.Location = new System.Drawing.Point(130, 226 + q);
            this.CbGasSource.DropDownWidth=160;
            this.CbGasSource.AllowDrop = true;
            this.CbGasSource.Text = "-Select-";
            this.CbGasSource.Height = 1;
            this.CbGasSource.Width = 100;
		    // Reloading rereads GasData.xml, so a gas saved by the dialog appears after the
		    // standard gases.
		    GetGasData();
            for(int i = 0;i<GasData.GetLength(0);i++)
                 this.CbGasSource.Items.Add(GasData[i, 0]);
            // SelectedGasIndex is reused after the list is rebuilt, so it points at the same position, which
            // may now hold a different gas.
            this.CbGasSource.SelectedIndex = SelectedGasIndex;
            // The handler is attached after the selection, so the composition boxes keep their
            // previous values until the user picks a gas.
            this.CbGasSource.SelectedIndexChanged += new System.EventHandler(this.CbGasSource_Selected);
            panel.Controls.Add(this.CbGasSource);
      }//end of function AddGas_Clicked

        /// <summary>
        /// Opens HelpAht.chm from the startup folder with hh.exe. If that cannot start, it falls
        /// back to Help.ShowHelp at the table of contents and shows the error if both fail.
        /// </summary>
        public void Help_Clicked(object obj, System.EventArgs e)
        {
              string FileName = Application.StartupPath + @"\HelpAht.chm";
              Console.WriteLine("filename="+FileName);
              try
              {
                  System.Diagnostics.Process.Start("hh.exe", FileName);
              }
              catch (System.Exception) 
              {
                try
                {
                  Help.ShowHelp(this, FileName, HelpNavigator.TableOfContents);
                }
                catch(System.Exception excep) 
                {
                   System.Windows.Forms.MessageBox.Show(excep.Message, "HH.exe not found to run help file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }               
              }
        }
        
      /// <summary>
      /// Shows the About dialog modally.
      /// </summary>
      public void AboutAlriMex_Clicked(object obj, System.EventArgs e)      
      {

              AboutAlriMex about = new AboutAlriMex();
              about.ShowDialog();
      } //end of AboutAlriMex_Click

      /// <summary>
      /// Shows the License dialog modally.
      /// </summary>
      public void License_Clicked(object obj, System.EventArgs e)       
      {
              License license = new License();
              license.ShowDialog();
      } //end of License_Click

      /// <summary>
      /// Shows the tip dialog modally.
      /// </summary>
      public void TipOfTheDay_Clicked(object obj, System.EventArgs e)      
      {
              ZenriTia.TipOfTheDay tip = new ZenriTia.TipOfTheDay();
              tip.ShowDialog();
      } //end of TipOfTheDay_Clicked
      #endregion

      /// <summary>
      /// Closing this form ends the application, including any child windows and the output form.
      /// </summary>
      protected override void OnClosed(System.EventArgs e)
      {
          Application.Exit();
      }
         
      /// <summary>
      /// Draws a one-pixel dark blue line across the top of the form, then lets the base class
      /// finish painting. The pen is disposed right after use.
      /// </summary>
      protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
              Graphics g = e.Graphics;
              //for blue line
              Pen p = new Pen(Color.DarkBlue, 1.0F);
              p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
              g.DrawLine(p, 0, 5, 500, 5);
              p.Dispose();

              base.OnPaint(e);

      } //end of OnPaint



      /// <summary>
      /// Disposes the form and then the components container, which also disposes the status bar
      /// timer.
      /// </summary>
      public void Dispose()
      {
         base.Dispose();
         if(components!= null)
            components.Dispose();
      } //end of Dispose

       #region Setup Status Bar

        /// <summary>
        /// Adds a status bar with a stretching help panel and two panels sized to their content for
        /// the date and time. A one-second timer keeps the date and time panels current.
        /// </summary>
        private void GetStatusBar()
        {

            this.sb = new System.Windows.Forms.StatusBar();
            sb.Parent = this;
            sb.ShowPanels = true;

            this.sbpMenuHelp = new System.Windows.Forms.StatusBarPanel();
            sbpMenuHelp.Text = "For Help, Press Ctrl+H";
            sbpMenuHelp.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            sbpMenuHelp.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;

            this.sbpDate = new System.Windows.Forms.StatusBarPanel();
            sbpDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            this.sbpTime = new System.Windows.Forms.StatusBarPanel();
            sbpTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

            this.sb.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.sbpMenuHelp, sbpDate, sbpTime });

            // Tied to components so that Dispose releases it. The first tick comes after one
            // second, so the date and time panels are empty until then.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(components);
            timer.Tick += new EventHandler(TimerOnClick);
            timer.Interval = 1000;
            timer.Start();

        }

        /// <summary>
        /// Writes the current date and time in the short formats of the current culture.
        /// </summary>
        private void TimerOnClick(Object obj, EventArgs e)
        {

             System.DateTime now = System.DateTime.Now;
              sbpDate.Text = now.ToShortDateString();
              sbpTime.Text = now.ToShortTimeString();
        }
        #endregion

        #region Others

      /// <summary>
      /// Sets the tab order. TabIndex only orders controls that share a parent, and gaps such as 5
      /// and 11 do not matter. CbSelectFin here is the replacement built by GetFinData, which the
      /// constructor calls before this method.
      /// </summary>
      private void IndexAllTextBoxes()
      {

          CbUnits.TabIndex = 0;
          TbGasFlow.TabIndex = 1;
          TbWaterFlow.TabIndex = 2;
          TbWaterInletTemp.TabIndex = 3;
          TbStmPressure.TabIndex = 4;
          TbGasInletTemp.TabIndex = 6;
          TbGasOutletTemp.TabIndex = 7;
          TbRadiationLoss.TabIndex = 8;
          TbInsideFouling.TabIndex = 9;
          TbOutsideFouling.TabIndex = 10;
          CbGasSource.TabIndex = 12;
          CbGasCompositionType.TabIndex = 13;
          CbEconomiserType.TabIndex = 14;
          CbSelectFin.TabIndex = 15;
          TbTitle.TabIndex = 16;

      } //end of IndexAllTextBoxes

        #endregion

    }  //end of class
} //end of namespace
