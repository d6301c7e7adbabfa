/*
 * Estimates thermal conductivity, viscosities, density and specific heat of a gas mixture at a
 * given temperature. It does this by interpolating per-species tables and mixing the results by
 * composition. Two parallel sets of members exist: the Sp-prefixed ones read this object's own
 * percentages, set through the eight-value constructor, while the unprefixed ones read percentages
 * from the Combustion object passed to the other constructor. Properties or SpProperties must run
 * before any getter. Both clamp the temperature, refill the tables and interpolate every
 * per-species value into the cond_, mu_ and dmu_ fields the getters combine; SpProperties also
 * derives weight percentages from volume percentages.
 */
using System;

namespace ZenriTia
{
    public class Gas
    {
        /// <summary>
        /// Parallel lookup tables filled by GasData: t holds the temperature grid and each other
        /// array holds one property of one species at those temperatures, index for index. All
        /// arrays must therefore keep the same length, and t must stay ascending for interpol.
        /// </summary>
        double[] t, kso2, muso2, dmuso2, kso3, muso3, dmuso3, ko2, muo2, dmuo2, kn2,
                 mun2, dmun2, kco2, muco2, dmuco2, kco, muco, dmuco, kh2o, muh2o,
                 dmuh2o, kh2, muh2, dmuh2;

        /// <summary>
        /// Per-species values interpolated at GasTemp by InterpolGasData; they stay zero until
        /// Properties or SpProperties has run.
        /// </summary>
        private double cond_so2;
        private double cond_so3;
        private double cond_o2;
        private double cond_n2;
        private double cond_co2;
        private double cond_co;
        private double cond_h2o;
        private double cond_h2;

        /// <summary>
        /// Interpolated values from the mu tables, mixed by weight percentage in KinViscosity and
        /// SpKinViscosity.
        /// </summary>
        double mu_so2;
        double mu_so3;
        double mu_o2;
        double mu_n2;
        double mu_co2;
        double mu_co;
        double mu_h2o;
        double mu_h2;

        /// <summary>
        /// Interpolated values from the dmu tables, mixed by volume percentage with per-species
        /// factors in DynViscosity and SpDynViscosity.
        /// </summary>
        double dmu_so2;
        double dmu_so3;
        double dmu_o2;
        double dmu_n2;
        double dmu_co2;
        double dmu_co;
        double dmu_h2o;
        double dmu_h2;

        /// <summary>
        /// Temperature used both for interpolation and for the density and specific-heat formulas;
        /// only Properties and SpProperties set it, and both cap it.
        /// </summary>
        public double GasTemp;
        /// <summary>
        /// Composition source for the unprefixed getters; it is null when the volume constructor
        /// was used, so those getters would throw a NullReferenceException on such an object.
        /// </summary>
        Combustion Comb;

        /// <summary>
        /// Weight percentages for the Sp getters. Only GasCompositionVolToWt fills them, so
        /// SpKinViscosity and SpSpHeat return zero before SpProperties runs.
        /// </summary>
        public double CO2ByWt, H2OByWt, SO2ByWt, N2ByWt, O2ByWt, SO3ByWt, H2ByWt, COByWt;
        public double CO2ByVol, H2OByVol, SO2ByVol, N2ByVol, O2ByVol, SO3ByVol, H2ByVol, COByVol;

        /// <summary>
        /// Leaves this object's own volume percentages at zero, so only the unprefixed getters give
        /// meaningful results; SpConductivity and SpDynViscosity would divide zero by zero and
        /// return NaN.
        /// </summary>
        public Gas(Combustion C)
        {
            Console.WriteLine("Gas obj");
            Comb = C;
        }
        /// <summary>
        /// Takes volume percentages in the order SO2, SO3, O2, N2, CO, CO2, H2O, H2, which differs
        /// from the field declaration order. The density formula divides by 100, so the values are
        /// expected to total 100.
        /// </summary>
        public Gas(double so2, double so3, double o2, double n2, double co,
          double co2, double h2o, double h2)
        {
            Console.WriteLine("Gas obj gas vols");
            SO2ByVol = so2;
            SO3ByVol = so3;
            O2ByVol = o2;
            N2ByVol = n2;
            COByVol = co;
            CO2ByVol = co2;
            H2OByVol = h2o;
            H2ByVol = h2;
        }
        public void SpProperties(double t)
        {
            Console.WriteLine(" Special Gas Proper");
            // Temperatures above 1000 become 999, which keeps interpol's search inside the 0–1000
            // grid; exactly 1000 passes through and matches the last entry.
            if (t > 1000)
                GasTemp = 999;
            else
                GasTemp = t;
            // Weight percentages must exist before SpKinViscosity or SpSpHeat are read; the
            // conversion and the interpolation touch different fields, so their relative order
            // does not matter.
            GasCompositionVolToWt();
            InterpolGasData();
        }

        public void Properties(double t)
        {
            Console.WriteLine(" Gas Proper");
            if (t > 1000)
                GasTemp = 999;
            else
                GasTemp = t;
            // No volume-to-weight conversion happens here, because the unprefixed getters take
            // weight percentages directly from Comb.
            InterpolGasData();
        }

        public double SpConductivity
        {
            get
            {
                // Weighted mean of the interpolated conductivities: each species counts by its
                // volume percentage times a fixed per-species factor, and water's value is further
                // scaled by 0.86. Dividing by the sum of the same weights makes the result
                // independent of whether the percentages total 100; all-zero volumes give NaN.
                return (cond_so2 * SO2ByVol*4 + cond_so3 * SO3ByVol*4.309 + cond_o2 * O2ByVol*3.175
                        + cond_n2 * N2ByVol*3.0366 + cond_co * COByVol*3.0366 + cond_co2 * CO2ByVol*3.53
                        + cond_h2o * 0.86 * H2OByVol*2.6207 + cond_h2*H2ByVol*1.2599) / (SO2ByVol * 4 + SO3ByVol * 4.309
                        + O2ByVol * 3.175 + N2ByVol * 3.0366 + COByVol * 3.0366 + CO2ByVol * 3.53 + H2OByVol * 2.6207
                        +H2ByVol*1.2599);
            }
        }

        public double SpKinViscosity
        {
            get
            {
                // Mass-weighted average; the division by 100 assumes weight percentages totalling
                // 100, as GasCompositionVolToWt produces.
                return (SO2ByWt * mu_so2 + SO3ByWt * mu_so3 + O2ByWt * mu_o2 + N2ByWt * mu_n2
                        + CO2ByWt * mu_co2 + COByWt * mu_co + H2OByWt * mu_h2o + H2ByWt * mu_h2) / 100.0;
            }
        }

        public double SpDynViscosity
        {
            get
            {
                // Weighted mean like SpConductivity, with a different set of per-species factors.
                // The trailing 9.81 multiplies every term, but the water term is divided by 9.81
                // first. Water's table value therefore enters unscaled, while every other species
                // is multiplied by 9.81.
                return ( (dmu_so2 * SO2ByVol*8) + (dmu_so3 * SO3ByVol*8.944) + (dmu_o2 * O2ByVol*5.657) + (dmu_n2 * N2ByVol*5.2915) + (dmu_co *COByVol*5.2915)
                     + (dmu_co2 * CO2ByVol*6.633) + (dmu_h2o / 9.81 * H2OByVol*4.2426)+(dmu_h2*H2ByVol*1.4142))*9.81 / (SO2ByVol*8 + SO3ByVol*8.944 + O2ByVol*5.657 + N2ByVol*5.2915 +
                 COByVol*5.2915 + CO2ByVol*6.633 + H2OByVol*4.2426+H2ByVol*1.4142);
            }
        }

        public double SpDensity
        {
            get
            {
                // Scales normal density by 273/(273 + GasTemp); at GasTemp 273 the result is half
                // of SpNormalDensity.
                return SpNormalDensity * 273.0 / (273.0 + GasTemp);
            }
        }

        public double SpNormalDensity
        {
            get
            {
                // Volume-percentage average of fixed per-species densities; with 100% N2 it
                // returns 1.2507.
                return (SO2ByVol * 2.9268 + SO3ByVol * 3.57 + O2ByVol * 1.4289 + N2ByVol * 1.2507
                        + COByVol * 1.2501 + CO2ByVol * 1.9768 + H2OByVol * 0.804 +H2ByVol*0.0898) / 100.0;
            }
        }

        public double SpSpHeat
        {
            get
            {
                return Spgas_cp();
            }
        }

        public double Spgas_cp()
        {
            // The polynomials are evaluated at GasTemp plus 273.16, not at GasTemp itself. For
            // GasTemp 0, cp_n2 is (6.5 + 0.27316) / 28.02, about 0.2417.
            double gtemp = GasTemp + 273.16;
            double cp_so2 = (7.7 + 0.0053 * gtemp - 0.00000083 * gtemp * gtemp) / 64.06;
            double cp_so3 = (13.7 + 0.00642 * gtemp - 312000.0 / (gtemp * gtemp)) / 80.06;
            double cp_o2 = (8.27 + 0.000258 * gtemp - 187700.0 / (gtemp * gtemp)) / 32.0;
            double cp_n2 = (6.5 + 0.001 * gtemp) / 28.02;
            double cp_co2 = (10.34 + 0.00274 * gtemp - 195500.0 / (gtemp * gtemp)) / 44.0;
            double cp_co = (6.6 + 0.0012 * gtemp) / 28.01;
            double cp_h2o = (8.22 + 0.00015 * gtemp + 0.00000134 * gtemp * gtemp) / 18.016;
            double cp_h2 = (6.62 + 0.00081 * gtemp) / 2.016;
            // Mass-weighted mean, which relies on SpProperties having filled the ByWt fields;
            // before that it returns zero.
            return (SO2ByWt * cp_so2 + SO3ByWt * cp_so3 + O2ByWt * cp_o2 + N2ByWt * cp_n2
                      + CO2ByWt * cp_co2 + COByWt * cp_co + H2OByWt * cp_h2o + H2ByWt * cp_h2) / 100.0;
        }

        public double Conductivity
        {
            get
            {
                // Same weighting as SpConductivity, but it reads Comb's volume percentages each
                // time the getter runs.
                return (cond_so2 * Comb.SO2ByVol*4 + cond_so3 * Comb.SO3ByVol*4.309 + cond_o2 * Comb.O2ByVol*3.175
                        + cond_n2 * Comb.N2ByVol*3.0366 + cond_co * Comb.COByVol*3.0366 + cond_co2 * Comb.CO2ByVol*3.53
                        + cond_h2o * 0.86 * Comb.H2OByVol*2.6207+cond_h2*Comb.H2ByVol*1.2599) / (Comb.SO2ByVol * 4 + Comb.SO3ByVol * 4.309
                        + Comb.O2ByVol * 3.175 + Comb.N2ByVol * 3.0366 + Comb.COByVol * 3.0366 + Comb.CO2ByVol * 3.53 + Comb.H2OByVol * 2.6207
                        +Comb.H2ByVol*1.2599);
            }
        }

        public double KinViscosity
        {
            get
            {
                // Same as SpKinViscosity but uses Comb's weight percentages.
                return (Comb.SO2ByWt * mu_so2 + Comb.SO3ByWt * mu_so3 + Comb.O2ByWt * mu_o2 + Comb.N2ByWt * mu_n2
                        + Comb.CO2ByWt * mu_co2 + Comb.COByWt * mu_co + Comb.H2OByWt * mu_h2o + Comb.H2ByWt * mu_h2) / 100.0;
            }
        }

        public double DynViscosity
        {
            get
            {
                // Same formula as SpDynViscosity, including water's unscaled term, applied to
                // Comb's volume percentages.
                return ( (dmu_so2 * Comb.SO2ByVol*8) + (dmu_so3 * Comb.SO3ByVol*8.944) + (dmu_o2 * Comb.O2ByVol*5.657) + (dmu_n2 * Comb.N2ByVol*5.2915) + (dmu_co *Comb.COByVol*5.2915)
                     + (dmu_co2 * Comb.CO2ByVol*6.633) + (dmu_h2o / 9.81 * Comb.H2OByVol*4.2426)+(dmu_h2*Comb.H2ByVol*1.4142))*9.81 / (Comb.SO2ByVol*8 + Comb.SO3ByVol*8.944 + Comb.O2ByVol*5.657 + Comb.N2ByVol*5.2915 +
                 Comb.COByVol*5.2915 + Comb.CO2ByVol*6.633 + Comb.H2OByVol*4.2426+Comb.H2ByVol*1.4142);
            }
        }

        public double Density
        {
            get
            {
                // Same temperature scaling as SpDensity, applied to Comb's composition.
                return NormalDensity * 273.0 / (273.0 + GasTemp);
            }
        }

        public double NormalDensity
        {
            get
            {
                // Same per-species densities as SpNormalDensity, averaged over Comb's volume
                // percentages.
                return (Comb.SO2ByVol * 2.9268 + Comb.SO3ByVol * 3.57 + Comb.O2ByVol * 1.4289 + Comb.N2ByVol * 1.2507
                        + Comb.COByVol * 1.2501 + Comb.CO2ByVol * 1.9768 + Comb.H2OByVol * 0.804+Comb.H2ByVol*0.0898) / 100.0;
            }
        }

        public double SpHeat
        {
            get
            {
                // Delegates to gas_cp, which mirrors Spgas_cp but uses Comb's weight percentages.
                return gas_cp();
            }
        }

        public void GasData()
        {
            // Grid of 11 temperatures from 0 to 1000 in steps of 100, with one entry per grid
            // point in every property array below. The arrays are reallocated on each
            // InterpolGasData call.
            t = new double[11] { 0.0, 100.0, 200.0, 300.0, 400.0, 500.0, 600.0, 700.0, 800.0, 900.0, 1000.0 };
            kso2 = new double[11] { 0.0072, 0.0106, 0.0143, 0.0163, 0.0222, 0.0264, 0.0308, 0.0353, 0.0398, 0.0446, 0.0495 };
            muso2 = new double[11] { 0.00000414, 0.00000751, 0.0000118, 0.0000171, 0.0000233, 0.0000304, 0.0000383, 0.0000468, 0.0000565, 0.0000668,
                                      0.00007830 };
            dmuso2 = new double[11]{ 0.00000123, 0.00000164, 0.00000204, 0.00000243, 0.00000281, 0.00000319, 0.00000357, 0.00000394, 0.00000430, 0.00000466,
                                      0.00000520};
            // The SO3 rows carry the same values as the SO2 rows, so both species interpolate
            // identically.
            kso3 = new double[11] { 0.0072, 0.0106, 0.0143, 0.0163, 0.0222, 0.0264, 0.0308, 0.0353, 0.0398, 0.0446, 0.0495 };
            muso3 = new double[11] { 0.00000414, 0.00000751, 0.0000118, 0.0000171, 0.0000233, 0.0000304, 0.0000383, 0.0000468, 0.0000565, 0.0000668,
                                      0.00007830 };
            dmuso3 = new double[11]{ 0.00000123, 0.00000164, 0.00000204, 0.00000243, 0.00000281, 0.00000319, 0.00000357, 0.00000394, 0.00000430, 0.00000466,
                                      0.00000520};
            ko2 = new double[11] { 0.0212, 0.0288, 0.0350, 0.0413, 0.0473, 0.0529, 0.0580, 0.0626, 0.0668, 0.0705, 0.0738 };
            muo2 = new double[11] { 0.0000136, 0.0000231, 0.0000346, 0.0000478, 0.0000628, 0.0000796, 0.0000978, 0.0001170, 0.0001380, 0.0001610,
                                      0.0001840 };
            dmuo2 = new double[11]{ 0.00000198, 0.00000246, 0.00000291, 0.00000331, 0.00000370, 0.00000408, 0.00000444, 0.00000479, 0.00000512, 0.00000544,
                                      0.00000576 };
            kn2 = new double[11] { 0.0209, 0.0271, 0.0331, 0.0386, 0.0436, 0.0480, 0.0519, 0.0522, 0.0580, 0.0603, 0.0622 };
            mun2 = new double[11] { 0.0000133, 0.0000225, 0.0000336, 0.0000464, 0.0000609, 0.0000769, 0.0000943, 0.0001130, 0.0001330, 0.0001540,
                                      0.0001770 };
            dmun2 = new double[11]{ 0.0000017, 0.00000211, 0.00000247, 0.00000282, 0.00000315, 0.00000346, 0.00000376, 0.00000404, 0.00000431, 0.00000459,
                                      0.00000484 };
            kco2 = new double[11] { 0.0126, 0.0196, 0.0266, 0.0336, 0.0406, 0.0472, 0.0534, 0.0592, 0.0646, 0.0696, 0.0742 };
            muco2 = new double[11] { 0.00000709, 0.0000126, 0.0000192, 0.0000273, 0.0000367, 0.00004720, 0.0000583, 0.0000714, 0.0000853, 0.0001100,
                                      0.0001160 };
            dmuco2 = new double[11]{ 0.00000143, 0.00000186, 0.00000228, 0.00000269, 0.00000308, 0.00000346, 0.00000384, 0.00000419, 0.00000455, 0.00000491,
                                      0.00000525 };
            kco = new double[11] { 0.0200, 0.0259, 0.0314, 0.0366, 0.0417, 0.0465, 0.0513, 0.0559, 0.0603, 0.0649, 0.0693 };
            muco = new double[11] { 0.0000133, 0.0000226, 0.0000339, 0.0000470, 0.0000688, 0.0000780, 0.0000950, 0.0001150, 0.0001350, 0.0001570,
                                      0.0001800 };
            dmuco = new double[11]{ 0.00000169, 0.00000211, 0.00000249, 0.00000285, 0.00000318, 0.00000351, 0.00000381, 0.00000412, 0.00000441, 0.00000469,
                                      0.00000497 };
            kh2o = new double[11] { 0.5623, 0.0248, 0.0334, 0.0435, 0.0547, 0.0669, 0.0798900, 0.0936, 0.1080, 0.1240, 0.1410 };
            muh2o = new double[11] { 0.00000179, 0.0000208, 0.00003515, 0.0000535, 0.0000758, 0.0001019, 0.0001314, 0.0001641, 0.000202, 0.0002420,
                                      0.0002850 };
            dmuh2o = new double[11]{ 0.001792, 0.0000123, 0.0000162, 0.0000203, 0.0000245, 0.0000286, 0.00003262, 0.00003655, 0.00004, 0.0000440,
                                      0.0000480 };
            kh2 = new double[11] { 0.148, 0.189, 0.227, 0.264, 0.299, 0.333, 0.367, 0.398, 0.430, 0.461,
                                      0.491 };
            muh2 = new double[11] { 0.0000930, 0.0001570, 0.0002330, 0.0003230, 0.0004230, 0.0005340, 0.0006560, 0.0007850, 0.0009240, 0.00107,
                                      0.00123 };
            dmuh2 = new double[11]{ 0.000000852, 0.00000105, 0.00000123, 0.00000141, 0.00000157, 0.00000172, 0.00000187, 0.00000201, 0.00000215, 0.00000228,
                                      0.00000242 };
        }

        public void InterpolGasData()
        {

            // Reloads the tables on every call, so no separate initialisation step is needed
            // before Properties or SpProperties.
            GasData();

            // Each species gets three values at the same GasTemp; each call writes its own field,
            // so the order of these calls does not matter.
            cond_so2 = interpol(t, kso2, GasTemp);
            mu_so2 = interpol(t, muso2, GasTemp);
            dmu_so2 = interpol(t, dmuso2, GasTemp);

            cond_so3 = interpol(t, kso3, GasTemp);
            mu_so3 = interpol(t, muso3, GasTemp);
            dmu_so3 = interpol(t, dmuso3, GasTemp);

            cond_o2 = interpol(t, ko2, GasTemp);
            mu_o2 = interpol(t, muo2, GasTemp);
            dmu_o2 = interpol(t, dmuo2, GasTemp);

            cond_n2 = interpol(t, kn2, GasTemp);
            mu_n2 = interpol(t, mun2, GasTemp);
            dmu_n2 = interpol(t, dmun2, GasTemp);

            cond_co2 = interpol(t, kco2, GasTemp);
            mu_co2 = interpol(t, muco2, GasTemp);
            dmu_co2 = interpol(t, dmuco2, GasTemp);

            cond_co = interpol(t, kco, GasTemp);
            mu_co = interpol(t, muco, GasTemp);
            dmu_co = interpol(t, dmuco, GasTemp);

            cond_h2o = interpol(t, kh2o, GasTemp);
            mu_h2o = interpol(t, muh2o, GasTemp);
            dmu_h2o = interpol(t, dmuh2o, GasTemp);

            cond_h2 = interpol(t, kh2, GasTemp);
            mu_h2 = interpol(t, muh2, GasTemp);
            dmu_h2 = interpol(t, dmuh2, GasTemp);
            
        }

        public double gas_cp()
        {
            // Same polynomials as Spgas_cp, with only the source of weight percentages differing,
            // so a change to one formula needs the same change in the other.
            double gtemp = GasTemp + 273.16;
            double cp_so2 = (7.7 + 0.0053 * gtemp - 0.0000008300 * gtemp * gtemp) / 64.06;
            double cp_so3 = (13.7 + 0.00642 * gtemp - 312000.0 / (gtemp * gtemp)) / 80.06;
            double cp_o2 = (8.27 + 0.000258 * gtemp - 187700.0 / (gtemp * gtemp)) / 32;
            double cp_n2 = (6.5 + 0.001 * gtemp) / 28.02;
            double cp_co2 = (10.34 + 0.00274 * gtemp - 195500.0 / (gtemp * gtemp)) / 44.0;
            double cp_co = (6.6 + 0.0012 * gtemp ) / 28.01;
            double cp_h2o = (8.22 + 0.00015 * gtemp + 0.00000134 * gtemp * gtemp) / 18.016;
            double cp_h2 = (6.62 + 0.00081 * gtemp ) / 2.016;
            return (Comb.SO2ByWt * cp_so2 + Comb.SO3ByWt * cp_so3 + Comb.O2ByWt * cp_o2 + Comb.N2ByWt * cp_n2
                                   + Comb.CO2ByWt * cp_co2 + Comb.COByWt * cp_co + Comb.H2OByWt * cp_h2o+Comb.H2ByWt*cp_h2) / 100.0;
        }

        public void GasCompositionVolToWt()
        {
            // Multiplies each volume percentage by a per-species factor to get relative masses,
            // then rescales them to percentages of their total. Example: 10% CO2 and 90% N2 give
            // 440 and 2520, total 2960, so CO2ByWt ≈ 14.86 and N2ByWt ≈ 85.14.
            CO2ByWt = CO2ByVol * 44.0;
            H2OByWt = H2OByVol * 18.0;
            SO2ByWt = SO2ByVol * 64.0;
            N2ByWt = N2ByVol * 28.0;
            O2ByWt = O2ByVol * 32.0;
            SO3ByWt = SO3ByVol * 80.0;
            H2ByWt = H2ByVol * 2.0;
            COByWt = COByVol * 28.0;
            // If every volume is zero, mtot is zero and every weight percentage becomes NaN.
            double mtot = CO2ByWt + H2OByWt + SO2ByWt + N2ByWt + O2ByWt + SO3ByWt + H2ByWt + COByWt;
            CO2ByWt = CO2ByWt / mtot * 100.0;
            H2OByWt = H2OByWt / mtot * 100.0;
            SO2ByWt = SO2ByWt / mtot * 100.0;
            N2ByWt = N2ByWt / mtot * 100.0;
            O2ByWt = O2ByWt / mtot * 100.0;
            SO3ByWt = SO3ByWt / mtot * 100.0;
            H2ByWt = H2ByWt / mtot * 100.0;
            COByWt = COByWt / mtot * 100.0;
        }

        /// <summary>
        /// Linear interpolation over an ascending grid x with matching y. The scan starts at i = 1
        /// and stops at the first grid point greater than or equal to a; an exact match returns
        /// that y directly, otherwise the segment to its left is used. A value below x[0] stops at
        /// i = 1 and is extrapolated along the first segment. The value a must not exceed the last
        /// grid point, or the scan indexes past the array end; Properties and SpProperties cap
        /// GasTemp for this.
        /// </summary>
        public double interpol(double[] x, double[] y, double a)
        {
            double x1, x0, y0, y1;
            double b = 0.0;
            int status = 1;
            int i = 1;
            do
            {
                if (a < x[i])
                {
                    x1 = x[i]; x0 = x[i - 1]; y0 = y[i - 1]; y1 = y[i];
                    // Example: x0 200, x1 300, y0 0.0143, y1 0.0163 and a 250 give 0.0143 +
                    // 0.00002 × 50 = 0.0153.
                    b = y0 + (y1 - y0) / (x1 - x0) * (a - x0);
                    status = 0;
                }
                else if (a == x[i])
                {
                    b = y[i];
                    status = 0;
                }
                i++;

            } while (status != 0);

            return b;

        }
    }
}
