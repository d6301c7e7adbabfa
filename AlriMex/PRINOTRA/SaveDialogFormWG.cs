/*
 * Builds a fixed-size dialog in code with one file name box and an OK button. OK carries
 * DialogResult.OK, so a modal showing closes with that result, and AcceptButton lets Enter press
 * it. The typed name stays readable afterwards in the public TbFileName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRINOTRA
{
	/// <summary>
	/// Asks for the name under which OutputFormWG.SaveFile saves the project and its report.
	/// </summary>
	public class SaveDialogFormWG : Form
	{
		public TextBox TbFileName;
		private Label LblFileName;
		private Button BtOK;

		public SaveDialogFormWG()
		{
			ClientSize = new Size(280, 90);
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "Save Project";
			Icon = new Icon(Application.StartupPath + "\\icon1.ico");

			LblFileName = new Label();
			LblFileName.Location = new Point(15, 20);
			LblFileName.Size = new Size(70, 20);
			LblFileName.Text = "File Name";
			Controls.Add(LblFileName);

			TbFileName = new TextBox();
			TbFileName.Location = new Point(90, 18);
			TbFileName.Size = new Size(170, 20);
			TbFileName.BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(TbFileName);

			BtOK = new Button();
			BtOK.Location = new Point(110, 55);
			BtOK.Size = new Size(60, 22);
			BtOK.Text = "OK";
			BtOK.BackColor = Color.White;
			BtOK.FlatStyle = FlatStyle.Flat;
			BtOK.DialogResult = DialogResult.OK;
			Controls.Add(BtOK);
			AcceptButton = BtOK;
		}
	}
}
