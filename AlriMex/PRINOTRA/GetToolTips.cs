/*
 * Attaches hover hints to the controls of an output form, showing the unit each field is in or a
 * short description of it, for one of three unit systems. The constructor creates a single ToolTip
 * and reads the unit string from the input data. That string picks one of three methods that set
 * every field's hint. Each of those methods ends by calling a shared method that adds
 * unit-independent hints to the form's buttons. The object does all of its work during
 * construction and changes only hint text, never the values shown in the fields.
 */
using System.Windows.Forms;

namespace PRINOTRA
{
    public class GetToolTips
    {
        /// <summary>
        /// One ToolTip instance holds the hint text for every control on the form; each SetToolTip
        /// call adds or replaces that control's entry.
        /// </summary>
        System.Windows.Forms.ToolTip ToolTipUnits;
        /// <summary>
        /// The form whose text boxes, labels and buttons receive hints; it must be non-null, with
        /// those controls created before this class is constructed.
        /// </summary>
        OutputFormWG Out1;
        InputData Input;

        /// <summary>
        /// Both arguments must be non-null, because the constructor reads Out1.components and
        /// Input.Units straight away.
        /// </summary>
        public GetToolTips(OutputFormWG o,InputData I)
        {
            Out1 = o;
            Input = I;

            // Passing the form's component container ties the ToolTip's lifetime to the form, so
            // it is disposed along with the form's other components. This means the form's
            // components field must already exist when this line runs.
            ToolTipUnits = new System.Windows.Forms.ToolTip(Out1.components);

            // The string comparison is exact and case-sensitive. Only "SI" and "FPS" are matched;
            // any other value, including "si", an empty string or null, falls through to the MKS
            // hints. For example, Units = "fps" shows Kg/cm2 and degC rather than Psi and degF.
            if (Input.Units == "SI") SIToolTips();
            else if (Input.Units == "FPS") FPSToolTips();
            else MKSToolTips();
        }
        /// <summary>
        /// Sets metric hints that use Kg/cm2 for pressure and Kcal/hr for heat output. These two
        /// units are the only differences in unit text from SIToolTips; the TbNoDeep hint wording
        /// also differs slightly.
        /// </summary>
        private void MKSToolTips()
        {
            // The fin geometry inputs share millimetre and per-metre units in both MKS and SI.
            ToolTipUnits.SetToolTip(Out1.TbFinHeight, "mm");
            ToolTipUnits.SetToolTip(Out1.TbFinThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbFinDensity, "Fins/m");
            ToolTipUnits.SetToolTip(Out1.TbFinUnitArea, "M2/m");
            ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbPressure, "Kg/cm2");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degC");


            // Some text-box hints are descriptions rather than units, for example the title and
            // the tube and pass counts.
            ToolTipUnits.SetToolTip(Out1.TbTitle, "Project Title");
            ToolTipUnits.SetToolTip(Out1.TbTubesideFlow, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");
            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Deep");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Steam passes - Parallel flow");
            ToolTipUnits.SetToolTip(Out1.TbShellsideInletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");


            // These hints belong to result labels, whereas the Tb entries above belong to input
            // text boxes.
            ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "Kg/cm2");
            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal, "Gas Source name");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of WC");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal ,"Kcal/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal , "m2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal , "Nm3/hr");


            // The two composition groups, from here and from the Wt labels below, both show
            // Percent in every unit system, so they never differ between the three methods.
            ToolTipUnits.SetToolTip(Out1.LblCO2Val , "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OVal ,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2Val ,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2Val , "Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2Val ,"Percent");


            ToolTipUnits.SetToolTip(Out1.LblCOVal,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2Val ,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3Val ,"Percent");


            ToolTipUnits.SetToolTip(Out1.LblCO2WtVal , "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OWtVal ,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2WtVal,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2WtVal ,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2WtVal , "Percent");

            ToolTipUnits.SetToolTip(Out1.LblCOWtVal,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2WtVal,"Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3WtVal, "Percent");


            // Mass velocity combines the mass-flow and area units. In MKS and SI it is Kg/hr/m2,
            // and FPS mirrors it as Lb/hr/ft2.
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");
            ToolTipUnits.SetToolTip(Out1.LblTubesideOutletTempVal , "degC");

            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempReqdVal , "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal ,"degC");

            // LblGasSourceVal already received a hint above. Because SetToolTip replaces a
            // control's existing text, this later call sets the text that is shown, "Gas Source
            // Name". The same happens in the other two unit methods.
            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal , "Gas Source Name");

            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");

            // Every unit method ends with this call, so the button hints are set no matter which
            // unit branch the constructor takes.
            ButtonToolTips();
        }
        /// <summary>
        /// Uses the same text as the MKS method except for N/mm2 for pressure and Watts for heat
        /// output; lengths stay in mm and temperatures in degC.
        /// </summary>
        private void SIToolTips()
        {
            ToolTipUnits.SetToolTip(Out1.TbFinHeight, "mm");
            ToolTipUnits.SetToolTip(Out1.TbFinThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbFinDensity,"Fins/m");
            ToolTipUnits.SetToolTip(Out1.TbFinUnitArea,"M2/m");
            ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "mm");
            // The input pressure unit and the output pressure label at LblOPPressureVal are kept
            // the same within each unit method.
            ToolTipUnits.SetToolTip(Out1.TbPressure, "N/mm2");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degC");


            ToolTipUnits.SetToolTip(Out1.TbTitle, "Project Title");
            ToolTipUnits.SetToolTip(Out1.TbTubesideFlow, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");
            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Depp");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Steam passes - Parallel flow");
            ToolTipUnits.SetToolTip(Out1.TbShellsideInletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");


            ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "N/mm2");
            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal, "Gas Source name");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of WC");
            // Heat output is the one result label whose unit changes in each system: Kcal/hr for
            // MKS, Watts for SI and Btu/hr for FPS.
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Watts");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal, "Nm3/hr");


            ToolTipUnits.SetToolTip(Out1.LblCO2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2Val, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblCOVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3Val, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblCO2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OWtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2WtVal, "Percent");

            ToolTipUnits.SetToolTip(Out1.LblCOWtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3WtVal, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");
            ToolTipUnits.SetToolTip(Out1.LblTubesideOutletTempVal, "degC");

            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempReqdVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degC");

            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal, "Gas Source Name");

            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");

            ButtonToolTips();
        }

        /// <summary>
        /// Uses imperial units, with small dimensions in Inches and larger ones in Ft. Temperatures
        /// are in degF and water-column values are in Inches of WC.
        /// </summary>
        private void FPSToolTips()
        {
            ToolTipUnits.SetToolTip(Out1.TbFinHeight, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbFinThk, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbFinDensity, "Fins/Inches");
            ToolTipUnits.SetToolTip(Out1.TbFinUnitArea, "Ft2/ft");
            ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbPressure, "Psi");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degF");


            ToolTipUnits.SetToolTip(Out1.TbTitle, "Project Title");
            ToolTipUnits.SetToolTip(Out1.TbTubesideFlow, "Lb/hr");
            ToolTipUnits.SetToolTip(Out1.TbSt, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbSl, "Inches");
            // Tube length and the duct dimensions switch to feet here, while tube spacing, tube
            // diameter and thickness stay in inches. In the metric methods all of these are in mm.
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "Ft");
            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Depp");
            // TbNoOfGasPasses is given a hint only in this method. Under MKS or SI this control
            // gets no hint from this class.
            ToolTipUnits.SetToolTip(Out1.TbNoOfGasPasses, "No of Gas Passes");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Steam passes - Parallel flow");
            ToolTipUnits.SetToolTip(Out1.TbShellsideInletTemp, "degF");
            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "Ft");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "Ft");


            ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "Psi");
            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal, "Gas Source name");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Inches of WC");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Btu/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "Ft2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Lb/hr");
            // Normal volume flow is shown as Scfm here, a per-minute unit, while the metric
            // methods use Nm3/hr, a per-hour unit.
            ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal, "Scfm");


            ToolTipUnits.SetToolTip(Out1.LblCO2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2Val, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblCOVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2Val, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3Val, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblCO2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2OWtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblN2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblO2WtVal, "Percent");

            ToolTipUnits.SetToolTip(Out1.LblCOWtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblH2WtVal, "Percent");
            ToolTipUnits.SetToolTip(Out1.LblSO3WtVal, "Percent");


            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Lb/hr/ft2");
            ToolTipUnits.SetToolTip(Out1.LblTubesideOutletTempVal, "degF");

            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempReqdVal, "degF");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degF");

            ToolTipUnits.SetToolTip(Out1.LblGasSourceVal, "Gas Source Name");

            // Draft loss and pressure drop both use the water-column unit of the active system,
            // here inches and in the metric methods mm.
            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "Inches of WC");
            ButtonToolTips();
        }
        /// <summary>
        /// Sets hints for the form's five buttons. The text is the same in all unit systems, so the
        /// three unit methods share it.
        /// </summary>
        private void ButtonToolTips()
        {
            // The \n sequences break the hint into several lines when the tooltip is shown. This
            // hint reminds the user to press Redesign before Save after changing input.
            ToolTipUnits.SetToolTip(Out1.BtSave, "Save results to output file.\nPress Redesign before saving\nwith changed Input.");
            ToolTipUnits.SetToolTip(Out1.BtRedesign, "Redesign the boier \nwith changed data.");
            ToolTipUnits.SetToolTip(Out1.BtNewProj, "Open a new project");
            ToolTipUnits.SetToolTip(Out1.BtExistProj, "Open an already \ndesigned boiler");
            ToolTipUnits.SetToolTip(Out1.BtExit, "Exit the Application");
        }
     }


}
