/*
 * Burns pure methane with no excess air and dry air, and checks the flue gas fractions by volume.
 */
using PRINOTRA;
using Xunit;
using ZenriTia;

namespace AlriMexTests
{
	public class CombustionTests
	{
		[Fact]
		public void MethaneWithNoExcessAirGivesStoichiometricFlueGas()
		{
			InputData input = new InputData { FuelType = "GAS", FuelCH4 = 100, ExcessAir = 0, RelativeHumidity = 0, GCV = 13280, BET = 180 };
			Combustion comb = new Combustion(input);
			comb.Run();
			// CH4 + 2 O2 + 7.52 N2 gives 1 CO2, 2 H2O and 7.52 N2 in 10.52 volumes: CO2 is 9.5 %
			// and H2O 19 %.
			Assert.InRange(comb.CO2ByVol, 9.4, 9.6);
			Assert.InRange(comb.H2OByVol, 18.9, 19.1);
			Assert.InRange(comb.O2ByVol, -1e-9, 1e-9);
			Assert.InRange(comb.UnitWetGas, 18.0, 18.4);
		}
	}
}
