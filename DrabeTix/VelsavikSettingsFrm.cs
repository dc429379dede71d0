/*
 * Edits an alert configuration object through this form: the levels' dose-rate and dose
 * thresholds, their text and background colours, and the number of values shown in the graph. The
 * caller sets UsedConfigData and calls CfgData2Dialog to fill the controls. It may also call
 * RefreshLanguageTexts, then shows the form and reads bFormResult afterwards. OK checks that each
 * danger threshold is above its warning threshold, copies the controls back with Dialog2CfgData
 * and closes. Cancel closes without copying. Until OK copies them, chosen colours are held only in
 * the BackColor of the colour swatch labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeTix
{
    public partial class VelsavikSettingsFrm : Form
    {
        /// <summary>
        /// The object is edited in place, so after OK the caller reads the new values through its
        /// own reference. If this is null, both copy methods return at once and OK changes nothing.
        /// </summary>
        public clsConfigData UsedConfigData;
        /// <summary>
        /// Only a successful OK sets this to true and Cancel sets it to false. Closing the window
        /// any other way leaves the current value, which is false on a new form.
        /// </summary>
        public bool bFormResult;

        /// <summary>
        /// These German defaults are replaced by RefreshLanguageTexts. They are shown when OK
        /// validation fails.
        /// </summary>
        private string doseratewarn = "Die 'Gefahr' Schwelle der Dosisrate muss über der 'Warnung' Schwelle liegen";
        private string dosewarn = "Die 'Gefahr' Schwelle der Dosis muss über der 'Warnung' Schwelle liegen";
      


        public VelsavikSettingsFrm()
        {
            InitializeComponent();
        }

        private void VelsavikSettingsFrm_Load(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.bFormResult = false;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            // Equal values are rejected as well: with warning 20.0 and danger 20.0 the message
            // appears and the form stays open.
            if (this.numDoserateL1.Value>=numDoserateL2.Value)
            {
                MessageBox.Show(this.doseratewarn);
                return;
            }
			
            // Runs only after the dose-rate check passes, so one click shows at most one message.
            if (this.numDoseL1.Value >= numDoseL2.Value)
            {
                MessageBox.Show(this.dosewarn);
                return;
            }	
			
            // Copying happens only after both checks pass, so a rejected click leaves the
            // configuration object untouched.
            this.Dialog2CfgData();
            this.bFormResult = true;
            this.Close();
            
        }


        /// <summary>
        /// Window and label texts come from the settings key, and the button texts come from the
        /// common key. The two validation messages are swapped too, so later OK failures use the
        /// same language as the labels.
        /// </summary>
        public void RefreshLanguageTexts(clsLanguageMaster LM)
        {
            //Set Language for Form
            //Dialog Texts
            
            //Title of window
            this.Text = LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "maintitle");

            this.btnOK.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.CommonKey, "ok");
            this.btnCancel.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.CommonKey, "cancel");
            this.lblNormal.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblNormal");
            this.lblWarning.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblWarning");
            this.lblDanger.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblDanger");

            this.lblDoseRate.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblDoseRate");
            this.lblDose.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblDose");
            this.lblForecolor.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblForecolor");
            this.lblBackcolor.Text=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblBackcolor");

            doseratewarn=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "doseratewarn");
            dosewarn=LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "dosewarn");

            this.lblGraphCount.Text = LM.GetText((int)clsLanguageMaster.MasterKeys.VelsavikSettingsKey, "lblGraphCount");
            
            

            

            

        }

        /// <summary>
        /// Copies the configuration into the controls; do this before showing the form. Doubles are
        /// cast to decimal for the spinners. If a value lies outside a spinner's Minimum..Maximum,
        /// the setter throws ArgumentOutOfRangeException.
        /// </summary>
        public void CfgData2Dialog()
        {
            if (this.UsedConfigData == null)
            {
                return;
            }

            // Setting the label directly covers the case where the spinner value does not change:
            // ValueChanged then never fires, and the label would otherwise keep its designer text.
            // For example, 20 is shown as "20.0", or "20,0" under a German culture.
            this.lblDoserateL1.Text = this.UsedConfigData.DoserateL1.ToString("0.0");
            this.numDoserateL1.Value = (decimal)this.UsedConfigData.DoserateL1;

            this.numDoserateL2.Value = (decimal)this.UsedConfigData.DoserateL2;

            // Only 5 to 200 is allowed here, the range set on the spinner in the designer.
            this.numGraphCount.Value = this.UsedConfigData.CountInGraph;

            this.lblDoseL1.Text = this.UsedConfigData.DoseL1.ToString("0.0");
            this.numDoseL1.Value = (decimal)this.UsedConfigData.DoseL1;
            this.numDoseL2.Value = (decimal)this.UsedConfigData.DoseL2;

            // Row 1 is normal, row 2 is warning and row 3 is danger, matching the form layout.
            // Each colour is stored as the BackColor of its swatch label.
            this.lblForecolorL1.BackColor = this.UsedConfigData.clForeColorL1;
            this.lblBackcolorL1.BackColor = this.UsedConfigData.clBackColorL1;

            this.lblForecolorL2.BackColor = this.UsedConfigData.clForeColorL2;
            this.lblBackcolorL2.BackColor = this.UsedConfigData.clBackColorL2;

            this.lblForecolorL3.BackColor = this.UsedConfigData.clForeColorL3;
            this.lblBackcolorL3.BackColor = this.UsedConfigData.clBackColorL3;
            
        }

        /// <summary>
        /// This is the reverse of CfgData2Dialog. Spinner decimals become doubles, and colours are
        /// read back from the swatch BackColors.
        /// </summary>
        public void Dialog2CfgData()
        {
            if (this.UsedConfigData == null)
            {
                return;
            }

            this.UsedConfigData.DoserateL1=(double)this.numDoserateL1.Value ;

            this.UsedConfigData.DoserateL2=(double)this.numDoserateL2.Value ;

            // The graph spinner has no decimal places, so the int cast drops nothing.
            this.UsedConfigData.CountInGraph = (int)this.numGraphCount.Value;

            this.UsedConfigData.DoseL1 = (double)this.numDoseL1.Value;
            this.UsedConfigData.DoseL2 = (double)this.numDoseL2.Value;

            this.UsedConfigData.clForeColorL1 = this.lblForecolorL1.BackColor;
            this.UsedConfigData.clBackColorL1 = this.lblBackcolorL1.BackColor;

            this.UsedConfigData.clForeColorL2 = this.lblForecolorL2.BackColor;
            this.UsedConfigData.clBackColorL2 = this.lblBackcolorL2.BackColor;

            this.UsedConfigData.clForeColorL3 = this.lblForecolorL3.BackColor;
            this.UsedConfigData.clBackColorL3 = this.lblBackcolorL3.BackColor;

            
        }

        /// <summary>
        /// The normal row shows "&lt; warning threshold", so this read-only label tracks the
        /// warning spinner as the user edits it.
        /// </summary>
        private void numDoserateL1_ValueChanged(object sender, EventArgs e)
        {
            this.lblDoserateL1.Text = numDoserateL1.Value.ToString("0.0");
        }

        private void numDoseL1_ValueChanged(object sender, EventArgs e)
        {
            this.lblDoseL1.Text = numDoseL1.Value.ToString("0.0");
        }

        /// <summary>
        /// All six colour handlers share colorDialog1, so each one sets every option again before
        /// showing it. The picker is limited to its basic solid colours and opens on the swatch's
        /// current colour. Cancelling the picker leaves the swatch as it was.
        /// </summary>
        private void lblForecolorL1_Click(object sender, EventArgs e)
        {
            //Forecolor GLevel1
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForecolorL1.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblForecolorL1.BackColor = this.colorDialog1.Color;
            }
        }

        private void lblBackcolorL1_Click(object sender, EventArgs e)
        {
            //Backcolor GLevel1
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackcolorL1.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblBackcolorL1.BackColor = this.colorDialog1.Color;
            }
        }

        private void lblForecolorL2_Click(object sender, EventArgs e)
        {
            //Forecolor GLevel2
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForecolorL2.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblForecolorL2.BackColor = this.colorDialog1.Color;
            }
        }

        private void lblBackcolorL2_Click(object sender, EventArgs e)
        {
            //Backcolor GLevel2
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackcolorL2.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblBackcolorL2.BackColor = this.colorDialog1.Color;
            }
        }

        private void lblForecolorL3_Click(object sender, EventArgs e)
        {
            //Forecolor GLevel3
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblForecolorL3.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblForecolorL3.BackColor = this.colorDialog1.Color;
            }
        }

        private void lblBackcolorL3_Click(object sender, EventArgs e)
        {
            //Backcolor GLevel3
            this.colorDialog1.AllowFullOpen = false;
            this.colorDialog1.SolidColorOnly = true;
            this.colorDialog1.FullOpen = false;
            this.colorDialog1.AnyColor = false;
            this.colorDialog1.Color = this.lblBackcolorL3.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.lblBackcolorL3.BackColor = this.colorDialog1.Color;
            }
        }
    }
}
