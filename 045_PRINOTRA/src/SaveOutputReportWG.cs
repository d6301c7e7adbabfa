using System;
using System.IO;
using System.Windows.Forms;

namespace PRINOTRA
{
    public class SaveOutputReportWG
    {
        #region VariableDeclaration
        private StreamWriter sw;
        private InputData Input;
        private DataConversionOutput dco;
        private string units1, units2, units3;
        #endregion

        #region FunctionDefination
        /// <summary>
        /// Does all its work in the constructor: constructing an instance writes the whole report
        /// and closes the file, so no method here is meant to be called afterwards on the same
        /// instance.
        /// </summary>
        public SaveOutputReportWG(string InputFile, InputData Input, DataConversionOutput dco)
        {
            System.Console.WriteLine("***************** Save op Report *******************");
            this.Input = Input;
            this.dco = dco;
            try
            {
                // StreamWriter(string) creates the file or overwrites an existing one, so choosing
                // an existing report file replaces its contents rather than appending.
                sw = new StreamWriter(InputFile);
                sw.WriteLine();
                sw.WriteLine("\t\t **AlriMex - Economiser**");
                sw.WriteLine("\t\t\t Design Report");
                // A title of "0" is treated the same as an empty title, so the line is printed
                // with no text after the label.
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("\t\t Title:\t");
                else
                    sw.WriteLine("\t\t Title:\t   " + this.Input.Title);
                sw.WriteLine("\t________________________________________________");
                sw.WriteLine("_____________________________________________________________________");
                sw.WriteLine("");

                // Must run before the three lines below, which otherwise write the null fields.
                UnitsDesc();
                sw.WriteLine(this.units1);
                sw.WriteLine(this.units2);
                sw.WriteLine(this.units3);

                sw.WriteLine("_____________________________________________________________________");
                sw.WriteLine("");
                sw.WriteLine("Economiser rating");
                sw.WriteLine("----------------");
                sw.WriteLine("Water Flow                  \t:\t   {0:N2}", dco.InputWaterFlow);
                sw.WriteLine("Water InletTemp           \t:\t   {0:N2}", dco.InputWaterInletTemp);
                sw.WriteLine("Water Outlet Temp        \t:\t   {0:N2}", dco.EconWaterOutletTempActual);
                sw.WriteLine("Water side Pressure Drop\t:\t   {0:N2}", dco.EconPressureDrop);
                // Uses Write, not WriteLine, so the units label from the branches below lands on
                // the same line as the value.
                sw.Write("Gas Flow                          \t:\t   {0:N2}", Input.GasFlowValue);
                // Only GasFlowUnitsIndex 0 and 1 get a label and a line break; any other index
                // leaves the line open, so the next heading is appended to the gas flow line.
                if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("     NM3/Hr");
                else if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("     Kg/Hr");
                // Units other than "FPS" fall into the metric branches above, so both MKS and SI
                // show NM3/Hr or Kg/Hr.
                if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("    SCFM");
                else if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("    Lb/Hr");
                sw.WriteLine("Gas Inlet Temp                \t:\t   {0:N2}", dco.InputGasInletTemp);
                sw.WriteLine("Gas Outlet Temp Reqd       \t:\t   {0:N2}", dco.InputGasOutletTemp);
                sw.WriteLine("Gas Outlet Temp Actual     \t:\t   {0:N2}", dco.EconGasOutletTempActual);
                sw.WriteLine("Gas side Draft loss            \t:\t   {0:N2}", dco.EconDraftLoss);

                // The order of these calls sets the section order in the file; each writes
                // straight to the shared writer.
                PrintEconomiserDetails();
                PrintPerformanceDetails();
                PrintCombustionDetails();
            }
            catch (DirectoryNotFoundException ex)
            {
                // A missing directory is caught separately only to give a specific caption; either
                // way no exception leaves the constructor, so the caller cannot tell that the
                // report failed.
                MessageBox.Show(ex.Message, "Directory not Found. Check for PRINOTRA directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { if (sw != null) sw.Close(); }
        }

        /// <summary>
        /// Public, but relies on sw being open, which is only true while the constructor runs.
        /// </summary>
        public void PrintEconomiserDetails()
        {
            sw.WriteLine("Economiser Configuration Details:");
            sw.WriteLine("----------------");
            // {0:N2} only affects numeric values; for a string or other non-formattable value it
            // is ignored and the value is written as text.
            sw.WriteLine("Economiser Type              \t:\t {0:N2}", Input.EconomiserType);
            sw.WriteLine("Pitch Type                      \t:\t {0:N2}", dco.EconPitchType);
            sw.WriteLine("Tube OD                         \t:\t {0:N2}", dco.EconTubeOD);
            sw.WriteLine("Tube Thickness                \t:\t {0:N2}", dco.EconTubeThk);
            sw.WriteLine("Tube Length                    \t:\t {0:N2}", dco.EconTubeLength);
            sw.WriteLine("Transverse Pitch               \t:\t {0:N2}", dco.EconSt);
            sw.WriteLine("Longitudinal Pitch              \t:\t {0:N2}", dco.EconSl);
            sw.WriteLine("No of Tube Wide               \t:\t {0:N2}", dco.EconNoOfTubesWide);
            sw.WriteLine("No of Rows deep               \t:\t {0:N2}", dco.EconNoOfRowsDeep);
            sw.WriteLine("No of gas passes               \t:\t {0:N2}", dco.EconNoOfGasPasses);
            sw.WriteLine("No of water passes-Counter \t:\t {0:N2}", dco.EconNoOfWaterPassesCounter);
            sw.WriteLine("No of water passes-Parallel  \t:\t {0:N2}", dco.EconNoOfWaterPassesParallel);
            sw.WriteLine("Duct Width                       \t:\t {0:N2}", dco.EconDuctWidth);
            sw.WriteLine("Duct Length                      \t:\t {0:N2}", dco.EconDuctLength);
            sw.WriteLine("Fin/Gill details:");
            sw.WriteLine("Fin Height                        \t:\t {0:N2}", dco.InputFinHeight);
            sw.WriteLine("Fin Thickness                    \t:\t {0:N2}", dco.InputFinThk);
            sw.WriteLine("Fin Density                       \t:\t {0:N2}", dco.InputFinDensity);
            sw.WriteLine("Fin Root diameter               \t:\t {0:N2}", dco.InputFinRootOD);
            sw.WriteLine("Fin Unit Area                     \t:\t {0:N2}", dco.InputFinUnitArea);
            sw.WriteLine("Fin Name                          \t:\t {0:N2}", Input.FinName);
            // Trim and ToUpper make the check ignore case and surrounding spaces, so " serrated "
            // also prints the serration width; a null FinType would throw here and end the report
            // at this point.
            if (Input.FinType.Trim().ToUpper() == "SERRATED")
                sw.WriteLine("Fin Serration Width                             \t:\t {0:N2}",
                dco.InputFinSerrationWidth);
        }

        public void PrintPerformanceDetails()
        {
            sw.WriteLine("Performance Details:");
            sw.WriteLine("-------------------------");
            // Heat load uses scientific notation with three decimals, e.g. 1234567 prints as
            // 1.235E+006.
            sw.WriteLine("Total Heat Load               \t:\t {0:E3}", dco.EconHeatLoad);
            sw.WriteLine("Heating Surface Area \t:\t {0:N2}", dco.EconHSARedesigned);
            sw.WriteLine("Gas Mass Flow                  \t:\t {0:N2}", dco.InputGasFlow);
            sw.WriteLine("Gas Mass Velocity              \t:\t {0:N2}", dco.EconGasMassVelocityActual);
            // Fouling uses four decimals because its values are small; N2 would show many as 0.00.
            sw.WriteLine("Tube Inside Fouling             \t:\t {0:N4}", dco.InputInsideFoulingWG);
            sw.WriteLine("Tube outside Fouling           \t:\t {0:N4}", dco.InputOutsideFoulingWG);
            if (dco.EconIsSteaming)
                sw.WriteLine("Economiser may steam. Pl check.");
            sw.WriteLine("");
        }

        public void PrintCombustionDetails()
        {
            sw.WriteLine("Gas Name                         \t:\t {0}", Input.GasSource);
            // Columns are lined up with spaces, so changing a label width or number format shifts
            // the percentages out of alignment.
            sw.WriteLine("Gas Composition            %Volume          %Weight");
            sw.WriteLine("CO2                                 {0:N2}                {1:N2}", dco.CombCO2ByVol, dco.CombCO2ByWt);
            sw.WriteLine("H2O                                 {0:N2}                {1:N2}", dco.CombH2OByVol, dco.CombH2OByWt);
            sw.WriteLine("SO2                                 {0:N2}                {1:N2}", dco.CombSO2ByVol, dco.CombSO2ByWt);
            sw.WriteLine("N2                                   {0:N2}                 {1:N2}", dco.CombN2ByVol, dco.CombN2ByWt);
            sw.WriteLine("O2                                   {0:N2}                {1:N2}", dco.CombO2ByVol, dco.CombO2ByWt);
            sw.WriteLine("SO3                                 {0:N2}                {1:N2}", dco.CombSO3ByVol, dco.CombSO3ByWt);
            sw.WriteLine("H2                                   {0:N2}                {1:N2}", dco.CombH2ByVol, dco.CombH2ByWt);
            sw.WriteLine("CO                                   {0:N2}                {1:N2}", dco.CombCOByVol, dco.CombCOByWt);
            sw.WriteLine();           
            sw.WriteLine();
            sw.WriteLine("                       ----------------------------x-----------------------------");
        }

        public void UnitsDesc()
        {
            // Equals is case-sensitive: only exact "MKS" and "SI" match, and anything else,
            // including "mks" or an empty string, gets the FPS labels. A null Units throws here.
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Water Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Kcal/hr; ";
                units2 = "Draft Loss-mm of WC; Press.Drop-Kg/cm2; Area-Sq.mt;Gas Mass Flow-kg/hr;Fouling-Hr.m2.degC/Kcal";
                units3 = "GasMassVelocity-kg/hr/m2; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
            }
            else if (Input.Units.Equals("SI"))
            {
                units1 = "SI Units: Water Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Watts;";
                units2 = "Draft Loss-mm of WC; Press.Drop-N/mm2; Area-Sq.mt;Gas Mass Flow-kg/hr;Fouling-m2.degC/W";
                units3 = "GasMassVelocity-kg/hr/m2; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
            }
            else
            {
                units1 = "FPS Units: Water Flow-Lb/hr; Temp-degF; Length/Dia = Ft/ In ; HeatLoad- BTU/hr;";
                units2 = "Draft Loss-Inches of WC; Press.Drop-Psi ; Area-Sq.Ft;Gas Mass Flow-Lb/hr;Fouling-Hr.Ft2.degF/BTU";
                units3 = "GasMassVelocity-Lb/hr/ft2; Fin Ht/Thk/OD-Inches; Density- Fins/Inches; Unit Area- Ft2/ft";
            }
        }
        #endregion
    }
}
