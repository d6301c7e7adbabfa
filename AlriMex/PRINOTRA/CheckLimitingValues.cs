/*
 * Checks a computed air heater design against fixed limits and reports the result on an output
 * form. The limits cover shell and tube mass velocity, duct proportions, shell and tube side
 * losses, and tube pitch. Building the object runs every check. A value that passes turns its form
 * control dark blue. A value that fails turns its control red and appends advice to ErrorMessage.
 * Each quantity is judged on its own, except the duct rules, which stop at the first failure.
 * Nothing is returned; the results are the public ErrorMessage string and the form's colours.
 */
namespace PRINOTRA
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CheckLimitingValues
    {
        /// <summary>
        /// Form whose labels and text boxes get recoloured; this class only writes to it.
        /// </summary>
        OutputFormWG OutWG;
        /// <summary>
        /// Source of every value checked; this class only reads from it.
        /// </summary>
        AirHeater Aht;

        /// <summary>
        /// Stays empty only when every check passes, since each failure appends text.
        /// </summary>
        public string ErrorMessage = "";

        public CheckLimitingValues(OutputFormWG OutWG, AirHeater Aht)
        {
            this.OutWG = OutWG;
            this.Aht = Aht;

            // The whole check runs inside the constructor, so ErrorMessage and the field colours are
            // final as soon as the object exists. Messages are appended and never cleared.
            AirHeaterCheck();
        }

        /// <summary>
        /// Runs six groups of checks in a fixed order, which also fixes the order of messages in
        /// ErrorMessage. The two mass velocity messages are appended without a leading blank line,
        /// while every later message starts with two newlines.
        /// </summary>
        private void AirHeaterCheck()
        {
            // Above 30000, the advice gives how far the value exceeds 22000, not 30000, so it aims
            // below the limit. For example, 44000 gives (44000/22000 - 1)*100 = 100.
            if (Aht.ShellMassVelocityActual > 30000)
            {
                ErrorMessage = ErrorMessage + "* Shell side Mass Velocity is too high. "
                    + "Pl try to reduce it by atleast "
                    + Math.Round(((Aht.ShellMassVelocityActual / 22000) - 1) * 100, 1)
                    + " " + "% by increasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblShellMassVelocityVal.ForeColor = Color.Red;
            }
            else if (Aht.ShellMassVelocityActual < 5000)
            {
                // Below 5000, the advice gives how far 16000 is above the value. For example, 4000
                // gives (16000/4000 - 1)*100 = 300.
                ErrorMessage = ErrorMessage + "* Shell side Mass Velocity is too low. "
                    + "Pl try to increase it by atleast "
                    + Math.Round(((16000 / Aht.ShellMassVelocityActual) - 1) * 100, 1)
                    + " " + "% by decreasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblShellMassVelocityVal.ForeColor = Color.Red;
            }
            else OutWG.LblShellMassVelocityVal.ForeColor = Color.DarkBlue;

            // Same scheme for the tube side, with limits 15000 and 40000 and targets 32000 and
            // 22000. For example, 64000 gives 100 and 11000 gives 100.
            if (Aht.TubeMassVelocityActual > 40000)
            {
                ErrorMessage = ErrorMessage + "* Tube side Mass Velocity is too high. " +
                    "Pl try to reduce it by atleast "
                    + Math.Round(((Aht.TubeMassVelocityActual / 32000) - 1) * 100, 1)
                    + " " + "% by increasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblTubeMassVelocityVal.ForeColor = Color.Red;
            }
            else if (Aht.TubeMassVelocityActual < 15000)
            {
                ErrorMessage = ErrorMessage + "* Tube side Mass Velocity is too low. "
                    + "Pl try to increase it by atleast "
                    + Math.Round(((22000 / Aht.TubeMassVelocityActual) - 1) * 100, 1)
                    + " " + "% by decreasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblTubeMassVelocityVal.ForeColor = Color.Red;
            }
            else OutWG.LblTubeMassVelocityVal.ForeColor = Color.DarkBlue;

            // The duct rules form one else-if chain: only the first failing rule is reported. The
            // five duct fields start dark blue, and the failing rule turns its own fields red. The
            // allowed width is from (n-1)*St up to (n-1)*St + 3*St. With 10 tubes wide and St 50,
            // that is 450 to 600.
            OutWG.TbDuctLength.ForeColor = Color.DarkBlue;
            OutWG.TbDuctWidth.ForeColor = Color.DarkBlue;
            OutWG.TbSt.ForeColor = Color.DarkBlue;
            OutWG.TbTubeLength.ForeColor = Color.DarkBlue;
            OutWG.TbNoWide.ForeColor = Color.DarkBlue;
            if (Aht.DuctWidth > (Aht.NoOfTubesWide - 1) * Aht.St + (3 * Aht.St))
            {
                ErrorMessage += "\n\n* Duct width is too HIGH and not proportionate to No of tubes wide and Trans. pitch. Pl. cross check Duct Width";
                OutWG.TbDuctWidth.ForeColor = Color.Red;
                OutWG.TbNoWide.ForeColor = Color.Red;
                OutWG.TbSt.ForeColor = Color.Red;
            }

            else if (Aht.DuctWidth < (Aht.NoOfTubesWide - 1) * Aht.St)
            {
                ErrorMessage += "\n\n* Duct width is too LESS and not proportionate to No of tubes wide and Trans. pitch. Pl. cross check Duct Width";
                OutWG.TbDuctWidth.ForeColor = Color.Red;
                OutWG.TbNoWide.ForeColor = Color.Red;
                OutWG.TbSt.ForeColor = Color.Red;
            }

            else if (Aht.DuctLength > Aht.TubeLength + (3 * Aht.Sl))
            {
                ErrorMessage += "\n\n* Duct Length is too HIGH and not proportionate to Tube length. Pl. cross check Duct Length.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbTubeLength.ForeColor = Color.Red;
            }

            else if (Aht.DuctLength < Aht.TubeLength)
            {
                ErrorMessage += "\n\n* Duct Length is too small and not proportionate to Tube length. Pl. cross check Duct Length.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbTubeLength.ForeColor = Color.Red;
            }

            else if (Aht.DuctLength / Aht.DuctWidth < 0.3)
            {
                ErrorMessage += "\n\n* Duct Length is too less compared to Duct Width.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                 OutWG.TbDuctWidth.ForeColor = Color.Red;
            }

            else if (Aht.DuctLength / Aht.DuctWidth > 8)
            {
                // The cast truncates the ratio, so 9.7 is reported as 9.
                ErrorMessage = ErrorMessage + "\n\n* Duct Length is "
                    + (int)(Aht.DuctLength / Aht.DuctWidth)
                    + "times the Duct Width. Try reducing Duct Length";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbDuctWidth.ForeColor = Color.Red;
            }

            // The shell side loss here and the tube side PressureDrop below use the same 10 to 150
            // band, and each colours only its own label.
            if (Aht.DraftLoss > 150)
            {
                ErrorMessage += "\n\n* Draft loss on Shell side is too high. Try reducing it by incresing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblDraftLossVal.ForeColor = Color.Red;
            }
            else if (Aht.DraftLoss < 10)
            {
                ErrorMessage += "\n\n* Draft loss on gas side is too low. Try increasing it by decreasing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblDraftLossVal.ForeColor = Color.Red;
            }
            else OutWG.LblDraftLossVal.ForeColor = Color.DarkBlue;

            if (Aht.PressureDrop > 150)
            {
                ErrorMessage += "\n\n* Draft loss on Tube side is too high. Try reducing it by incresing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblPressureDropVal.ForeColor = Color.Red;
            }
            else if (Aht.PressureDrop < 10)
            {
                ErrorMessage += "\n\n* Draft loss on Tube side is too low. Try increasing it by decreasing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblPressureDropVal.ForeColor = Color.Red;
            }
            else OutWG.LblPressureDropVal.ForeColor = Color.DarkBlue;

            // Fails when the tube diameter reaches either pitch, for example TubeOD 50 with St 60
            // and Sl 50. Only the TubeOD box is marked, not the pitch boxes.
            if (Aht.TubeOD >= Aht.St || Aht.TubeOD >= Aht.Sl)
            {
                ErrorMessage += "\n\n* Pitch can't be less than Tube OD.";
                OutWG.TbTubeOD.ForeColor = Color.Red;
            }
            else OutWG.TbTubeOD.ForeColor = Color.DarkBlue;
        }
    }
}
