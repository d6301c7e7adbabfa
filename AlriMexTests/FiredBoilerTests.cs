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
			form.CbUnits.SelectedItem = "SI";
			OutputForm output = Design(form);
			string file = Harness.DataFile("xml/gasboiler.Rep");
			output.SaveReport(file);
			string report = File.ReadAllText(file);
			Assert.Contains("Title\t:\t   Gas Boiler", report);
			Assert.Contains("SI Units", report);
			Assert.Contains("CH4     \t:\t90.00", report);
			Assert.Contains("Efficiency(GCV) \t\t:\t " + Value(output.TabPerformance, "Efficiency(GCV)").ToString("N2"), report);
			Assert.Contains("Third Pass Exit Temp    \t:\t " + Value(output.TabPerformance, "Third Pass Exit Temp").ToString("N2"), report);
		}

		[Fact]
		public void AnAddedFuelAppearsInTheFuelList()
		{
			NewProjectForm form = Fill("Light Fuel Oil", "Fuels");
			Harness.OnDialog = f =>
			{
				SaveAddFuel add = f as SaveAddFuel;
				if (add == null) return false;
				foreach (var box in new[] { "TbFuelName:Heavy Oil", "TbC:85", "TbH:11", "TbS:3", "TbH2O:0.5", "TbAsh:0.5", "TbGCV:10200" })
					((TextBox)typeof(SaveAddFuel).GetField(box.Split(':')[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(add)).Text = box.Split(':')[1];
				add.BtSave_Click(null, null);
				return true;
			};
			Harness.Run(() => form.AddFuel_Clicked(null, null));
			Assert.Contains("Heavy Oil", form.CbFuel.Items.Cast<string>());
			form.CbFuel.SelectedItem = "Heavy Oil";
			Assert.Equal("10200", form.TbGCV.Text);
			Assert.Contains("Heavy Oil", File.ReadAllText(Harness.DataFile("Fuel.xml")));
		}
	}
}
