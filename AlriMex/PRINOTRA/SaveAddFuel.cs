/*
 * A Windows Forms dialog for entering a new fuel and adding it to Fuel.xml in the startup
 * directory. The user picks LIQUID or GAS in the type box, and the form swaps between two sets of
 * input boxes; the name box, the type box, the GCV box and the buttons stay on the form for both
 * types. Save first sums the composition boxes of the current type and requires a total near 100
 * and a non-empty name. Only then does AddFuel append a FUEL element to the file, and the dialog
 * closes only if that write succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace PRINOTRA
{
	public class SaveAddFuel : Form
	{
		/// <summary>
		/// Controls for the name, the type and the liquid layout. LblGCV and TbGCV are also used by
		/// the gas layout, which moves them rather than creating its own copies.
		/// </summary>
		private Label LblFuelName;
		private Label LblC;
		private Label LblH;
		private Label LblN;
		private Label LblO;
		private Label LblS;
		private Label LblH2O;
		private Label LblAsh;
		private Label LblTitle;
		private Label LblFuelType;
		private Label LblGCV;
		private TextBox TbFuelName;
		private TextBox TbC;
		private TextBox TbH;
		private TextBox TbN;
		private TextBox TbO;
		private TextBox TbS;
		private TextBox TbH2O;
		private TextBox TbAsh;
		private TextBox TbGCV;
		/// <summary>
		/// Gas composition controls. They are created once in the constructor and then added to or
		/// removed from the form as the type changes.
		/// </summary>
		private Label LblCH4;
		private Label LblC2H4;
		private Label LblC2H6;
		private Label LblC3H6;
		private Label LblC3H8;
		private Label LblC4H10;
		private Label LblC5H12;
		private Label LblC6H6;
		private Label LblH2;
		private Label LblCO;
		private Label LblH2S;
		private Label LblH2OGas;
		private Label LblSO2;
		private Label LblCO2;
		private Label LblN2;
		private Label LblO2;
		private Label LblGasComp;
		private TextBox TbCH4;
		private TextBox TbC2H4;
		private TextBox TbC2H6;
		private TextBox TbC3H6;
		private TextBox TbC3H8;
		private TextBox TbC4H10;
		private TextBox TbC5H12;
		private TextBox TbC6H6;
		private TextBox TbH2;
		private TextBox TbCO;
		private TextBox TbH2S;
		private TextBox TbH2OGas;
		private TextBox TbSO2;
		private TextBox TbCO2;
		private TextBox TbN2;
		private TextBox TbO2;
		private ComboBox CbFuelType;

		private Button BtSave;
		private Button BtCancel;

		/// <summary>
		/// Every control is created before any layout method runs, because the Add and Remove
		/// helpers use these fields and the type-change handler can run later.
		/// </summary>
		public SaveAddFuel()
		{
			Console.WriteLine("***************** Save add fuel *******************");
			LblFuelName = new Label();
			LblC = new Label();
			LblH = new Label();
			LblN = new Label();
			LblO = new Label();
			LblS = new Label();
			LblH2O =new Label();
			LblAsh = new Label();
			LblGCV = new Label();

			LblTitle = new Label();
			LblFuelType = new Label();

			TbFuelName = new TextBox();
			TbC = new TextBox();
			TbH = new TextBox();
			TbN = new TextBox();
			TbO = new TextBox();
			TbS = new TextBox();
			TbH2O =new TextBox();
			TbAsh = new TextBox();
			TbGCV = new TextBox();

			LblCH4 = new Label();
			LblC2H4 = new Label();
			LblC2H6 = new Label();
			LblC3H6 = new Label();
			LblC3H8 = new Label();
			LblC4H10 = new Label();
			LblC5H12 = new Label();
			LblC6H6 = new Label();
			LblH2 = new Label();
			LblCO = new Label();
			LblH2S = new Label();
			LblH2OGas =new Label();
			LblSO2 = new Label();
			LblCO2 = new Label();
			LblN2 = new Label();
			LblO2 = new Label();

			LblGasComp = new Label();

			TbCH4 = new TextBox();
			TbC2H4 = new TextBox();
			TbC2H6 = new TextBox();
			TbC3H6 = new TextBox();
			TbC3H8 = new TextBox();
			TbC4H10 = new TextBox();
			TbC5H12 = new TextBox();
			TbC6H6 = new TextBox();
			TbH2 = new TextBox();
			TbCO = new TextBox();
			TbH2S = new TextBox();
			TbH2OGas =new TextBox();
			TbSO2 = new TextBox();
			TbCO2 = new TextBox();
			TbN2 = new TextBox();
			TbO2 = new TextBox();

			CbFuelType = new ComboBox();
			BtSave	= new Button();
			BtCancel = new Button();

			// At 340 by 345 the gas layout fits: its rightmost boxes end at x = 285 + 40 = 325.
			// AutoScroll adds scroll bars if a control ends up outside the client area.
			this.ClientSize = new Size(340,345);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.AutoScroll = true;
			// The form sees each key first, so Escape closes it from any box.
			this.KeyPreview = true;
			// The Icon constructor throws if icon1.ico is not in the startup directory, and then
			// the form is never created.
			this.Icon = new Icon(Application.StartupPath + "\\icon1.ico");
			this.Text = "Add a new Fuel to Database";
			// With y = 22 the title is placed at y = 22, the name row at 66 and the type row at
			// 88. The composition rows begin lower, in the layout methods.
			int x = 15, y = 22, yoffset = 0, width = 10;
			int lblWidth = 7*width, tbWidth = 4*width, lblHeight = 20;

			AddLabel(LblTitle, new Point(3*x,y+yoffset), new Size(4*lblWidth,lblHeight), "Add a new fuel to Database.");
			AddLabel(LblFuelName, new Point(x,3*y+yoffset), new Size(lblWidth,lblHeight),"Fuel Name");
			AddLabel(LblFuelType, new Point(x,4*y+yoffset), new Size(lblWidth,lblHeight),"Fuel Type");
	
			x = 100;
			yoffset = 0;
			// The value 0.00 is written as the text "0", so the name box starts out holding "0".
			// BtSave_Click rejects that text as a missing name.
			AddTextBox(TbFuelName,new Point(x,3*y+yoffset),new Size(100,lblHeight),0.00);
			AddComboBox(CbFuelType,new Point(x,4*y+yoffset),new Size(80,20),0,new string[]{"LIQUID", "GAS"});
			CbFuelType.Text = "-Select-";
			// Setting SelectedIndex replaces the "-Select-" text with "LIQUID". It runs before the
			// handler is attached, so it does not trigger a swap, and the liquid boxes are added
			// directly on the next line.
			CbFuelType.SelectedIndex = 0;
			
			AddLiquidFuelLabels();

			CbFuelType.SelectedIndexChanged
				+= new EventHandler(CbFuelType_Selected);

			// The '&' makes the following letter an Alt-key shortcut, so Alt+S saves and Alt+C
			// cancels.
			AddButton(BtSave,new Point(80,300),new Size(60,25),"&Save");
			AddButton(BtCancel,new Point(160,300),new Size(70,25),"&Cancel");
			
			BtSave.Click 
				+= new EventHandler(BtSave_Click);
			BtCancel.Click 
				+= new EventHandler(BtCancel_Click);
		}


		/// <summary>
		/// Runs when the selection changes. Any text other than "GAS", compared in upper case and
		/// trimmed, brings up the liquid layout.
		/// </summary>
		public void CbFuelType_Selected(Object obj, EventArgs e)
		{
			if(CbFuelType.Text.ToUpper().Trim() != "GAS")
				RemoveGasAddLiquid();
			else
				RemoveLiquidAddGas();
		}

		public void RemoveGasAddLiquid()
		{
			// The old set is removed before the new one is added. The two layouts cover the same
			// rows (liquid y 130 to 201, gas y 132 to 252), so adding first would leave both sets
			// on the form together.
			RemoveGasFuelLabels();
			AddLiquidFuelLabels();
		}

		public void RemoveLiquidAddGas()
		{
			RemoveLiquidFuelLabels();
			AddGasFuelLabels();
		}

		/// <summary>
		/// Each call resets every liquid box and the GCV box to "0" through AddTextBox. Switching
		/// back to a type therefore clears what was typed there before.
		/// </summary>
		public void AddLiquidFuelLabels()
		{
			// With x = 15 and yoffset = 20, the left labels sit at x = 15 and their boxes at 90.
			// The right labels sit at 150 and their boxes at 225. The rows run from y = 130 to
			// 196.
			int x = 15, y = 22, yoffset = 20, width = 10;
			int lblWidth = 7*width, tbWidth = 4*width, lblHeight = 20;
	
			AddLabel(LblC, new Point(x,5*y+yoffset), new Size(lblWidth,lblHeight), "Carbon");
			AddLabel(LblH, new Point(x,6*y+yoffset), new Size(lblWidth,lblHeight), "Hydrogen");
			AddLabel(LblN, new Point(x,7*y+yoffset), new Size(lblWidth,lblHeight), "Nitrogen");
			AddLabel(LblO, new Point(x,8*y+yoffset), new Size(lblWidth,lblHeight), "Oxygen");
			AddLabel(LblS, new Point(10*x,5*y+yoffset), new Size(lblWidth,lblHeight), "Sulphur");
			AddLabel(LblH2O, new Point(10*x,6*y+yoffset), new Size(lblWidth,lblHeight), "Moisture");
			AddLabel(LblAsh, new Point(10*x,7*y+yoffset), new Size(lblWidth,lblHeight), "Ash");
			// The GCV row is placed 5 px lower (y = 201) and its label is wider to fit the unit
			// text.
			AddLabel(LblGCV, new Point(9*x,8*y+yoffset+5), new Size(lblWidth+15,lblHeight), "GCV(Kcal/Kg)");

			AddTextBox(TbC,new Point(6*x,5*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbH,new Point(6*x,6*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbN,new Point(6*x,7*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbO,new Point(6*x,8*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbS,new Point(15*x,5*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbH2O,new Point(15*x,6*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbAsh,new Point(15*x,7*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbGCV,new Point(15*x,8*y+yoffset+5),new Size(tbWidth+20,lblHeight), 0.00);
		}

		/// <summary>
		/// Lays the gas fields out in three columns of label and box pairs, and moves the shared
		/// GCV label and box below the first two columns.
		/// </summary>
		public void AddGasFuelLabels()
		{	
			Console.WriteLine("**************** Inside GAS labels**********");			
			// With x = 10, the labels sit at x = 10, 120 and 230. Their boxes sit 55 px to the
			// right of each label: 7*10-5 = 65, 18*10-5 = 175 and 29*10-5 = 285.
			int x = 10, y = 22, yoffset = 0, width = 10;
			int lblWidth = 4*width, tbWidth = 4*width, lblHeight = 20;
			
			AddLabel(LblCH4, new Point(x,6*y+yoffset), new Size(lblWidth+10,lblHeight), "CH4");
			AddLabel(LblC2H4, new Point(x,7*y+yoffset), new Size(lblWidth+10,lblHeight), "C2H4");
			AddLabel(LblC2H6, new Point(x,8*y+yoffset), new Size(lblWidth+10,lblHeight), "C2H6");
			AddLabel(LblC3H6, new Point(x,9*y+yoffset), new Size(lblWidth+10,lblHeight), "C3H6");
			AddLabel(LblC3H8, new Point(x,10*y+yoffset), new Size(lblWidth+10,lblHeight), "C3H8");
			// The GCV label goes to y = 252, and the red note about volume percentages goes below
			// it at y = 272. Both are above the buttons at y = 300.
			AddLabel(LblGCV, new Point(x,11*y+yoffset+10), new Size(lblWidth+50,lblHeight), "GCV(Kcal/Kg)");
			AddLabel(LblGasComp, new Point(x,11*y+yoffset+30), new Size(lblWidth+170,lblHeight), "Gas Composition - % Volume");
			LblGasComp.ForeColor = Color.Red;

			AddLabel(LblC4H10, new Point(12*x,6*y+yoffset), new Size(lblWidth+10,lblHeight), "C4H10");
			AddLabel(LblC5H12, new Point(12*x,7*y+yoffset), new Size(lblWidth+10,lblHeight), "C5H12");
			AddLabel(LblC6H6, new Point(12*x,8*y+yoffset), new Size(lblWidth+10,lblHeight), "C6H6");
			AddLabel(LblH2, new Point(12*x,9*y+yoffset), new Size(lblWidth+10,lblHeight), "H2");
			AddLabel(LblCO, new Point(12*x,10*y+yoffset), new Size(lblWidth+10,lblHeight), "CO");
			AddLabel(LblH2S, new Point(23*x,6*y+yoffset), new Size(lblWidth+10,lblHeight), "H2S");
			AddLabel(LblH2OGas, new Point(23*x,7*y+yoffset), new Size(lblWidth+10,lblHeight), "H2O");
			AddLabel(LblSO2, new Point(23*x,8*y+yoffset), new Size(lblWidth+10,lblHeight), "SO2");
			AddLabel(LblCO2, new Point(23*x,9*y+yoffset), new Size(lblWidth+10,lblHeight), "CO2");
			AddLabel(LblN2, new Point(23*x,10*y+yoffset), new Size(lblWidth+10,lblHeight), "N2");
			AddLabel(LblO2, new Point(23*x,11*y+yoffset), new Size(lblWidth+10,lblHeight), "O2");
			
			AddTextBox(TbCH4 ,new Point(7*x+-5,6*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC2H4 ,new Point(7*x+-5,7*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC2H6 ,new Point(7*x+-5,8*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC3H6 ,new Point(7*x+-5,9*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC3H8 ,new Point(7*x+-5,10*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			// The GCV box is set to 10*10-5+5 = 100, y = 248, beside its label. This replaces the
			// position the liquid layout gave it.
			AddTextBox(TbGCV,new Point(10*x+-5+5,11*y+yoffset+6),new Size(tbWidth+20,lblHeight), 0.00);

			AddTextBox(TbC4H10 ,new Point(18*x+-5,6*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC5H12 ,new Point(18*x+-5,7*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbC6H6,new Point(18*x+-5,8*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbH2 ,new Point(18*x+-5,9*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbCO ,new Point(18*x+-5,10*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			
			AddTextBox(TbH2S ,new Point(29*x+-5,6*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbH2OGas ,new Point(29*x+-5,7*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbSO2 ,new Point(29*x+-5,8*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbCO2 ,new Point(29*x+-5,9*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbN2 ,new Point(29*x+-5,10*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
			AddTextBox(TbO2 ,new Point(29*x+-5,11*y+yoffset),new Size(tbWidth,lblHeight), 0.00);
		}

		/// <summary>
		/// LblGCV and TbGCV are left on the form here, because the gas layout reuses them.
		/// </summary>
		public void RemoveLiquidFuelLabels()
		{
			this.Controls.Remove(LblC);
			this.Controls.Remove(LblH);
			this.Controls.Remove(LblN);
			this.Controls.Remove(LblO);
			this.Controls.Remove(LblS);
			this.Controls.Remove(LblH2O);
			this.Controls.Remove(LblAsh);
			this.Controls.Remove(TbC);
			this.Controls.Remove(TbH);
			this.Controls.Remove(TbN);
			this.Controls.Remove(TbO);
			this.Controls.Remove(TbS);
			this.Controls.Remove(TbH2O);
			this.Controls.Remove(TbAsh);
		}

			
		/// <summary>
		/// Removes all gas controls, including the composition note, but not the shared GCV
		/// controls.
		/// </summary>
		public void RemoveGasFuelLabels()
		{
			this.Controls.Remove(TbCH4);
			this.Controls.Remove(TbC2H4);
			this.Controls.Remove(TbC2H6);
			this.Controls.Remove(TbC3H6);
			this.Controls.Remove(TbC3H8);
			this.Controls.Remove(TbC4H10);
			this.Controls.Remove(TbC5H12);
			this.Controls.Remove(TbC6H6);
			this.Controls.Remove(TbH2);
			this.Controls.Remove(TbCO);
			this.Controls.Remove(TbH2S);
			this.Controls.Remove(TbH2OGas);
			this.Controls.Remove(TbSO2);
			this.Controls.Remove(TbCO2);
			this.Controls.Remove(TbN2);
			this.Controls.Remove(TbO2);
			
			this.Controls.Remove(LblCH4);
			this.Controls.Remove(LblC2H4);
			this.Controls.Remove(LblC2H6);
			this.Controls.Remove(LblC3H6);
			this.Controls.Remove(LblC3H8);
			this.Controls.Remove(LblC4H10);
			this.Controls.Remove(LblC5H12);
			this.Controls.Remove(LblC6H6);
			this.Controls.Remove(LblH2);
			this.Controls.Remove(LblCO);
			this.Controls.Remove(LblH2S);
			this.Controls.Remove(LblH2OGas);
			this.Controls.Remove(LblSO2);
			this.Controls.Remove(LblCO2);
			this.Controls.Remove(LblN2);
			this.Controls.Remove(LblO2);
			this.Controls.Remove(LblGasComp);
		}

		/// <summary>
		/// Sets the position, size and text of a label and puts it on the form. The gas and liquid
		/// layouts call this again on controls that already exist, to move them.
		/// </summary>
		public void AddLabel(Label LblName,Point LblPoint,Size LblSize,string LblText)
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			LblName.Text = LblText;
			this.Controls.Add(LblName);
		}

		
		/// <summary>
		/// Places a text box with a numeric start value. The value is rounded to 4 decimals and
		/// formatted with the current culture, so 0.00 becomes "0".
		/// </summary>
		public void AddTextBox(TextBox TbName,Point TbPoint,Size TbSize,double TbText)
		{
			TbName.Location = TbPoint;
			TbName.Size = TbSize;
			TbName.Text = Math.Round(TbText,4).ToString();
			// Every box except the fuel name gets the key filter, so the name can hold letters.
			if(TbName != TbFuelName)
				TbName.KeyPress
					+= new KeyPressEventHandler(txt_KeyPress);
			TbName.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(TbName);
		}
		public void AddButton(Button BtName,Point BtPoint,Size BtSize,string BtText)		
		{
			BtName.Location = BtPoint;
			BtName.Size = BtSize;
			BtName.Text = BtText;
			BtName.BackColor = Color.White;
			BtName.ForeColor = Color.Black;
			BtName.FlatStyle = FlatStyle.Flat;
			this.Controls.Add(BtName);
		}

		/// <summary>
		/// Adds each string to the list in order. CbSelectedIndex is not used here; the constructor
		/// sets the selection itself.
		/// </summary>
		public void AddComboBox(ComboBox CbName,Point CbPoint,Size CbSize,int CbSelectedIndex, string[] CbText)
		{
			CbName.Location = CbPoint;
			CbName.Size = CbSize;
			for(int i=0; i<CbText.Length; i++)
	            CbName.Items.Add(CbText[i]);
			this.Controls.Add(CbName);
		}

		/// <summary>
		/// A save needs three checks to pass in order: the composition total, then the name, then
		/// the write to the file.
		/// </summary>
		public void BtSave_Click(Object obj, EventArgs e)
		{
			double sum;
			// Only the fields of the selected fuel type are summed. double.Parse throws on an
			// empty box or on text it cannot read, and such a box counts as a total of 0, which
			// the check below refuses.
			try
			{
				if(CbFuelType.Text.ToUpper().Trim() != "GAS")
					sum = double.Parse(TbC.Text)+ double.Parse(TbH.Text) + double.Parse(TbN.Text) + double.Parse(TbO.Text) + double.Parse(TbS.Text) + double.Parse(TbH2O.Text) + double.Parse(TbAsh.Text);
				else
					sum= double.Parse(TbCH4.Text) + double.Parse(TbC2H4.Text) + double.Parse(TbC2H6.Text) + double.Parse(TbC3H6.Text) + double.Parse(TbC3H8.Text) + double.Parse(TbC4H10.Text) + double.Parse(TbC5H12.Text) + double.Parse(TbC6H6.Text) + double.Parse(TbH2.Text) + double.Parse(TbCO.Text) + double.Parse(TbH2S.Text) + double.Parse(TbH2OGas.Text) + double.Parse(TbSO2.Text) + double.Parse(TbCO2.Text) + double.Parse(TbN2.Text) + double.Parse(TbO2.Text);
			}
			catch(FormatException)
			{
				sum = 0;
			}

			// The total may differ from 100 by at most 0.1. For example, C 85 + H 12 + S 3 = 100
			// passes, while 85 + 12 + 2.85 = 99.85 is refused.
			if(sum>100.1 || sum<99.9)
				MessageBox.Show("Total Fuel Composition should be 100. Pl. check Fuel data", "Fuel Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if(TbFuelName.Text.Trim()=="" || TbFuelName.Text.Trim()=="0")
				MessageBox.Show("Enter Fuel Name and Fuel Type", "Fuel Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if(AddFuel())
				this.Close();
			
		}

		public void BtCancel_Click(Object obj, EventArgs e)
		{
			this.Close();
		}
	

		/// <summary>
		/// Loads the whole XML file and appends one FUEL element under the root. The element holds
		/// the name as text and the type and composition as attributes. It then writes the whole
		/// document back over the same file.
		/// </summary>
		public bool AddFuel()
		{
			XmlDocument document = new XmlDocument();
			string fuelpath = Application.StartupPath + "\\Fuel.xml";

			try
			{
				document.Load(fuelpath);
				XmlElement NewFuel = document.CreateElement("FUEL");
				// Attribute values are the raw box texts, not parsed numbers, so they keep
				// whatever format the user typed, for example "85.0" or "3,5".
				NewFuel.InnerText = TbFuelName.Text;
				NewFuel.SetAttribute("TYPE", CbFuelType.Text);

				// This test is on the trimmed text only, without the upper-casing the other two
				// checks use. The choice between the liquid and gas attribute sets rests on the
				// exact text "GAS".
				if(CbFuelType.Text.Trim() != "GAS")
				{
					NewFuel.SetAttribute("C",TbC.Text);
					NewFuel.SetAttribute("H",TbH.Text);
					NewFuel.SetAttribute("N",TbN.Text);
					NewFuel.SetAttribute("O",TbO.Text);
					NewFuel.SetAttribute("S",TbS.Text);
					NewFuel.SetAttribute("H2O",TbH2O.Text);
					NewFuel.SetAttribute("ASH",TbAsh.Text);
					NewFuel.SetAttribute("GCV",TbGCV.Text);
				}
				else
				{
					NewFuel.SetAttribute("CH4",TbCH4.Text);
					NewFuel.SetAttribute("C2H4",TbC2H4.Text);
					NewFuel.SetAttribute("C2H6",TbC2H6.Text);
					NewFuel.SetAttribute("C3H6",TbC3H6.Text);
					NewFuel.SetAttribute("C3H8",TbC3H8.Text);
					NewFuel.SetAttribute("C4H10",TbC4H10.Text);
					NewFuel.SetAttribute("C5H12",TbC5H12.Text);
					NewFuel.SetAttribute("C6H6",TbC6H6.Text);
					NewFuel.SetAttribute("H2",TbH2.Text);
					NewFuel.SetAttribute("CO",TbCO.Text);
					NewFuel.SetAttribute("H2S",TbH2S.Text);
					NewFuel.SetAttribute("H2OGas",TbH2OGas.Text);
					NewFuel.SetAttribute("SO2",TbSO2.Text);
					NewFuel.SetAttribute("CO2",TbCO2.Text);
					NewFuel.SetAttribute("N2",TbN2.Text);
					NewFuel.SetAttribute("O2",TbO2.Text);
					NewFuel.SetAttribute("GCV",TbGCV.Text);
				}
				// Throws if the loaded file has no root element; the catch below reports it like
				// any other load failure.
				document.DocumentElement.AppendChild(NewFuel);	
				// A null encoding makes XmlTextWriter write UTF-8. The indented formatting
				// rewrites the file with a new layout, not only the added element.
				XmlTextWriter xmlWriter = new XmlTextWriter(fuelpath,null);
				xmlWriter.Formatting = Formatting.Indented;
				document.WriteContentTo(xmlWriter);
				xmlWriter.Close();
				return true;
			}
			// A malformed, missing, locked or read-only file is reported, and the dialog stays
			// open with the entered fuel.
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "Error Loading Fuel.Xml. Check PRINOTRA directory.",MessageBoxButtons.OK, MessageBoxIcon.Error);   
				return false;
			}
		}


		/// <summary>
		/// Accepts digits, the separators '.', ',', ':' and ';', and backspace (code 8). Every
		/// other character, including minus and letters, is refused.
		/// </summary>
		private static bool CheckForNumeric(char ch)
		{
			switch(((int) ch)) 
			{
				case '0' :
				case '1' :
				case '2' :
				case '3' :
				case '4' :
				case '5' :
				case '6' :
				case '7' :
				case '8' :
				case '9' :
				case '.' :
				case ',' :
				case ':' :
				case ';' :
				case (char) 8 :
					return true ;
				default:
					return false ;
			}
		}
		/// <summary>
		/// Setting Handled stops the rejected character from reaching the text box. Characters that
		/// get past this filter can still fail double.Parse when the user saves.
		/// </summary>
		private void txt_KeyPress(object sender,KeyPressEventArgs e)
		{
			if (!CheckForNumeric(e.KeyChar)) e.Handled = true ;
		}
		/// <summary>
		/// Because KeyPreview is on, this runs for key presses in any control. It writes each
		/// character code to the console before checking for Escape, code 27.
		/// </summary>
		protected override void OnKeyPress (KeyPressEventArgs e)
		{
			int i = (int) e.KeyChar;
			Console.WriteLine("i="+i);
			if(i==27)
				this.Close();
		}
	}
}
