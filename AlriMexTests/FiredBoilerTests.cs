/*
 * Drives the fired boiler input form. Fill picks a fuel and a title, and Design presses Design and
 * returns the newest output form. Value reads a result off a tab page by finding the control whose
 * text is the label, then parsing the control after it. The tests check that the gas cools pass by
 * pass, what the saved report holds, a back-end target set too low, and fuel entry through
 * SaveAddFuel, including a missing Fuel.xml.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

namespace AlriMexTests
{
	public class FiredBoilerTests : ProgramTest
	{
		public static NewProjectForm Fill(string fuel, string title)
		{
			NewProjectForm form = new NewProjectForm();
			form.Show();
			Application.DoEvents();
			form.CbFuel.SelectedItem = fuel;
			form.TbTitle.Text = title;
			return form;
		}

		public static OutputForm Design(NewProjectForm form)
		{
			Harness.Run(() => form.BtDesign_Click(null, null));
			return Application.OpenForms.OfType<OutputForm>().Last();
		}

		/// <summary>
		/// Relies on each value control coming right after its label in Controls order; Split('/')
		/// keeps only the part before a slash, so for a text "a/b" only a is parsed.
		/// </summary>
		private static double Value(TabPage page, string name)
		{
			Control[] c = page.Controls.Cast<Control>().ToArray();
			int i = System.Array.FindIndex(c, l => l.Text == name);
			return double.Parse(c[i + 1].Text.Split('/')[0]);
		}

		[Theory]
		[InlineData("Light Fuel Oil")]
		[InlineData("Natural Gas")]
		public void DesignCoolsTheGasPassByPassTowardSaturation(string fuel)
		{
			OutputForm output = Design(Fill(fuel, "Boiler " + fuel));
			double furnace = Value(output.TabPerformance, "Furnace Exit Temp");
			double second = Value(output.TabPerformance, "Second Pass Exit Temp");
			double third = Value(output.TabPerformance, "Third Pass Exit Temp");
			double econ = Value(output.TabEcon, "Gas Outlet Temp Actual");
			double saturation = 184;     // at 10 kg/cm2(g)
			// With saturation at 184, the economiser exit may go as low as 154, but each pass must
			// leave the gas cooler than the pass before it.
			Assert.True(furnace > second && second > third && third > econ && econ > saturation - 30,
				furnace + " " + second + " " + third + " " + econ);
			Assert.InRange(Value(output.TabPerformance, "Efficiency(GCV)"), 80, 95);
			Assert.True(Value(output.TabEcon, "Water Outlet Temp") > 105);
			Assert.Equal("Economiser", output.TabEcon.Text);
		}

		[Fact]
		public void SaveWritesTheReportOfTheDesign()
		{
			NewProjectForm form = Fill("Natural Gas", "Gas Boiler");
			// Units are chosen after the fuel, so the report is written in SI.
			form.CbUnits.SelectedItem = "SI";
			OutputForm output = Design(form);
			// The xml folder exists because the Harness static constructor creates it.
			string file = Harness.DataFile("xml/gasboiler.Rep");
			output.SaveReport(file);
			string report = File.ReadAllText(file);
			Assert.Contains("Title\t:\t   Gas Boiler", report);
			Assert.Contains("SI Units", report);
			Assert.Contains("CH4     \t:\t90.00", report);
			// The report prints values with two decimals, so each expected text formats the tab's
			// value with N2 to match.
			Assert.Contains("Efficiency(GCV) \t\t:\t " + Value(output.TabPerformance, "Efficiency(GCV)").ToString("N2"), report);
			Assert.Contains("Third Pass Exit Temp    \t:\t " + Value(output.TabPerformance, "Third Pass Exit Temp").ToString("N2"), report);
		}

		private static TextBox Box(SaveAddFuel add, string box)
		{
			// Reads a private text box of SaveAddFuel by its field name.
			return (TextBox)typeof(SaveAddFuel).GetField(box, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(add);
		}

		[Fact]
		public void ABackEndTargetBelowTheEconomisersReachStopsNearItsLimit()
		{
			NewProjectForm form = Fill("Light Fuel Oil", "Tight");
			form.TbBackEndTemp.Text = "108";
			// With feed water at 105, two counterflow passes and a parallel one cannot bring the
			// gas below about 115.
			Assert.InRange(Value(Design(form).TabEcon, "Gas Outlet Temp Actual"), 110, 120);
		}

		[Fact]
		public void AnAddedFuelAppearsInTheFuelList()
		{
			SaveAddFuel rejected = new SaveAddFuel();
			Box(rejected, "TbC").Text = "";
			// Emptying the C box leaves the composition short of 100, and that must be the only
			// dialog.
			Assert.Contains("Total Fuel Composition should be 100", Assert.Single(Harness.Run(() => rejected.BtSave_Click(null, null))));
			Box(rejected, "TbFuelName").Text = "Coal";
			Box(rejected, "TbC").Text = "100";
			string fuels = Harness.DataFile("Fuel.xml");
			// With Fuel.xml moved away, saving a valid fuel fails to load the list; finally moves
			// the file back even if the assertion fails.
			File.Move(fuels, fuels + ".away");
			try { Assert.Contains("Error Loading Fuel.Xml", Assert.Single(Harness.Run(() => rejected.BtSave_Click(null, null)))); }
			finally { File.Move(fuels + ".away", fuels); }

			NewProjectForm form = Fill("Light Fuel Oil", "Fuels");
			// Fills in a composition that sums to 100 (85 + 11 + 3 + 0.5 + 0.5), saves, and
			// returns true so Harness does not set the dialog result itself.
			Harness.OnDialog = f =>
			{
				SaveAddFuel add = f as SaveAddFuel;
				if (add == null) return false;
				foreach (var box in new[] { "TbFuelName:Heavy Oil", "TbC:85", "TbH:11", "TbS:3", "TbH2O:0.5", "TbAsh:0.5", "TbGCV:10200" })
					Box(add, box.Split(':')[0]).Text = box.Split(':')[1];
				add.BtSave_Click(null, null);
				return true;
			};
			Harness.Run(() => form.AddFuel_Clicked(null, null));
			Assert.Contains("Heavy Oil", form.CbFuel.Items.Cast<string>());
			form.CbFuel.SelectedItem = "Heavy Oil";
			// Selecting the new fuel must load its GCV into the input form from the saved entry.
			Assert.Equal("10200", form.TbGCV.Text);
			Assert.Contains("Heavy Oil", File.ReadAllText(Harness.DataFile("Fuel.xml")));
		}
	}
}
