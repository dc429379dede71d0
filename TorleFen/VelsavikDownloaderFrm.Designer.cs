namespace TorleFen
{
    partial class VelsavikDownloaderFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelsavikDownloaderFrm));
            this.lblMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInstV = new System.Windows.Forms.Label();
            this.lblDLV = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnInstall = new System.Windows.Forms.Button();
            this.lblCountDown = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(9, 67);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(253, 23);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Bitte warten...";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Installierte Version:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Download Version:";
            // 
            // lblInstV
            // 
            this.lblInstV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInstV.Location = new System.Drawing.Point(189, 8);
            this.lblInstV.Name = "lblInstV";
            this.lblInstV.Size = new System.Drawing.Size(93, 23);
            this.lblInstV.TabIndex = 3;
            this.lblInstV.Text = "00.00.00.00";
            // 
            // lblDLV
            // 
            this.lblDLV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDLV.Location = new System.Drawing.Point(189, 34);
            this.lblDLV.Name = "lblDLV";
            this.lblDLV.Size = new System.Drawing.Size(93, 23);
            this.lblDLV.TabIndex = 4;
            this.lblDLV.Text = "00.00.00.00";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(17, 67);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(270, 32);
            this.btnInstall.TabIndex = 5;
            this.btnInstall.Text = "Installieren";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // lblCountDown
            // 
            this.lblCountDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountDown.BackColor = System.Drawing.Color.DarkGray;
            this.lblCountDown.ForeColor = System.Drawing.Color.Yellow;
            this.lblCountDown.Location = new System.Drawing.Point(277, 87);
            this.lblCountDown.Name = "lblCountDown";
            this.lblCountDown.Size = new System.Drawing.Size(20, 20);
            this.lblCountDown.TabIndex = 6;
            this.lblCountDown.Text = "5";
            this.lblCountDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCountDown.Visible = false;
            // 
            // VelsavikDownloaderFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Yellow;
            this.ClientSize = new System.Drawing.Size(299, 109);
            this.Controls.Add(this.lblCountDown);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblDLV);
            this.Controls.Add(this.lblInstV);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VelsavikDownloaderFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VelsaVik";
            this.Activated += new System.EventHandler(this.VelsavikDownloaderFrm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VelsavikDownloaderFrm_FormClosing);
            this.Load += new System.EventHandler(this.VelsavikDownloaderFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblInstV;
        private System.Windows.Forms.Label lblDLV;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Label lblCountDown;
    }
}
