namespace PRINOTRA
{
	/// <summary>
	/// The standard gases, fins and gills that the input form lists ahead of the ones in
	/// GasData.xml, FinData.xml and GillData.xml.
	/// Gas columns: name, composition type, SO2, SO3, O2, N2, H2O, CO, CO2, H2 (%).
	/// Fin and gill columns: name, fin type, height, thickness (mm), density (per metre),
	/// root OD, tube OD (mm).
	/// </summary>
	public class StdFuels
	{
		public string[,] StdGasData = new string[,]
		{
			{ "Flue Gas - Oil", "Volume", "0.1", "0", "3.5", "74.4", "10.5", "0", "11.5", "0" },
			{ "Flue Gas - Natural Gas", "Volume", "0", "0", "3", "72", "16.5", "0", "8.5", "0" },
			{ "Gas Turbine Exhaust", "Volume", "0", "0", "13.5", "75.5", "7.5", "0", "3.5", "0" }
		};

		public string[,] StdFinData = new string[,]
		{
			{ "Fin 19x1.2-236", "SOLID", "19", "1.2", "236", "50.8", "50.8" }
		};

		public string[,] StdGillData = new string[,]
		{
			{ "Gill 38x4-80", "SOLID", "38", "4", "80", "50.8", "50.8" }
		};
	}
}
