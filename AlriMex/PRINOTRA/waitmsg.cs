/*
 * Builds a small, screen-centered message window that shows a fixed "Pl wait" label.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PRINOTRA{
	public partial class waitmsg: Form{
		public waitmsg()  {
			ClientSize = new Size(320, 345);
			StartPosition =FormStartPosition.CenterScreen ;
			AutoScroll = true;
			// The icon path is resolved against the current working directory, so the constructor
			// throws if the file is absent.
			Icon = new Icon("icon1.ico");
			Text="Message";
			Lblmsg=new Label();
			Lblmsg.Location= new  Point(20,20);
			Lblmsg.Size = new Size(100,30);
			Lblmsg.Text="Pl wait";
			Controls.Add(Lblmsg);
		}
	}
}
