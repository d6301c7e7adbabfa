/*
 * Attaches hover tooltips to the WG output form, showing the unit of each input box and result
 * label plus a short hint for each button. The constructor does all the work: it reads the unit
 * system from the input data, fills the unit tooltips for SI, FPS or MKS, then adds the button
 * hints. One ToolTip component serves every control, so the form and the input data must already
 * be built when this runs.
 */
using System.Windows.Forms;

namespace PRINOTRA
{
    public class GetToolTipsWG
	{
        /// <summary>
        /// Shared by every control on the form; each SetToolTip call stores text for one control
        /// only, so the calls below never overwrite each other.
        /// </summary>
        private ToolTip ToolTipUnits;
        private OutputFormWG Out1;
        private InputData Input;

        public GetToolTipsWG(OutputFormWG Out1, InputData Input)
		{
            this.Out1 = Out1;
            this.Input = Input;
            // Passing the form's components container adds the ToolTip to it, so it is disposed
            // along with the form's other components.
            ToolTipUnits = new ToolTip(Out1.components);
            // Exact, case-sensitive string match: any value other than "SI" or "FPS", such as "si"
            // or null, falls through to the MKS labels.
            if (Input.Units == "SI")
                SIToolTips();
            else if (Input.Units == "FPS")
                FPSToolTips();
            else
                MKSToolTips();
            
            // Button hints do not depend on the unit system, so they are set after the unit branch
            // whichever branch ran.
            ButtonToolTips();
        }
        /// <summary>
        /// MKS labels match the SI set except pressure (Kg/cm2) and heat output (Kcal/hr).
        /// </summary>
        private void MKSToolTips()
        {
            // Index 0 means volumetric normal flow; any other index, for example 1 or 2, gets the
            // mass-flow unit.
            if (Input.GasFlowUnitsIndex == 0)
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Nm3/hr");
            else
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.TbPressure, "Kg/cm2");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbGasOutletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeNo, "Number");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeThk, "mm");

            // The Lbl…Val labels hold computed results, so these tooltips give the units of the
            // design output, not of the inputs.
            ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblStmSatTempVal, "degC");
            // The "\n" splits the tooltip into two lines: the unit, then where the length is
            // measured.
            ToolTipUnits.SetToolTip(Out1.LblftbTubeLenVal, "mm" + "\n" + "Between Tube Sheets");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of Water Column");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Kcal/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblWaterInletTempVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/s/m2");
        }
        /// <summary>
        /// Same controls as the MKS set, except pressure in N/mm2 and heat output in Watts.
        /// </summary>
        private void SIToolTips()
        {
            if (Input.GasFlowUnitsIndex == 0)
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Nm3/hr");
            else
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.TbPressure, "N/mm2");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbGasOutletTemp, "degC");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeNo, "Number");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeThk, "mm");

            ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblStmSatTempVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblftbTubeLenVal, "mm" + "\n" + "Between Tube Sheets");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of Water Column");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Watts");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
            ToolTipUnits.SetToolTip(Out1.LblWaterInletTempVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/s/m2");
        }
        /// <summary>
        /// Imperial counterpart of the other sets: lengths in inches or feet, temperatures in degF,
        /// heat in BTU/hr.
        /// </summary>
        private void FPSToolTips()
        {
            // As in the metric sets, index 0 gives the volumetric unit (Scfm) and any other index
            // gives mass flow.
            if (Input.GasFlowUnitsIndex == 0)
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Scfm");
            else
                ToolTipUnits.SetToolTip(Out1.TbGasFlow, "Lb/hr");
            ToolTipUnits.SetToolTip(Out1.TbPressure, "PSI");
            ToolTipUnits.SetToolTip(Out1.TbGasInletTemp, "degF");
            ToolTipUnits.SetToolTip(Out1.TbGasOutletTemp, "degF");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeNo, "Number");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeOD, "In");
            ToolTipUnits.SetToolTip(Out1.TbftbTubeThk, "In");

            ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Lb/hr");
            ToolTipUnits.SetToolTip(Out1.LblStmSatTempVal, "degF");
            ToolTipUnits.SetToolTip(Out1.LblftbTubeLenVal, "Ft" + "\n" + "Between Tube Sheets");
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "In of Water Column");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "BTU/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "Ft2");
            ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
            ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Lb/hr");
            ToolTipUnits.SetToolTip(Out1.LblWaterInletTempVal, "degF");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Lb/s/ft2");
        }
        private void ButtonToolTips()
        { 
            // Embedded "\n" breaks force the hint onto several short lines.
            ToolTipUnits.SetToolTip(Out1.BtSave,"Save results to output file.\nPress Redesign before saving \nwith changed Input.");
            ToolTipUnits.SetToolTip(Out1.BtRedesign,"Redesign the boier \nwith changed data.");
            ToolTipUnits.SetToolTip(Out1.BtNewProj, "Open a new project");
            ToolTipUnits.SetToolTip(Out1.BtExistProj, "Open an already \ndesigned boiler");
            ToolTipUnits.SetToolTip(Out1.BtExit, "Exit the Application");
        }
	}
}
