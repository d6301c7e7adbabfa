/*
 * Declares the single Label field held by the partial waitmsg form.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PRINOTRA
{
	public partial class waitmsg : Form
	{
		private Label Lblmsg;
	}

	
}
