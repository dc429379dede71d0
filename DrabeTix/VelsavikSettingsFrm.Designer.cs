namespace DrabeTix
{
    partial class VelsavikSettingsFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelsavikSettingsFrm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblNormal = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblDanger = new System.Windows.Forms.Label();
            this.lblDoseRate = new System.Windows.Forms.Label();
            this.lblDose = new System.Windows.Forms.Label();
            this.lblForecolor = new System.Windows.Forms.Label();
            this.lblBackcolor = new System.Windows.Forms.Label();
            this.numDoserateL1 = new System.Windows.Forms.NumericUpDown();
            this.numDoseL1 = new System.Windows.Forms.NumericUpDown();
            this.numDoserateL2 = new System.Windows.Forms.NumericUpDown();
            this.numDoseL2 = new System.Windows.Forms.NumericUpDown();
            this.lblForecolorL1 = new System.Windows.Forms.Label();
            this.lblBackcolorL1 = new System.Windows.Forms.Label();
            this.lblForecolorL2 = new System.Windows.Forms.Label();
            this.lblBackcolorL2 = new System.Windows.Forms.Label();
            this.lblForecolorL3 = new System.Windows.Forms.Label();
            this.lblBackcolorL3 = new System.Windows.Forms.Label();
            this.lblDoserateL1 = new System.Windows.Forms.Label();
            this.lblDoseL1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.numGraphCount = new System.Windows.Forms.NumericUpDown();
            this.lblGraphCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numDoserateL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoseL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoserateL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoseL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphCount)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(443, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(119, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(300, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(119, 40);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblNormal
            // 
            this.lblNormal.AutoSize = true;
            this.lblNormal.Location = new System.Drawing.Point(12, 63);
            this.lblNormal.Name = "lblNormal";
            this.lblNormal.Size = new System.Drawing.Size(40, 13);
            this.lblNormal.TabIndex = 9;
            this.lblNormal.Text = "Normal";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Location = new System.Drawing.Point(12, 118);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(51, 13);
            this.lblWarning.TabIndex = 10;
            this.lblWarning.Text = "Warnung";
            // 
            // lblDanger
            // 
            this.lblDanger.AutoSize = true;
            this.lblDanger.Location = new System.Drawing.Point(12, 174);
            this.lblDanger.Name = "lblDanger";
            this.lblDanger.Size = new System.Drawing.Size(39, 13);
            this.lblDanger.TabIndex = 11;
            this.lblDanger.Text = "Gefahr";
            // 
            // lblDoseRate
            // 
            this.lblDoseRate.Location = new System.Drawing.Point(104, 19);
            this.lblDoseRate.Name = "lblDoseRate";
            this.lblDoseRate.Size = new System.Drawing.Size(110, 13);
            this.lblDoseRate.TabIndex = 12;
            this.lblDoseRate.Text = "Dosisrate";
            this.lblDoseRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDose
            // 
            this.lblDose.Location = new System.Drawing.Point(235, 19);
            this.lblDose.Name = "lblDose";
            this.lblDose.Size = new System.Drawing.Size(110, 13);
            this.lblDose.TabIndex = 13;
            this.lblDose.Text = "Dosis";
            this.lblDose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblForecolor
            // 
            this.lblForecolor.Location = new System.Drawing.Point(346, 19);
            this.lblForecolor.Name = "lblForecolor";
            this.lblForecolor.Size = new System.Drawing.Size(105, 13);
            this.lblForecolor.TabIndex = 14;
            this.lblForecolor.Text = "Schriftfarbe";
            this.lblForecolor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBackcolor
            // 
            this.lblBackcolor.Location = new System.Drawing.Point(457, 19);
            this.lblBackcolor.Name = "lblBackcolor";
            this.lblBackcolor.Size = new System.Drawing.Size(105, 13);
            this.lblBackcolor.TabIndex = 15;
            this.lblBackcolor.Text = "Hintergrundfarbe";
            this.lblBackcolor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numDoserateL1
            // 
            this.numDoserateL1.DecimalPlaces = 1;
            this.numDoserateL1.Location = new System.Drawing.Point(133, 116);
            this.numDoserateL1.Name = "numDoserateL1";
            this.numDoserateL1.Size = new System.Drawing.Size(50, 20);
            this.numDoserateL1.TabIndex = 18;
            this.numDoserateL1.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numDoserateL1.ValueChanged += new System.EventHandler(this.numDoserateL1_ValueChanged);
            // 
            // numDoseL1
            // 
            this.numDoseL1.DecimalPlaces = 1;
            this.numDoseL1.Location = new System.Drawing.Point(265, 116);
            this.numDoseL1.Name = "numDoseL1";
            this.numDoseL1.Size = new System.Drawing.Size(50, 20);
            this.numDoseL1.TabIndex = 19;
            this.numDoseL1.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numDoseL1.ValueChanged += new System.EventHandler(this.numDoseL1_ValueChanged);
            // 
            // numDoserateL2
            // 
            this.numDoserateL2.DecimalPlaces = 1;
            this.numDoserateL2.Location = new System.Drawing.Point(133, 170);
            this.numDoserateL2.Name = "numDoserateL2";
            this.numDoserateL2.Size = new System.Drawing.Size(50, 20);
            this.numDoserateL2.TabIndex = 20;
            this.numDoserateL2.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // numDoseL2
            // 
            this.numDoseL2.DecimalPlaces = 1;
            this.numDoseL2.Location = new System.Drawing.Point(265, 171);
            this.numDoseL2.Name = "numDoseL2";
            this.numDoseL2.Size = new System.Drawing.Size(50, 20);
            this.numDoseL2.TabIndex = 21;
            this.numDoseL2.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblForecolorL1
            // 
            this.lblForecolorL1.BackColor = System.Drawing.Color.LimeGreen;
            this.lblForecolorL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblForecolorL1.Location = new System.Drawing.Point(378, 66);
            this.lblForecolorL1.Name = "lblForecolorL1";
            this.lblForecolorL1.Size = new System.Drawing.Size(41, 18);
            this.lblForecolorL1.TabIndex = 22;
            this.lblForecolorL1.Click += new System.EventHandler(this.lblForecolorL1_Click);
            // 
            // lblBackcolorL1
            // 
            this.lblBackcolorL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBackcolorL1.Location = new System.Drawing.Point(486, 66);
            this.lblBackcolorL1.Name = "lblBackcolorL1";
            this.lblBackcolorL1.Size = new System.Drawing.Size(41, 18);
            this.lblBackcolorL1.TabIndex = 23;
            this.lblBackcolorL1.Click += new System.EventHandler(this.lblBackcolorL1_Click);
            // 
            // lblForecolorL2
            // 
            this.lblForecolorL2.BackColor = System.Drawing.Color.Orange;
            this.lblForecolorL2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblForecolorL2.Location = new System.Drawing.Point(378, 117);
            this.lblForecolorL2.Name = "lblForecolorL2";
            this.lblForecolorL2.Size = new System.Drawing.Size(41, 18);
            this.lblForecolorL2.TabIndex = 24;
            this.lblForecolorL2.Click += new System.EventHandler(this.lblForecolorL2_Click);
            // 
            // lblBackcolorL2
            // 
            this.lblBackcolorL2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBackcolorL2.Location = new System.Drawing.Point(486, 117);
            this.lblBackcolorL2.Name = "lblBackcolorL2";
            this.lblBackcolorL2.Size = new System.Drawing.Size(41, 18);
            this.lblBackcolorL2.TabIndex = 25;
            this.lblBackcolorL2.Click += new System.EventHandler(this.lblBackcolorL2_Click);
            // 
            // lblForecolorL3
            // 
            this.lblForecolorL3.BackColor = System.Drawing.Color.White;
            this.lblForecolorL3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblForecolorL3.Location = new System.Drawing.Point(378, 172);
            this.lblForecolorL3.Name = "lblForecolorL3";
            this.lblForecolorL3.Size = new System.Drawing.Size(41, 18);
            this.lblForecolorL3.TabIndex = 26;
            this.lblForecolorL3.Click += new System.EventHandler(this.lblForecolorL3_Click);
            // 
            // lblBackcolorL3
            // 
            this.lblBackcolorL3.BackColor = System.Drawing.Color.Red;
            this.lblBackcolorL3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBackcolorL3.Location = new System.Drawing.Point(486, 173);
            this.lblBackcolorL3.Name = "lblBackcolorL3";
            this.lblBackcolorL3.Size = new System.Drawing.Size(41, 18);
            this.lblBackcolorL3.TabIndex = 27;
            this.lblBackcolorL3.Click += new System.EventHandler(this.lblBackcolorL3_Click);
            // 
            // lblDoserateL1
            // 
            this.lblDoserateL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDoserateL1.Location = new System.Drawing.Point(133, 62);
            this.lblDoserateL1.Name = "lblDoserateL1";
            this.lblDoserateL1.Size = new System.Drawing.Size(50, 20);
            this.lblDoserateL1.TabIndex = 28;
            this.lblDoserateL1.Text = "20,0";
            // 
            // lblDoseL1
            // 
            this.lblDoseL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDoseL1.Location = new System.Drawing.Point(265, 64);
            this.lblDoseL1.Name = "lblDoseL1";
            this.lblDoseL1.Size = new System.Drawing.Size(50, 20);
            this.lblDoseL1.TabIndex = 29;
            this.lblDoseL1.Text = "20,0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "<";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(246, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "<";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(114, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = ">";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(246, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = ">";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(114, 173);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = ">";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(246, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = ">";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(189, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "µSv/h";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(189, 118);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 37;
            this.label14.Text = "µSv/h";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(189, 173);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 13);
            this.label15.TabIndex = 38;
            this.label15.Text = "µSv/h";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(321, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(28, 13);
            this.label16.TabIndex = 39;
            this.label16.Text = "mSv";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(321, 118);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(28, 13);
            this.label17.TabIndex = 40;
            this.label17.Text = "mSv";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(321, 174);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 13);
            this.label18.TabIndex = 41;
            this.label18.Text = "mSv";
            // 
            // numGraphCount
            // 
            this.numGraphCount.Location = new System.Drawing.Point(265, 223);
            this.numGraphCount.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numGraphCount.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numGraphCount.Name = "numGraphCount";
            this.numGraphCount.Size = new System.Drawing.Size(50, 20);
            this.numGraphCount.TabIndex = 42;
            this.numGraphCount.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblGraphCount
            // 
            this.lblGraphCount.AutoSize = true;
            this.lblGraphCount.Location = new System.Drawing.Point(12, 225);
            this.lblGraphCount.Name = "lblGraphCount";
            this.lblGraphCount.Size = new System.Drawing.Size(146, 13);
            this.lblGraphCount.TabIndex = 43;
            this.lblGraphCount.Text = "Anzahl der Werte im Graphen";
            // 
            // VelsavikSettingsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 322);
            this.Controls.Add(this.lblGraphCount);
            this.Controls.Add(this.numGraphCount);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDoseL1);
            this.Controls.Add(this.lblDoserateL1);
            this.Controls.Add(this.lblBackcolorL3);
            this.Controls.Add(this.lblForecolorL3);
            this.Controls.Add(this.lblBackcolorL2);
            this.Controls.Add(this.lblForecolorL2);
            this.Controls.Add(this.lblBackcolorL1);
            this.Controls.Add(this.lblForecolorL1);
            this.Controls.Add(this.numDoseL2);
            this.Controls.Add(this.numDoserateL2);
            this.Controls.Add(this.numDoseL1);
            this.Controls.Add(this.numDoserateL1);
            this.Controls.Add(this.lblBackcolor);
            this.Controls.Add(this.lblForecolor);
            this.Controls.Add(this.lblDose);
            this.Controls.Add(this.lblDoseRate);
            this.Controls.Add(this.lblDanger);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblNormal);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VelsavikSettingsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Farbeinstellungen";
            this.Load += new System.EventHandler(this.VelsavikSettingsFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numDoserateL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoseL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoserateL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDoseL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblNormal;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label lblDanger;
        private System.Windows.Forms.Label lblDoseRate;
        private System.Windows.Forms.Label lblDose;
        private System.Windows.Forms.Label lblForecolor;
        private System.Windows.Forms.Label lblBackcolor;
        private System.Windows.Forms.NumericUpDown numDoserateL1;
        private System.Windows.Forms.NumericUpDown numDoseL1;
        private System.Windows.Forms.NumericUpDown numDoserateL2;
        private System.Windows.Forms.NumericUpDown numDoseL2;
        private System.Windows.Forms.Label lblForecolorL1;
        private System.Windows.Forms.Label lblBackcolorL1;
        private System.Windows.Forms.Label lblForecolorL2;
        private System.Windows.Forms.Label lblBackcolorL2;
        private System.Windows.Forms.Label lblForecolorL3;
        private System.Windows.Forms.Label lblBackcolorL3;
        private System.Windows.Forms.Label lblDoserateL1;
        private System.Windows.Forms.Label lblDoseL1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.NumericUpDown numGraphCount;
        private System.Windows.Forms.Label lblGraphCount;
    }
}
