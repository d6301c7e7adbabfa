/*
 * Drives the air heater input form the way a user would. Fill shows the form and types in the
 * units, flows, temperatures and title. Design presses Auto Design inside Harness.Run, which
 * answers any modal dialog, and returns the output form that opened last. The tests then read
 * results from the output form's labels, redesign from that form, or check the single dialog text
 * that refuses a bad input.
 */
using System.Linq;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

namespace AlriMexTests
{
	public class AirHeaterTests : ProgramTest
	{
		/// <summary>
		/// Only puts values into the boxes and returns the shown form; nothing is designed until
		/// Design or a button handler runs.
		/// </summary>
		public static NewProjectFormWG Fill(string units, string flow, string tubeIn, string shellFlow, string shellIn, string shellOut, string title)
		{
			// Shown as Choose Type shows it: the units box takes the focus and fills the fouling.
			NewProjectFormWG form = new NewProjectFormWG();
			form.Show();
			Application.DoEvents();
			form.CbUnits.SelectedItem = units;
			form.TbTubesideFlow.Text = flow;
			form.TbTubesideInletTemp.Text = tubeIn;
			form.TbShellsideFlow.Text = shellFlow;
			form.TbShellsideInletTemp.Text = shellIn;
			form.TbShellsideOutletTemp.Text = shellOut;
			form.TbTitle.Text = title;
			return form;
		}

		public static OutputFormWG Design(NewProjectFormWG form)
		{
			Harness.Run(() => form.BtAutoDesign_Click(null, null));
			// Output forms from earlier tests stay open, so Last is the one this click opened; if
			// no output form opened at all, Last throws.
			return Application.OpenForms.OfType<OutputFormWG>().Last();
		}

		[Fact]
		public void AutoDesignShowsTheAirHeaterOnTheOutputForm()
		{
			OutputFormWG output = Design(Fill("MKS", "80000", "400", "70000", "30", "200", "Plant A"));
			double gasOut = double.Parse(output.LblTubesideOutletTempVal.Text);
			double airOut = double.Parse(output.LblShellsideOutletTempVal.Text);
			Assert.InRange(gasOut, 30, 400);
			Assert.InRange(airOut, 30, 400);
			// The heat is shown with an "e06" suffix, a count of millions, which the next test
			// strips before parsing.
			Assert.EndsWith("e06", output.LblHeatOPVal.Text);
			Assert.True(double.Parse(output.LblTotalHSAVal.Text) > 0);
		}

		[Fact]
		public void RedesignWithShorterTubesHeatsLess()
		{
			OutputFormWG output = Design(Fill("MKS", "80000", "400", "70000", "30", "200", "Plant B"));
			double heat = double.Parse(output.LblHeatOPVal.Text.Replace("e06", ""));
			output.TbTubeLength.Text = "1500";
			System.Collections.Generic.List<string> dialogs = Harness.Run(() => output.BtRedesign_Click(null, null));
			// Both heat texts carry the same suffix, so comparing the stripped numbers compares
			// the duties.
			Assert.True(double.Parse(output.LblHeatOPVal.Text.Replace("e06", "")) < heat);
			// The duct keeps its length, which the limit check reports against the shorter tubes.
			Assert.Contains("Duct Length is too HIGH", Assert.Single(dialogs));
			Assert.Equal(System.Drawing.Color.Red, output.TbDuctLength.ForeColor);
		}

		[Fact]
		public void DesignInFpsTakesPoundsAndFahrenheit()
		{
			OutputFormWG output = Design(Fill("FPS", "80000", "752", "70000", "86", "392", "Plant C"));
			double gasOut = double.Parse(output.LblTubesideOutletTempVal.Text);
			double airOut = double.Parse(output.LblShellsideOutletTempVal.Text);
			Assert.InRange(gasOut, 86, 752);
			Assert.InRange(airOut, 86, 752);
			// The output form keeps the flow as entered, in pounds, and does not show the
			// converted kilograms.
			Assert.Equal("80000", output.TbTubesideFlow.Text);
		}

		[Fact]
		public void AutoDesignRefusesAMissingTitleAndAnotherFlow()
		{
			NewProjectFormWG form = Fill("MKS", "80000", "400", "70000", "30", "200", "");
			Assert.Contains("Please enter Title of the Project", Assert.Single(Harness.Run(() => form.BtAutoDesign_Click(null, null))));
			form = Fill("MKS", "60000", "400", "70000", "30", "200", "Plant D");
			Assert.Contains("Gas Flow can be 80000 only", Assert.Single(Harness.Run(() => form.BtAutoDesign_Click(null, null))));
			// Neither refusal may open an output form; the second fill's title, Plant D, is what
			// this looks for.
			Assert.DoesNotContain(Application.OpenForms.OfType<OutputFormWG>(), f => f.Text.EndsWith("Plant D"));
		}
	}
}
