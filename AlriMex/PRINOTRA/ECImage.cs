using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
namespace PRINOTRA
{
	/// <summary>
	/// Shows the economiser picture.
	/// </summary>
	public class ECImage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtOK;//Button
		private System.ComponentModel.IContainer components = null;
		private Image ecImage;//the picture shown
		int x=50;
		int y=25;
		int p=0;
		int q=0;
		int d=20;
        int z=150;
		/// <summary>
		/// Builds the window and reads the picture
		/// </summary>
		public ECImage()
		{
			components = new System.ComponentModel.Container();
			this.ClientSize = new System.Drawing.Size(325, 375);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;	
			// No title-bar close box, so the Close button is how the window is dismissed.
			this.ControlBox = false;
			this.Text = "Economiser";
			// Read from the install folder at construction; if icon1.ico is missing this throws
			// and the window is never created.
			this.Icon=new System.Drawing.Icon(Application.StartupPath+"\\icon1.ico");
			this.Font=new System.Drawing.Font("Arial", 6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			//------------------------button----------------start
			BtOK = new System.Windows.Forms.Button();
			AddButton(BtOK,new System.Drawing.Point(260,340),new System.Drawing.Size(50,22),"&Close");
			BtOK.Click += new System.EventHandler(this.BtOK_Click);
			//------------------------button----------------end
			GetECImage();
		}
		/// <summary>
		/// Reads the picture from the EC resources
		/// </summary>
		private void GetECImage()
		{
			// Resource base name and key are both "EC".
			ResourceManager rm = new ResourceManager("EC", Assembly.GetExecutingAssembly());
			ecImage=(Image)rm.GetObject("EC");
		}
		/// <summary>
		/// Closes the window when the button is clicked
		/// </summary>
		public void BtOK_Click(object sender,System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Add Button
		/// </summary>
		public void AddButton(System.Windows.Forms.Button BtName,System.Drawing.Point BtPoint,System.Drawing.Size BtSize,string BtText)
		{
			BtName.Location=BtPoint;
			BtName.Size=BtSize;
			BtName.Text=BtText;
			BtName.BackColor=System.Drawing.Color.White;
			BtName.ForeColor=System.Drawing.Color.Black;
			BtName.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.Controls.Add(BtName);
		}
		/// <summary>
		/// Draws the picture over the client area
		/// </summary>
		/// <param name="e">PaintEventArgs e.</param>
		protected override void OnPaint(PaintEventArgs e)
		{			
			Graphics g=e.Graphics;			
			// Scales the picture to exactly the 325x375 client size set in the constructor, so
			// change both together; it is drawn before base.OnPaint so Paint handlers draw over
			// it.
			g.DrawImage(ecImage,0,0,325,375);
			base.OnPaint(e);
		}      
	}
}
