/*
 * Shows a small dialog with one tip picked at random from Tipoftheday.xml in the application's
 * startup folder. The constructor builds the form and label, then calls GetTip, which reads the
 * file, copies the text of each child of the root element into TipsArray and puts one of them into
 * the label. A Close button, added through AddButton, closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace ZenriTia
{
  public class TipOfTheDay : Form
  {
    string[] TipsArray;
    Button BtClose;
    Label LblTip;
    private IContainer components;

    public TipOfTheDay()
    {
      components = new Container();
      ClientSize = new Size(400, 130);
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Design Tip of the Day";
      Icon = new Icon(Application.StartupPath + @"\icon1.ico");

      BtClose = new Button();
      LblTip = new Label();

      LblTip.Size = new Size(350, 70);
      LblTip.Location = new Point(25,10);
      LblTip.BackColor = Color.FromArgb(255, 255, 255);
      // Must run after LblTip is created, since GetTip writes the tip into its Text.
      GetTip();

      Controls.Add(LblTip);
      AddButton(BtClose, new Point(160, 90), new Size(50, 30), "Close");
      BtClose.Click += new EventHandler(BtClose_Click);
    }

    public void BtClose_Click(Object sender, EventArgs e)
    {
      Close();
    }
    public void AddLabel(Label LblName, Point LblPoint, Size LblSize, string LblText)
    {
      LblName.Location = LblPoint;
      LblName.Size = LblSize;
      LblName.Text = LblText;
      LblName.FlatStyle = FlatStyle.Popup;
      Controls.Add(LblName);
    }
    public void AddButton(Button BtName, Point BtPoint, Size BtSize, string BtText)
    {
      BtName.Location = BtPoint;
      BtName.Size = BtSize;
      BtName.Text = BtText;
      BtName.BackColor = Color.White;
      BtName.ForeColor = Color.Black;
      BtName.FlatStyle = FlatStyle.Flat;
      Controls.Add(BtName);
    }
    public void GetTip()
    {
      XmlDocument doc = new XmlDocument();
      // With no resolver, loading does not fetch external DTDs or entities named in the file.
      doc.XmlResolver = null;
      try
      {
        doc.Load(Application.StartupPath + @"\Tipoftheday.xml");
        XmlElement Root = doc.DocumentElement;

        int count = Root.ChildNodes.Count;
        TipsArray = new string[count];
        int i = 0;

        // Every child node of the root, comments included, fills one slot in order, so i ends at
        // count.
        foreach (XmlNode node in Root.ChildNodes)
        {
          TipsArray[i] = node.InnerText;
          i++;
        }
        Random r = new Random();
        // Next(count) returns 0 to count-1; with 5 tips the index is 0 to 4.
        int rInt = r.Next(count);
        LblTip.Text = TipsArray[rInt];
      }
      catch (XmlException e)
      {
        // When the XML is malformed, the label keeps no text and the form still opens.
        MessageBox.Show(e.Message, "Error loading Tipoftheday.xml.", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
      }
    }
  }
}
