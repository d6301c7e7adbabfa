/*
 * Sizes a furnace from a heat load. The constructor stores the input and heat load, and Initialize
 * sets the furnace count, the per-furnace heat input, an inner diameter interpolated from fixed
 * tables by fuel type, and a length band. Run then prints ExitGasTemp, which reads GrossArea,
 * which in turn reads ID and Length, so Initialize must run first. Several getters also print to
 * the console and overwrite the Qinput and Area fields on each read.
 */
using System;
using ZenriTia;
namespace PRINOTRA
{
    public class Furnace
    {
        HeatLoad HL;
       
        InputData Input;
        double Qinput;
        double Area;
       double length;
        double id;
        int qty;
        double[] HeatInputArray;
        double[] IDLiquidArray;
        double[] IDSolidArray ;
        double NetHeatInputPerFurnace;
        public Furnace(InputData I, HeatLoad Hl)
        {
            Input = I;
            HL = Hl;
            Initialize();
            Run();
        }
        public void Run()
        {
            Console.WriteLine("****************** Furnace Start ***************");
            Console.WriteLine("Net heat input furn test=" + HL.NetHeatInput);
            Console.WriteLine(ExitGasTemp);
        }
        public void Initialize()
        {
            FurnaceData();
            qty = 1;
            // Only the exact trimmed text "SOLID" takes this branch; every other fuel type uses
            // the liquid table and the 9.85e6 per-furnace cap.
            if (Input.FuelType.Trim().Equals("SOLID"))
            {
               
                if(HL.NetHeatInput>6.05e+06)
                {
                // Truncating and adding one keeps each share under the cap, e.g. 1.3e7 / 6.05e6 =
                // 2.15 becomes 2 + 1 = 3 furnaces.
                qty = (int)(HL.NetHeatInput / 6.05e+06) + 1;
                Console.WriteLine("qty,nhi furn,fuel="+Qty+"-"+NetHeatInputPerFurnace+"-"+Input.FuelType);
                }
                NetHeatInputPerFurnace = HL.NetHeatInput / Qty;
                // The share here is at most 6.05e6, so the search stops by the 6.2e6 point at
                // index 11, inside the 12-entry solid table.
                id = interpol(HeatInputArray, IDSolidArray, NetHeatInputPerFurnace);
            }
            else
            {
                 if(HL.NetHeatInput>9.85e+06)
                {
                    qty = (int)(HL.NetHeatInput / 9.85e+06) + 1;
                Console.WriteLine("qty,nhi furn,fueltype="+Qty+"-"+NetHeatInputPerFurnace+"-"+Input.FuelType);
                 }
                NetHeatInputPerFurnace = HL.NetHeatInput / Qty;
                // The share here is at most 9.85e6, the last table point, which the search reaches
                // by equality at worst.
                id = interpol(HeatInputArray, IDLiquidArray, NetHeatInputPerFurnace);
            }
            Console.WriteLine("id=" + id);
            // The final test catches every share from 3.7e6 up.
            if (NetHeatInputPerFurnace < 1.65e6)
                length = 2900;
            else if (NetHeatInputPerFurnace < 2.6e6)
                length = 3900;
            else if (NetHeatInputPerFurnace < 3.7e6)
                length = 4600;
            else if (NetHeatInputPerFurnace>=3.7e6)
                length = 5100;
            Console.WriteLine("len=" + length);
        }
        public double ExitGasTemp
        {
            get
            {
                // Scales the per-furnace figure by 4186/3600, e.g. 3.6e6 becomes 4.186e6.
                Qinput = HL.NetHeatInput / Qty * 4186 / 3600;
                Console.WriteLine("NetHI kcal,furn qty=" + HL.NetHeatInput + "-" + Qty);
                Console.WriteLine("area,fac=" + GrossArea+"-"+FuelFactor+"-"+Math.PI);
                return FuelFactor * Math.Pow(Qinput / GrossArea,0.25);
            }
        }
        public double GrossArea
        {
            get
            {
                // Example: ID 920 and Length 4600 give about 13.30.
                Area= Math.PI * ID * Length/1e6;
                Console.WriteLine("id,len=" + ID+"-"+Length);
                Console.WriteLine("Backend="+Input.BackEnd);
                // Any back-end value other than exactly "DRYBACK" gets 1.4 times the area.
                if (Input.BackEnd == "DRYBACK")
                        return Area;
                    else
                        return Area* 1.4;
                }
        }
        public double Length
        {
            get
            { return length; }
            set { length = value; }
        }
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }
        public double ID
        {
            get { return id; }
            set { id = value; }
        }
        public double FuelFactor
        {
            get
            {
                double f;
                  // These comparisons are not trimmed, unlike the fuel check in Initialize.
                  if (Input.FuelType.Equals("LIQUID")|| Input.FuelType.Equals("OIL")) 
                    f = 38.0;
                else if (Input.FuelType.Equals("GAS"))
                    f = 52.4;
                else
                    f = 46.0;
                        
                return f;
               
            }
        }
       
       
        private void FurnaceData()
        {
        // Each heat input pairs with the diameter at the same index in the tables below.
        HeatInputArray = new double[] { 150000, 305000, 620000, 1230000, 1850000, 2500000, 3080000, 3700000, 4310000, 
                                     4920000, 5550000, 6200000, 7400000, 9220000, 9850000 };
        IDLiquidArray = new double[] { 500, 550, 680, 730, 790, 870, 920, 950, 1020, 1070, 1150, 1250, 1350, 1470, 1520 };
        IDSolidArray = new double[] { 700, 700, 700, 800, 900, 1050, 1150, 1250, 1320, 1450, 1600, 1700 };
        }
        /// <summary>
        /// Linear interpolation over ascending x: scanning from index 1, it stops at the first
        /// point that a is below or equal to. Example: a = 2e6 on the liquid table falls between
        /// 1.85e6 and 2.5e6, giving 790 + 80 / 650000 * 150000 ≈ 808.5.
        /// </summary>
        public double interpol(double[] x, double[] y, double a)
        {
            double x2, x1, y2, y1;
                        double result = 0;
            int i = 1;
            int n = 1;
            do
            {
                if (a < x[n])
                {
                    x2 = x[n];
                    x1 = x[n - 1];
                    y2 = y[n];
                    y1 = y[n - 1];
                    result = y1 + (y2 - y1) / (x2 - x1) * (a - x1);
                    i = 0;
                }
                else if (a == x[n])
                {
                    result = y[n];
                    i = 0;
                }
                n = n + 1;
            }
            while (i != 0);
            return result;           
        }

    }
}
