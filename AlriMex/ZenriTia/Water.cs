/*
 * Computes water properties at one temperature. Properties caps the temperature and fills the
 * lookup tables; the getters then interpolate a table against te, while Enthalpy evaluates a
 * polynomial. The table getters need Properties or WaterData to have run first.
 */
using System;

namespace ZenriTia

{
    			#region water class		

		public class Water
		{		
			public double WaterTemp;
			public double[] te;
			public double[] cpw;
			public double[] kw;
			public double[] muw;
			public double[] rhow;
			
			public Water()
			{
				Console.WriteLine ("***************** water *******************");
			}
			
			public void Properties(double t)
			{
				Console.WriteLine ("***************** water prop *******************");
				// Inputs of 300 or more become 299, which keeps the temperature inside the te
				// table.
				if (t >= 300) WaterTemp = 299; else WaterTemp = t;
				WaterData ();
			}
			
			public double Enthalpy {
				get{
					double A = -3152.99;
					double B = 29137.65;
					double C = -122497.3;
					double D = 298456.8;
					double E = -363214.8;
					double F = 178529.6;
					double X, Y, Z;
					double t = WaterTemp;
					X = t+273.15;
					Y = X/1000;
					// This is the Horner form of A + B·Y + C·Y² + D·Y³ + E·Y⁴ + F·Y⁵, where Y is
					// kelvin divided by 1000.
					Z = (((((F*Y+E)*Y+D)*Y+C)*Y+B)*Y+A);
					return Z/4.1868;
				}
			}
			
			public double SpHeat {
				get{
					return interpol (te, cpw, WaterTemp);
				}
			}
			
			public double Conductivity {
				get{
					return interpol (te, kw, WaterTemp);
				}
			}
			
			public double KinViscosity {
				get{
					return interpol (te, muw, WaterTemp);
				}
			}
			
			public double DynViscosity {
				get{
					// Dynamic viscosity is derived as kinematic viscosity times density.
					return KinViscosity * Density;
				}
			}
			
			public double Density {
				get{
					return interpol (te, rhow, WaterTemp);
				}
			}
			
			public void WaterData()
			{
				te = new double[] {0,   20,   40,   60,   80,  100,  120,  140,  160,  180,  200,   220,   240,   260,  280,  300};
				cpw = new double[] {1.007, 0.998, 0.998, 0.999, 1.002, 1.007, 1.015, 1.023, 1.037, 1.055, 1.076, 1.101, 1.136, 1.182, 1.244, 1.368};
				kw = new double[] {0.475, 0.514, 0.540, 0.560, 0.575, 0.585, 0.589, 0.588, 0.585, 0.581, 0.572, 0.561, 0.546, 0.525, 0.499, 0.464};
				muw = new double[] {1.788e-6, 1.006e-6, 0.657e-6, 0.478e-6, 0.364e-6, 0.293e-6, 0.247e-6, 0.213e-6, 0.189e-6, 0.173e-6, 0.16e-6, 0.149e-6, 0.143e-6, 0.137e-6, 0.135e-6, 0.135e-6};
				rhow = new double[] {1002, 1000, 995, 985, 974, 961, 945, 928, 909, 889, 867, 842, 815, 786, 752, 714};
			}
			
			/// <summary>
			/// Walks x from index 1 to the first entry that is at least a, then interpolates
			/// linearly from the previous entry. For example, a = 30 stops at x = 40, so rhow gives
			/// 1000 + (995 − 1000)/20·10 = 997.5.
			/// </summary>
			public double interpol (double[] x, double[] y, double a)
			{
				double X, Y, X1, Y1;
				double b = 0;
				int n = 1, i=1;
				do{
					if (a < x[i]){
					X = x[i];
					X1 = x[i-1];
					Y = y[i];
					Y1 = y[i-1];
					b = Y1 + ((Y-Y1)/(X-X1))*(a-X1);
						// Setting n to 0 ends the loop after this match.
						n = 0;	
					} else 
					if (a == x[i]){
					b = y[i];
						n = 0;
					}	
					i++;
				} while (n != 0);				
				return b;
			}
			
		}
		#endregion		
}
