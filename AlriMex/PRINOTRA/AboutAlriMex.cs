/*
 * Shows an about dialog whose labels and buttons are placed in code at absolute coordinates, over
 * a resource image painted across the fixed client area. The constructor first checks for a
 * registration file beside the executable, which sets the Registered flag. It then picks one of
 * two label sets from that flag and DrateRix.Mode.Demo, adds the shared OK and Help buttons, and
 * loads the image. The button handlers close the form or open help content, and OnPaint depends on
 * the image loaded at the end of construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

using System.IO;
using System.Resources;
using System.Reflection;

namespace PRINOTRA
{
	/// <summary>
	/// About box whose content depends on Registration.xml beside the executable and on
	/// DrateRix.Mode.Demo; the splash image fills the whole 582x322 client area.
	/// </summary>
	public class AboutAlriMex : Form 
	{
		private Label LblAlriMex;
		private Label LblModule;
		private Label LblVersion;
		private Label LblRights;
		private Label LblUnreg;
		private Label LblEval;
		private Label LblLicense;
		private Label LblUserName;
		private Label LblOrganization;
		private Label LblLicensedTo;
		private Label LblLicenseType;
		private Button BtRegister;
		private Button BtOK;
		private Button BtHelp;
		private IContainer components;
		private string UserName;
		private string Organization;

		private Image aboutimg;

		/// <summary>
		/// Layout origin for the labels and the button row: with x=35, y=25 and q=0 the Licensed To
		/// label sits at (35, 23), and every button shares the row at 11*25 = 275.
		/// </summary>
		private int x = 35;
		private int y = 25;
		private int p = 0;
		private int q = 0;
		private int d = 20;
		private int z = 150;

        /// <summary>
        /// Set only from whether Registration.xml exists; the file's contents never change it.
        /// </summary>
        private bool Registered = true;

		public AboutAlriMex()
		{
            components = new System.ComponentModel.Container();
			this.ClientSize = new System.Drawing.Size(582,322);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ControlBox = false;
			this.Text = "About AlriMex";
			this.Icon = new Icon(Application.StartupPath+"\\icon1.ico");
			this.Font = new Font("Arial",7.0F);
			this.BackColor = Color.White;

            this.LblAlriMex = new Label();
		    this.LblModule = new Label();
		    this.LblVersion = new Label();
		    this.LblRights = new Label();
            this.LblUnreg = new Label();
		    this.LblEval = new Label();
		    this.LblLicense = new Label();
		    this.LblUserName = new Label();
		    this.LblOrganization = new Label();
		    this.LblLicensedTo = new Label();
		    this.LblLicenseType = new Label();

            this.BtRegister = new Button();
            this.BtOK = new Button();
            this.BtHelp = new Button();

			
			// Must come before the branch below, which reads Registered as set here.
			this.CheckRegistration();
			

            AddLabel(LblLicensedTo,new Point(x,y+q+18-20),new Size(65,11),"Licensed To:");

            // Demo mode forces the unregistered labels and the Register Now button even when the
            // registration file is present.
            if ((Registered == false) || DrateRix.Mode.Demo)
			{
                AddLabel(LblUnreg,new Point(x+70,y+q+18-20),new Size(120,11),"Unregistered Copy");
				AddLabel(LblEval,new Point(x+70,2*y+q+5-20),new Size(120,11),"For Evaluation");
                LblUnreg.ForeColor = Color.Red;
				LblEval.ForeColor = Color.Red;

                // Lands at x 135, on the same row as OK at x 15 and Help at x 75.
                AddButton(BtRegister,new Point(x+100,11*y+q),new Size(80,22),"Register Now");
							
			}
            else
            {
                AddLabel(LblUserName,new Point(x+70,y+q+18-30),new Size(200,11),"Evaluation Version");
                AddLabel(LblUnreg,new Point(x+70,2*y+q+5-30),new Size(200,11),"");
                AddLabel(LblLicenseType,new Point(x+70,3*y+q+5-43),new Size(200,11),"Single User License");

            }
						

            AddButton(BtOK,new Point(x-20,11*y+q),new Size(50,22),"OK");
			AddButton(BtHelp,new Point(x+40,11*y+q),new Size(50,22),"Help");
			
            this.BtRegister.Click += new System.EventHandler(this.BtRegister_Click);
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
			this.BtHelp.Click += new System.EventHandler(this.BtHelp_Click);

			this.GetAboutImage();
		}

		private void GetAboutImage()
		{
			// Looks up the SplashImage resource set in this assembly; if it has no si entry,
			// GetObject returns null and aboutimg stays null.
			ResourceManager rm = new ResourceManager("SplashImage",Assembly.GetExecutingAssembly());
            this.aboutimg = (Image)rm.GetObject("si");
		}
		
		public void BtRegister_Click(object sender,EventArgs e)
		{
			
			Label tmpLabel = new Label();

            string strUrl = "http://www.cadvendor.example/order.html";
            System.Console.WriteLine(strUrl);
            // The throwaway Label serves as the parent control that ShowHelp requires.
            System.Windows.Forms.Help.ShowHelp(tmpLabel,strUrl,System.Windows.Forms.HelpNavigator.TableOfContents);
			

		}

		public void BtOK_Click(object sender,EventArgs e)
		{
			this.Close();
		}

		public void BtHelp_Click(object sender,EventArgs e)
		{
			Label tmpLabel = new Label();
			string helpfilename = Application.StartupPath + "\\HelpWTPB.chm";
			System.Console.WriteLine("filename="+helpfilename);
            System.Windows.Forms.Help.ShowHelp(tmpLabel,helpfilename,System.Windows.Forms.HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// Applies the position, size, text and white popup style shared by every label, then adds
		/// it to the form; the caller must create the label first.
		/// </summary>
		public void AddLabel(Label LblName,Point LblPoint,Size LblSize,String LblText)
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			LblName.Text = LblText;
			LblName.BackColor = Color.White;
			LblName.FlatStyle = FlatStyle.Popup;

			this.Controls.Add(LblName);

		}

		public void AddButton(Button BtName,Point BtPoint,Size BtSize,String BtText)
		{
			BtName.Location = BtPoint;
			BtName.Size = BtSize;
			BtName.Text = BtText;
			BtName.BackColor = Color.White;
			BtName.ForeColor = Color.Black;
			BtName.FlatStyle = FlatStyle.Flat;

			this.Controls.Add(BtName);
		}

		private void CheckRegistration()
		{			
			string filename = Application.StartupPath + "\\Registration.xml";
			if(!System.IO.File.Exists(filename))
			{
                Registered = false;
			}
			else
			{
                Registered = true;
				// The resolver is cleared before reading so external references in the file are
				// not fetched; malformed XML throws out of the constructor.
				XmlTextReader reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				while(reader.Read()) 
				{
					// ReadElementString consumes the whole element, so the loop resumes after it;
					// if NAME or ORGANIZATION repeats, the last value wins.
					switch (reader.Name) 
					{
						case "NAME": 
							UserName = reader.ReadElementString();
                            System.Console.WriteLine("Name=" + UserName);
							break;
						case "ORGANIZATION": 
							Organization = reader.ReadElementString();
                            System.Console.WriteLine("ORGANIZATION=" + Organization);
							break;		
					}
				}
				reader.Close();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
				// Stretches the image to the 582x322 client size set in the constructor; aboutimg
				// must already be loaded, which the constructor's last step ensures.
				g.DrawImage(aboutimg,0,0,582,322);

			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
