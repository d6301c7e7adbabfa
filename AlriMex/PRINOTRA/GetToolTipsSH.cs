/*
 * Attaches tooltips to the superheater data form's input boxes, result labels and buttons, with
 * the unit texts chosen by the unit system in the input data. The constructor creates one ToolTip
 * and then calls exactly one of the three unit-set methods. Each unit-set method finishes by
 * calling ButtonToolTips, so the button texts are set whatever the unit system is. Any Units value
 * other than "SI" or "FPS" falls back to the MKS texts.
 */
using System.Windows.Forms;
namespace PRINOTRA
{
    public class GetToolTipsSH
    {
        /// <summary>
        /// One ToolTip holds every text. It is built with the form's components container, so its
        /// lifetime follows that container rather than this object.
        /// </summary>
        ToolTip ToolTipUnits;
        SuperHeaterDataForm Out1;
        InputData Input;
        public GetToolTipsSH(SuperHeaterDataForm o, InputData I)
        {
            Out1 = o;
            Input = I;
            // The form's components container must already exist when this runs, because the
            // ToolTip registers itself with it here.
            ToolTipUnits=new System.Windows.Forms.ToolTip(Out1.components);
            
            // The comparison is exact and case-sensitive, so "si", "Fps" or a null Units value all
            // fall through to MKSToolTips rather than failing.
            if (Input.Units == "SI") SIToolTips();
            else if (Input.Units == "FPS") FPSToolTips();
            else MKSToolTips();
        }
        /// <summary>
        /// In the MKS set, lengths are in mm, pressure is in Kg/cm2 and heat is in Kcal/hr.
        /// </summary>
        void MKSToolTips()
        {

            ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");


            // Count fields get a plain description instead of a unit, and the wording is the same
            // in all three unit sets.
            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide per section");

            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of sections per Pass");
            ToolTipUnits.SetToolTip(Out1.TbNoPasses, "No of Passes");

            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesParallel, "No of Steam passes - Parallel flow");

            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");


            // Result labels get the unit of the value the form shows in them, so these texts must
            // change if the calculation reports in other units.
            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Kg/cm2");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Kcal/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");

            ToolTipUnits.SetToolTip(Out1.LblSteamOutletTempVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");
            ToolTipUnits.SetToolTip(Out1.LblUVal, "Kcal/hr/m2");

            ToolTipUnits.SetToolTip(Out1.LblDSHWaterFlowVal, "Kg/hr");
            ButtonToolTips();

        }
        /// <summary>
        /// The SI set matches the MKS set except for pressure drop (N/mm2), heat output (Watts) and
        /// the U value (Watts/m2). Gas mass velocity and DSH water flow keep their per-hour units.
        /// </summary>
        void SIToolTips()
        {
      
            ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
            ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");

            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide per section");
  
            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide per section");
            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of sections per Pass");
            ToolTipUnits.SetToolTip(Out1.TbNoPasses, "No of Passes");
            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesParallel, "No of Steam passes - Parallel flow");


            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");


            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "N/mm2");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Watts");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");

            ToolTipUnits.SetToolTip(Out1.LblSteamOutletTempVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degC");
            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");
            ToolTipUnits.SetToolTip(Out1.LblUVal, "Watts/m2");

            ToolTipUnits.SetToolTip(Out1.LblDSHWaterFlowVal, "Kg/hr");
            ButtonToolTips();

        }
        /// <summary>
        /// The FPS set mixes units: tube pitches, OD and thickness are in inches, while tube length
        /// and duct sizes are in feet.
        /// </summary>
        void FPSToolTips()
        {
     
            ToolTipUnits.SetToolTip(Out1.TbSt, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbSl, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbTubeLength, "Ft");


            ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide per section");

            ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of sections per Pass");
            ToolTipUnits.SetToolTip(Out1.TbNoPasses, "No of Passes");

            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesCounter, "No of Steam passes - Counter flow");
            ToolTipUnits.SetToolTip(Out1.TbNoOfSteamPassesParallel, "No of Steam passes - Parallel flow");
            ToolTipUnits.SetToolTip(Out1.TbTubeOD, "Inches");
            ToolTipUnits.SetToolTip(Out1.TbTubeThk, "Inches");

            ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "Ft");
            ToolTipUnits.SetToolTip(Out1.TbDuctLength, "Ft");


            ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Psi");
            ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Btu/hr");
            ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "Ft2");
            ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Lb/hr/ft2");

            ToolTipUnits.SetToolTip(Out1.LblSteamOutletTempVal, "degF");
            ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degF");
            // Draft loss is given in inches of water column here, against mm of water column in
            // the other two sets.
            ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "Inches of WC");
            ToolTipUnits.SetToolTip(Out1.LblUVal, "BTU/ht/Ft2");

            ToolTipUnits.SetToolTip(Out1.LblDSHWaterFlowVal, "Lb/hr");
            ButtonToolTips();
        }
        /// <summary>
        /// These button texts do not depend on units. A later SetToolTip on the same control
        /// replaces its earlier text.
        /// </summary>
        void ButtonToolTips()
        {
            ToolTipUnits.SetToolTip(Out1.BtRedesign, "Redesign the boier \nwith changed data.");
            ToolTipUnits.SetToolTip(Out1.BtCancel, "Close this form\nwithout saving.");
        }
        
    }
}
