/*
 * Writes a plain-text air-heater design report to a file, all from within the constructor. The
 * constructor opens the shared StreamWriter and writes the header and title. It then calls
 * UnitsDesc to fill three unit-legend strings and writes them, followed by the rating lines.
 * Finally it calls the economiser, performance and combustion sections in that order. Names and
 * choices come from InputData, and numbers from DataConversionOutput. Any exception is shown in a
 * message box, and the finally block closes the writer, so the public Print methods only write
 * while the constructor is running.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PRINOTRA
{
    public class SaveOutputReportWG
    {
        #region VariableDeclaration
        /// <summary>
        /// Single writer shared by every section; opened and closed inside the constructor, so
        /// calling a Print method after construction writes to a closed writer and throws
        /// ObjectDisposedException.
        /// </summary>
        private StreamWriter sw;
        private InputData Input;
        private DataConversionOutput dco;
        /// <summary>
        /// Three lines of unit legend set by UnitsDesc and written just below the title.
        /// </summary>
        private string units1, units2, units3;
        #endregion

        #region FunctionDefination
        /// <summary>
        /// ReportFile goes straight to StreamWriter, which creates the file or overwrites an
        /// existing one.
        /// </summary>
        public SaveOutputReportWG(string ReportFile, InputData Input, DataConversionOutput dco)
        {
            System.Console.WriteLine("***************** Save op Report *******************");
            this.Input = Input;
            this.dco = dco;
            try
            {
                // A missing directory in the path raises DirectoryNotFoundException here, which
                // the first catch handles with its own caption.
                sw = new StreamWriter(ReportFile);
                sw.WriteLine();
                sw.WriteLine("\t\t **AlriMex - AirHeater**");
                sw.WriteLine("\t\t\t Design Report");
                // A title of "" or "0" writes the label with no value after it.
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("\t\t Title:\t");
                else
                    sw.WriteLine("\t\t Title:\t   " + this.Input.Title);
                sw.WriteLine("\t________________________________________________");
                sw.WriteLine("_____________________________________________________________________");
                sw.WriteLine("");

                // Must run before the three writes below; otherwise the strings are still null and
                // each WriteLine would emit only an empty line.
                UnitsDesc();
                sw.WriteLine(this.units1);
                sw.WriteLine(this.units2);
                sw.WriteLine(this.units3);

                sw.WriteLine("_____________________________________________________________________");
                sw.WriteLine("");
                sw.WriteLine("AirHeater rating");
                sw.WriteLine("----------------");
                sw.WriteLine("Tube side Fluid             \t:\t   {0}", Input.TubesideFluid);
                // N2 gives two decimals with group separators in the current culture, so 12345.678
                // prints as "12,345.68" where the separator is a comma.
                sw.WriteLine("Tube side Flow              \t:\t   {0:N2}", dco.InputTubesideFlow);
                sw.WriteLine("Tube side Inlet Temp       \t:\t   {0:N2}", dco.InputTubesideInletTemp);
                sw.WriteLine("Tube side Outlet Temp      \t:\t   {0:N2}", dco.EconTubesideOutletTempActual);
                sw.WriteLine("Tube side Pressure Drop  \t:\t   {0:N2}", dco.EconPressureDrop);
                sw.WriteLine("Shell side Fluid            \t:\t   {0}", Input.ShellsideFluid);
                sw.WriteLine("Shell side Flow             \t:\t   {0:N2}", dco.InputShellsideFlow);
                sw.WriteLine("Shell side Inlet Temp      \t:\t   {0:N2}", dco.InputShellsideInletTemp);
                sw.WriteLine("Shell side Outlet Temp     \t:\t   {0:N2}", dco.EconShellsideOutletTempActual);
                sw.WriteLine("Shell side Draft loss      \t:\t   {0:N2}", dco.EconDraftLoss);

                // The call order fixes the section order in the finished report.
                PrintEconomiserDetails();
                PrintPerformanceDetails();
                PrintCombustionDetails();
            }
            catch (DirectoryNotFoundException ex)
            {
                // The caption points at the folder, while the body shows the exception's own
                // message.
                MessageBox.Show(ex.Message, "Directory not Found. Check for PRINOTRA directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception er)
            {
                // Any other failure lands here, including a null reference from Input or dco
                // values read while writing, and the report stops at that point.
                MessageBox.Show(er.Message, "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { if (sw != null) sw.Close(); }
        }

        public void PrintEconomiserDetails()
        {
            sw.WriteLine("AirHeater Configuration Details:");
            sw.WriteLine("----------------");
            // When the argument is not a formattable number, for example a string, the N2 spec has
            // no effect and the value prints as is.
            sw.WriteLine("Tube Type                      \t:\t {0:N2}", Input.EconomiserType);
            sw.WriteLine("Pitch Type                      \t:\t {0:N2}", dco.EconPitchType);
            sw.WriteLine("Tube OD                         \t:\t {0:N2}", dco.EconTubeOD);
            sw.WriteLine("Tube Thickness                \t:\t {0:N2}", dco.EconTubeThk);
            sw.WriteLine("Tube Length                    \t:\t {0:N2}", dco.EconTubeLength);
            sw.WriteLine("Transverse Pitch               \t:\t {0:N2}", dco.EconSt);
            sw.WriteLine("Longitudinal Pitch              \t:\t {0:N2}", dco.EconSl);
            sw.WriteLine("No of Tube Wide               \t:\t {0:N2}", dco.EconNoOfTubesWide);
            sw.WriteLine("No of Tubes deep              \t:\t {0:N2}", dco.EconNoOfTubesDeep);
            sw.WriteLine("No of shell passes             \t:\t {0:N2}", dco.EconShellsidePasses);
            sw.WriteLine("Duct Width                       \t:\t {0:N2}", dco.EconDuctWidth);
            sw.WriteLine("Duct Length                      \t:\t {0:N2}", dco.EconDuctLength);
            sw.WriteLine("Fin/Gill details:");
            sw.WriteLine("Fin Height                        \t:\t {0:N2}", dco.InputFinHeight);
            sw.WriteLine("Fin Thickness                    \t:\t {0:N2}", dco.InputFinThk);
            sw.WriteLine("Fin Density                       \t:\t {0:N2}", dco.InputFinDensity);
            sw.WriteLine("Fin Root diameter               \t:\t {0:N2}", dco.InputFinRootOD);
            sw.WriteLine("Fin Unit Area                     \t:\t {0:N2}", dco.InputFinUnitArea);
            sw.WriteLine("Fin Name                          \t:\t {0:N2}", Input.FinName);
            // Trim and ToUpper make the match ignore case and outer spaces, so " serrated "
            // qualifies; only serrated fins get the serration-width row.
            if (Input.FinType.Trim().ToUpper() == "SERRATED")
                sw.WriteLine("Fin Serration Width                             \t:\t {0:N2}",
                dco.InputFinSerrationWidth);
        }

        public void PrintPerformanceDetails()
        {
            sw.WriteLine("Performance Details:");
            sw.WriteLine("-------------------------");
            // E3 prints scientific notation with three decimals, so 1234567 appears as
            // "1.235E+006", keeping large heat loads readable.
            sw.WriteLine("Total Heat Load               \t:\t {0:E3}", dco.EconHeatLoad);
            sw.WriteLine("Heating Surface Area \t:\t {0:N2}", dco.EconHSARedesigned);
            sw.WriteLine("Shell side Mass Velocity     \t:\t {0:N2}", dco.EconShellMassVelocityActual);
            sw.WriteLine("Tube side Mass Velocity      \t:\t {0:N2}", dco.EconTubeMassVelocityActual);
            // Four decimals because fouling factors are small; 0.0002 would show as 0.00 under N2
            // but prints as 0.0002 here.
            sw.WriteLine("Tube Inside Fouling             \t:\t {0:N4}", dco.InputInsideFoulingWG);
            sw.WriteLine("Tube outside Fouling           \t:\t {0:N4}", dco.InputOutsideFoulingWG);
            sw.WriteLine("");
        }

        public void PrintCombustionDetails()
        {
            // Gas name first, then one row per component, with volume percent in column 0 and
            // weight percent in column 1, both taken from dco.
            sw.WriteLine("Gas Name                         \t:\t {0}", Input.GasSource);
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
            // Closing rule marks the end of the report; the constructor's finally block closes the
            // file after this returns.
            sw.WriteLine("                       ----------------------------x-----------------------------");
        }

        public void UnitsDesc()
        {
            // Equals is exact and case-sensitive, so "mks", "si" or any other value falls through
            // to the FPS legend.
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Kcal/hr; ";
                units2 = "Draft Loss-mm of WC; Press.Drop-mm of WC; Area-Sq.mt;Fouling-Hr.m2.degC/Kcal";
                units3 = "MassVelocity-kg/hr/m2; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
            }
            else if (Input.Units.Equals("SI"))
            {
                // The SI legend differs from MKS only in the heat-load unit (Watts) and the
                // fouling unit.
                units1 = "SI Units: Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Watts;";
                units2 = "Draft Loss-mm of WC; Press.Drop-mm of WC; Area-Sq.mt;Fouling-m2.degC/W";
                units3 = "MassVelocity-kg/hr/m2; Fin Ht/Thk/OD-mm; Density- Fins/Mt; Unit Area- M2/m";
            }
            else
            {
                // The FPS branch is the default for every value other than "MKS" and "SI".
                units1 = "FPS Units: Flow-Lb/hr; Temp-degF; Length/Dia = Ft/ In ; HeatLoad- BTU/hr;";
                units2 = "Draft Loss-Inches of WC; Press.Drop-Inches of WC; Area-Sq.Ft;Fouling-Hr.Ft2.degF/BTU";
                units3 = "MassVelocity-Lb/hr/ft2; Fin Ht/Thk/OD-Inches; Density- Fins/Inches; Unit Area- Ft2/ft";
            }
        }
        #endregion
    }
}
