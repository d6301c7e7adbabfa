namespace PRINOTRA
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CheckLimitingValues
    {
        OutputFormWG OutWG;
        AirHeater Econ;

        public string Errormsg1 = "";

        public CheckLimitingValues(OutputFormWG OutWG, AirHeater Econ)
        {
            this.OutWG = OutWG;
            this.Econ = Econ;

            // The whole check runs inside the constructor, so Errormsg1 and the field colours are
            // final as soon as the object exists. Messages are appended and never cleared.
            EconCheck();
        }

        private void EconCheck()
        {
            // The two mass-velocity messages start with no line break, unlike the later ones, so
            // they run together on one line.
            if (Econ.ShellMassVelocityActual > 30000)
            {
                // The suggested cut is measured against 22000, not the 30000 limit. For example,
                // 33000 gives (33000/22000 - 1)*100 = 50%.
                Errormsg1 = Errormsg1 + "* Shell side Mass Velocity is too high. "
                    + "Pl try to reduce it by atleast "
                    + Math.Round(((Econ.ShellMassVelocityActual / 22000) - 1) * 100, 1)
                    + " " + "% by increasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblShellMassVelocityVal.ForeColor = Color.Red;
            }
            else if (Econ.ShellMassVelocityActual < 5000)
            {
                // The suggested rise is measured against 16000, not the 5000 limit. For example,
                // 4000 gives (16000/4000 - 1)*100 = 300%.
                Errormsg1 = Errormsg1 + "* Shell side Mass Velocity is too low. "
                    + "Pl try to increase it by atleast "
                    + Math.Round(((16000 / Econ.ShellMassVelocityActual) - 1) * 100, 1)
                    + " " + "% by decreasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblShellMassVelocityVal.ForeColor = Color.Red;
            }
            else OutWG.LblShellMassVelocityVal.ForeColor = Color.DarkBlue;

            if (Econ.TubeMassVelocityActual > 40000)
            {
                // The target here is 32000. For example, 48000 gives a 50% reduction.
                Errormsg1 = Errormsg1 + "* Tube side Mass Velocity is too high. " +
                    "Pl try to reduce it by atleast "
                    + Math.Round(((Econ.TubeMassVelocityActual / 32000) - 1) * 100, 1)
                    + " " + "% by increasing either Transverse pitch or Wide or Tube Length.";
                OutWG.LblTubeMassVelocityVal.ForeColor = Color.Red;
            }
            else if (Econ.TubeMassVelocityActual < 15000)
            {
                // The target here is 22000. For example, 11000 gives a 100% increase.
                Errormsg1 = Errormsg1 + "* Tube side Mass Velocity is too low. "
                    + "Pl try to increase it by atleast "
                    + Math.Round(((22000 / Econ.TubeMassVelocityActual) - 1) * 100, 1)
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
            if (Econ.DuctWidth > (Econ.NoOfTubesWide - 1) * Econ.St + (3 * Econ.St))
            {
                Errormsg1 += "\n\n* Duct width is too HIGH and not proportionate to No of tubes wide and Trans. pitch. Pl. cross check Duct Width";
                OutWG.TbDuctWidth.ForeColor = Color.Red;
                OutWG.TbNoWide.ForeColor = Color.Red;
                OutWG.TbSt.ForeColor = Color.Red;
            }

            else if (Econ.DuctWidth < (Econ.NoOfTubesWide - 1) * Econ.St)
            {
                Errormsg1 += "\n\n* Duct width is too LESS and not proportionate to No of tubes wide and Trans. pitch. Pl. cross check Duct Width";
                OutWG.TbDuctWidth.ForeColor = Color.Red;
                OutWG.TbNoWide.ForeColor = Color.Red;
                OutWG.TbSt.ForeColor = Color.Red;
            }

            else if (Econ.DuctLength > Econ.TubeLength + (3 * Econ.Sl))
            {
                Errormsg1 += "\n\n* Duct Length is too HIGH and not proportionate to Tube length. Pl. cross check Duct Length.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbTubeLength.ForeColor = Color.Red;
            }

            else if (Econ.DuctLength < Econ.TubeLength)
            {
                Errormsg1 += "\n\n* Duct Length is too small and not proportionate to Tube length. Pl. cross check Duct Length.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbTubeLength.ForeColor = Color.Red;
            }

            else if (Econ.DuctLength / Econ.DuctWidth < 0.3)
            {
                Errormsg1 += "\n\n* Duct Length is too less compared to Duct Width.";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                 OutWG.TbDuctWidth.ForeColor = Color.Red;
            }

            else if (Econ.DuctLength / Econ.DuctWidth > 8)
            {
                // The cast truncates the ratio, so 8.7 is reported as 8.
                Errormsg1 = Errormsg1 + "\n\n* Duct Length is "
                    + (int)(Econ.DuctLength / Econ.DuctWidth)
                    + "times the Duct Width. Try reducing Duct Length";
                OutWG.TbDuctLength.ForeColor = Color.Red;
                OutWG.TbDuctWidth.ForeColor = Color.Red;
            }

            // Both the shell-side and tube-side losses must lie between 10 and 150, inclusive.
            if (Econ.DraftLoss > 150)
            {
                Errormsg1 += "\n\n* Draft loss on Shell side is too high. Try reducing it by incresing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblDraftLossVal.ForeColor = Color.Red;
            }
            else if (Econ.DraftLoss < 10)
            {
                Errormsg1 += "\n\n* Draft loss on gas side is too low. Try increasing it by decreasing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblDraftLossVal.ForeColor = Color.Red;
            }
            else OutWG.LblDraftLossVal.ForeColor = Color.DarkBlue;

            if (Econ.PressureDrop > 150)
            {
                Errormsg1 += "\n\n* Draft loss on Tube side is too high. Try reducing it by incresing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblPressureDropVal.ForeColor = Color.Red;
            }
            else if (Econ.PressureDrop < 10)
            {
                Errormsg1 += "\n\n* Draft loss on Tube side is too low. Try increasing it by decreasing either Trans. pitch or No of tubes wide or tube length";
                OutWG.LblPressureDropVal.ForeColor = Color.Red;
            }
            else OutWG.LblPressureDropVal.ForeColor = Color.DarkBlue;

            // A pitch equal to the tube OD also fails, because the comparison is >=.
            if (Econ.TubeOD >= Econ.St || Econ.TubeOD >= Econ.Sl)
            {
                Errormsg1 += "\n\n* Pitch can't be less than Tube OD.";
                OutWG.TbTubeOD.ForeColor = Color.Red;
            }
            else OutWG.TbTubeOD.ForeColor = Color.DarkBlue;
        }
    }
}
