/*
 * Run has two branches. Solid and liquid fuels use weight fractions of the ultimate analysis,
 * while gas fuels use mole fractions turned into kg per kg by the mixture's molecular weight. Both
 * end in wet gas weight percentages handed to SetWeights, which derives the volume side. RunWG
 * skips combustion and only fills both bases of a given analysis. Before Run, Input must carry the
 * fuel, excess air, GCV, temperatures, humidity and the loss allowances.
 */
using System;
using PRINOTRA;

namespace ZenriTia
{
    /// <summary>
    /// Flue gas composition, per kg of fuel quantities, calorific values, losses and efficiencies.
    /// RunWG takes a given waste gas analysis; Run burns the fuel of the input with its excess air.
    /// Compositions are in percent by volume and by weight, heat in kcal/kg.
    /// </summary>
    public class Combustion
    {
        private InputData Input;

        // Molecular weights, as Gas.GasCompositionVolToWt uses them.
        private const double MSO2 = 64, MSO3 = 80, MO2 = 32, MN2 = 28, MH2O = 18, MCO = 28, MCO2 = 44, MH2 = 2, MAir = 28.97;
        private const double LatentHeat = 584;  // kcal per kg of water vapour
        private const double CpDryGas = 0.24, CpVapour = 0.45;

        public double SO2ByVol, SO3ByVol, O2ByVol, N2ByVol, H2OByVol, COByVol, CO2ByVol, H2ByVol;
        public double SO2ByWt, SO3ByWt, O2ByWt, N2ByWt, H2OByWt, COByWt, CO2ByWt, H2ByWt;

        public double UnitWetGas, UnitDryGas, UnitWetActAir, UnitDryActAir, UnitDryTheoAir, UnitWaterFormed;
        public double GCV, NCV;
        public double DryGasLoss, MoistLoss, MoistAirLoss, TotalLoss;
        public double EfficiencyGCV, EfficiencyNCV, EfficiencyBurnt;

        public Combustion(InputData Input)
        {
            Console.WriteLine("***************** Combustion *******************");
            this.Input = Input;
        }

        /// <summary>
        /// Waste gas: the analysis of the input on its basis, the other basis by molecular weights.
        /// </summary>
        public void RunWG()
        {
            // Any type other than WEIGHT, blank included, is treated as a volume analysis.
            if (Input.GasCompositionType.Trim().ToUpper() != "WEIGHT")
                SetVolumes(Input.WGSO2ByVol, Input.WGSO3ByVol, Input.WGO2ByVol, Input.WGN2ByVol, Input.WGH2OByVol, Input.WGCOByVol, Input.WGCO2ByVol, Input.WGH2ByVol);
            else
                SetWeights(Input.WGSO2ByWt, Input.WGSO3ByWt, Input.WGO2ByWt, Input.WGN2ByWt, Input.WGH2OByWt, Input.WGCOByWt, Input.WGCO2ByWt, Input.WGH2ByWt);
        }

        /// <summary>
        /// Fired boiler: burns one kg of the input's fuel with its excess air and works out the
        /// flue gas, the losses against the back-end temperature and the efficiencies.
        /// </summary>
        public void Run()
        {
            // Excess air of 15 gives 1.15 times the theoretical air.
            double excess = 1 + Input.ExcessAir / 100.0;
            double co2, h2o, so2, n2, o2, waterFormed;     // kg per kg fuel
            if (Input.FuelType.Trim().ToUpper() != "GAS")
            {
                double C = Input.FuelC / 100, H = Input.FuelH / 100, N = Input.FuelN / 100, O = Input.FuelO / 100;
                double S = Input.FuelS / 100, M = Input.FuelH2O / 100;
                // Oxygen by weight less the fuel's own oxygen; air holds 0.232 kg O2 per kg. For C
                // 85 %, H 12 % and S 1 %: 2.267 + 0.96 + 0.01 = 3.237 kg O2, so 13.95 kg of
                // theoretical dry air per kg of fuel.
                double o2Theo = 8.0 / 3.0 * C + 8 * H + S - O;
                UnitDryTheoAir = o2Theo / 0.232;
                UnitDryActAir = UnitDryTheoAir * excess;
                co2 = 44.0 / 12.0 * C;
                so2 = 2 * S;
                waterFormed = 9 * H + M;
                // Nitrogen is 76.8 % of the air by weight plus the fuel's own; the O2 left over is
                // the excess air's share.
                n2 = 0.768 * UnitDryActAir + N;
                o2 = 0.232 * (UnitDryActAir - UnitDryTheoAir);
            }
            else
            {
                // Per mole of fuel gas; the analysis is in % volume.
                double CH4 = Input.FuelCH4 / 100, C2H4 = Input.FuelC2H4 / 100, C2H6 = Input.FuelC2H6 / 100, C3H6 = Input.FuelC3H6 / 100;
                double C3H8 = Input.FuelC3H8 / 100, C4H10 = Input.FuelC4H10 / 100, C5H12 = Input.FuelC5H12 / 100, C6H6 = Input.FuelC6H6 / 100;
                double H2 = Input.FuelH2 / 100, CO = Input.FuelCO / 100, H2S = Input.FuelH2S / 100, H2O = Input.FuelH2OGAS / 100;
                double SO2 = Input.FuelSO2 / 100, CO2 = Input.FuelCO2 / 100, N2 = Input.FuelN2 / 100, O2 = Input.FuelO2 / 100;
                double fuelMass = 16 * CH4 + 28 * C2H4 + 30 * C2H6 + 42 * C3H6 + 44 * C3H8 + 58 * C4H10 + 72 * C5H12 + 78 * C6H6
                    + 2 * H2 + 28 * CO + 34 * H2S + 18 * H2O + 64 * SO2 + 44 * CO2 + 28 * N2 + 32 * O2;
                // Moles of O2 per mole of fuel gas, less the O2 already in the gas.
                double o2Theo = 2 * CH4 + 3 * C2H4 + 3.5 * C2H6 + 4.5 * C3H6 + 5 * C3H8 + 6.5 * C4H10 + 8 * C5H12 + 7.5 * C6H6
                    + 0.5 * H2 + 0.5 * CO + 1.5 * H2S - O2;
                double molCO2 = CH4 + 2 * C2H4 + 2 * C2H6 + 3 * C3H6 + 3 * C3H8 + 4 * C4H10 + 5 * C5H12 + 6 * C6H6 + CO + CO2;
                double molH2O = 2 * CH4 + 2 * C2H4 + 3 * C2H6 + 3 * C3H6 + 4 * C3H8 + 5 * C4H10 + 6 * C5H12 + 3 * C6H6 + H2 + H2S + H2O;
                // Moles of air times 28.97 over the gas's mean molecular weight gives kg of air
                // per kg of fuel: for pure methane 2 / 0.21 x 28.97 / 16 = 17.24.
                UnitDryTheoAir = o2Theo / 0.21 * MAir / fuelMass;
                UnitDryActAir = UnitDryTheoAir * excess;
                co2 = molCO2 * MCO2 / fuelMass;
                so2 = (H2S + SO2) * MSO2 / fuelMass;
                waterFormed = molH2O * MH2O / fuelMass;
                // The fuel's N2 plus 79/21 mole per mole of O2 supplied, excess included.
                n2 = (N2 + o2Theo * excess * 79.0 / 21.0) * MN2 / fuelMass;
                o2 = o2Theo * (excess - 1) * MO2 / fuelMass;
            }
            // RelativeHumidity multiplies the dry air, so it acts as kg of moisture per kg of dry
            // air.
            double moistAir = UnitDryActAir * Input.RelativeHumidity;
            h2o = waterFormed + moistAir;
            UnitWaterFormed = waterFormed;
            UnitDryGas = co2 + so2 + n2 + o2;
            UnitWetGas = UnitDryGas + h2o;
            UnitWetActAir = UnitDryActAir + moistAir;
            // Wet gas weight percentages; SO3, CO and H2 are 0 for complete combustion, and
            // SetWeights fills the volume side.
            SetWeights(so2 / UnitWetGas * 100, 0, o2 / UnitWetGas * 100, n2 / UnitWetGas * 100, h2o / UnitWetGas * 100, 0, co2 / UnitWetGas * 100, 0);

            GCV = Input.GCV;
            // Only the water formed and the fuel's moisture lower GCV to NCV, not the air's
            // moisture: with waterFormed 1.08 and GCV 10000, NCV is 9369.28.
            NCV = GCV - LatentHeat * waterFormed;
            // Losses are percentages of GCV over the rise from ambient to back-end gas
            // temperature; the fuel's water also carries the latent heat.
            double dt = Input.BET - Input.AmbientTemp;
            DryGasLoss = UnitDryGas * CpDryGas * dt / GCV * 100;
            MoistLoss = waterFormed * (LatentHeat + CpVapour * dt) / GCV * 100;
            MoistAirLoss = moistAir * CpVapour * dt / GCV * 100;
            // Radiation, unburnt and unaccounted come from Input as percentages and are added as
            // they are.
            TotalLoss = DryGasLoss + MoistLoss + MoistAirLoss + Input.RadiationLoss + Input.UnBurnt + Input.UnAccounted;
            EfficiencyGCV = 100 - TotalLoss;
            EfficiencyNCV = EfficiencyGCV * GCV / NCV;
            // The unburnt part of the fuel gives no gas, so the fuel actually burnt is less.
            EfficiencyBurnt = EfficiencyGCV * 100 / (100 - Input.UnBurnt);
            Console.WriteLine("wet gas,wet air,GCV,NCV,effGCV=" + UnitWetGas + "-" + UnitWetActAir + "-" + GCV + "-" + NCV + "-" + EfficiencyGCV);
        }

        private void SetVolumes(double so2, double so3, double o2, double n2, double h2o, double co, double co2, double h2)
        {
            SO2ByVol = so2; SO3ByVol = so3; O2ByVol = o2; N2ByVol = n2; H2OByVol = h2o; COByVol = co; CO2ByVol = co2; H2ByVol = h2;
            // total is the mean molecular weight times 100, so each weight percent is that gas's
            // share of the mass: 50 % CO2 and 50 % N2 by volume give 61.1 % and 38.9 % by weight.
            double total = so2 * MSO2 + so3 * MSO3 + o2 * MO2 + n2 * MN2 + h2o * MH2O + co * MCO + co2 * MCO2 + h2 * MH2;
            SO2ByWt = so2 * MSO2 / total * 100; SO3ByWt = so3 * MSO3 / total * 100; O2ByWt = o2 * MO2 / total * 100;
            N2ByWt = n2 * MN2 / total * 100; H2OByWt = h2o * MH2O / total * 100; COByWt = co * MCO / total * 100;
            CO2ByWt = co2 * MCO2 / total * 100; H2ByWt = h2 * MH2 / total * 100;
        }

        private void SetWeights(double so2, double so3, double o2, double n2, double h2o, double co, double co2, double h2)
        {
            SO2ByWt = so2; SO3ByWt = so3; O2ByWt = o2; N2ByWt = n2; H2OByWt = h2o; COByWt = co; CO2ByWt = co2; H2ByWt = h2;
            // The inverse: moles per 100 kg, with each gas's share taken of the total moles.
            double total = so2 / MSO2 + so3 / MSO3 + o2 / MO2 + n2 / MN2 + h2o / MH2O + co / MCO + co2 / MCO2 + h2 / MH2;
            SO2ByVol = so2 / MSO2 / total * 100; SO3ByVol = so3 / MSO3 / total * 100; O2ByVol = o2 / MO2 / total * 100;
            N2ByVol = n2 / MN2 / total * 100; H2OByVol = h2o / MH2O / total * 100; COByVol = co / MCO / total * 100;
            CO2ByVol = co2 / MCO2 / total * 100; H2ByVol = h2 / MH2 / total * 100;
        }
    }
}
