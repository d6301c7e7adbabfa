/*
 * A borderless, centered splash window draws an embedded image, and a three-second timer then
 * checks for a registration file, opens the project chooser and hides the splash. Without that
 * file a registration dialog is shown modally. Otherwise a tip dialog is shown when its file
 * exists and the config does not set the tip element to DISABLE.
 */
namespace PRINOTRA {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using System.Reflection;

    public class SplashImg : System.Windows.Forms.Form
    {
		Image	splash;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer ImgTimer;
		/// <summary>
		/// Starts true and only CheckRegistration clears it, so it must run before being read.
		/// </summary>
		public bool Registered = true;
		
		public SplashImg()
		{
			InitializeComponent();
		}

		public void InitializeComponent()
		{
			ResourceManager	rm;
			rm = new ResourceManager("SplashImage",System.Reflection.Assembly.GetExecutingAssembly());
			splash = (Image) rm.GetObject("si");

			this.FormBorderStyle = FormBorderStyle.None;

			components = new System.ComponentModel.Container();
			this.ControlBox = false;
			this.BackColor = Color.Black;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Size = new System.Drawing.Size(582,322);
			ImgTimer = new Timer();
			ImgTimer.Tick += new EventHandler(OnTimer);
			ImgTimer.Interval = 3000;
			ImgTimer.Enabled = true;
		}

		public void OnTimer(Object obj,EventArgs e)
		{
			// Stopped first so the tick runs once; the modal dialogs below keep pumping messages,
			// and further ticks would otherwise re-enter.
			ImgTimer.Enabled = false;
			CheckRegistration();
			ChoosePrjFrm	f = new ChoosePrjFrm();
			f.Show();
			this.Hide();
			if(!Registered)
			{
				Register r = new Register();
				r.ShowDialog();
			}
			else
			{	
				if(System.IO.File.Exists(Application.StartupPath + "\\Tipoftheday.xml") && GetTipOfTheDayStatus())
				{
					ZenriTia.TipOfTheDay tipDlg = new ZenriTia.TipOfTheDay();
					tipDlg.ShowDialog();
				}
			}	
		}
		
		bool GetTipOfTheDayStatus()
		{
			string status = "ENABLE";
			string configFilePath = Application.StartupPath + "\\Config.xml";
			if(System.IO.File.Exists(configFilePath))
			{
				System.Xml.XmlTextReader r =new System.Xml.XmlTextReader(configFilePath);
				r.XmlResolver = null;
				try
				{
					// The last TIPOFTHEDAY element read wins; any value other than DISABLE leaves
					// tips enabled.
					while(r.Read())
						switch (r.Name)
					{
						case "TIPOFTHEDAY":
							status = r.ReadElementString();
							System.Console.WriteLine("status=" + status);
							break;
					}
				}
				catch(System.Xml.XmlException)
				{
					// A malformed file keeps what was read before the fault, as Config does.
				}
				finally
				{
					r.Close();
				}
			}
			if(status == "DISABLE")
				return false;
			return true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// draw the background
			g.DrawImage(splash, 0,0,582,322);				
			base.OnPaint(e); 
		}

		void CheckRegistration()
		{
			string	fileName = Application.StartupPath + "\\Registration.xml";
			if(!System.IO.File.Exists(fileName))
				Registered = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    }
}
