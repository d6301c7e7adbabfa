/*
 * Builds the fired shell boiler input form in code and fills the fuel list from Fuel.xml. Three
 * change handlers keep the GCV, the units note and the fin boxes in step with the units, fuel and
 * economiser choices. Design checks the title and fuel, then copies the selections and fuel
 * analysis into the shared InputData and takes the numeric boxes from DataConversionInput. It then
 * builds the calculation classes in dependency order, each reading the ones built before it, and
 * opens the output form. The menu and static helpers open air heater projects, reports and help,
 * add fuels and apply the configured units.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using ZenriTia;

namespace PRINOTRA
{
	/// <summary>
	/// Input form of the fired shell boiler. Design runs the chain Combustion, HeatLoad, Furnace,
	/// SecondPass, ThirdPass and the Economiser, and shows OutputForm.
	/// </summary>
	public class NewProjectForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One InputData is kept for the form's life; Calculate refills its fields and hands the
		/// same object to every calculation class.
		/// </summary>
		private InputData Input;
		/// <summary>
		/// One row per FUEL element: column 0 is the name and columns 1 to 25 are the attributes in
		/// GetFuelData's names order, so column 1 is TYPE and column 9 is GCV.
		/// </summary>
		private string[,] FuelData;

		public ComboBox CbUnits, CbFuel, CbStmCapType, CbBackEnd, CbEconomiserType;
		public TextBox TbStmCapacity, TbStmPressure, TbStmTemp, TbWaterInletTemp, TbBackEndTemp, TbAmbientTemp,
			TbGCV, TbSHFuel, TbExcessAir, TbTitle;
		public TextBox TbFinHeight, TbFinThk, TbFinDensity, TbFinRootOD, TbFinTubeOD, TbFinUnitArea;
		private Label LblUnitsDesc;
		private Button BtDesign, BtExit;

		public MenuItem miNewProject, miOpenProject, miSave, miPrint, miViewDesignReports, miAddFuel,
			miTipOfTheDay, miHelp, miExit;
		public Panel panel;

		public NewProjectForm()
		{
			Input = new InputData();
			ClientSize = new Size(520, 470);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "AlriMex - Fired Boiler - Input Form";
			Icon = new Icon(Application.StartupPath + "\\icon1.ico");

			panel = new Panel();
			panel.Parent = this;
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			panel.BorderStyle = BorderStyle.Fixed3D;

			NewProjMenu();
			new ToolBarNewProjectForm(this);

			// Each row is dy pixels lower; the left column of boxes starts at x 20 and the right
			// at x 260.
			int y = 40, dy = 24;
			// The units box gets its default index inside AddComboBox before its handler is
			// attached, so CbUnits_Selected does not fire yet, while LblUnitsDesc does not exist.
			CbUnits = AddComboBox("Units", 20, y, new string[] { "MKS", "SI", "FPS" }, NewProjectFormWG.DefaultUnitsIndex());
			// Created empty with no selection; GetFuelData fills it, and the first fuel is chosen
			// only after the handlers are attached.
			CbFuel = AddComboBox("Fuel", 260, y, new string[0], -1);
			GetFuelData();
			y += dy;
			TbStmCapacity = AddTextBox("Steam Capacity", 20, y, "5000");
			CbStmCapType = AddComboBox("Capacity Type", 260, y, new string[] { "ACTUAL", "F&A 100C" }, 0);
			y += dy;
			TbStmPressure = AddTextBox("Steam Pressure(g)", 20, y, "10");
			TbStmTemp = AddTextBox("Steam Temp", 260, y, "0");
			y += dy;
			TbWaterInletTemp = AddTextBox("Feed Water Temp", 20, y, "105");
			TbBackEndTemp = AddTextBox("Back-end Gas Temp", 260, y, "160");
			y += dy;
			TbAmbientTemp = AddTextBox("Ambient Temp", 20, y, "30");
			TbExcessAir = AddTextBox("Excess Air %", 260, y, "15");
			y += dy;
			TbGCV = AddTextBox("GCV", 20, y, "0");
			TbSHFuel = AddTextBox("Fuel Sensible Heat", 260, y, "0");
			y += dy;
			CbBackEnd = AddComboBox("Back End", 20, y, new string[] { "DRYBACK", "WETBACK" }, 0);
			CbEconomiserType = AddComboBox("Economiser", 260, y, new string[] { "Bare Tube", "Finned Tube", "Gilled Tube" }, 0);
			y += dy;
			TbFinHeight = AddTextBox("Fin Height", 20, y, "0");
			TbFinThk = AddTextBox("Fin Thk", 260, y, "0");
			y += dy;
			TbFinDensity = AddTextBox("Fin Density", 20, y, "0");
			TbFinRootOD = AddTextBox("Fin Root OD", 260, y, "0");
			y += dy;
			TbFinTubeOD = AddTextBox("Fin Tube OD", 20, y, "0");
			TbFinUnitArea = AddTextBox("Fin Unit Area", 260, y, "0");
			y += dy + 6;
			TbTitle = AddTextBox("Title", 20, y, "");
			TbTitle.Width = 330;

			BtDesign = new Button();
			BtExit = new Button();
			AddButton(BtDesign, new Point(170, y + 32), "&Design");
			AddButton(BtExit, new Point(260, y + 32), "E&xit");
			BtExit.ForeColor = Color.DarkRed;
			BtDesign.Click += new EventHandler(BtDesign_Click);
			BtExit.Click += new EventHandler(BtExit_Click);

			LblUnitsDesc = new Label();
			LblUnitsDesc.Location = new Point(20, y + 62);
			LblUnitsDesc.Size = new Size(470, 45);
			LblUnitsDesc.ForeColor = Color.DarkRed;
			panel.Controls.Add(LblUnitsDesc);

			// Handlers are attached only after every box and LblUnitsDesc exist, since each
			// handler writes to them.
			CbUnits.SelectedIndexChanged += new EventHandler(CbUnits_Selected);
			CbFuel.SelectedIndexChanged += new EventHandler(CbFuel_Selected);
			CbEconomiserType.SelectedIndexChanged += new EventHandler(CbEconomiserType_Selected);
			// Selecting the first fuel fires CbFuel_Selected, which writes that fuel's GCV into
			// TbGCV in the current units.
			if (CbFuel.Items.Count > 0) CbFuel.SelectedIndex = 0;
			// Called directly because the units box got its index before the handler was attached;
			// it sets the units note and, through CbEconomiserType_Selected, the fin boxes.
			CbUnits_Selected(null, null);
			CbEconomiserType_Selected(null, null);
		}

		/// <summary>
		/// Puts a label at x and the text box 125 pixels to its right on the scrolling panel, and
		/// returns the box.
		/// </summary>
		private TextBox AddTextBox(string LblText, int x, int y, string TbText)
		{
			AddLabel(LblText, x, y);
			TextBox Tb = new TextBox();
			Tb.Location = new Point(x + 125, y);
			Tb.Size = new Size(90, 20);
			Tb.Text = TbText;
			Tb.ForeColor = Color.DarkBlue;
			Tb.BorderStyle = BorderStyle.FixedSingle;
			panel.Controls.Add(Tb);
			return Tb;
		}

		private ComboBox AddComboBox(string LblText, int x, int y, string[] Items, int SelIndex)
		{
			AddLabel(LblText, x, y);
			ComboBox Cb = new ComboBox();
			Cb.Location = new Point(x + 125, y);
			Cb.Size = new Size(90, 20);
			Cb.ForeColor = Color.DarkBlue;
			Cb.DropDownStyle = ComboBoxStyle.DropDownList;
			Cb.Items.AddRange(Items);
			panel.Controls.Add(Cb);
			// The selection is set after the items are added; an index of -1 leaves the box with
			// no selection.
			Cb.SelectedIndex = SelIndex;
			return Cb;
		}

		private void AddLabel(string LblText, int x, int y)
		{
			Label Lbl = new Label();
			// Labels sit 3 pixels lower than their boxes so the text lines up.
			Lbl.Location = new Point(x, y + 3);
			Lbl.Size = new Size(120, 20);
			Lbl.Text = LblText;
			panel.Controls.Add(Lbl);
		}

		private void AddButton(Button Bt, Point BtPoint, string BtText)
		{
			Bt.Location = BtPoint;
			Bt.Size = new Size(80, 22);
			Bt.Text = BtText;
			Bt.BackColor = Color.White;
			Bt.FlatStyle = FlatStyle.Flat;
			panel.Controls.Add(Bt);
		}

		/// <summary>
		/// Fuel.xml: each FUEL element holds the name as text and TYPE, the analysis and GCV as
		/// attributes. The list is rebuilt after Add Fuel.
		/// </summary>
		public void GetFuelData()
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver the document is loaded without fetching external resources.
			doc.XmlResolver = null;
			doc.Load(Application.StartupPath + "\\Fuel.xml");
			// Only FUEL children of the root are read, and each becomes a row and a list entry in
			// the same order, so a list index is also a FuelData row.
			XmlNodeList fuels = doc.DocumentElement.SelectNodes("FUEL");
			string[] names = { "TYPE", "C", "H", "N", "O", "S", "H2O", "ASH", "GCV", "CH4", "C2H4", "C2H6", "C3H6", "C3H8",
				"C4H10", "C5H12", "C6H6", "H2", "CO", "H2S", "H2OGas", "SO2", "CO2", "N2", "O2" };
			// One column more than the attribute names, for the name at index 0.
			FuelData = new string[fuels.Count, names.Length + 1];
			// Clearing the list drops the current selection; AddFuel_Clicked puts it back after
			// the reload.
			CbFuel.Items.Clear();
			for (int i = 0; i < fuels.Count; i++)
			{
				XmlElement fuel = (XmlElement)fuels[i];
				FuelData[i, 0] = fuel.InnerText;
				// GetAttribute gives an empty string for an absent attribute, which Fuel then
				// reads as 0.
				for (int j = 0; j < names.Length; j++)
					FuelData[i, j + 1] = fuel.GetAttribute(names[j]);
				CbFuel.Items.Add(fuel.InnerText);
			}
		}

		private double Fuel(int Column)
		{
			// Reads the selected fuel's row, so a selection is needed; BtDesign_Click and
			// CbUnits_Selected check for one before this runs.
			string s = FuelData[CbFuel.SelectedIndex, Column];
			// An empty attribute counts as 0; any other text must parse as a number or
			// double.Parse throws.
			return s == "" ? 0 : double.Parse(s);
		}

		public void CbFuel_Selected(object obj, EventArgs e)
		{
			// Column 9, taken as kcal/kg as MKS shows it; SI multiplies by 4.186 for kJ/kg and FPS
			// by 1.8 for BTU/lb, so 10000 becomes 41860 or 18000.
			double gcv = Fuel(9);
			if (CbUnits.Text == "SI") gcv *= 4.186;
			else if (CbUnits.Text == "FPS") gcv *= 1.8;
			TbGCV.Text = Math.Round(gcv, 2).ToString();
		}

		public void CbUnits_Selected(object obj, EventArgs e)
		{
			if (CbUnits.Text == "MKS")
				LblUnitsDesc.Text = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
			else if (CbUnits.Text == "SI")
				LblUnitsDesc.Text = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
			else
				LblUnitsDesc.Text = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Fin Ht/Thk/OD-In; Density- Fins/In; Unit Area- Ft2/Ft";
			// A change of units rewrites the GCV and the fin boxes in the new units, so values
			// typed into those boxes are replaced by the fuel's and the standard fin's.
			if (CbFuel.SelectedIndex >= 0) CbFuel_Selected(null, null);
			CbEconomiserType_Selected(null, null);
		}

		/// <summary>
		/// Bare tube zeroes and locks the fin boxes; finned and gilled tubes start from the first
		/// standard fin or gill, shown in the form's units.
		/// </summary>
		public void CbEconomiserType_Selected(object obj, EventArgs e)
		{
			// Compared in upper case against the item texts Bare Tube, Finned Tube and Gilled
			// Tube.
			string type = CbEconomiserType.Text.ToUpper();
			TextBox[] fins = { TbFinHeight, TbFinThk, TbFinDensity, TbFinRootOD, TbFinTubeOD, TbFinUnitArea };
			foreach (TextBox Tb in fins)
			{
				// Every fin box is reset to 0 first; for bare tube they stay 0 and disabled.
				Tb.Enabled = type != "BARE TUBE";
				Tb.Text = "0";
			}
			if (type == "BARE TUBE") return;
			StdFuels std = new StdFuels();
			// Any type other than FINNED TUBE, here Gilled Tube, takes the gill table; only row 0
			// of either table is used.
			string[,] data = type == "FINNED TUBE" ? std.StdFinData : std.StdGillData;
			// Columns 2 to 5 are height, thickness, fins per metre and root OD; the outer fin
			// diameter is the root plus two heights.
			double ht = double.Parse(data[0, 2]), thk = double.Parse(data[0, 3]), dens = double.Parse(data[0, 4]);
			double root = double.Parse(data[0, 5]), od = root + 2 * ht;
			// Both faces of the fins, the bare root between them and, for fins, the tips: m2 per metre.
			double area = (0.7854 * (od * od - root * root) * 2 * dens + 3.1416 * root * (1000 - dens * thk)
				+ (type == "FINNED TUBE" ? 3.1416 * od * dens * thk : 0)) / 1000000;
			// Only FPS converts, mm to inches; MKS and SI both show mm. For the standard fin, 19 x
			// 1.2 at 236 per metre on a 50.8 root, od is 88.8, the faces give about 1.967, the
			// bare root 0.114 and the tips 0.079, so the unit area shows 2.16 m2/m, or 7.087
			// ft2/ft in FPS.
			double len = CbUnits.Text == "FPS" ? 1 / 25.4 : 1;
			TbFinHeight.Text = Math.Round(ht * len, 3).ToString();
			TbFinThk.Text = Math.Round(thk * len, 3).ToString();
			// Fins per metre times 0.0254 gives fins per inch: 236 becomes 5.99.
			TbFinDensity.Text = Math.Round(CbUnits.Text == "FPS" ? dens * 0.0254 : dens, 2).ToString();
			TbFinRootOD.Text = Math.Round(root * len, 3).ToString();
			// Column 6, the tube OD, is shown as stored rather than derived from the root.
			TbFinTubeOD.Text = Math.Round(double.Parse(data[0, 6]) * len, 3).ToString();
			TbFinUnitArea.Text = Math.Round(CbUnits.Text == "FPS" ? area * 3.281 : area, 3).ToString();
		}

		public void BtDesign_Click(object obj, EventArgs e)
		{
			// A blank title, or one of just 0, stops the design before anything is calculated.
			if (TbTitle.Text.Trim() == "" || TbTitle.Text.Trim() == "0")
			{
				MessageBox.Show("Please enter Title of the Project", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (CbFuel.SelectedIndex < 0)
			{
				MessageBox.Show("Pl. select a fuel", "Input Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The wait cursor covers Calculate; this form is hidden only after the output form is
			// shown.
			Cursor.Current = Cursors.WaitCursor;
			Calculate().Show();
			this.Hide();
			Cursor.Current = Cursors.Arrow;
		}

		/// <summary>
		/// Runs the design chain in the order its classes read each other.
		/// </summary>
		public OutputForm Calculate()
		{
			// Texts and the fuel analysis go straight into Input; the numeric boxes come from
			// DataConversionInput below.
			Input.Units = CbUnits.Text;
			Input.Title = TbTitle.Text;
			Input.FuelName = CbFuel.Text;
			// Column 1, TYPE, trimmed and upper-cased; GAS switches Combustion.Run and the second
			// pass fouling to their gas branches.
			Input.FuelType = FuelData[CbFuel.SelectedIndex, 1].Trim().ToUpper();
			// Columns 2 to 8 are the solid and liquid analysis and 10 to 25 the gas analysis;
			// column 9 is skipped because Input.GCV comes from DataConversionInput.
			Input.FuelC = Fuel(2); Input.FuelH = Fuel(3); Input.FuelN = Fuel(4); Input.FuelO = Fuel(5);
			Input.FuelS = Fuel(6); Input.FuelH2O = Fuel(7); Input.FuelAsh = Fuel(8);
			Input.FuelCH4 = Fuel(10); Input.FuelC2H4 = Fuel(11); Input.FuelC2H6 = Fuel(12); Input.FuelC3H6 = Fuel(13);
			Input.FuelC3H8 = Fuel(14); Input.FuelC4H10 = Fuel(15); Input.FuelC5H12 = Fuel(16); Input.FuelC6H6 = Fuel(17);
			Input.FuelH2 = Fuel(18); Input.FuelCO = Fuel(19); Input.FuelH2S = Fuel(20); Input.FuelH2OGAS = Fuel(21);
			Input.FuelSO2 = Fuel(22); Input.FuelCO2 = Fuel(23); Input.FuelN2 = Fuel(24); Input.FuelO2 = Fuel(25);
			Input.StmCapType = CbStmCapType.Text;
			Input.BackEnd = CbBackEnd.Text;
			Input.EconomiserType = CbEconomiserType.Text;
			Input.ExcessAir = double.Parse(TbExcessAir.Text);

			// DataConversionInput is given the whole form; its values are copied into Input before
			// any calculation class is built.
			DataConversionInput dci = new DataConversionInput(this);
			Input.WaterInletTemp = dci.WaterInletTemp;
			Input.BET = dci.BackEndTemp;
			Input.StmTemp = dci.StmTemp;
			Input.StmCapacity = dci.StmCapacity;
			Input.StmPressure = dci.StmPressure;
			Input.GCV = dci.GCV;
			Input.FuelSensibleHeat = dci.FuelSensibleHeat;
			Input.AmbientTemp = dci.AmbientTemp;
			// No air heater in this design: the combustion air comes in at ambient.
			Input.HotAirTemp = dci.AmbientTemp;
			Input.FinHeight = dci.FinHeight;
			Input.FinThk = dci.FinThk;
			Input.FinDensity = dci.FinDensity;
			Input.FinRootOD = dci.FinRootOD;
			Input.FinTubeOD = dci.FinTubeOD;
			Input.FinUnitArea = dci.FinUnitArea;

			// Combustion.Run reads the fuel, excess air, GCV, back-end and ambient temperatures
			// already set on Input.
			Combustion Comb = new Combustion(Input);
			Comb.Run();
			Steam Stm = new Steam();
			Water Wat = new Water();
			// HeatLoad is built after Comb has run; its GasFlow, WaterFlow and SatTemp feed the
			// passes and the economiser.
			HeatLoad HL = new HeatLoad(Stm, Wat, Input, Comb);
			Gas gas = new Gas(Comb);
			// The gas normal density goes onto Input before HeatTransfer and the later classes are
			// built from it.
			Input.GasNormalDensity = gas.NormalDensity;
			HeatTransfer HT = new HeatTransfer(Input);
			// Each pass is built from the one before: SecondPass starts from the furnace exit gas,
			// and ThirdPass is given Sec.
			Furnace Furn = new Furnace(Input, HL);
			SecondPass Sec = new SecondPass(gas, HT, Furn, HL, Input);
			ThirdPass Third = new ThirdPass(gas, HT, Sec, HL, Input);
			// The economiser takes the third pass exit gas down to the back-end temperature and
			// heats the feed water.
			Input.GasFlow = HL.GasFlow;
			Input.GasInletTemp = Third.ExitGasTemp;
			Input.GasOutletTemp = Input.BET;
			Input.WaterFlow = HL.WaterFlow;
			Economiser Econ = new Economiser(Input, gas, HT, Stm, Wat, Comb);
			// The output form gets Input and a DataConversionOutput built from every stage.
			return new OutputForm(Input, new DataConversionOutput(Input, Comb, HL, Furn, Sec, Third, Econ));
		}

		public void NewProjMenu()
		{
			MainMenu mainMenu = new MainMenu();
			this.Menu = mainMenu;
			MenuItem miFile = mainMenu.MenuItems.Add("&File");
			miNewProject = new MenuItem("&New Project");
			miFile.MenuItems.Add(miNewProject);
			miOpenProject = new MenuItem("&Open Project", new EventHandler(OpenProject_Clicked), Shortcut.CtrlO);
			miFile.MenuItems.Add(miOpenProject);
			miFile.MenuItems.Add("-");
			miSave = new MenuItem("&Save");
			miFile.MenuItems.Add(miSave);
			miPrint = new MenuItem("&Print");
			miFile.MenuItems.Add(miPrint);
			miFile.MenuItems.Add("-");
			miViewDesignReports = new MenuItem("&View Design Reports", new EventHandler(ViewDesignReports_Clicked));
			miFile.MenuItems.Add(miViewDesignReports);
			miExit = new MenuItem("&Exit", new EventHandler(BtExit_Click), Shortcut.CtrlE);
			miFile.MenuItems.Add(miExit);
			// These three items get no handler here and start disabled.
			miNewProject.Enabled = false;
			miSave.Enabled = false;
			miPrint.Enabled = false;

			MenuItem Tools = mainMenu.MenuItems.Add("&Add Fuel");
			miAddFuel = new MenuItem("A&dd Fuel", new EventHandler(AddFuel_Clicked), Shortcut.CtrlD);
			Tools.MenuItems.Add(miAddFuel);
			MenuItem Config = mainMenu.MenuItems.Add("&Config");
			Config.MenuItems.Add(new MenuItem("&Config", new EventHandler(Config_Clicked)));
			MenuItem Run = mainMenu.MenuItems.Add("&Run");
			// Run and Exit reuse the button handlers, so Ctrl+R makes the same title and fuel
			// checks as Design.
			Run.MenuItems.Add(new MenuItem("&Run", new EventHandler(BtDesign_Click), Shortcut.CtrlR));
			MenuItem miHelpmenu = mainMenu.MenuItems.Add("&Help");
			miHelp = new MenuItem("&Help", new EventHandler(Help_Clicked), Shortcut.CtrlH);
			miHelpmenu.MenuItems.Add(miHelp);
			miHelpmenu.MenuItems.Add(new MenuItem("&License", new EventHandler(License_Clicked), Shortcut.CtrlL));
			miTipOfTheDay = new MenuItem("&Tip of the Day", new EventHandler(TipOfTheDay_Clicked), Shortcut.CtrlT);
			miHelpmenu.MenuItems.Add(miTipOfTheDay);
			miHelpmenu.MenuItems.Add("-");
			miHelpmenu.MenuItems.Add(new MenuItem("A&bout AlriMex", new EventHandler(AboutAlriMex_Clicked), Shortcut.CtrlB));
		}

		public void OpenProject_Clicked(object obj, EventArgs e)
		{
			OpenProject(this);
		}

		/// <summary>
		/// Opens an air heater project, as the air heater forms do, and hides the calling form.
		/// </summary>
		public static void OpenProject(Form Caller)
		{
			OpenFileDialog d1 = new OpenFileDialog();
			d1.InitialDirectory = Application.StartupPath + "\\xml";
			d1.Filter = "AirHeater Data Files (*.aht)|*.aht";
			d1.RestoreDirectory = true;
			// The caller is hidden only when a file is chosen; ExistPrjFormWG is created with its
			// path.
			if (d1.ShowDialog() == DialogResult.OK)
			{
				new ExistPrjFormWG(d1.FileName);
				Caller.Hide();
			}
		}

		public void ViewDesignReports_Clicked(object obj, EventArgs e)
		{
			ViewDesignReports();
		}

		/// <summary>
		/// Shows a chosen report with Notepad, then WordPad, then an editor the user picks.
		/// </summary>
		public static void ViewDesignReports()
		{
			OpenFileDialog d1 = new OpenFileDialog();
			d1.InitialDirectory = Application.StartupPath + "\\xml";
			d1.Filter = "Report Files (*.Rep)|*.Rep";
			d1.RestoreDirectory = true;
			if (d1.ShowDialog() != DialogResult.OK)
				return;
			string FileName = d1.FileName, EditorName = null;
			try
			{
				// Each fallback runs only when the start before it throws.
				Process.Start("notepad.exe", FileName);
			}
			catch (Exception)
			{
				try
				{
					Process.Start("wordpad.exe", FileName);
				}
				catch (Exception)
				{
					MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.", "Editor not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
					d1 = new OpenFileDialog();
					d1.Filter = "programs (*.exe)|*.exe";
					// If this pick is cancelled, EditorName stays null and the start below fails
					// into the last message box.
					if (d1.ShowDialog() == DialogResult.OK) EditorName = d1.FileName;
					try
					{
						Process.Start(EditorName, FileName);
					}
					catch
					{
						MessageBox.Show("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", "Not an Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		public void AddFuel_Clicked(object obj, EventArgs e)
		{
			SaveAddFuel a1 = new SaveAddFuel();
			a1.ShowDialog();
			// The fuel list is rebuilt from Fuel.xml, as the gas list is after Add Gas.
			int sel = CbFuel.SelectedIndex;
			GetFuelData();
			// The old index is put back, clamped to the reloaded list's last entry; -1 stays -1,
			// as it does for an empty list.
			CbFuel.SelectedIndex = Math.Min(sel, CbFuel.Items.Count - 1);
		}

		public void Config_Clicked(object obj, EventArgs e)
		{
			Config cfg = new Config();
			cfg.ShowDialog();
			// Setting the units index fires CbUnits_Selected when it changes, refreshing the note,
			// the GCV and the fin boxes.
			this.CbUnits.SelectedIndex = cfg.UnitsIndex;
		}

		public void Help_Clicked(object obj, EventArgs e)
		{
			ShowHelp(this);
		}

		/// <summary>
		/// The fired boiler's help file in hh.exe, or through Help.ShowHelp.
		/// </summary>
		public static void ShowHelp(Form Caller)
		{
			string FileName = Application.StartupPath + @"\HelpWTPB.chm";
			try
			{
				Process.Start("hh.exe", FileName);
			}
			catch (Exception)
			{
				try
				{
					Help.ShowHelp(Caller, FileName, HelpNavigator.TableOfContents);
				}
				catch (Exception excep)
				{
					MessageBox.Show(excep.Message, "HH.exe not found to run help file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		public void AboutAlriMex_Clicked(object obj, EventArgs e)
		{
			new AboutAlriMex().ShowDialog();
		}

		public void License_Clicked(object obj, EventArgs e)
		{
			new License().ShowDialog();
		}

		public void TipOfTheDay_Clicked(object obj, EventArgs e)
		{
			new TipOfTheDay().ShowDialog();
		}

		public void BtExit_Click(object obj, EventArgs e)
		{
			Application.Exit();
		}

		protected override void OnClosed(EventArgs e)
		{
			// Closing this form ends the application, while Design only hides it.
			Application.Exit();
		}
	}
}
