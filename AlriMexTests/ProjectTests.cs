/*
 * Saves air heater projects to .aht files and reopens them through ExistPrjFormWG. It compares the
 * result texts, reads the report written beside the project, and edits a saved file's flow so that
 * reopening refuses it. It also adds a gas source through SaveAddGas, then deletes it with the
 * delete link and confirms GasData.xml and the list are back to the standard gases.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PRINOTRA;
using Xunit;

namespace AlriMexTests
{
	public class ProjectTests : ProgramTest
	{
		/// <summary>
		/// Compared as strings, so a reopened project must reproduce each result with the same
		/// formatting, not just the same value.
		/// </summary>
		private static string[] Results(OutputFormWG f)
		{
			return new[] { f.LblTubesideOutletTempVal.Text, f.LblShellsideOutletTempVal.Text, f.LblHeatOPVal.Text,
				f.LblTotalHSAVal.Text, f.LblDraftLossVal.Text, f.LblPressureDropVal.Text, f.TbTubeLength.Text, f.TbNoWide.Text };
		}

		[Fact]
		public void ASavedProjectReopensWithTheSameResults()
		{
			OutputFormWG output = AirHeaterTests.Design(AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Saved"));
			output.TbTubeLength.Text = "2000";
			// A redesign at 2000 mm makes the saved tube length one set by hand rather than by
			// auto design.
			Harness.Run(() => output.BtRedesign_Click(null, null));
			string file = Harness.DataFile("xml/saved.aht");
			output.OpenProjectFileName = file;
			// Setting OpenProjectFileName first gives Save_Clicked its target file.
			output.Save_Clicked(null, null);

			// The constructor alone opens the output form for the file, so the newest open form is
			// the reopened one; NotSame proves it is a new form.
			new ExistPrjFormWG(file);
			OutputFormWG reopened = Application.OpenForms.OfType<OutputFormWG>().Last();
			Assert.NotSame(output, reopened);
			Assert.Equal(Results(output), Results(reopened));
			Assert.Equal(file, reopened.OpenProjectFileName);
		}

		[Fact]
		public void TheReportHoldsTheAirHeatersValues()
		{
			OutputFormWG output = AirHeaterTests.Design(AirHeaterTests.Fill("FPS", "80000", "752", "70000", "86", "392", "Reported"));
			string file = Harness.DataFile("xml/reported.aht");
			output.OpenProjectFileName = file;
			output.Save_Clicked(null, null);
			// The report takes the project's path with .Rep in place of .aht.
			string report = File.ReadAllText(Harness.DataFile("xml/reported.Rep"));
			Assert.Contains("AlriMex - AirHeater", report);
			Assert.Contains("Title:\t   Reported", report);
			Assert.Contains("FPS Units", report);
			// The expected text uses a comma group separator and two decimals, as N2 gives them
			// under such a culture.
			Assert.Contains("Tube side Flow              \t:\t   80,000.00", report);
			Assert.Contains("Tube side Outlet Temp      \t:\t   " + double.Parse(output.LblTubesideOutletTempVal.Text).ToString("N2"), report);
			Assert.Contains("Shell side Outlet Temp     \t:\t   " + double.Parse(output.LblShellsideOutletTempVal.Text).ToString("N2"), report);
		}

		[Fact]
		public void AProjectOfAnotherFlowIsRefused()
		{
			string file = Harness.DataFile("xml/other.aht");
			AirHeaterTests.Design(AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Other")).OpenProjectFileName = file;
			// Design returned this same form, now the last one open, and saving it writes the file
			// about to be edited.
			Application.OpenForms.OfType<OutputFormWG>().Last().Save_Clicked(null, null);
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			((XmlElement)doc.SelectSingleNode("//PARAMETERS")).SetAttribute("FLOWVALUE", "90000");
			doc.Save(file);
			Assert.Contains("can be only 80000", Assert.Single(Harness.Run(() => new ExistPrjFormWG(file))));
		}

		private static TextBox Box(Form f, string box)
		{
			// Reads a form's private text box by its field name; Set writes through it.
			return (TextBox)f.GetType().GetField(box, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
		}

		private static void Set(Form f, string box, string text)
		{
			Box(f, box).Text = text;
		}

		[Fact]
		public void AnAddedGasIsListedAndTheDeleteLinkRemovesIt()
		{
			SaveAddGas blank = new SaveAddGas();
			// A blank N2 box keeps the composition from summing to 100.
			Set(blank, "TbN2", "");
			Assert.Contains("Total Gas Composition should be 100", Assert.Single(Harness.Run(() => blank.BtSave_Click(null, null))));
			NewProjectFormWG form = AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Gases");
			// The 76 % N2 and 24 % CO2 sum to 100, so the save is accepted; returning true keeps
			// Harness from setting the dialog result.
			Harness.OnDialog = f =>
			{
				SaveAddGas add = f as SaveAddGas;
				if (add == null) return false;
				Set(add, "TbGasSource", "Kiln Gas");
				Set(add, "TbN2", "76");
				Set(add, "TbCO2", "24");
				add.BtSave_Click(null, null);
				return true;
			};
			Harness.Run(() => form.AddGas_Clicked(null, null));
			Assert.Contains("Kiln Gas", form.CbGasSource.Items.Cast<string>());
			Assert.Contains("Kiln Gas", File.ReadAllText(Harness.DataFile("GasData.xml")));

			form.CbGasSource.SelectedItem = "Kiln Gas";
			// Harness answers the confirmation with Yes, then resets the answer to OK after this
			// Run.
			Harness.Answer = DialogResult.Yes;
			Assert.Contains("Really delete the Gas\nKiln Gas?", Assert.Single(Harness.Run(() => form.LlblDeleteGas_Click(null, null))));
			Assert.DoesNotContain("Kiln Gas", form.CbGasSource.Items.Cast<string>());
			Assert.DoesNotContain("Kiln Gas", File.ReadAllText(Harness.DataFile("GasData.xml")));
			// After the delete, only the standard gases remain, one list item per row of
			// StdGasData.
			Assert.Equal(new StdFuels().StdGasData.GetLength(0), form.CbGasSource.Items.Count);
			// The boxes follow the first gas, and Add Gas then Cancel keeps it.
			Assert.Equal(new StdFuels().StdGasData[0, 5], Box(form, "TbN2").Text);
			// Cancel must leave the selection on the first standard gas, the one the boxes were
			// just checked against.
			Harness.OnDialog = f => { (f as SaveAddGas)?.BtCancel_Click(null, null); return f is SaveAddGas; };
			Harness.Run(() => form.AddGas_Clicked(null, null));
			Assert.Equal(new StdFuels().StdGasData[0, 0], form.CbGasSource.Text);
		}
	}
}
