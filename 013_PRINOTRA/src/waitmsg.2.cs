using System.Windows.Forms;
using System.Drawing;

namespace PRINOTRA
{
	public class waitmsg : Form
	{
		private Label Lblmsg;
		public waitmsg()
		{
		

			ClientSize = new Size(320, 345);
			StartPosition=FormStartPosition.CenterScreen;
			AutoScroll = true;
			// Loaded from the executable's folder, so a missing icon1.ico makes this constructor
			// throw.
			Icon = new Icon(System.Windows.Forms.Application.StartupPath + "\\icon1.ico");
			Text = "Message";
			Lblmsg=new Label();
			Lblmsg.Location=new Point (20,20);
			Lblmsg.Size = new Size(100,30);
			Lblmsg.Text="Pl wait";
			Controls.Add(Lblmsg);
		}
	}

	
}
