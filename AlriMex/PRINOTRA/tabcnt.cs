using System.Windows.Forms;

namespace PRINOTRA
{
	public partial class tabcnt : System.Windows.Forms.Form
	{
	private PRINOTRA.OutputForm outFrm;
	private TabPage tabPage;
	/// <summary>
	/// Adds a tab page and group box to outFrm, not this form.
	/// </summary>
	public tabcnt(PRINOTRA.OutputForm outFrm)
	{
	this.outFrm = outFrm;

	tabPage = new TabPage();
	tabPage.Text = "tabtest";

	//place outputs here
	outFrm.Tabctrl.Controls.Add(tabPage); 
	GroupBox groupBox = new GroupBox();
	groupBox.Text = "Tab1";
	this.outFrm.TabEcon.Controls.Add(groupBox);
	}
	}
}
