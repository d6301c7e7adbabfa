using System.Windows.Forms;

namespace PRINOTRA
{
	public partial class tabcnt : System.Windows.Forms.Form
	{
	private PRINOTRA.OutputForm out1;
	private TabPage tbp1;
	/// <summary>
	/// Adds a tab page and group box to out1, not this form.
	/// </summary>
	public tabcnt(PRINOTRA.OutputForm out1)
	{
	this.out1 = out1;

	tbp1 = new TabPage();
	tbp1.Text = "tabtest";

	//place outputs here
	out1.Tabctrl.Controls.Add(tbp1); 
	GroupBox g1 = new GroupBox();
	g1.Text = "Tab1";
	this.out1.TabEcon.Controls.Add(g1);
	}
	}
}
