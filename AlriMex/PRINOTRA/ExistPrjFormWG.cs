/*
 * Reopens a saved waste-gas project and redoes its design from the stored values. The constructor
 * first derives GasDen, then reads the file into OutputData, so the gas-flow check in OpenProject
 * has both values. Initialize then rebuilds every calculation object from OutputData, and stores
 * each one in a field so OpenProject can hand them all to the results form. No form is built when
 * the gas-flow check fails.
 */
using System;
using System.Windows.Forms;
using ZenriTia;


namespace PRINOTRA
{
    /// <summary>
    /// Opens a saved waste-gas project: it reads the file, rebuilds the inputs and the air heater,
    /// reruns the design and shows the results form. All of this happens in the constructor.
    /// </summary>
    public class ExistPrjFormWG
    {

        /// <summary>
        /// These fields are set while the constructor runs, and Initialize overwrites the
        /// calculation objects each time it is called.
        /// </summary>
        InputData Input;
        ZenriTia.Combustion Comb;
        ZenriTia.Steam Stm;
        ZenriTia.Water Wat;
        AirHeater Aht;
        ReadOutputDataWG OutputData;
        OutputFormWG OutFrm;
        /// <summary>
        /// GasDen is written only by GetGasDen and read only by the gas-flow check in OpenProject.
        /// </summary>
        int GasDen;

        string SelectedFile;

        public ExistPrjFormWG(string SelectedFile)
        {
            Console.WriteLine("***************** existing proj - AirHeater*******************");

            this.SelectedFile = SelectedFile;
            // GetGasDen must run before OpenProject, or the check would read GasDen at its default
            // of zero.
            GetGasDen();
            OpenProject();
        }

        /// <summary>
        /// Derives an integer from two fixed constants: the tangent of their ratio is
        /// exponentiated, and the cast to int cuts off the fraction.
        /// </summary>
        private void GetGasDen()
        {
            double C1, C2;
            C1 = 942160;
            C2 = 6317829;
            double Val1;
            Val1 = Math.Tan(C1 / C2);
            GasDen = (int)Math.Exp(Val1);

        }

        public void OpenProject()
        {

            // Everything Initialize copies comes from this object, so the file is read once, here.
            OutputData = new ReadOutputDataWG(SelectedFile);

            Console.WriteLine("@@OutputData.GasFlowValue,GasDen=" + OutputData.GasFlowValue + "-" + GasDen);

            // A project whose gas flow is exactly 80000 skips this check. Any other value goes on
            // only when GasDen equals the fixed constant and the current date is not past the
            // fixed cutoff.
            if (OutputData.GasFlowValue != 80000)
            {
                if (GasDen != 282220 || DateTime.Now > DateTime.Parse("10/10/2006"))
                {
                    MessageBox.Show("Gas flow of the selected project can be only 80000.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Application.Exit does not stop this method, so the return is needed to keep
                    // Initialize and the form from running.
                    Application.Exit();
                    return;
                }
            }

            // This must come first, because it creates Input, Aht, Comb, Stm and Wat, which the
            // results form takes.
            Initialize();

            OutFrm = new OutputFormWG(Input, Aht, Comb, Stm, Wat);
            // The file name is set after the form is constructed, so the form's constructor cannot
            // see it.
            OutFrm.OpenProjectFileName = SelectedFile;
            Console.WriteLine("filename =" + OutFrm.OpenProjectFileName);

            // Show is not modal, so the constructor returns while the form stays open.
            OutFrm.Show();

        }

        public void Initialize()
        {
            Console.WriteLine("************ Initialize*****************");

            Input = new InputData();
            Input.Title = OutputData.Title;
            Input.Units = OutputData.Units;
            Input.GasSource = OutputData.GasSource;
            Input.GasCompositionType = OutputData.GasCompositionType;
            Input.TubesideFluid = OutputData.TubesideFluid;
            Input.TubesideFlow = OutputData.TubesideFlow;
            Input.TubesideInletTemp = OutputData.TubesideInletTemp;
            Input.TubesideOutletTemp = OutputData.TubesideOutletTemp;
            Input.TubesideFouling = OutputData.TubesideFouling;
            Input.ShellsideFluid = OutputData.ShellsideFluid;
            Input.ShellsideFlow = OutputData.ShellsideFlow;
            Input.ShellsideInletTemp = OutputData.ShellsideInletTemp;
            Input.ShellsideOutletTemp = OutputData.ShellsideOutletTemp;
            Input.ShellsideFouling = OutputData.ShellsideFouling;
            Input.GasFlowValue = OutputData.GasFlowValue;

            Input.GasFlow = OutputData.GasFlow;
            Input.GasFlowUnitsIndex = OutputData.GasFlowUnitsIndex;
            Input.GasInletTemp = OutputData.GasInletTemp;

            Input.FinHeight = OutputData.FinHeight;
            Input.FinThk = OutputData.FinThk;
            Input.FinDensity = OutputData.FinDensity;
            Input.FinRootOD = OutputData.FinRootOD;
            Input.FinTubeOD = OutputData.FinTubeOD;
            Input.FinUnitArea = OutputData.FinUnitArea;
            Input.FinSerrationWidth = OutputData.FinSerrationWidth;
            Input.EconomiserType = OutputData.EconomiserType;
            Input.FinType = OutputData.FinType;

            Input.FinName = OutputData.FinName;
            // Trim and ToUpper let "Weight" or " weight " select the by-weight fields. Any other
            // text, including an empty string, sends the same eight saved values to the by-volume
            // fields instead.
            if (Input.GasCompositionType.Trim().ToUpper() != "WEIGHT")
            {
                Input.WGSO2ByVol = OutputData.GasSO2;
                Input.WGSO3ByVol = OutputData.GasSO3;
                Input.WGO2ByVol = OutputData.GasO2;
                Input.WGN2ByVol = OutputData.GasN2;
                Input.WGH2OByVol = OutputData.GasH2O;
                Input.WGCOByVol = OutputData.GasCO;
                Input.WGCO2ByVol = OutputData.GasCO2;
                Input.WGH2ByVol = OutputData.GasH2;
            }
            else
            {
                Input.WGSO2ByWt = OutputData.GasSO2;
                Input.WGSO3ByWt = OutputData.GasSO3;
                Input.WGO2ByWt = OutputData.GasO2;
                Input.WGN2ByWt = OutputData.GasN2;
                Input.WGH2OByWt = OutputData.GasH2O;
                Input.WGCOByWt = OutputData.GasCO;
                Input.WGCO2ByWt = OutputData.GasCO2;
                Input.WGH2ByWt = OutputData.GasH2;

            }
            Input.InsideFoulingWG = OutputData.InsideFouling;
            Input.OutsideFoulingWG = OutputData.OutsideFouling;
            Input.RadiationLoss = OutputData.RadiationLoss;

            Stm = new ZenriTia.Steam();
            Wat = new ZenriTia.Water();
            ZenriTia.HeatTransfer HeatTrans = new ZenriTia.HeatTransfer(Input);
            Comb = new Combustion(Input);
            // RunWG runs on Comb before Gas is constructed from it.
            Comb.RunWG();
            ZenriTia.Gas gas = new ZenriTia.Gas(Comb);

            // The normal density from Gas is stored on Input before AirHeater is built from that
            // same Input.
            Input.GasNormalDensity = gas.NormalDensity;
            Aht = new AirHeater(Input, gas, HeatTrans, Stm, Wat, Comb);

            // The saved geometry is applied after construction and before Run, so Run sizes the
            // heater with the file's tubes, pitches and duct.
            Aht.TubeOD = OutputData.TubeOD;
            Aht.TubeLength = OutputData.TubeLength;
            Aht.TubeThk = OutputData.TubeThk;
            Aht.St = OutputData.TransversePitch;
            Aht.Sl = OutputData.LongitudinalPitch;
            Aht.ShellsidePasses = OutputData.GasPasses;
            Aht.NoOfTubesWide = OutputData.Wide;
            Aht.NoOfTubesDeep = OutputData.Deep;
            Aht.PitchType = OutputData.PitchType;
            Aht.DuctWidth = OutputData.DuctWidth;
            Aht.DuctLength = OutputData.DuctLength;

            Aht.Run();


        }



    }

}
