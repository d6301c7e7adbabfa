/*
 * A fixed-size dialog collects a gas name, a composition basis and eight component percentages,
 * then appends them as one GAS element to GasData.xml in the startup folder. The constructor
 * creates every control and places it through the AddLabel, AddTextBox, AddComboBox and AddButton
 * helpers, each of which also adds it to the form; AddGasLabels lays out the eight component rows.
 * AddTextBox puts a key filter on every box except the name box. Save checks that the eight values
 * sum to about 100 and that a name is present, then calls AddGas, and the dialog closes only after
 * a successful write.
 */
namespace PRINOTRA {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    public class SaveAddGas: System.Windows.Forms.Form  {
        private Label LblH2, LblCO, LblH2O, LblSO2, LblSO3, LblCO2, LblN2, LblO2;
        private Label LblGasSource, LblGasCompositionType;
        private Label LblTitle;
        private TextBox TbH2, TbCO, TbH2O, TbSO2, TbSO3, TbCO2, TbN2, TbO2;
        private TextBox TbGasSource;
        private ComboBox CbGasCompositionType;
        private Button BtSave, BtCancel;

        /// <summary>
        /// All controls are created before any helper runs, because the helpers only set properties
        /// on the instances passed in, and AddTextBox compares each box against the TbGasSource
        /// field to decide whether to attach the key filter.
        /// </summary>
        public SaveAddGas() {
            Console.WriteLine("***************** Save add Gas *******************");
            LblGasSource = new Label();
            LblGasCompositionType = new Label();
            LblTitle = new Label();
            LblH2 = new Label();
            LblCO = new Label();
            LblH2O = new Label();
            LblSO2 = new Label();
            LblSO3 = new Label();
            LblCO2 = new Label();
            LblN2 = new Label();
            LblO2 = new Label();

            TbH2 = new TextBox();
            TbCO = new TextBox();
            TbH2O = new TextBox();
            TbSO2 = new TextBox();
            TbSO3 = new TextBox();
            TbCO2 = new TextBox();
            TbN2 = new TextBox();
            TbO2 = new TextBox();
            TbGasSource = new TextBox();

            CbGasCompositionType = new ComboBox();

            BtSave = new Button();
            BtCancel = new Button();

            //-----------------------------------
            //  SaveAddGas form.
            //-----------------------------------
            this.ClientSize = new System.Drawing.Size(300, 280);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // The constructor throws if icon1.ico is not in the startup folder, so the dialog
            // cannot open without it.
            this.Icon = new System.Drawing.Icon(Application.StartupPath + "\\icon1.ico");
            this.Text = "Add a new waste Gas to Database";
            //----------------------------------
            //X axis of all the components. Increment by 15.
            //----------------------------------
            int Xaxis = 15;
            //----------------------------------
            //Y axis of all the components. Increment by 22.
            //-----------------------------------
            int Yaxis = 22;
            //----------------------------------
            //Y offset of all the components.
            //-----------------------------------
            int yoffset = 0;
            //------------------------------------
            //Stadard Label Dimensions x=70,y=20.
            //------------------------------------
            int LblWidth = 70;
            int LblHeight = 20;

            // With Xaxis 15 and Yaxis 22 the title sits at (45, 22), the name label at (15, 66)
            // and the composition label at (15, 88).
            AddLabel(LblTitle, new System.Drawing.Point(3 * Xaxis, Yaxis + yoffset), new System.Drawing.Size(4 * LblWidth, LblHeight), "Add a new Gas to Database.");
            AddLabel(LblGasSource, new System.Drawing.Point(1 * Xaxis, 3 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "Gas Name");
            AddLabel(LblGasCompositionType, new System.Drawing.Point(1 * Xaxis, 4 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "Gas Comp.");

            //--------------------------------------
            //Textbox dimensions tustom. Position is custom
            //--------------------------------------
            Xaxis = 100;
            yoffset = 0;
            // Inputs start at x 100, just right of the 70-wide labels that start at 15 and end at
            // 85, and share their rows at y 66 and 88.
            AddTextBox(TbGasSource, new System.Drawing.Point(1 * Xaxis, 3 * Yaxis + yoffset), new System.Drawing.Size(100, LblHeight), 0);
            AddComboBox(CbGasCompositionType, new System.Drawing.Point(1 * Xaxis, 4 * Yaxis + yoffset), new System.Drawing.Size(80, 20), 0, new string[] { "VOLUME", "WEIGHT" });
            // Setting SelectedIndex to 0 right after the placeholder replaces "-Select-" with
            // "VOLUME", so the TYPE written by AddGas is VOLUME unless the user picks another
            // entry.
            CbGasCompositionType.Text = "-Select-";
            CbGasCompositionType.SelectedIndex = 0;

            AddGasLabels();
            // The buttons sit at y 240, below the last gas row, which ends at 196 + 20 = 216.
            AddButton(BtSave, new Point(80, 240), new Size(60, 25), "&Save");
            AddButton(BtCancel, new Point(80 + 80, 240), new Size(70, 25), "&Cancel");

            BtSave.Click += new System.EventHandler(this.BtSave_Click);
            BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
        }

        /// <summary>
        /// Lays out two columns of four rows. Rows fall at 5*22+20 = 130, then 152, 174 and 196;
        /// the extra offset of 20 leaves a gap under the composition row, which ends at 108. Labels
        /// sit at x 15 and 150 and their boxes at x 90 and 225, so each label is paired with the
        /// box on its row and side, for example SO2 at (15, 130) with TbSO2 at (90, 130).
        /// </summary>
        public void AddGasLabels() {
            int Xaxis = 15;

            int Yaxis = 22;
            int yoffset = 20;

            int LblWidth = 70;
            int LblHeight = 20;
            int TbWidth = 40;

            AddLabel(LblSO2, new System.Drawing.Point(1 * Xaxis, 5 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "SO2");
            AddLabel(LblSO3, new System.Drawing.Point(1 * Xaxis, 6 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "SO3");
            AddLabel(LblO2, new System.Drawing.Point(1 * Xaxis, 7 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "O2");
            AddLabel(LblN2, new System.Drawing.Point(1 * Xaxis, 8 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "N2");
            //--------------------------------------
            AddLabel(LblH2O, new System.Drawing.Point(10 * Xaxis, 5 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "H2O");
            AddLabel(LblCO, new System.Drawing.Point(10 * Xaxis, 6 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "CO");
            AddLabel(LblCO2, new System.Drawing.Point(10 * Xaxis, 7 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "CO2");
            AddLabel(LblH2, new System.Drawing.Point(10 * Xaxis, 8 * Yaxis + yoffset), new System.Drawing.Size(LblWidth, LblHeight), "H2");

            //--------------------------------------
            AddTextBox(TbSO2, new System.Drawing.Point(6 * Xaxis, 5 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbSO3, new System.Drawing.Point(6 * Xaxis, 6 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbO2, new System.Drawing.Point(6 * Xaxis, 7 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbN2, new System.Drawing.Point(6 * Xaxis, 8 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            //----------------------------------
            AddTextBox(TbH2O, new System.Drawing.Point(15 * Xaxis, 5 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbCO, new System.Drawing.Point(15 * Xaxis, 6 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbCO2, new System.Drawing.Point(15 * Xaxis, 7 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
            AddTextBox(TbH2, new System.Drawing.Point(15 * Xaxis, 8 * Yaxis + yoffset), new System.Drawing.Size(TbWidth, LblHeight), 0);
        }

        /// <summary>
        /// Applies location, size and text, then adds the label to the form so it is shown.
        /// </summary>
        public void AddLabel(Label LblName, Point LblPoint, Size LblSize, string LblText) {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            LblName.Text = LblText;
            Controls.Add(LblName);
        }

        public void AddTextBox(TextBox TbName, Point TbPoint, Size TbSize, double TbText) {
            TbName.Location = TbPoint;
            TbName.Size = TbSize;
            // Math.Round(0, 2).ToString() gives "0", so every box, the name box included, starts
            // as "0"; that is why BtSave_Click treats a name of "0" as missing.
            TbName.Text = Math.Round(TbText, 2).ToString();
            // Only the eight percentage boxes get the key filter; the name box must accept
            // letters.
            if (TbName != TbGasSource)
                TbName.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);
            TbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(TbName);
        }

        /// <summary>
        /// Gives each button the same flat white look before adding it to the form.
        /// </summary>
        public void AddButton(Button BtName, Point BtPoint, Size BtSize, string BtText) {
            BtName.Location = BtPoint;
            BtName.Size = BtSize;
            BtName.Text = BtText;
            BtName.BackColor = System.Drawing.Color.White;
            BtName.ForeColor = System.Drawing.Color.Black;
            BtName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Controls.Add(BtName);
        }

        /// <summary>
        /// Items are appended in array order, so index 0 is the first entry; calling this twice on
        /// one box would list the entries twice.
        /// </summary>
        public void AddComboBox(ComboBox CbName, Point CbPoint, Size CbSize, int CbSelectedIndex, string[] CbText) {
            CbName.Location = CbPoint;
            CbName.Size = CbSize;
            for (int i = 0; i < CbText.Length; i++)
                CbName.Items.Add(CbText[i]);
            Controls.Add(CbName);
        }
        /// <summary>
        /// Checks run in order: the total first, then the name, so a bad total is reported even
        /// when the name is empty, and AddGas runs only when both pass.
        /// </summary>
        public void BtSave_Click(object obj, EventArgs e) {
            // double.Parse throws on an empty box or on a string the key filter lets through, such
            // as "1:2", and such a box counts as a total of 0, which the check below refuses.
            // Parsing follows the current culture, so "," and "." do not mean the same in every
            // locale.
            double TotalGasPercent;
            try {
                TotalGasPercent = double.Parse(TbSO2.Text) + double.Parse(TbSO3.Text) + double.Parse(TbO2.Text) + double.Parse(TbN2.Text) + double.Parse(TbH2O.Text) + double.Parse(TbCO.Text) + double.Parse(TbCO2.Text) + double.Parse(TbH2.Text);
            } catch (FormatException) {
                TotalGasPercent = 0;
            }
            // The total may be off by 0.1 either way: 20 + 30 + 49.95 = 99.95 is accepted, while
            // 99.8 or 100.2 is refused.
            if ((TotalGasPercent < 99.9) || (TotalGasPercent > 100.1)) {
                Console.WriteLine("TotalGasPercent=" + TotalGasPercent);
                MessageBox.Show("Total Gas Composition should be 100. Pl. check Gas data", "Gas Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else if ((TbGasSource.Text.Trim() == "") || (TbGasSource.Text.Trim() == "0")) {
                MessageBox.Show("Enter Gas Name and Gas Composition", "Gas Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } else {
                // The form stays open when AddGas showed an error, so the entered gas is not lost.
                if (AddGas())
                    Close();
            }
        }

        public void BtCancel_Click(object obj, EventArgs e) {
            Close();
        }
        /// <summary>
        /// Returns true only when load, append and write all complete; any exception on the way is
        /// shown in a message box and gives false.
        /// </summary>
        public bool AddGas() {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as a DTD named in the file are not fetched
            // during Load.
            doc.XmlResolver = null;
            string GasDataPath = Application.StartupPath + "\\GasData.xml";
            try {
                // The file must already exist with a root element. A missing, locked or read-only
                // file is reported below like a malformed one.
                doc.Load(GasDataPath);
                XmlElement newGas = doc.CreateElement("GAS");
                // The name is set as element text, so characters such as "&" or "<" are escaped
                // when written rather than breaking the markup.
                newGas.InnerText = TbGasSource.Text;

                newGas.SetAttribute("TYPE", CbGasCompositionType.Text);
                // Each attribute stores the box text exactly as typed, not a parsed number, so
                // "20,5" or "0" is written verbatim.
                newGas.SetAttribute("SO2", TbSO2.Text);
                newGas.SetAttribute("SO3", TbSO3.Text);
                newGas.SetAttribute("O2", TbO2.Text);
                newGas.SetAttribute("N2", TbN2.Text);
                newGas.SetAttribute("H2O", TbH2O.Text);
                newGas.SetAttribute("CO", TbCO.Text);
                newGas.SetAttribute("CO2", TbCO2.Text);
                newGas.SetAttribute("H2", TbH2.Text);
                //---------------------------------------
                doc.DocumentElement.AppendChild(newGas);
                //---------------------------------------
                XmlTextWriter xmlWriter = new XmlTextWriter(GasDataPath, null);
                xmlWriter.Formatting = Formatting.Indented;
                // WriteContentTo writes every child node of the document, including any XML
                // declaration that was in the loaded file.
                doc.WriteContentTo(xmlWriter);
                xmlWriter.Close();
                return true;
            } catch (Exception e) {
                // The exception text goes in the body and the fixed caption points to the data
                // file.
                System.Windows.Forms.MessageBox.Show(e.Message, "Error Loading GasData.Xml. Check PRINOTRA directory.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        //---------------------------------
        //-------------Event Handlers---------------
        //---------------------------------
        private static bool CheckForNumeric(char ch) {
            // Works on character codes; 48 to 57 are the digits '0' to '9', and every other code
            // falls to the switch.
            int k = (int)ch;
            if (k >= 48 && k <= 57) // For Numerical Input value.
                return true;
            else
                switch (k) {
                    case 44: //For "," in numeric value.
                    case 46: //For "." in numeric value.
                    case 58: //For ":" in numeric value.
                    case 59: //For ";" in numeric value.
                    case 8:  //For Back space in numeric value.
                        return true;
                    // Any other key, including '-', letters and spaces, is refused, so a negative
                    // value cannot be typed.
                    default:
                        return false;
                }
        }
        /// <summary>
        /// Handles KeyPress for the eight percentage boxes; setting Handled to true stops the
        /// character from reaching the box, while allowed keys are left alone.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e) {
            bool status = CheckForNumeric(e.KeyChar);
            //----------------------
            //Check for Alphabets.
            //----------------------
            if (status == false)
                e.Handled = true;
            else
                return;
        }//End of function txt_KeyPress




    }
}
