/*
 * Checks the rules the designs rest on in two ways. Form tests fill boxes, by reflection where
 * they are private, and read converted or refused results. Calculation tests build InputData
 * directly and run Combustion, HeatLoad, Furnace and HeatTransfer with no forms, comparing their
 * fields with worked values.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;
using ZenriTia;

namespace AlriMexTests
{
	/// <summary>
	/// The rules that the designs rest on.
	/// </summary>
	public class RulesTests : ProgramTest
	{
		/// <summary>
		/// Public is included so the same helper reaches both exposed and private controls.
		/// </summary>
		private static void Set(object o, string box, string text)
		{
			((Control)o.GetType().GetField(box, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o)).Text = text;
		}

		[Fact]
		public void AWasteGasGivenByWeightKeepsItsHydrogen()
		{
			NewProjectFormWG form = AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Weights");
			// On a weight basis the entries sum to 100: 70 N2, 5 H2O, 20 CO2 and 5 H2.
			form.CbGasCompositionType.SelectedItem = "Weight";
			foreach (string box in new[] { "TbSO2:0", "TbSO3:0", "TbO2:0", "TbN2:70", "TbH2O:5", "TbCO:0", "TbCO2:20", "TbH2:5" })
				Set(form, box.Split(':')[0], box.Split(':')[1]);
			OutputFormWG output = AirHeaterTests.Design(form);
			Assert.Equal("5", output.LblH2WtVal.Text);
			double volumes = new[] { output.LblN2Val, output.LblH2OVal, output.LblCO2Val, output.LblH2Val }.Sum(l => double.Parse(l.Text));
			// The converted volume fractions must still sum to 100, allowing 0.05 for rounding.
			Assert.InRange(volumes, 99.95, 100.05);
			// H2 is light: 5 % by weight is far more by volume.
			Assert.True(double.Parse(output.LblH2Val.Text) > 30);
		}

		[Fact]
		public void AutoDesignRefusesAGasThatDoesNotAddUpTo100()
		{
			NewProjectFormWG form = AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Sum");
			Set(form, "TbN2", "50");
			Assert.Contains("Total gas composition should be 100", Assert.Single(Harness.Run(() => form.BtAutoDesign_Click(null, null))));
			Set(form, "TbN2", "");
			// An empty box must be refused with the same message as a wrong sum.
			Assert.Contains("Total gas composition should be 100", Assert.Single(Harness.Run(() => form.BtAutoDesign_Click(null, null))));
		}

		[Fact]
		public void InputsAreConvertedToMks()
		{
			NewProjectForm fired = new NewProjectForm();
			fired.CbUnits.SelectedItem = "FPS";
			fired.TbStmCapacity.Text = "11020";
			fired.TbStmPressure.Text = "142.23";
			fired.TbWaterInletTemp.Text = "212";
			fired.TbGCV.Text = "18000";
			DataConversionInput dci = new DataConversionInput(fired);
			// The FPS entries map to round MKS values: 11020 / 2.204 = 5000, 142.23 / 14.223 = 10,
			// (212 − 32) / 1.8 = 100 and 18000 / 1.8 = 10000.
			Assert.Equal(5000, dci.StmCapacity, 6);
			Assert.Equal(10, dci.StmPressure, 6);
			Assert.Equal(100, dci.WaterInletTemp, 6);
			Assert.Equal(10000, dci.GCV, 6);

			NewProjectFormWG wg = AirHeaterTests.Fill("FPS", "80000", "752", "70000", "86", "392", "Units");
			wg.TbTubesideFouling.Text = "0.00488";
			dci = new DataConversionInput(wg, null);
			Assert.Equal(80000 / 2.204, dci.TubesideFlow, 6);
			// (752 − 32) / 1.8 = 400 and (392 − 32) / 1.8 = 200.
			Assert.Equal(400, dci.TubesideInletTemp, 6);
			Assert.Equal(200, dci.ShellsideOutletTemp, 6);
			// 0.00488 / 4.88 ≈ 0.001, so the check holds only to five decimals.
			Assert.Equal(0.001, dci.TubesideFouling, 5);
		}

		[Fact]
		public void GillsFollowAFinLaterInTheListFromTheirFirstRow()
		{
			string fins = Harness.DataFile("FinData.xml");
			// Replaces the fin list with a single solid fin 15 high, and restores the built copy
			// in finally.
			File.WriteAllText(fins, "<FINDATA><FIN TYPE=\"SOLID\" HT=\"15\" THK=\"1\" DENS=\"200\" ROOT=\"50.8\" OD=\"50.8\">Fin 15x1-200</FIN></FINDATA>");
			try
			{
				NewProjectFormWG form = AirHeaterTests.Fill("MKS", "80000", "400", "70000", "30", "200", "Gills");
				form.CbEconomiserType.SelectedItem = "Finned Tube";
				form.CbSelectFin.SelectedIndex = 1;
				Assert.Equal("15", form.TbFinHeight.Text);
				form.CbEconomiserType.SelectedItem = "Gilled Tube";
				form.CbUnits.SelectedItem = "SI";
				// After switching to gilled tubes and changing units, the height must come from
				// the first StdGillData row, not from the fin chosen before.
				Assert.Equal(new StdFuels().StdGillData[0, 2], form.TbFinHeight.Text);
			}
			finally
			{
				File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FinData.xml"), fins, true);
			}
		}

		private static HeatLoad Load(string capType)
		{
			// The fuel composition sums to 100: 85.5 + 11.5 + 1.5 + 0.5 + 0.5 + 0.4 + 0.1.
			InputData input = new InputData { FuelType = "LIQUID", FuelC = 85.5, FuelH = 11.5, FuelS = 1.5, FuelN = 0.5, FuelO = 0.5,
				FuelH2O = 0.4, FuelAsh = 0.1, ExcessAir = 15, GCV = 10500, BET = 160, StmCapacity = 5000, StmPressure = 10,
				WaterInletTemp = 105, StmCapType = capType };
			Combustion comb = new Combustion(input);
			comb.Run();
			return new HeatLoad(new Steam(), new Water(), input, comb);
		}

		[Fact]
		public void AnActualCapacityCountsTheFeedWaterWhileFromAndAtCountsLatentHeat()
		{
			HeatLoad actual = Load("ACTUAL"), fromAndAt = Load("F&A 100C");
			// Saturated steam at 11 kg/cm2(a) holds 664 kcal/kg (steam tables).
			Assert.InRange(actual.HSuperStm, 663, 665);
			// From and at 100 C counts only latent heat: 5000 × 540 = 2,700,000.
			Assert.Equal(5000 * 540, fromAndAt.TotalHeatLoad, 6);
			Assert.Equal(5000 * (actual.HSuperStm - actual.HSatWater + 1.03 * (actual.HSatWater - actual.HWater)), actual.TotalHeatLoad, 6);
			Assert.True(actual.TotalHeatLoad > fromAndAt.TotalHeatLoad);
			// Both the water flow and the sensible term carry the 1.03 factor: 5000 × 1.03 = 5150.
			Assert.Equal(5000 * 1.03, actual.WaterFlow, 6);
			Assert.True(fromAndAt.WaterFlow < actual.WaterFlow);
		}

		[Fact]
		public void AWetbackFurnaceHasMoreAreaAndALowerExitTemperature()
		{
			HeatLoad hl = Load("ACTUAL");
			Furnace dry = new Furnace(new InputData { FuelType = "LIQUID", BackEnd = "DRYBACK" }, hl);
			Furnace wet = new Furnace(new InputData { FuelType = "LIQUID", BackEnd = "WETBACK" }, hl);
			// The wetback area is exactly 1.4 times the dryback area.
			Assert.Equal(dry.GrossArea * 1.4, wet.GrossArea, 6);
			Assert.True(wet.ExitGasTemp < dry.ExitGasTemp);
		}

		[Fact]
		public void ALiquidAndAGaseousFuelBurnToTheirOwnGas()
		{
			InputData gas = new InputData { FuelType = "GAS", FuelCH4 = 90, FuelC2H6 = 5, FuelC3H8 = 2, FuelC4H10 = 1, FuelCO2 = 1, FuelN2 = 1,
				ExcessAir = 15, GCV = 12300, BET = 160 };
			Combustion comb = new Combustion(gas);
			comb.Run();
			Combustion oilComb = new Combustion(new InputData { FuelType = "LIQUID", FuelC = 85.5, FuelH = 11.5, FuelS = 1.5, FuelN = 0.5,
				FuelO = 0.5, FuelH2O = 0.4, FuelAsh = 0.1, ExcessAir = 15, GCV = 10500, BET = 160 });
			oilComb.Run();
			// Natural gas gives more water and less CO2, and a larger gap between GCV and NCV.
			Assert.True(comb.H2OByVol > oilComb.H2OByVol && comb.CO2ByVol < oilComb.CO2ByVol);
			Assert.True(comb.GCV - comb.NCV > oilComb.GCV - oilComb.NCV);
			Assert.True(comb.EfficiencyNCV > comb.EfficiencyGCV);
			// UnBurnt is left at its InputData default, and EfficiencyBurnt must equal
			// EfficiencyGCV × 100 / (100 − UnBurnt).
			Assert.Equal(comb.EfficiencyGCV * 100 / (100 - gas.UnBurnt), comb.EfficiencyBurnt, 6);
		}

		/// <summary>
		/// A bare tube bank with a 50.8 mm OD and 3.66 mm wall, so di = 43.48. The inside Re of
		/// 60000 is above 2300, which takes the turbulent inside correlation, and pc + pw = 0.2
		/// gives a nonzero radiation term. Only the pitch and the inside fouling change between
		/// calls.
		/// </summary>
		private static HeatTransfer Bank(string pitch, double ri)
		{
			HeatTransfer ht = new HeatTransfer(new InputData());
			ht.HTC(50.8, 3.66, 2, 2, 0.55, 60000, 3, ri, 0.035, 8000, 0.7, 0.0002, 38, 0.1, 0.1, 400, 100,
				15000, 0.55, 950, 3000000, pitch, "ECONOMISER");
			return ht;
		}

		[Fact]
		public void TheOverallCoefficientIsBelowEachFilmAndFallsWithFouling()
		{
			HeatTransfer clean = Bank("INLINE", 0), fouled = Bank("INLINE", 0.002), staggered = Bank("STAGGERED", 0);
			// 1/Uo is 1/ho plus (od/di)(1/hi) plus the other resistances; od/di ≈ 1.17 here, so Uo
			// must fall below both films.
			Assert.True(clean.Uo < clean.Ho && clean.Uo < clean.Hi);
			// The fouling adds 1.17 × 0.002 to 1/Uo.
			Assert.True(fouled.Uo < clean.Uo);
			Assert.True(clean.Hr > 0);
			// The staggered pitch changes both the arrangement factor and the friction factor, so
			// Ho and the draft loss must differ from inline.
			Assert.NotEqual(clean.Ho, staggered.Ho);
			Assert.NotEqual(clean.DraftLossPerRow, staggered.DraftLossPerRow);
		}
	}
}
