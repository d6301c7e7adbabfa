using System;

namespace ZenriTia
{
    /// <summary>
    /// The steam, water properties
    /// </summary>
    public class Steam
    {
        public double StmPressure; // bara
        public double StmSuperTemp; // oC
        public double StmSatTemp; // oC

        public Steam()
        {
            System.Console.WriteLine("***************** steam *******************");
        }

        /// <summary>
        /// function to calculate properties of steam at sat. tem
        /// </summary>
        /// <param name="p">gage prssure, bar</param>
        public void Properties(double p)
        {
            System.Console.WriteLine("***************** stm prop *******************");
            // Absolute pressure is set first because SatTemp reads StmPressure, e.g. p = 2 bar
            // gauge gives 3 bara.
            StmPressure = p + 1.0;  // bara
            // A superheat temperature left by an earlier Properties(p, t) call is cleared, so the
            // properties below are the saturated ones.
            StmSuperTemp = 0;
            // Must be set before the output line below, because every saturated and fallback
            // property reads StmSatTemp.
            StmSatTemp = SatTemp;    
            System.Console.WriteLine("temp,Enthapy,Conductivity,KinViscosity,Density=" + StmSatTemp + "-" + SatEnthalpy + "-" + SuperConductivity + "-" + SuperDynViscosity + "-" + SatDensity);

        }

        /// <summary>
        /// Function to calculate properties of superheated steam
        /// </summary>
        /// <param name="p">gage pressure, bar</param>
        /// <param name="t">superheat temp, oC</param>
        public void Properties(double p, double t)
        {
            System.Console.WriteLine("***************** stem sup prop *******************");
            StmPressure = p + 1.0;  // bara
            StmSuperTemp = t;
            // StmSatTemp is still needed here: AvgSpHeat divides by (StmSuperTemp - StmSatTemp),
            // and the superheat properties fall back to it.
            StmSatTemp = SatTemp;

        }

        #region properties

        /// <summary>
        /// saturated enthalpy
        /// </summary>
        public double SatEnthalpy
        {

            get
            {
                double a = 6010.277;
                double  b = -47493.0;
                double  c = 238841.6;
                double d = -570404.6;
                double e = 677286.5;
                double f = -326486.2;
                double x, y, H;
                double t = StmSatTemp;

                // Temperature goes to kelvin and is scaled by 1/1000, so the polynomial runs in
                // thousands of kelvin.
                x = (t + 273.15);
                y = x / 1000.0;
                // The fifth-order polynomial is in nested (Horner) form, so the coefficients apply
                // from f (highest power) down to a (constant).
                H = ((((f * y + e) * y + d) * y + c) * y + b) * y + a;
                // Dividing by 4.1868 converts kJ to kcal, so the result is per kcal rather than
                // per kJ.
                H /= 4.1868;
                return H;
            }
        }

        /// <summary>
        /// Sat temp
        /// </summary>
        public double SatTemp
        {
            get
            {
                double a = 2.20732;
                double  b = -0.2117187;
                double c = -0.002166605;
                double d = 0.0001619692;
                double e = 4.8998E-05;
                double  f = 0.000003691725;
                double nlp, ptm;
                double T;
                double P = StmPressure;

                // The pressure is scaled by 1.9614/20 before the log, and SuperEnthalpy,
                // SuperDensity and SatDensity apply the same scale. SatPressure applies the
                // inverse factor 20/1.9614.
                P = P * 1.9614 / 20;
                // Math.Log returns NaN for a negative scaled pressure and -Infinity at zero, so
                // StmPressure must be above zero. A gauge input must therefore be above -1 bar.
                nlp = Math.Log(P);
                ptm = (((((f * nlp + e) * nlp + d) * nlp + c) * nlp + b) * nlp + a);
                // The polynomial in ln P gives 1000/T in kelvin, so it is inverted, multiplied by
                // 1000 and shifted back to oC.
                T = 1.0 / ptm;
                T = T * 1000.0 - 273.15;
                P = P * 20.0 /1.9614;
                System.Console.WriteLine("------------tsat=" + T);
                return T;
            }
        }

        /// <summary>
        /// Sat pressure
        /// </summary>
        public double SatPressure
        {
            get
            {
                double a = -7.821541;
                double b = 82.86568;
                double c = 10.28003;
                double d = -11.48776;
                double y;
                double P;
                double x;
                double t = StmSatTemp;
                x = (t + 273.15);
                y = x / 1000.0;
                // This works in the same thousands-of-kelvin variable. The last term takes the log
                // of the plain kelvin value.
                P = a / y + b + c * y + d * Math.Log(1000.0 * y);
                P = Math.Exp(P) * 20 / 1.9614;
                return P;
            }
        }


        /// <summary>
        /// Sat Density
        /// </summary>
        public double SatDensity
        {
            get
            {
                double a = 0.9997;
                double b = -0.0290;
                double c = -0.0200;
                double d= -10.0000;
                double r = 0.46151;
                double den;
                double x, y, pwr;
                double p = StmPressure;
                double t = StmSatTemp;
                x = (t + 273.15);
                p = p * 1.9614 / 20;
                y = x / 1000.0;
                // pwr uses StmPressure in bara, not the scaled p. At 50 bara pwr is 0, so den
                // starts from a alone.
                pwr = (50 - StmPressure) / 10.0;
                den = a + b * pwr + c * Math.Pow(pwr, 2) + d * Math.Pow(pwr, 8);
                den = den * (r * y / p);
                return 1.0 / den;
            }
        }

        /// <summary>
        /// Sat water Enthalpy
        /// </summary>
        public double SatWaterEnthalpy
        {
            get
            {
                double a1 = -3152.99;
                double a2 = 29137.65;
                double a3 = -122497.3;
                double a4 = 298456.8;
                double a5 = -363214.8;
                double a6 = 178529.6;
                double x, y, h;
                double t = StmSatTemp;
                x = (t + 273.15);
                y = x / 1000.0;
                h = ((((a6 * y + a5) * y + a4) * y + a3) * y + a2) * y + a1;
                return h/4.1868;
            }
        }

        /// <summary>
        /// Sat water Enthalpy
        /// </summary>
        public double WaterEnthalpy(double t)
        {
            double a1 = -3152.99;
            double a2 = 29137.65;
            double a3 = -122497.3;
            double a4 = 298456.8;
            double a5 = -363214.8;
            double a6 = 178529.6;
            double x, y, h;
            x = (t + 273.15);
            y = x / 1000.0;
            h = ((((a6 * y + a5) * y + a4) * y + a3) * y + a2) * y + a1;
            return h / 4.1868;
        }


        /// <summary>
        /// Super Heated Specific heat
        /// </summary>
        public double SpHeat
        {
            get
            {
                double h1, h2;
                double dts = 10;
                double t = StmSuperTemp;

                h1 = SuperEnthalpy;
                // StmSuperTemp is stepped up by dts from the temperature h1 was read at (the
                // saturation temperature while it is 0) and restored afterwards. This forward
                // difference gives cp over a 10 oC step, e.g. (h2 - h1) / 10.
                StmSuperTemp = (t == 0 ? StmSatTemp : t) + dts;
                h2 = SuperEnthalpy;
                double Spcp = (h2 - h1) / dts;
                // The restore must stay after h2 is read. Without it every later read would see a
                // temperature 10 oC higher.
                StmSuperTemp = t;
                return Spcp;
            }
        }

        /// <summary>
        /// avaerage cp
        /// </summary>
        public double AvgSpHeat
        {
            get
            {
                double h1, h2;

                h1 = SuperEnthalpy;
                h2 = SatEnthalpy;
                // When StmSuperTemp equals StmSatTemp, the double division gives Infinity or NaN
                // rather than throwing.
                double cp = (h1 - h2) / (StmSuperTemp - StmSatTemp);
                System.Console.WriteLine("StmSuperTemp,enthalpy1,enthalpy2,avg cp=" + StmSuperTemp + "-" + h1 + "-" + h2 + "-" + cp);
                return cp;
            }
        }
        
        /// <summary>
        /// Superheated steam enthalpy
        /// </summary>
        public double SuperEnthalpy
        {
            get
            {
                double Cphc = 0.0003237;
                double Cppc = -0.0011354;
                double Cpvc = -0.0004381;
                double CpTC = 0.0000056084;
                double CpcT = -0.0000025993;
                double CpccT = -0.0000000126040;
                double CpcS = 8;
                double CpccS = 14;
                double Cpb4 = 2127.87;
                double Cpb3 = 1482.85;
                double Cpb2 = 375.926;
                double Cpba = 46.174;
                double Cpba1 = 0.21;
                double tmp, dT, Po, Cp, Cp1, Cp2;
                double P = StmPressure;
                double T = StmSuperTemp;
                // A superheat temperature of exactly 0 counts as not set, and the saturation
                // temperature is used instead. SuperDensity, SuperConductivity and
                // SuperDynViscosity follow the same rule.
                if (T == 0)
                    T = StmSatTemp;
                System.Console.WriteLine("t=" + T);
                P = P * 1.9614 / 20;
                T = T + 273.15;     // K
                dT = T / 1000.0;

                //  CALCULATION OF CP IN XCP SATISFIES CP IN DH/DT = XCP
                tmp = (Cpb2 * dT + Cpb3) * dT + Cpb4 + Cpba * System.Math.Log(dT);

                //   CP IN DH = CP * DP
                Cp1 = Cphc + 3.0 * Cppc / System.Math.Pow(dT, 2)
                          + 3.0 * (Cpvc) / System.Math.Pow(dT - Cpba1, 2)
                          + 2.0 * Cpvc * Cpba1 / System.Math.Pow(dT - Cpba1, 3);

                // The exponents 8 and 14 come from CpcS and CpccS. Each numerator is scaled by
                // (exponent + 1).
                Cp2 = CpTC + ((CpcS + 1.0) * CpcT) / System.Math.Pow(dT, CpcS)
                         + ((CpccS +1)* CpccT / System.Math.Pow(dT, CpccS));

                Po = Cp1 + Cp2 * P / 2.0;
                // The pressure correction Po * P is scaled by 1000 before it is added to the
                // ideal-gas term tmp.
                Cp = tmp + Po * P * 1000.0;

                //  CONVERSION TO METRIC
                Cp /= 4.1868;

                //  T BACK TO oC
                T = T - 273.15;

                // pressure back to bar
                P = P * 20 / 1.9614;
                return Cp;
            }
        }

        /// <summary>
        /// super heated steam density, kg/m3
        /// </summary>
        public double SuperDensity
        {
            get
            {
                double Cphc = 0.0003237;
                double Cpho = 0.00025;
                double Cppc = -0.0011354;
                double Cpvc = -0.0004381;
                double CpTC = 0.0000056084;
                double CpcT = -0.0000025993;
                double CpccT = -0.0000000126040;
                double CpcS = 8;
                double CpccS = 14;
                double Cpba1 = 0.21;
                double Cpba = 0.46151;

                double th, Po, Pe, D, dT, P, T;
                P = StmPressure;
                T = StmSuperTemp;
                if (T == 0)
                    T = StmSatTemp;
                P = P * 1.9614 / 20.0;
                T = T + 273.15;     // K
                dT = T / 1000.0;

                th = Cphc + Cpho * dT + Cppc / System.Math.Pow(dT, 2.0) + Cpvc / System.Math.Pow((dT - Cpba1), 2);
                Po = CpTC + CpcT / System.Math.Pow(dT, CpcS) + CpccT / System.Math.Pow(dT, CpccS);
                // This is the specific volume: an ideal-gas term r*T/P plus the correction terms
                // th and Po*P. Density is its reciprocal.
                Pe = (Cpba * dT) / (P) + th + Po * (P);     // = 1/ rho
                D = 1.0 / Pe;
                return D;
            }
        }

        /// <summary>
        /// Super heated steam conductivity, ,w/s.m.K
        /// </summary>
        public double SuperConductivity
        {
            get
            {
                double c;
                double t1 = StmSuperTemp;
                if (t1 == 0.0)
                    t1 = StmSatTemp;
                // Conductivity and viscosity add 273.16 for kelvin, while the other properties add
                // 273.15.
                double tk = t1 + 273.16;
                c = 17.53 - 0.0242 * tk + 0.00043 * tk * tk - 0.0000002173 * Math.Pow(tk, 3.0);
                // The polynomial result is scaled by 1e-7 to reach the stated unit.
                c = c * 1e-7;
                return c;
            }
        }

        /// <summary>
        /// Super heated steam, dynamic viscosity, N.S/m2
        /// </summary>
        public double SuperDynViscosity
        {
            get
            {
                double m; //micco poise
                double t1 = StmSuperTemp;
                if (t1 == 0.0)
                    t1 = StmSatTemp;
                double tk = t1 + 273.16;
                m = -31.89 + 0.4145 * tk - 0.000008272 * Math.Pow(tk, 2.0);
                // The microPoise value is multiplied by 1e-7 to give N.s/m2.
                m *= 1e-7;
                return m;
            }
        }

        /// <summary>
        /// Sat water density, kg/m3
        /// </summary>
        public double SatWaterDensity
        {
            get
            {
                double aa = 0.00271288; double ba = -0.0251341; double ca = 0.1590227; double da = -0.5625152; double ea = 1.16296;
                double fa = -1.299779; double ga = 0.6110896;
                double v, x, y;
                double t = StmSatTemp;
                //   CALCULATION OF SAT. WTR. VAPOR VOL. REF  ASME-1967 AS/.0173654/.00577154/
                x = (t + 273.15);
                y = x / 1000.0;
                // The sixth-order Horner polynomial gives specific volume, so the next step
                // inverts it to a density.
                v = (((((ga * y + fa) * y + ea) * y + da) * y + ca) * y + ba) * y + aa;
                v = 1.0 / v;
                return v;
            }
        }

        /// <summary>
        /// Water-cp
        /// </summary>
        /// <param name="t">temp, oC</param>
        public double SpheatWater(double t)
        {
            double sp;
            // The temperatures must be ascending and the two arrays the same length, because
            // interpol walks them in pairs.
            double[] temperature = new double[] {0, 20, 40, 60, 80, 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300 };
            double[] cp = new double[]{ 1.006, 1.0, 1.0, 1.0, 1.002, 1.008, 1.015, 1.024, 1.038, 1.055, 1.076, 1.102, 1.136, 1.182, 1.249, 1.370};
            // For example, t = 90 lies between 80 (1.002) and 100 (1.008), giving 1.005.
            sp = interpol(temperature, cp, t);
            return sp;
        }

        /// <summary>
        /// interpolation
        /// </summary>
        /// <param name="x">temp</param>
        /// <param name="y">cp</param>
        /// <param name="a">temp</param>
        /// <returns>cp</returns>
        public double interpol(double[] x, double[]y, double a)
        {
            double b, c, d, e;
            double result = 0.0;

            // n stays 1 until a segment is found. The loop only stops on a match.
            int n = 1;
            // The scan starts at index 1 so that x[i - 1] is always a valid lower bound.
            int i = 1;

            do
            {
                // The first upper bound above a selects the segment. A value at or below x[0] is
                // projected linearly along the first segment, and one above the last point along
                // the last segment.
                if (a < x[i] || (a > x[i] && i == x.Length - 1))
                {
                    b = x[i];
                    c = x[i - 1];
                    d = y[i];
                    e = y[i - 1];
                    // This is linear interpolation between (c, e) and (b, d).
                    result = e + (d - e)/(b-c) * (a - c);
                    n = 0;
                }
                else if (a == x[i])
                {
                    // An exact hit on a table point returns the tabulated value without
                    // interpolating.
                    result = y[i];
                    n = 0;
                }
                i++;
            } while (n != 0);
            return result;
        }
        #endregion
    }
}
