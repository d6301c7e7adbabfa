/*
 * Builds a fixed-size, centered dialog that shows the program's license terms in a white label and
 * closes when OK is clicked. The constructor sets the window properties, loads the icon from the
 * startup folder, places the label at (x, y), then calls AddButton to style and add the OK button
 * before wiring its Click handler. AddLabel is a matching helper for labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRINOTRA {
    /// <summary>
    /// It will open a window TO AlriMex License
    /// </summary>
    public class License : System.Windows.Forms.Form {
        private System.Windows.Forms.Button BtOK;
        private System.Windows.Forms.Label LblLicense;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// x and y are the label's top-left offset in the client area; they are read only in the
        /// constructor, so changing them later does not move the label.
        /// </summary>
        int x = 10;
        int y = 20;

        public License() {
            components = new System.ComponentModel.Container();
            // The 520 by 520 client area fits the 500x450 label at (10, 20), which ends at x 510
            // and y 470, leaving room for the OK button at y 485 to 515.
            this.ClientSize = new System.Drawing.Size(520, 520);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AlriMex License";
            // The icon path is built from the startup folder, so if icon1.ico is missing there,
            // the Icon constructor throws and the form is not created.
            this.Icon = new Icon(Application.StartupPath + @"\icon1.ico");
            this.AutoScroll = true;
            this.BtOK = new Button();
            this.LblLicense = new Label();
            LblLicense.Size = new System.Drawing.Size(500, 450);
            LblLicense.Location = new System.Drawing.Point(x, y);
            LblLicense.BackColor = Color.White;
            // The text uses \n for line breaks and \t for the first indent; with AutoSize off, the
            // label wraps long lines within its 500-pixel width.
            LblLicense.Text = "License Agreement:\n\tNO WARRANTY AlriMex IS SOLD AS IS AND WITHOUT ANY WARRANTY AS TO MERCHANTABILITY OR FITNESS FOR A PARTICULAR PURPOSE OR ANY OTHER WARRANTIES EITHER EXPRESSED OR IMPLIED. THE AUTHOR WILL NOT BE LIABLE FOR DATA LOSS, DAMAGES, LOSS OF PROFITS OR ANY OTHER KIND OF LOSS WHILE USING OR MISUSING THIS SOFTWARE. \n" +
                "Evaluation and Registration :\n" +
                "AlriMex is not free software. You may use this software for evaluation purposes without charge for a period of 14 days. If you use this software after the 14 day evaluation period, you must pay registration fee. \n" +
                "Distribution of the evaluation version :\n" +
                "You may copy the evaluation version of this software and documentation as you wish, and give exact copies of the original evaluation version to anyone, and distribute the evaluation version of the software and documentation in its unmodified form via electronic means. But you should not charge or requesting donations for any such copies however made and from distributing the software and/or documentation with other products without the authors written permission.  \n" +
                "Registered version :\n" +
                "One registered copy of AlriMex may either be used by a single person who uses the software personally on one or more computers, or installed on a single workstation used non-simultaneously by multiple people, but not both. You may access the registered version of AlriMex through a network, provided that you have obtained individual licenses for the software covering all workstations that will access the software through the network. ";
            this.Controls.Add(LblLicense);
            // The button is roughly centered: its left edge at 230 plus half its 50-pixel width
            // puts its middle at 255, near the client's midpoint of 260.
            AddButton(BtOK, new Point(230, 485), new Size(50, 30), "OK");
            this.BtOK.Click += new EventHandler(this.BtOK_Click);
        }
        /// <summary>
        /// Close the form on clicking OK button
        /// </summary>
        public void BtOK_Click(object sender,EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The caller passes in an already created Label; each call sets its position, size and
        /// text and adds it to this form's Controls.
        /// </summary>
        public void AddLabel(System.Windows.Forms.Label LblName,Point LblPoint, Size LblSize,string LblText) {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            LblName.Text = LblText;
            LblName.FlatStyle = FlatStyle.Popup;
            this.Controls.Add(LblName);
        }

        /// <summary>
        /// Works like AddLabel but also applies white background, black text and flat style; the
        /// caller must attach click handlers itself, as the constructor does for BtOK.
        /// </summary>
        public void AddButton(System.Windows.Forms.Button BtName, Point BtPoint, Size BtSize, string BtText) {
            BtName.Location = BtPoint;
            BtName.Size = BtSize;
            BtName.Text = BtText;
            BtName.BackColor = Color.White;
            BtName.ForeColor = Color.Black;
            BtName.FlatStyle = FlatStyle.Flat;
            this.Controls.Add(BtName);
        }
   }
}
