using System;
using PRINOTRA;

namespace ZenriTia
{
    /// <summary>
    /// Film coefficients and the overall coefficient Uo (kcal/m2.h.degC, on the outside area) of
    /// fire tubes and of bare, finned and gilled tube banks, with their pressure losses.
    /// Lengths come in mm, conductivities in kcal/m.h.degC, mass velocities of banks in kg/m2.h,
    /// fouling in m2.h.degC/kcal. DraftLossPerRow is in inches of water, PressureDropPerMt in
    /// kg/cm2 per metre of tube.
    /// </summary>
    public class HeatTransfer
    {
        private InputData Input;
        private ArrangementFactor AF = new ArrangementFactor();
        private const double Sigma = 4.88e-8;      // kcal/m2.h.K4
        private const double HBoiling = 5000;      // boiling water on fire tubes, kcal/m2.h.degC
        private const double WallEmissivity = 0.8;

        public double Hi, Ho, Hr, Uo, FinEfficiency, DraftLossPerRow, PressureDropPerMt;
        private double InsideRe;

        public HeatTransfer(InputData Input)
        {
            Console.WriteLine("***************** Heat Transfer *******************");
            this.Input = Input;
        }

        /// <summary>
        /// Gas inside a fire tube (Re and Pr of the gas), boiling water outside.
        /// </summary>
        public void HTC(double od, double thk, double kgas, double ktube, double re, double pr, double ri, double ro)
        {
            double di = od - 2 * thk;
            InsideRe = re;
            Hi = 0.023 * Math.Pow(re, 0.8) * Math.Pow(pr, 0.3) * kgas / (di / 1000);
            Ho = HBoiling;
            Uo = Overall(od, di, ktube, Hi, ri, Ho, ro, 1);
        }

        /// <summary>
        /// Gas side loss of a fire tube pass in mm of WC: friction with the Re of the last HTC,
        /// entry and exit, and the acceleration of the gas as it cools from t1 to t2.
        /// gmv in kg/m2.s, id and length in mm, density at the mean temperature.
        /// </summary>
        public double PressureDrop(double t1, double t2, double gmv, double id, double length, double density)
        {
            double tm = (t1 + t2) / 2;
            double rho1 = density * (273 + tm) / (273 + t1);
            double rho2 = density * (273 + tm) / (273 + t2);
            double dp = (Friction(InsideRe) * length / id + 1.5) * gmv * gmv / (2 * density) + gmv * gmv * (1 / rho2 - 1 / rho1);
            return dp / 9.81;
        }

        /// <summary>
        /// Bare tube bank: tube side inside (k, Re, Pr, fouling), shell side outside with gas
        /// radiation from the CO2 and H2O partial pressures (atm).
        /// </summary>
        public void HTC(double od, double thk, double std, double sld, double kin, double rein, double prin, double ri,
            double kout, double reout, double prout, double ro, double kwall, double pc, double pw, double tgas, double tin,
            double gmvOut, double densOut, double densIn, double gmvIn, string pitch, string type)
        {
            double di = od - 2 * thk;
            Hi = Inside(kin, rein, prin, di);
            double fa = Staggered(pitch) ? AF.GetArrangementFactorSTG(reout, std, sld) : AF.GetArrangementFactor(reout, std, sld);
            Hr = Radiation(od, std, sld, pc, pw, tgas, tin);
            Ho = 0.287 * Math.Pow(reout, 0.61) * Math.Pow(prout, 0.33) * fa * kout / (od / 1000) + Hr;
            FinEfficiency = 1;
            Uo = Overall(od, di, kwall, Hi, ri, Ho, ro, 1);
            double f = Staggered(pitch) ? (0.25 + 0.118 / Math.Pow(std - 1, 1.08)) * Math.Pow(reout, -0.16)
                : (0.044 + 0.08 * sld / Math.Pow(std - 1, 0.43 + 1.13 / sld)) * Math.Pow(reout, -0.15);
            BankLosses(f, gmvOut, densOut, rein, di, gmvIn, densIn);
            Console.WriteLine(type + " hi,ho,hr,fa,uo=" + Hi + "-" + Ho + "-" + Hr + "-" + fa + "-" + Uo);
        }

        /// <summary>
        /// Bank of circular finned tubes; the fins (Input.Fin*) sit on the root OD. nDeep is the
        /// number of rows. The outlet gas temperature is not needed: tgas is the mean.
        /// </summary>
        public void HTCFinTube(double od, double thk, double std, double sld, double kin, double rein, double prin, double ri,
            double kout, double reout, double prout, double ro, double kwall, double pc, double pw, double tgas, double tin,
            string pitch, string type, double muOut, double tubeLength, int nWide, double cpOut, double densOut, int nDeep,
            double densIn, double gmvIn, double tgasOut = 0)
        {
            double gmvOut = reout * muOut / (od / 1000) * 3600;
            FinnedBank(od, thk, std, sld, kin, rein, prin, ri, reout, prout, ro, kwall, pc, pw, tgas, tin, pitch, cpOut,
                densOut, nDeep, densIn, gmvIn, gmvOut, true);
            Console.WriteLine(type + " fin hi,ho,eta,uo=" + Hi + "-" + Ho + "-" + FinEfficiency + "-" + Uo);
        }

        /// <summary>
        /// Bank of gilled tubes: Re on the equivalent diameter de, gill faces without tips,
        /// gas density from its normal density. No row count comes in: a deep bank.
        /// </summary>
        public void HTCGillTube(double od, double thk, double std, double sld, double kin, double rein, double prin, double ri,
            double kout, double reout, double prout, double ro, double kwall, double pc, double pw, double tgas, double tin,
            string pitch, string type, double muOut, double tubeLength, int nWide, double cpOut, double de, double gmvOut,
            double normalDensOut, double densIn, double gmvIn)
        {
            double ree = gmvOut / 3600 * (de / 1000) / muOut;
            FinnedBank(od, thk, std, sld, kin, rein, prin, ri, ree, prout, ro, kwall, pc, pw, tgas, tin, pitch, cpOut,
                normalDensOut * 273 / (273 + tgas), 10, densIn, gmvIn, gmvOut, false);
            Console.WriteLine(type + " gill hi,ho,eta,uo=" + Hi + "-" + Ho + "-" + FinEfficiency + "-" + Uo);
        }

        private void FinnedBank(double od, double thk, double std, double sld, double kin, double rein, double prin, double ri,
            double re, double pr, double ro, double kwall, double pc, double pw, double tgas, double tin, string pitch,
            double cp, double dens, int rows, double densIn, double gmvIn, double gmv, bool tips)
        {
            double di = od - 2 * thk;
            double root = Input.FinRootOD > 0 ? Input.FinRootOD : od;
            double hf = Input.FinHeight, t = Input.FinThk, n = Input.FinDensity;
            double df = root + 2 * hf;
            double space = 1000 / n - t;
            double nr = Math.Max(rows, 1);
            double ratio = sld / std;
            // Fin bank correlations on the root diameter, inline or staggered.
            double c1 = 0.25 * Math.Pow(re, -0.35);
            double c3 = 0.35 + 0.65 * Math.Exp(-0.25 * hf / space);
            double c5 = Staggered(pitch) ? 0.7 + (0.7 - 0.8 * Math.Exp(-0.15 * nr * nr)) * Math.Exp(-ratio)
                : 1.1 - (0.75 - 1.5 * Math.Exp(-0.7 * nr)) * Math.Exp(-2 * ratio);
            double j = c1 * c3 * c5 * Math.Sqrt(df / root);
            Hr = Radiation(root, std, sld, pc, pw, tgas, tin);
            double hc = j * gmv * cp * Math.Pow(pr, -2.0 / 3.0) + Hr;
            // Fin efficiency of a fin of corrected height, fin of the tube's material.
            double m = Math.Sqrt(2 * hc / (kwall * t / 1000));
            double lc = (hf + t / 2) / 1000;
            FinEfficiency = Math.Tanh(m * lc) / (m * lc);
            double finArea = n * 2 * Math.PI / 4 * (df * df - root * root) / 1e6 + (tips ? n * Math.PI * df * t / 1e6 : 0);
            double bareArea = Math.PI * root * (1000 - n * t) / 1e6;
            double total = finArea + bareArea;
            Hi = Inside(kin, rein, prin, di);
            Ho = hc * (FinEfficiency * finArea + bareArea) / total;
            Uo = Overall(od, di, kwall, Hi, ri, Ho, ro, total / (Math.PI * od / 1000));
            double c2 = 0.07 + 8 * Math.Pow(re, -0.45);
            double c4 = Staggered(pitch) ? 0.11 * Math.Pow(0.05 * std, -0.7 * Math.Pow(hf / space, 0.2))
                : 0.08 * Math.Pow(0.15 * std, -1.1 * Math.Pow(hf / space, 0.15));
            double c6 = Staggered(pitch) ? 1.1 + (1.8 - 2.1 * Math.Exp(-0.15 * nr * nr)) * Math.Exp(-2 * ratio) - (0.7 - 0.8 * Math.Exp(-0.15 * nr * nr)) * Math.Exp(-0.6 * ratio)
                : 1.6 - (0.75 - 1.5 * Math.Exp(-0.7 * nr)) * Math.Exp(-2 * ratio * ratio);
            BankLosses(c2 * c4 * c6 * Math.Sqrt(df / root), gmv, dens, rein, di, gmvIn, densIn);
        }

        private static bool Staggered(string pitch)
        {
            return pitch.Trim().ToUpper() == "STAGGERED";
        }

        private static double Inside(double k, double re, double pr, double di)
        {
            double nu = re > 2300 ? 0.023 * Math.Pow(re, 0.8) * Math.Pow(pr, 0.4) : 3.66;
            return nu * k / (di / 1000);
        }

        private static double Friction(double re)
        {
            return re > 2300 ? 0.316 * Math.Pow(re, -0.25) : 64 / re;
        }

        /// <summary>
        /// 1/Uo on the outside area; areaRatio is the outside area per metre over pi.do.
        /// </summary>
        private static double Overall(double od, double di, double kwall, double hi, double ri, double ho, double ro, double areaRatio)
        {
            double r = 1 / ho + ro + areaRatio * (od / di) * (ri + 1 / hi) + areaRatio * (od / 1000) * Math.Log(od / di) / (2 * kwall);
            return 1 / r;
        }

        /// <summary>
        /// Non-luminous radiation of CO2 and H2O over a tube bank (pc, pw in atm).
        /// </summary>
        private static double Radiation(double od, double std, double sld, double pc, double pw, double tgas, double twall)
        {
            double rn = pc + pw;
            if (rn <= 0) return 0;
            double s = 0.9 * (od / 1000) * (4 / Math.PI * std * sld - 1);
            double ps = rn * 0.1 * s;
            double tg = tgas + 273, tw = twall + 273;
            double k = Math.Max((7.8 + 16 * pw) / (3.16 * Math.Sqrt(ps)) - 1, 0) * (1 - 0.37 * tg / 1000);
            double eps = 1 - Math.Exp(-k * ps);
            double q = Math.Abs(tg - tw) < 1e-6 ? 4 * Math.Pow(tg, 3) : (Math.Pow(tg, 4) - Math.Pow(tw, 4)) / (tg - tw);
            return Sigma * (WallEmissivity + 1) / 2 * eps * q;
        }

        private void BankLosses(double f, double gmvOut, double densOut, double rein, double di, double gmvIn, double densIn)
        {
            double g = gmvOut / 3600;
            DraftLossPerRow = 2 * f * g * g / densOut / 249.09;
            double gi = gmvIn / 3600;
            PressureDropPerMt = Friction(rein) / (di / 1000) * gi * gi / (2 * densIn) / 98066.5;
        }
    }
}
