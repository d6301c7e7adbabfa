using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PRINOTRA
{
	public class ChoosePrjFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Base offsets for placing the buttons inside the group box.
		/// </summary>
		private int x = 40;
		private int y = 30;

		private System.Windows.Forms.GroupBox GbChooseProject; 
		private System.Windows.Forms.Button BtFired; 
		private System.Windows.Forms.Button BtUnFired; 

		/// <summary>
		/// Constructor of this class
		/// </summary>
		public ChoosePrjFrm()
		{
			this.BtFired = new System.Windows.Forms.Button();
			this.BtUnFired = new System.Windows.Forms.Button();

			// Components are disposed after the form in Dispose.
			this.components = new System.ComponentModel.Container();
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.ClientSize = new System.Drawing.Size(350,220);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "AlriMex  - Choose Type";
			this.BringToFront();
			// The icon file must exist beside the executable, otherwise construction of the dialog
			// throws.
			this.Icon = new Icon(Application.StartupPath +"\\icon1.ico");

			AddChooseProject();
		}

		private void AddChooseProject()
		{
			this.GbChooseProject = new System.Windows.Forms.GroupBox();
			GbChooseProject.Location = new System.Drawing.Point(20, 50);
			GbChooseProject.Size = new System.Drawing.Size(310, 100);
			GbChooseProject.TabStop = false;
			GbChooseProject.Text = "Choose Boiler Type";
			this.Controls.Add(GbChooseProject);

			//Add the button to Groupbox1
			AddGbButton(BtFired,new System.Drawing.Point(x-15,y),new System.Drawing.Size(100,40),GbChooseProject, "&Fired Boiler");
			// Uses the same x and y as the first button, so the two buttons line up: x-15 = 25 and
			// 4*x-15 = 145, both at y = 30 inside the group box.
			AddGbButton(BtUnFired,new System.Drawing.Point(4*x-15,y),new System.Drawing.Size(150,40),GbChooseProject, "&Heat Recovery Boiler");

			//Add the event handlers for buttons clicks
			BtFired.Click += new System.EventHandler(this.BtFired_Click);
			BtUnFired.Click += new System.EventHandler(this.BtUnFired_Click);
		}

		public void AddGbButton(System.Windows.Forms.Button BtName, System.Drawing.Point BtPoint, System.Drawing.Size BtSize, System.Windows.Forms.GroupBox  Gb, string BtText)
		{
			BtName.Location = BtPoint;
			BtName.Size = BtSize; 
			BtName.Text = BtText;
			BtName.BackColor = Color.White;
			BtName.ForeColor = Color.Black;
			BtName.FlatStyle = FlatStyle.Flat;
			Gb.Controls.Add(BtName);
		}

		/// <summary>
		/// The event handler for the button click: open the new fired boiler project form
		/// </summary>
		public void BtFired_Click(object obj,System.EventArgs e)
		{
			NewProjectForm projectForm=new NewProjectForm();
			projectForm.Show();
			// The dialog is only hidden, not closed, so that OnClosed does not run and end the
			// application along with the project window just shown.
			this.Hide();
		}

		/// <summary>
		/// The event handler for the button click: open the new heat recovery boiler project form
		/// </summary>
		public void BtUnFired_Click(object obj,System.EventArgs e)
		{
			NewProjectFormWG projectForm=new NewProjectFormWG();
			projectForm.Show();
			this.Hide();
		}

        protected override void OnClosed(EventArgs e)
        {
            // Closing this dialog ends the whole application, including any project window opened
            // from it, because Application.Exit closes every open form.
            Application.Exit(); 
        }

		/// <summary>
		/// The exit event: destroy the garbages
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
			if(components != null)
			{
				components.Dispose();
			}
		}
	}
}
