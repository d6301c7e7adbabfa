/*
 * Estimates an arrangement factor for a tube bundle heat transfer coefficient from the Reynolds
 * number and two pitch ratios by interpolating a grid of fitted curves. Each public method first
 * clamps its three inputs into the fitted range. It then picks the sld band and Re band that
 * bracket them and evaluates four private curve functions of std at the corners of that cell.
 * Finally it blends the four values linearly, first across sld and then across Re.
 * GetArrangementFactor draws on the unprefixed curve set and GetArrangementFactorSTG on the STG_
 * set, with identical steps. The curve functions share instance fields as scratch storage.
 */
using System;

namespace ZenriTia
{
    public class ArrangementFactor
    {
        double fa;
        /// <summary>
        /// Scratch storage written by the curve functions. Each one sets its coefficients and
        /// result y here before returning y, so after a call these fields hold the values of the
        /// last curve evaluated. The public methods declare locals named a to f that hide these
        /// fields inside their blocks.
        /// </summary>
        private double a, b, c, d, e, f, g, h, y;

        public ArrangementFactor()
        {
        }

        /// <summary>
        /// Gets the arrangement factor of an inline tube bundle
        /// </summary>
        /// <param name="Re">Reynolds number on the tube outside diameter</param>
        /// <param name="std">transverse pitch over tube outside diameter</param>
        /// <param name="sld">longitudinal pitch over tube outside diameter</param>
        /// <returns>the arrangement factor of the heat transfer coefficient</returns>
        public double GetArrangementFactor(double Re, double std, double sld)
        {
            // Clamping Re to 2000–20000 keeps it inside the grid, whose columns sit at Re 2000,
            // 8000 and 20000. Outside that range the factor is held at the edge value rather than
            // extrapolated, so Re 500 gives the same result as Re 2000.
            if (Re < 2000)
                Re = 2000;
            else if (Re > 20000)
                Re = 20000;

            // std is the argument to every curve function, so it is held to 1.25–3 before any fit
            // is evaluated.
            if (std < 1.25)
                std = 1.25;
            else if (std > 3)
                std = 3;
            // Clamping sld to 1.25–3 puts any non-NaN value into exactly one of the three bands
            // below: [1.25, 1.5), [1.5, 2) and [2, 3].
            if (sld < 1.25)
                sld = 1.25;
            else if (sld > 3)
                sld = 3;
            if (sld >= 1.25 && sld < 1.5)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    // Cell corners: a and b lie on the sld 1.25 row at Re 2000 and 8000, and c and
                    // d lie on the sld 1.5 row at the same Re values.
                    var a = SLD125RE2000(std);
                    var b = SLD125RE8000(std);
                    var c = SLD15RE2000(std);
                    var d = SLD15RE8000(std);
                    // e and f interpolate along sld at Re 2000 and Re 8000. The divisor 0.5 - 0.25
                    // equals 0.25, the width of this band. For sld 1.375 the weight is 0.125 /
                    // 0.25 = 0.5, so e is the mean of a and c.
                    var e = a + (c - a) / (0.5 - 0.25) * (sld - 1.25);
                    var f = b + (d - b) / (0.5 - 0.25) * (sld - 1.25);
                    // Interpolates e and f along Re. For Re 5000 the weight is 3000 / 6000 = 0.5,
                    // so sld 1.375 with Re 5000 returns the mean of all four corners.
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    // Writes the corners, both sld blends and the result to the console, joined by
                    // hyphens. Only this cell and the sld 1.5–2, Re 8000–20000 cell print
                    // anything.
                    Console.WriteLine(a + "-" + b + "-" + c + "-" + d + "-" + e);
                    Console.WriteLine(f + "-" + result);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    // For Re 8000–20000 the corners move to the Re 8000 and Re 20000 curves. Re
                    // 20000 lands here because this test is inclusive, giving weight 12000 / 12000
                    // = 1, so the result equals f.
                    var a = SLD125RE8000(std);
                    var b = SLD125RE20000(std);
                    var c = SLD15RE8000(std);
                    var d = SLD15RE20000(std);
                    var e = a + (c - a) / (0.5 - 0.25) * (sld - 1.25);
                    var f = b + (d - b) / (0.5 - 0.25) * (sld - 1.25);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    return result;
                }
            }
            else if (sld >= 1.5 && sld < 2)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    var a = SLD15RE2000(std);
                    var b = SLD15RE8000(std);
                    var c = SLD2RE2000(std);
                    var d = SLD2RE8000(std);
                    // This band is 0.5 wide, so sld 1.75 gives weight 0.25 / 0.5 = 0.5.
                    var e = a + (c - a) / (2 - 1.5) * (sld - 1.5);
                    var f = b + (d - b) / (2 - 1.5) * (sld - 1.5);
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    var a = SLD15RE8000(std);
                    var b = SLD15RE20000(std);
                    var c = SLD2RE8000(std);
                    var d = SLD2RE20000(std);
                    var e = a + (c - a) / (2 - 1.5) * (sld - 1.5);
                    var f = b + (d - b) / (2 - 1.5) * (sld - 1.5);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    Console.WriteLine(a + "-" + b + "-" + c + "-" + d + "-" + e + "-" + f + "-" + result);
                    return result;
                }
            }
            else if (sld >= 2 && sld <= 3)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    var a = SLD2RE2000(std);
                    var b = SLD2RE8000(std);
                    var c = SLD3RE2000(std);
                    var d = SLD3RE8000(std);
                    // This band is 1 wide, so dividing by 1 leaves the weight as sld - 2. At sld 3
                    // the weight is 1 and e equals c.
                    var e = a + (c - a) / 1 * (sld - 2);
                    var f = b + (d - b) / 1 * (sld - 2);
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    var a = SLD2RE8000(std);
                    var b = SLD2RE20000(std);
                    var c = SLD3RE8000(std);
                    var d = SLD3RE20000(std);
                    var e = a + (c - a) / 1 * (sld - 2);
                    var f = b + (d - b) / 1 * (sld - 2);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    return result;
                }
            }
            // Reached only when an input is NaN. Every comparison with NaN is false, so clamping
            // leaves NaN in place and no band matches.
            return 0;
        }

        /// <summary>
        /// Uses the same clamping, band choice and two-step interpolation as GetArrangementFactor,
        /// but takes every corner from the STG_ curves.
        /// </summary>
        public double GetArrangementFactorSTG(double Re, double std, double sld)
        {
            if (Re < 2000)
                Re = 2000;
            else if (Re > 20000)
                Re = 20000;

            if (std < 1.25)
                std = 1.25;
            else if (std > 3)
                std = 3;
            if (sld < 1.25)
                sld = 1.25;
            else if (sld > 3)
                sld = 3;
            if (sld >= 1.25 && sld < 1.5)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    var a = STG_SLD125RE2000(std);
                    var b = STG_SLD125RE8000(std);
                    var c = STG_SLD15RE2000(std);
                    var d = STG_SLD15RE8000(std);
                    var e = a + (c - a) / (0.5 - 0.25) * (sld - 1.25);
                    var f = b + (d - b) / (0.5 - 0.25) * (sld - 1.25);
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    // As in the unprefixed method, only this cell and the sld 1.5–2, Re 8000–20000
                    // cell print their intermediate values.
                    Console.WriteLine(a + "-" + b + "-" + c + "-" + d + "-" + e);
                    Console.WriteLine(f + "-" + result);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    var a = STG_SLD125RE8000(std);
                    var b = STG_SLD125RE20000(std);
                    var c = STG_SLD15RE8000(std);
                    var d = STG_SLD15RE20000(std);
                    var e = a + (c - a) / (0.5 - 0.25) * (sld - 1.25);
                    var f = b + (d - b) / (0.5 - 0.25) * (sld - 1.25);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    return result;
                }
            }
            else if (sld >= 1.5 && sld < 2)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    var a = STG_SLD15RE2000(std);
                    var b = STG_SLD15RE8000(std);
                    var c = STG_SLD2RE2000(std);
                    var d = STG_SLD2RE8000(std);
                    var e = a + (c - a) / (2 - 1.5) * (sld - 1.5);
                    var f = b + (d - b) / (2 - 1.5) * (sld - 1.5);
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    var a = STG_SLD15RE8000(std);
                    var b = STG_SLD15RE20000(std);
                    var c = STG_SLD2RE8000(std);
                    var d = STG_SLD2RE20000(std);
                    var e = a + (c - a) / (2 - 1.5) * (sld - 1.5);
                    var f = b + (d - b) / (2 - 1.5) * (sld - 1.5);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    Console.WriteLine(a + "-" + b + "-" + c + "-" + d + "-" + e + "-" + f + "-" + result);
                    return result;
                }
            }
            else if (sld >= 2 && sld <= 3)
            {
                if (Re >= 2000 && Re < 8000)
                {
                    var a = STG_SLD2RE2000(std);
                    var b = STG_SLD2RE8000(std);
                    var c = STG_SLD3RE2000(std);
                    var d = STG_SLD3RE8000(std);
                    var e = a + (c - a) / 1 * (sld - 2);
                    var f = b + (d - b) / 1 * (sld - 2);
                    var result = e + (f - e) / (8000 - 2000) * (Re - 2000);
                    return result;
                }
                else if (Re >= 8000 && Re <= 20000)
                {
                    var a = STG_SLD2RE8000(std);
                    var b = STG_SLD2RE20000(std);
                    var c = STG_SLD3RE8000(std);
                    var d = STG_SLD3RE20000(std);
                    var e = a + (c - a) / 1 * (sld - 2);
                    var f = b + (d - b) / 1 * (sld - 2);
                    var result = e + (f - e) / (20000 - 8000) * (Re - 8000);
                    return result;
                }
            }
            // As above, reached only for NaN input.
            return 0;
        }

        /// <summary>
        /// Curve for the sld 1.25 row at Re 2000, evaluated at x = std. The form (a*b + c*x^d) / (b
        /// + x^d) moves between c and a. With d negative, x^d shrinks as std grows, so the value
        /// tends toward a at large std and toward c where x^d dominates b.
        /// </summary>
        private double SLD125RE2000(double x)
        {
            a = 0.65622613;
            b = 0.024373722;
            c = 1.115399;
            d = -7.7436997;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            // Prints std and this curve's value on every call; no other curve function writes
            // output.
            Console.WriteLine("std,SLD125RE2000=" + x + "-" + y);
            return y;
        }

        private double SLD125RE8000(double x)
        {
            a = 0.80940868;
            b = 0.014549061;
            c = 1.0690207;
            d = -9.5796934;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }

        private double SLD125RE20000(double x)
        {
            a = 0.90409817;
            b = 0.012765111;
            c = 1.0173981;
            d = -11.786731;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        /// <summary>
        /// Uses the same four coefficients as SLD125RE2000. At Re 2000 the a and c corners
        /// therefore match, and the sld blend leaves the factor unchanged across the whole 1.25–1.5
        /// band.
        /// </summary>
        private double SLD15RE2000(double x)
        {
            a = 0.65622613;
            b = 0.024373722;
            c = 1.115399;
            d = -7.7436997;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        private double SLD15RE8000(double x)
        {
            a = 0.80931745;
            b = 0.019230759;
            c = 1.087372;
            d = -9.2774662;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        /// <summary>
        /// Fifth-degree polynomial in std, evaluated term by term with Math.Pow.
        /// </summary>
        private double SLD15RE20000(double x)
        {
            a = 13.91433;
            b = -30.967682;
            c = 28.636139;
            d = -12.80748;
            e = 2.7779846;
            f = -0.23474169;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4) + f * Math.Pow(x, 5);
            return y;
        }
        private double SLD2RE2000(double x)
        {
            a = 0.94175114;
            b = 0.26517443;
            c = 1.1551395;
            d = -4.1115656; y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        /// <summary>
        /// Rational fit (a + b*x) / (1 + c*x + d*x²). With c near 106 and d near -6, the
        /// denominator is zero only near x ≈ -0.009 and x ≈ 17.6. It stays positive over the
        /// clamped std range and is about 265 at x = 3.
        /// </summary>
        private double SLD2RE8000(double x)
        {
            a = 25.900007;
            b = 81.616182;
            c = 106.15939;
            d = -6.0378968;
            y = (a + b * x) / (1 + c * x + d * x * x);
            return y;
        }
        /// <summary>
        /// Cubic polynomial in std.
        /// </summary>
        private double SLD2RE20000(double x)
        {
            a = 0.98571223;
            b = 0.028099254;
            c = -0.018097807;
            d = 0.0038100612;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3);
            return y;
        }
        /// <summary>
        /// Quadratic in std. Because c is negative it bends downward, peaking near x = -b / (2c) ≈
        /// 2.14.
        /// </summary>
        private double SLD3RE2000(double x)
        {
            a = 0.59993548;
            b = 0.44834409;
            c = -0.10494624;
            y = a + b * x + c * x * x;
            return y;
        }
        /// <summary>
        /// Same rational form as the sld 1.25 curves, but with d positive. x^d now grows with std,
        /// so the value moves from a toward c as std rises.
        /// </summary>
        private double SLD3RE8000(double x)
        {
            a = 0.91264955;
            b = 5.000715;
            c = 1.0203441;
            d = 9.5236384;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        private double SLD3RE20000(double x)
        {
            a = 0.90776134;
            b = 7.1584465;
            c = 1.0011921;
            d = 7.9603057;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        /// <summary>
        /// Every STG_ curve from here through STG_SLD3RE2000 is a quartic a + b*x + c*x² + d*x³ +
        /// e*x⁴ in std.
        /// </summary>
        private double STG_SLD125RE2000(double x)
        {
            a = 4.3172213;
            b = -6.0287519;
            c = 4.1423731;
            d = -1.2051334;
            e = 0.1269911;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD125RE8000(double x)
        {
            a = 1.8090594;
            b = -1.2899794;
            c = 0.82001728;
            d = -0.21284407;
            e = 0.019598927;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD125RE20000(double x)
        {
            a = 3.1282318;
            b = -4.036695;
            c = 2.7744106;
            d = -0.79859141;
            e = 0.082890443;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD15RE2000(double x)
        {
            a = 1.758252;
            b = -1.006932;
            c = 0.53806855;
            d = -0.096891069;
            e = 0.0036541472;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD15RE8000(double x)
        {
            a = -1.4228199;
            b = 4.4316287;
            c = -2.9242459;
            d = 0.85343467;
            e = -0.091933198;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD15RE20000(double x)
        {
            a = 3.4682484;
            b = -4.6500666;
            c = 3.1466648;
            d = -0.89415842;
            e = 0.091780811;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD2RE2000(double x)
        {
            a = 1.0580522;
            b = -0.12647239;
            c = 0.15101776;
            d = -0.043420073;
            e = 0.0036363842;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD2RE8000(double x)
        {
            a = -2.173231;
            b = 5.7906218;
            c = -3.9034964;
            d = 1.1585115;
            e = -0.12638244;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD2RE20000(double x)
        {
            a = 2.8885649;
            b = -3.3441278;
            c = 2.0594954;
            d = -0.52326534;
            e = 0.047364498;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        private double STG_SLD3RE2000(double x)
        {
            a = -0.31323461;
            b = 2.1474872;
            c = -1.2949002;
            d = 0.36124416;
            e = -0.038255775;
            y = a + b * x + c * x * x + d * Math.Pow(x, 3) + e * Math.Pow(x, 4);
            return y;
        }
        /// <summary>
        /// The last two STG_ curves use the rational form with positive d. Here, at std 1.25, x^d
        /// is about 7, far below b ≈ 256, so the value stays near a. At std 3, x^d is about 16000
        /// and the value is close to c.
        /// </summary>
        private double STG_SLD3RE8000(double x)
        {
            a = 0.94648871;
            b = 255.59238;
            c = 1.0618507;
            d = 8.8095629;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
        private double STG_SLD3RE20000(double x)
        {
            a = 0.90719538;
            b = 13.556406;
            c = 1.088939;
            d = 2.8188429;
            y = (a * b + c * Math.Pow(x, d)) / (b + Math.Pow(x, d));
            return y;
        }
    }
}
