/*
 * Shows a fixed-size registration dialog that asks for an authorization code and checks it against
 * a stored string. The constructor lays out labels, a text box and buttons at positions computed
 * from a few layout fields. A matching code writes a small XML file next to the executable, then
 * hands a mailto link to the shell and closes the form. Exit ends the whole application, and
 * OnPaint draws a heading and rules over the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Drawing.Drawing2D;
using System.Xml;
namespace PRINOTRA
{
   
	public class Register : Form
	{

		#region Windows Customized Codes
		//########################################
		private System.Windows.Forms.Label LblAlriMex;
		private System.Windows.Forms.Label LblModule;
		private System.Windows.Forms.Label LblVersion;
		private System.Windows.Forms.Label LblRights;
		private System.Windows.Forms.Label LblUnreg;
		private System.Windows.Forms.Label LblEval;
		
		private System.Windows.Forms.Label LblUserName;
		private System.Windows.Forms.Label LblOrganization;
		private System.Windows.Forms.Label LblPassword;
		
		private System.Windows.Forms.TextBox TbUserName;
		private System.Windows.Forms.TextBox TbOrganization;
		private System.Windows.Forms.TextBox TbPassword;

		private System.Windows.Forms.Button BtRegister;
		private System.Windows.Forms.Button BtClose;
		private System.Windows.Forms.Button BtHelp;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// x is the left margin, y the row step and q an offset added to every row; d is the height
		/// of labels and text boxes.
		/// </summary>
		private int x=50, y=25,p=0,q=0,d=20,z=150;

		/// <summary>
		/// The entered code, after trimming, must equal this string exactly, case included.
		/// </summary>
		private string Hi="PATRFER4KSQR#";
		public Register()	
		{
			
			// Added to the code using System.ComponentModel;
			components = new System.ComponentModel.Container();
			// The control box is removed so the dialog can only be left through its own buttons.
			ClientSize = new System.Drawing.Size(300,300);
			StartPosition=FormStartPosition.CenterScreen;
			ControlBox = false;
			Text="Register your software"; //Text to be displayed in title bar.
			// The icon is loaded from the executable's folder, so a missing icon1.ico makes the
			// constructor throw.
			this.Icon = new System.Drawing.Icon(Application.StartupPath+"\\icon1.ico");
			//######################
			LblAlriMex       = new System.Windows.Forms.Label();
			LblModule        = new System.Windows.Forms.Label();
			LblVersion           = new System.Windows.Forms.Label();
			LblRights        = new System.Windows.Forms.Label();
			LblUnreg         = new System.Windows.Forms.Label();
			LblEval          = new System.Windows.Forms.Label();

			LblUserName      = new System.Windows.Forms.Label();
			LblOrganization  = new System.Windows.Forms.Label();
			LblPassword      = new System.Windows.Forms.Label();

			TbUserName       = new System.Windows.Forms.TextBox();
			TbOrganization   = new System.Windows.Forms.TextBox();
			TbPassword       = new System.Windows.Forms.TextBox();

			BtRegister       = new System.Windows.Forms.Button();
			BtClose          = new System.Windows.Forms.Button();
			BtHelp           = new System.Windows.Forms.Button();
			//#####################


			AddLabel(LblModule, new Point(x+10,2*y+q+10), new System.Drawing.Size(200, d),"Water Tube Package Boiler Module");
			AddLabel(LblVersion, new Point(x+55,3*y+q+10), new System.Drawing.Size(90, d),"Version 3.0");
			AddLabel(LblRights, new Point(x+35,4*y+q+10), new System.Drawing.Size(130, d),"All Rights Reserved");

			

			// The code row is row 6: the label sits at (50, 165) and its text box at (160, 165)
			// beside it.
			AddLabel(LblPassword, new System.Drawing.Point(x,6*y+q+15), new System.Drawing.Size(100, d),"Authrization Code");

			AddTextBox(TbPassword, new System.Drawing.Point(x+110, 6*y+q+15), new System.Drawing.Size(100, d),0);
			
			// Buttons share row 10, at y = 250, with Exit placed 105 pixels to the right of
			// Register.
			AddButton(BtRegister, new Point(x+15,10*y+q), new System.Drawing.Size(100, 22),"Register Now"); 
			AddButton(BtClose,    new Point(x+120,10*y+q), new System.Drawing.Size(60, 22),"Exit"); 
			
			BtRegister.Click+=new EventHandler(BtRegister_Click);
			BtClose.Click+=new EventHandler(BtClose_Click);
			BtHelp.Click+=new EventHandler(BtHelp_Click);
		}

		public void BtRegister_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Label LblAny= new System.Windows.Forms.Label(); 

			// Whitespace-only input counts as empty, so it gets the "enter a code" message rather
			// than the mismatch message.
			if(TbPassword.Text.Trim()== "")	
			{
				MessageBox.Show("Pl. enter Authorization code for Registering with AlriMex", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
				TbPassword.Focus(); 
			}
			else
			{
				if(TbPassword.Text.Trim()!= Hi)
				{
                    
					MessageBox.Show("Authorization code Error! Please enter again", "Authorization Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					TbPassword.Focus(); 

				}
				else
				{
				
				// Details are saved before the mail link is opened; a failure while writing is
				// only reported and does not stop registration.
				SaveRegistrationDetails(); 

				//Launch the default mail client
				String strDisplayName = "mailto:info@AlriMex.example"			
						                 + "?subject=" + "WTPB-V3.0-Registration:Name=Example Heat Works Co, Ruritania";
				Console.WriteLine(strDisplayName);
				// A mailto URL passed to Help.ShowHelp goes to the shell, which opens the default
				// mail client; the throwaway label only serves as the required parent control.
				Help.ShowHelp(LblAny, strDisplayName, HelpNavigator.TableOfContents);
				// Close ends only this dialog, unlike Exit, which ends the application.
				Close();
				}
			}
		}

		public void BtClose_Click(object sender, EventArgs e)
		{

			// Application.Exit closes every open form, not just this dialog.
			Application.Exit(); 
		}
			
		public void BtHelp_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Label LblAny= new System.Windows.Forms.Label(); //To call help system, it requires a control to be passed as a parameter 
			// The help file is looked up in the executable's folder and opened at its table of
			// contents.
			string filename=Application.StartupPath+"\\HelpWTPB.chm"; 
			System.Console.WriteLine("filename=" + filename); 
			Help.ShowHelp(LblAny, filename, HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// Each helper sets position, size and style, then adds the control to the form; a control
		/// not passed to one of them is never shown.
		/// </summary>
		public void AddLabel(System.Windows.Forms.Label LblName, System.Drawing.Point LblPoint, System.Drawing.Size LblSize,string LblText)
		{
			LblName.Location = LblPoint;
			LblName.Size =  LblSize;
			LblName.Text=LblText; 
			LblName.FlatStyle=FlatStyle.Popup;
			Controls.Add(LblName); 
		}

		public void AddButton(System.Windows.Forms.Button BtName, System.Drawing.Point BtPoint, System.Drawing.Size BtSize,string BtText)
		{
			BtName.Location = BtPoint;
			BtName.Size =  BtSize;
			BtName.Text=BtText; 
			BtName.BackColor = System.Drawing.Color.White;
			BtName.ForeColor = System.Drawing.Color.Black;
			BtName.FlatStyle=FlatStyle.Flat;
			Controls.Add(BtName); 
		}	

		public void AddTextBox(System.Windows.Forms.TextBox TbName, System.Drawing.Point TbPoint, System.Drawing.Size TbSize,double TbText)
		{
			TbName.Location = TbPoint;
			TbName.Size =  TbSize;
			TbName.ForeColor = System.Drawing.Color.DarkBlue;
			TbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Controls.Add(TbName); 
            
		}

		
		/// <summary>
		/// Writes the file Registration.xml in the executable's folder, with a REGISTRATION root
		/// holding NAME and ORGANIZATION taken from the two text boxes; an existing file is
		/// overwritten.
		/// </summary>
		public void SaveRegistrationDetails()
		{

			string filename=System.Windows.Forms.Application.StartupPath+"\\Registration.xml";
			// The writer is created before the try, so a failure creating the file leaves this
			// method instead of reaching the message boxes below.
			XmlTextWriter xmlTW = new XmlTextWriter(filename, null);
			try
			{
				xmlTW.Formatting = Formatting.Indented;
				xmlTW.WriteStartDocument();

				xmlTW.WriteStartElement("REGISTRATION"); //REGISTRATION is the root tag
				xmlTW.WriteElementString("NAME",TbUserName.Text);
				xmlTW.WriteElementString("ORGANIZATION",TbOrganization.Text);

				xmlTW.WriteEndElement();
				xmlTW.WriteEndDocument();
				xmlTW.Flush();
				xmlTW.Close();
			}
			catch (DirectoryNotFoundException DirNFEx)
			{
				MessageBox.Show(DirNFEx.Message, "Directory not Found. Check for \\WTPB directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Close runs here even after an error, so the file handle is released in every
				// case that reaches the try.
				xmlTW.Close();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The pen and font are created on every paint and disposed below; the stock brush is
			// shared and so is not disposed.
			Pen bluePen = new Pen(Color.DarkBlue, 1);
			bluePen.DashStyle = DashStyle.Solid;
			g.DrawLine(bluePen, 0,   5,  500,5);
			g.DrawLine(bluePen, 20,390, 450,390);
			Brush aBrush = Brushes.DarkBlue;
			Font drawFont = new Font("Times New Roman", 14, FontStyle.Regular);
			g.DrawString("AlriMex", drawFont, aBrush, new Point(100,25));
			bluePen.Dispose();
			drawFont.Dispose();
			// The base call comes last so Paint event handlers run after this custom drawing.
			base.OnPaint (e);
		}
		#endregion
	}
}
