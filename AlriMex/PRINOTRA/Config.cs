/*
 * A settings dialog that lets the user pick one of three unit systems and switch the tip of the
 * day on or off, storing both in Config.xml beside the executable. The constructor builds the
 * controls, then GetConfigDetails reads the file and sets the radio buttons and check box from it.
 * Save turns the checked button into StrUnits and UnitsIndex, writes the file through
 * SaveConfiguration and closes; Cancel only closes. UnitsIndex is set on load and on Save, while
 * StrUnits and StrTipOfTheDayStatus are set only by Save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
namespace PRINOTRA
{
	/// <summary>
	/// This dialog is for the Configuration utility
	/// </summary>
	public class Config:Form
	{
		private RadioButton RbtMKS;
		private RadioButton RbtSI;
		private RadioButton RbtFPS;
		public GroupBox GbUnits;
		private Button BtSave, BtCancel;
		public string StrUnits; // Save into a File to store for each session.
		public string StrTipOfTheDayStatus; // Enable or Disable the Tip of the Day for each session.
		/// <summary>
		/// 0 for MKS, 1 for SI, 2 for FPS, the same order as the buttons from top to bottom.
		/// </summary>
		public int UnitsIndex;
		private CheckBox ChkTipOfTheDay;
		/// <summary>
		/// y is both the row step and the base: the radio buttons sit at 25, 50 and 75 inside the
		/// group box.
		/// </summary>
		private int x,y,d; // Variables used for Positioning Radio Buttons.
		private System.ComponentModel.IContainer components;
		
		public Config()
		{	components = new System.ComponentModel.Container();
			x=50;y=25;d=20;
			ClientSize = new System.Drawing.Size(250,220);
			StartPosition= FormStartPosition.CenterScreen;
			Text = "Configuration";
			Icon = new Icon(Application.StartupPath + @"\icon1.ico");
			RbtMKS = new RadioButton();
			GbUnits = new GroupBox();
			RbtSI = new RadioButton();
			RbtFPS = new RadioButton();
			BtSave = new Button();
			BtCancel = new Button();
			ChkTipOfTheDay = new CheckBox();
			
			// Locations are relative to GbUnits, since AddRadioButton adds the buttons to the
			// group box and not to the form.
			AddRadioButton(RbtMKS,new Point(x,y),new Size(50,d),"MKS");
			AddRadioButton(RbtSI,new Point(x,2*y),new Size(50,d),"SI");
			AddRadioButton(RbtFPS,new Point(x,3*y),new Size(50,d),"FPS");
			RbtMKS.Checked=true; // By default MKS will be checked.
			GbUnits.Location=new Point(x,y);
			GbUnits.Size = new System.Drawing.Size(150,100);
			GbUnits.TabIndex=1;
			GbUnits.TabStop=false;
			GbUnits.Text="&Choose Default Units";
			Controls.Add(GbUnits);
			
			// 6*25-15 gives 135, just below the group box, which ends at 25+100=125.
			AddCheckBox(ChkTipOfTheDay,new Point(x+20,6*y-15),new Size(120,d),"Tip of the Day");
			
			AddButton(BtSave,new Point(x+20,7*y),new Size(50,30),"Save");
			AddButton(BtCancel,new Point(x+80,7*y),new Size(60,30),"Cancel");
			// This must follow the control setup, because it sets Checked on the radio buttons and
			// check box and replaces the MKS default.
			GetConfigDetails(); // Read the configuration Data.
			BtSave.Click += new EventHandler(BtSave_Click);
			BtCancel.Click += new EventHandler(BtCancel_Click);
		}
		public void BtCancel_Click(object sender,EventArgs e)
		{	Close(); // Close the Config. window if Cancel Button is clicked.
		}
		
		public void BtSave_Click(object sender,EventArgs e)
		{	if(RbtSI.Checked)
			{	StrUnits="SI";
				UnitsIndex=1;
			}
			else if(RbtFPS.Checked)
			{	StrUnits="FPS";
				UnitsIndex=2;
			}
			else
			{	StrUnits="MKS";
			 	UnitsIndex=0;
			}
			if(ChkTipOfTheDay.Checked)
				StrTipOfTheDayStatus="ENABLE";
			else
				StrTipOfTheDayStatus="DISABLE";
			Console.WriteLine(ChkTipOfTheDay.Checked);
			SaveConfiguration();
			// The added "D" turns ENABLE and DISABLE into ENABLED and DISABLED.
			MessageBox.Show("Default Units are reset to "+StrUnits+"\nTip of the Day is "+StrTipOfTheDayStatus+"D","Configuration");
			Close();
		}
		/// <summary>
		/// Putting all three buttons in one container makes them exclusive, so checking one
		/// unchecks the others.
		/// </summary>
		public void AddRadioButton(RadioButton RbtName, Point RbtPoint,Size RbtSize,string RbtText)
		{	RbtName.Location=RbtPoint;
			RbtName.Size = RbtSize;
			RbtName.Text=RbtText;
			RbtName.FlatStyle=FlatStyle.Flat;
			GbUnits.Controls.Add(RbtName);
		}
		public void AddButton(Button BtName, Point BtPoint,Size BtSize,string BtText)
		{	BtName.Location=BtPoint;
			BtName.Size = BtSize;
			BtName.Text=BtText;
			BtName.BackColor=System.Drawing.Color.White;
			BtName.ForeColor=System.Drawing.Color.Black;
			BtName.FlatStyle=FlatStyle.Flat;
			Controls.Add(BtName);
		}
		public void AddCheckBox(CheckBox ChkName, Point ChkPoint,Size ChkSize,string ChkText)
		{	ChkName.Location=ChkPoint;
			ChkName.Size = ChkSize;
			ChkName.Text=ChkText;
			ChkName.ForeColor=System.Drawing.Color.Black;
			ChkName.FlatStyle=FlatStyle.Flat;
			Controls.Add(ChkName);
		}
		/// <summary>
		/// Overwrites Config.xml with a CONFIG-PRINOTRA root holding DEFAULTUNITS and TIPOFTHEDAY.
		/// Errors are shown in a message box and swallowed, so BtSave_Click still closes the
		/// dialog.
		/// </summary>
		public void SaveConfiguration()
		{	string StrConfigPath = Application.StartupPath+@"\Config.xml";
			XmlTextWriter xmlTxtWriteToFile = null;
			try
			{	xmlTxtWriteToFile = new XmlTextWriter(StrConfigPath,null);
				xmlTxtWriteToFile.Formatting=Formatting.Indented; // Allow me to add white spaces for formatting properly.
				xmlTxtWriteToFile.WriteStartDocument();
				xmlTxtWriteToFile.WriteStartElement("CONFIG-PRINOTRA");
				xmlTxtWriteToFile.WriteElementString("DEFAULTUNITS",StrUnits);
				xmlTxtWriteToFile.WriteElementString("TIPOFTHEDAY",StrTipOfTheDayStatus);
				xmlTxtWriteToFile.WriteEndElement();
				xmlTxtWriteToFile.WriteEndDocument();
				xmlTxtWriteToFile.Flush();
				xmlTxtWriteToFile.Close();
			  }
			catch(System.IO.DirectoryNotFoundException ex)
			{	MessageBox.Show(ex.Message, "Directory not Found. Check for \\PRINOTRA",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{	MessageBox.Show(ex.Message, "Error opening file",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{	if(xmlTxtWriteToFile != null)
					xmlTxtWriteToFile.Close();
			}
		}
		/// <summary>
		/// Without the file, units stay MKS and status stays ENABLE. Any element with a matching
		/// name at any depth is read, and the last one wins.
		/// </summary>
		private void GetConfigDetails()
		{	string units="MKS";string status="ENABLE";
			string strFileName = Application.StartupPath+@"\Config.xml";
			if(System.IO.File.Exists(strFileName))
			{	XmlTextReader xmlTxtReader = new XmlTextReader(strFileName);
				// With no resolver, references to external DTDs or entities in the file are not
				// fetched.
				xmlTxtReader.XmlResolver = null;
				try
				{	while(xmlTxtReader.Read())
					{	switch(xmlTxtReader.Name)
						{	case "DEFAULTUNITS":
								units=xmlTxtReader.ReadElementString();
								Console.WriteLine("StrUnits="+units);
								break;
							case "TIPOFTHEDAY":
								status=xmlTxtReader.ReadElementString();
								Console.WriteLine("status="+status);
								break;
						}
					}
				}
				catch(XmlException)
				{	// A malformed file keeps the values read before the fault; Save writes it anew.
				}
				finally
				{	xmlTxtReader.Close();
				}
			}
			// Matching is exact and case-sensitive, so a value such as "fps" or an empty one falls
			// back to MKS.
			if(units=="SI")
				RbtSI.Checked=true;
			else if(units=="FPS")
				RbtFPS.Checked=true;
			else
				RbtMKS.Checked=true;
			UnitsIndex = RbtSI.Checked ? 1 : RbtFPS.Checked ? 2 : 0; // Cancel keeps the saved units.
			// Only the exact value DISABLE clears the box; any other value, such as "disabled",
			// leaves the tip enabled.
			if(status =="DISABLE")
				ChkTipOfTheDay.Checked=false;
			else 
				ChkTipOfTheDay.Checked=true;
		}
	}
}
