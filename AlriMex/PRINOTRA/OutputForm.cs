/*
 * Shows the results of a fired boiler on four tab pages, built from an InputData and a
 * DataConversionOutput that are passed in and never recomputed here. The constructor creates the
 * tab control and the menu, hands the form to ToolBarOutputForm, and then calls Run, which places
 * one row of labels per value through AddRow. Save and Print both write the report with
 * SaveOutputReport. Save writes to a .Rep file the user picks. Print writes to a fixed temporary
 * file and reads it back for TextFilePrintDocument. IsSaved is set only by SaveReport and decides
 * whether the Exit menu item asks before quitting.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using ZenriTia;

namespace PRINOTRA
{
	/// <summary>
	/// Results of the fired boiler: one tab page each for the boiler, its performance, the
	/// combustion and the economiser, in the units of the input. Save writes the report
	/// (SaveOutputReport), View shows a saved report and Print prints the current one.
	/// </summary>
	public class OutputForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Input supplies the text parts of rows and the window title, and dco supplies every
		/// number. Both are handed unchanged to each report that is written.
		/// </summary>
		private InputData Input;
		private DataConversionOutput dco;
		/// <summary>
		/// Stays false until SaveReport runs. Nothing on this form sets it back.
		/// </summary>
		private bool IsSaved = false;

		public TabControl Tabctrl;
		public TabPage TabBoiler, TabPerformance, TabCombustion, TabEcon;
		public MenuItem miNewProject, miOpenProject, miSave, miPrint, miViewDesignReports, miAddFuel,
			miTipOfTheDay, miHelp, miExit;

		/// <summary>
		/// Run must come after the four pages are added to Tabctrl, because AddRow puts its labels
		/// straight onto those page objects.
		/// </summary>
		public OutputForm(InputData Input, DataConversionOutput dco)
		{
			this.Input = Input;
			this.dco = dco;
			ClientSize = new Size(560, 470);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "AlriMex - Fired Boiler - Output Form - " + Input.Title;
			// The icon is read from icon1.ico in the program folder. If that file is missing, the
			// form cannot be constructed.
			Icon = new Icon(Application.StartupPath + "\\icon1.ico");

			Tabctrl = new TabControl();
			Tabctrl.Dock = DockStyle.Fill;
			TabBoiler = new TabPage("Boiler");
			TabPerformance = new TabPage("Performance");
			TabCombustion = new TabPage("Combustion");
			TabEcon = new TabPage("Economiser");
			// The order of this array sets the tab order, so Boiler is the page selected first.
			Tabctrl.TabPages.AddRange(new TabPage[] { TabBoiler, TabPerformance, TabCombustion, TabEcon });
			Controls.Add(Tabctrl);

			NewProjMenu();
			new ToolBarOutputForm(this);
			Run();
		}

		/// <summary>
		/// Fills the pages with the values the report prints.
		/// </summary>
		public void Run()
		{
			// Each page starts again at row 0, because the rows are positioned inside their own
			// page. Row 3, for example, lands at y = 10 + 21*3 = 73 on whichever page it is added
			// to.
			int r = 0;
			AddRow(TabBoiler, r++, "Steam Capacity (" + Input.StmCapType + ")", dco.InputStmCapacity);
			AddRow(TabBoiler, r++, "Steam Pressure(g)", dco.InputStmPressure);
			AddRow(TabBoiler, r++, "Water Inlet Temperature", dco.InputWaterInletTemp);
			// Passing NaN as the value makes a text-only row. The fuel name and type are part of
			// the label, and the value column stays empty.
			AddRow(TabBoiler, r++, "Fuel: " + Input.FuelName + " (" + Input.FuelType + ")", double.NaN);
			AddRow(TabBoiler, r++, "Furnace Inner Diameter", dco.FurnID);
			AddRow(TabBoiler, r++, "Furnace Length", dco.FurnLength);
			AddRow(TabBoiler, r++, "Furnace Quantity", dco.FurnQty);
			AddRow(TabBoiler, r++, "Back End: " + Input.BackEnd, double.NaN);
			AddRow(TabBoiler, r++, "Second Pass Tube OD", dco.SecTubeOD);
			AddRow(TabBoiler, r++, "Second Pass Tube Length", dco.SecTubeLength);
			AddRow(TabBoiler, r++, "Second Pass Tube Thickness", dco.SecTubeThk);
			AddRow(TabBoiler, r++, "Second Pass Tube Nos", dco.SecNoOfTubes);
			AddRow(TabBoiler, r++, "Third Pass Tube OD", dco.ThirdTubeOD);
			AddRow(TabBoiler, r++, "Third Pass Tube Length", dco.ThirdTubeLength);
			AddRow(TabBoiler, r++, "Third Pass Tube Thickness", dco.ThirdTubeThk);
			AddRow(TabBoiler, r++, "Third Pass Tube Nos", dco.ThirdNoOfTubes);

			r = 0;
			AddRow(TabPerformance, r++, "Efficiency(GCV)", dco.CombEfficiencyGCV);
			AddRow(TabPerformance, r++, "Efficiency(NCV)", dco.CombEfficiencyNCV);
			AddRow(TabPerformance, r++, "Gross Cal Value", dco.CombGCV);
			AddRow(TabPerformance, r++, "Net Cal Value", dco.CombNCV);
			AddRow(TabPerformance, r++, "Gross Heat Input", dco.HLGrossHeatInput);
			AddRow(TabPerformance, r++, "Net Heat Input", dco.HLNetHeatInput);
			AddRow(TabPerformance, r++, "Total Heat Load", dco.HLTotalHeatLoad);
			AddRow(TabPerformance, r++, "Boiler Heating Surface Area", dco.TotalHSA);
			AddRow(TabPerformance, r++, "Furnace Exit Temp", dco.FurnExitGasTemp);
			AddRow(TabPerformance, r++, "Second Pass Exit Temp", dco.SecExitGasTemp);
			AddRow(TabPerformance, r++, "Third Pass Exit Temp", dco.ThirdExitGasTemp);
			AddRow(TabPerformance, r++, "Fuel Consumption", dco.HLFuelConsumption);
			AddRow(TabPerformance, r++, "Pressure Drop", dco.PressureDrop);

			r = 0;
			AddRow(TabCombustion, r++, "Dry Gas Loss", dco.CombDryGasLoss);
			AddRow(TabCombustion, r++, "Moisture Produced + in Fuel Loss", dco.CombMoistLoss);
			AddRow(TabCombustion, r++, "Moisture in Air Loss", dco.CombMoistAirLoss);
			AddRow(TabCombustion, r++, "Radiation Loss", dco.InputRadiationLoss);
			AddRow(TabCombustion, r++, "UnBurnt Loss", dco.InputUnBurnt);
			AddRow(TabCombustion, r++, "UnAccounted Loss", dco.InputUnAccounted);
			AddRow(TabCombustion, r++, "Total Losses", dco.CombTotalLoss);
			AddRow(TabCombustion, r++, "Gas Mass Flow", dco.HLGasFlow);
			AddRow(TabCombustion, r++, "Gas Normal Vol Flow", dco.ThirdGasNormalFlow);
			AddRow(TabCombustion, r++, "Unit Wet Gas", dco.CombUnitWetGas);
			AddRow(TabCombustion, r++, "Unit Wet Air", dco.CombUnitWetActAir);
			AddRow(TabCombustion, r++, "Excess Air", dco.InputExcessAir);
			// The rows from here on show two values in one label. For example, 12.346 by volume
			// and 18.9 by weight render as "12.35 / 18.9".
			AddRow(TabCombustion, r++, "CO2 %Vol / %Wt", dco.CombCO2ByVol, dco.CombCO2ByWt);
			AddRow(TabCombustion, r++, "H2O %Vol / %Wt", dco.CombH2OByVol, dco.CombH2OByWt);
			AddRow(TabCombustion, r++, "SO2 %Vol / %Wt", dco.CombSO2ByVol, dco.CombSO2ByWt);
			AddRow(TabCombustion, r++, "N2 %Vol / %Wt", dco.CombN2ByVol, dco.CombN2ByWt);
			AddRow(TabCombustion, r++, "O2 %Vol / %Wt", dco.CombO2ByVol, dco.CombO2ByWt);

			r = 0;
			AddRow(TabEcon, r++, "Type: " + Input.EconomiserType + ", Pitch: " + dco.EconPitchType, double.NaN);
			AddRow(TabEcon, r++, "Gas Flow", dco.InputGasFlow);
			AddRow(TabEcon, r++, "Gas Inlet Temp", dco.InputGasInletTemp);
			AddRow(TabEcon, r++, "Gas Outlet Temp Reqd", dco.InputGasOutletTemp);
			AddRow(TabEcon, r++, "Gas Outlet Temp Actual", dco.EconGasOutletTempActual);
			AddRow(TabEcon, r++, "Water Flow", dco.InputWaterFlow);
			AddRow(TabEcon, r++, "Water Outlet Temp", dco.EconWaterOutletTempActual);
			AddRow(TabEcon, r++, "Heat Load", dco.EconHeatLoad);
			AddRow(TabEcon, r++, "Heating Surface Area", dco.EconHSARedesigned);
			AddRow(TabEcon, r++, "Tube OD / Thickness", dco.EconTubeOD, dco.EconTubeThk);
			AddRow(TabEcon, r++, "Tube Length", dco.EconTubeLength);
			AddRow(TabEcon, r++, "Transverse / Longitud. Pitch", dco.EconSt, dco.EconSl);
			AddRow(TabEcon, r++, "Tubes Wide / Rows Deep", dco.EconNoOfTubesWide, dco.EconNoOfRowsDeep);
			AddRow(TabEcon, r++, "Water Passes Counter / Parallel", dco.EconNoOfWaterPassesCounter, dco.EconNoOfWaterPassesParallel);
			AddRow(TabEcon, r++, "Duct Width / Length", dco.EconDuctWidth, dco.EconDuctLength);
			AddRow(TabEcon, r++, "Gas Mass Velocity", dco.EconGasMassVelocityActual);
			AddRow(TabEcon, r++, "Draft Loss / Water Pressure Drop", dco.EconDraftLoss, dco.EconPressureDrop);
			// The steaming warning is added only when dco flags it. It is always the last row of
			// the Economiser page.
			if (dco.EconIsSteaming)
				AddRow(TabEcon, r++, "Economiser may steam. Pl check.", double.NaN);
		}

		/// <summary>
		/// A name and one or two values; NaN leaves the value out.
		/// </summary>
		private void AddRow(TabPage Page, int Row, string Name, double Value, double Value2 = double.NaN)
		{
			// Every row uses the same two columns. The name sits at x=15 and is 230 wide, and the
			// value sits at x=255 and is 250 wide. Rows are 21 pixels apart, and each label is 20
			// high.
			Label Lbl = new Label();
			Lbl.Location = new Point(15, 10 + 21 * Row);
			Lbl.Size = new Size(230, 20);
			Lbl.Text = Name;
			Page.Controls.Add(Lbl);
			Label LblVal = new Label();
			LblVal.Location = new Point(255, 10 + 21 * Row);
			LblVal.Size = new Size(250, 20);
			LblVal.ForeColor = Color.DarkBlue;
			// Each value is rounded to two decimals and formatted with the current culture. If the
			// first value is NaN and the second is 5, the text is " / 5". If both are NaN, the
			// value label is empty.
			LblVal.Text = (double.IsNaN(Value) ? "" : Math.Round(Value, 2).ToString())
				+ (double.IsNaN(Value2) ? "" : " / " + Math.Round(Value2, 2));
			Page.Controls.Add(LblVal);
		}

		/// <summary>
		/// Builds the File, Add Fuel and Help menus. Each item is stored in a public field and
		/// wired to one of the handlers below.
		/// </summary>
		public void NewProjMenu()
		{
			MainMenu mainMenu = new MainMenu();
			Menu = mainMenu;
			MenuItem miFile = mainMenu.MenuItems.Add("&File");
			miNewProject = new MenuItem("&New Project", new EventHandler(NewProject_Clicked), Shortcut.CtrlN);
			miFile.MenuItems.Add(miNewProject);
			miOpenProject = new MenuItem("&Open Project", new EventHandler(OpenProject_Clicked), Shortcut.CtrlO);
			miFile.MenuItems.Add(miOpenProject);
			miFile.MenuItems.Add("-");
			miSave = new MenuItem("&Save", new EventHandler(Save_Clicked), Shortcut.CtrlS);
			miFile.MenuItems.Add(miSave);
			miPrint = new MenuItem("&Print", new EventHandler(Print_Clicked), Shortcut.CtrlP);
			miFile.MenuItems.Add(miPrint);
			miFile.MenuItems.Add("-");
			miViewDesignReports = new MenuItem("&View Design Reports", new EventHandler(ViewDesignReports_Clicked));
			miFile.MenuItems.Add(miViewDesignReports);
			miExit = new MenuItem("E&xit", new EventHandler(Exit_Clicked));
			miFile.MenuItems.Add(miExit);
			MenuItem add = mainMenu.MenuItems.Add("&Add Fuel");
			miAddFuel = new MenuItem("A&dd Fuel", new EventHandler(AddFuel_Clicked), Shortcut.CtrlD);
			add.MenuItems.Add(miAddFuel);
			MenuItem help = mainMenu.MenuItems.Add("&Help");
			miHelp = new MenuItem("&Help", new EventHandler(Help_Clicked), Shortcut.CtrlH);
			help.MenuItems.Add(miHelp);
			miTipOfTheDay = new MenuItem("&Tip of the Day", new EventHandler(TipOfTheDay_Clicked), Shortcut.CtrlT);
			help.MenuItems.Add(miTipOfTheDay);
		}

		public void NewProject_Clicked(object obj, EventArgs e)
		{
			// The form is hidden rather than closed, because closing it runs OnClosed, which ends
			// the whole application.
			new NewProjectForm().Show();
			this.Hide();
		}

		public void OpenProject_Clicked(object obj, EventArgs e)
		{
			// Passes this form to the static NewProjectForm.OpenProject.
			NewProjectForm.OpenProject(this);
		}

		/// <summary>
		/// Writes the report to a file the user names.
		/// </summary>
		public void Save_Clicked(object obj, EventArgs e)
		{
			// The dialog starts in the xml folder under the program folder. AddExtension and
			// DefaultExt make a typed name such as "run1" come back as "run1.Rep".
			SaveFileDialog fd = new SaveFileDialog();
			fd.InitialDirectory = Application.StartupPath + "\\xml";
			fd.AddExtension = true;
			fd.DefaultExt = "Rep";
			fd.Filter = "Report Files (*.Rep)|*.Rep";
			if (fd.ShowDialog() == DialogResult.OK)
			{
				// The confirmation is shown only after SaveReport has returned, so it follows the
				// write.
				SaveReport(fd.FileName);
				MessageBox.Show("Output report is saved to " + fd.FileName, "Report");
			}
		}

		public void SaveReport(string FileName)
		{
			// The report is written by constructing SaveOutputReport. Marking the form saved
			// afterwards is what lets Exit skip its question.
			new SaveOutputReport(FileName, Input, dco);
			IsSaved = true;
		}

		public void Print_Clicked(object obj, EventArgs e)
		{
			// Every print first overwrites TempPrint.txt in the program folder with a fresh
			// report. That file is then read back line by line for printing.
			string fileName = Application.StartupPath + "\\TempPrint.txt";
			new SaveOutputReport(fileName, Input, dco);
			StreamReader streamToPrint = new StreamReader(fileName);
			try
			{
				new TextFilePrintDocument(streamToPrint).Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show("An error occurred in printing - " + ex.Message);
			}
			finally
			{
				// The reader is closed in finally so the temporary file is released whether or not
				// printing throws.
				streamToPrint.Close();
			}
		}

		public void ViewDesignReports_Clicked(object obj, EventArgs e)
		{
			NewProjectForm.ViewDesignReports();
		}

		public void AddFuel_Clicked(object obj, EventArgs e)
		{
			new SaveAddFuel().ShowDialog();
		}

		public void Help_Clicked(object obj, EventArgs e)
		{
			NewProjectForm.ShowHelp(this);
		}

		public void TipOfTheDay_Clicked(object obj, EventArgs e)
		{
			new TipOfTheDay().ShowDialog();
		}

		/// <summary>
		/// Exits only if the report is saved or the user confirms leaving without it.
		/// </summary>
		public void Exit_Clicked(object obj, EventArgs e)
		{
			// Because && short-circuits, the question is asked only when nothing has been saved.
			// Any answer other than Yes returns and leaves the form open.
			if (!IsSaved && MessageBox.Show("Results are not saved.\nDo you really want to close without saving?",
				"Save results", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			Application.Exit();
		}

		/// <summary>
		/// Closing the window by any route ends the application at once, without the
		/// unsaved-results question that the Exit menu item asks.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			Application.Exit();
		}
	}
}
