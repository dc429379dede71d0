namespace ValvoRa
{
    partial class ValvoRaGraphFrm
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValvoRaGraphFrm));
            this.btnClose = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtGradeGridSelectedAmount = new System.Windows.Forms.Label();
            this.GridTableObject = new System.Windows.Forms.DataGridView();
            this.chartGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDateSeparator = new System.Windows.Forms.Label();
            this.txtToDate = new System.Windows.Forms.Label();
            this.txtFromDate = new System.Windows.Forms.Label();
            this.btnGradeSetup = new System.Windows.Forms.Button();
            this.btnMoveEnd = new System.Windows.Forms.Button();
            this.btnMoveEndRight = new System.Windows.Forms.Button();
            this.btnMoveEndLeft = new System.Windows.Forms.Button();
            this.btnMoveStartStart = new System.Windows.Forms.Button();
            this.btnMoveStartRight = new System.Windows.Forms.Button();
            this.btnMoveStartCenter = new System.Windows.Forms.Button();
            this.btnMoveStartRev = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridTableObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGraph)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(653, 510);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(119, 40);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = ResourceStrings.GetString(16105);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(7, 12);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtGradeGridSelectedAmount);
            this.splitContainer1.Panel1.Controls.Add(this.GridTableObject);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chartGraph);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(764, 489);
            this.splitContainer1.SplitterDistance = 330;
            this.splitContainer1.TabIndex = 2;
            // 
            // txtGradeGridSelectedAmount
            // 
            this.txtGradeGridSelectedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGradeGridSelectedAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtGradeGridSelectedAmount.Location = new System.Drawing.Point(6, 457);
            this.txtGradeGridSelectedAmount.Name = "txtGradeGridSelectedAmount";
            this.txtGradeGridSelectedAmount.Size = new System.Drawing.Size(311, 25);
            this.txtGradeGridSelectedAmount.TabIndex = 1;
            this.txtGradeGridSelectedAmount.Text = ResourceStrings.GetString(16072);
            this.txtGradeGridSelectedAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GridTableObject
            // 
            this.GridTableObject.AllowUserToAddRows = false;
            this.GridTableObject.AllowUserToDeleteRows = false;
            this.GridTableObject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridTableObject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridTableObject.Location = new System.Drawing.Point(6, 9);
            this.GridTableObject.Name = "GridTableObject";
            this.GridTableObject.ReadOnly = true;
            this.GridTableObject.Size = new System.Drawing.Size(312, 443);
            this.GridTableObject.TabIndex = 0;
            this.GridTableObject.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridTableObject_CellFormatting);
            this.GridTableObject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridTableObject_MouseUp);
            // 
            // chartGraph
            // 
            this.chartGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = ResourceStrings.GetString(15928);
            this.chartGraph.ChartAreas.Add(chartArea1);
            legend1.Name = ResourceStrings.GetString(15919);
            this.chartGraph.Legends.Add(legend1);
            this.chartGraph.Location = new System.Drawing.Point(8, 162);
            this.chartGraph.Name = "chartGraph";
            series1.ChartArea = ResourceStrings.GetString(15928);
            series1.Legend = ResourceStrings.GetString(15919);
            series1.Name = ResourceStrings.GetString(15902);
            this.chartGraph.Series.Add(series1);
            this.chartGraph.Size = new System.Drawing.Size(415, 312);
            this.chartGraph.TabIndex = 1;
            this.chartGraph.Text = ResourceStrings.GetString(15911);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.lblDateSeparator);
            this.groupBox1.Controls.Add(this.txtToDate);
            this.groupBox1.Controls.Add(this.txtFromDate);
            this.groupBox1.Controls.Add(this.btnMoveEnd);
            this.groupBox1.Controls.Add(this.btnMoveEndRight);
            this.groupBox1.Controls.Add(this.btnMoveEndLeft);
            this.groupBox1.Controls.Add(this.btnMoveStartStart);
            this.groupBox1.Controls.Add(this.btnMoveStartRight);
            this.groupBox1.Controls.Add(this.btnMoveStartCenter);
            this.groupBox1.Controls.Add(this.btnMoveStartRev);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = ResourceStrings.GetString(15882);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(12, 121);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 19);
            this.panel1.TabIndex = 10;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.DarkGray;
            this.label6.Location = new System.Drawing.Point(0, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(383, 11);
            this.label6.TabIndex = 0;
            this.label6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label6_MouseDown);
            // 
            // lblDateSeparator
            // 
            this.lblDateSeparator.AutoSize = true;
            this.lblDateSeparator.Location = new System.Drawing.Point(201, 97);
            this.lblDateSeparator.Name = "lblDateSeparator";
            this.lblDateSeparator.Size = new System.Drawing.Size(10, 13);
            this.lblDateSeparator.TabIndex = 9;
            this.lblDateSeparator.Text = ResourceStrings.GetString(15977);
            // 
            // txtToDate
            // 
            this.txtToDate.AutoEllipsis = true;
            this.txtToDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtToDate.Font = new System.Drawing.Font(ResourceStrings.GetString(15975), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtToDate.Location = new System.Drawing.Point(217, 84);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new System.Drawing.Size(183, 34);
            this.txtToDate.TabIndex = 8;
            this.txtToDate.Text = ResourceStrings.GetString(15942);
            this.txtToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFromDate
            // 
            this.txtFromDate.AutoEllipsis = true;
            this.txtFromDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtFromDate.Font = new System.Drawing.Font(ResourceStrings.GetString(15975), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFromDate.Location = new System.Drawing.Point(12, 84);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(183, 34);
            this.txtFromDate.TabIndex = 7;
            this.txtFromDate.Text = ResourceStrings.GetString(15942);
            this.txtFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGradeSetup
            // 
            this.btnGradeSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGradeSetup.Image = global::ValvoRa.Properties.Resources.BitmapResource9;
            this.btnGradeSetup.Location = new System.Drawing.Point(7, 510);
            this.btnGradeSetup.Name = "btnGradeSetup";
            this.btnGradeSetup.Size = new System.Drawing.Size(52, 43);
            this.btnGradeSetup.TabIndex = 3;
            this.btnGradeSetup.UseVisualStyleBackColor = true;
            this.btnGradeSetup.Click += new System.EventHandler(this.GradeSetup_Click);
            // 
            // btnMoveEnd
            // 
            this.btnMoveEnd.Image = global::ValvoRa.Properties.Resources.BitmapResource15;
            this.btnMoveEnd.Location = new System.Drawing.Point(348, 30);
            this.btnMoveEnd.Name = "btnMoveEnd";
            this.btnMoveEnd.Size = new System.Drawing.Size(52, 43);
            this.btnMoveEnd.TabIndex = 6;
            this.btnMoveEnd.UseVisualStyleBackColor = true;
            this.btnMoveEnd.Click += new System.EventHandler(this.btnMoveEnd_Click);
            // 
            // btnMoveEndRight
            // 
            this.btnMoveEndRight.Image = global::ValvoRa.Properties.Resources.BitmapResource17;
            this.btnMoveEndRight.Location = new System.Drawing.Point(292, 30);
            this.btnMoveEndRight.Name = "btnMoveEndRight";
            this.btnMoveEndRight.Size = new System.Drawing.Size(52, 43);
            this.btnMoveEndRight.TabIndex = 5;
            this.btnMoveEndRight.UseVisualStyleBackColor = true;
            this.btnMoveEndRight.Click += new System.EventHandler(this.btnMoveEndRight_Click);
            // 
            // btnMoveEndLeft
            // 
            this.btnMoveEndLeft.Image = global::ValvoRa.Properties.Resources.BitmapResource16;
            this.btnMoveEndLeft.Location = new System.Drawing.Point(236, 30);
            this.btnMoveEndLeft.Name = "btnMoveEndLeft";
            this.btnMoveEndLeft.Size = new System.Drawing.Size(52, 43);
            this.btnMoveEndLeft.TabIndex = 4;
            this.btnMoveEndLeft.UseVisualStyleBackColor = true;
            this.btnMoveEndLeft.Click += new System.EventHandler(this.btnMoveEndLeft_Click);
            // 
            // btnMoveStartStart
            // 
            this.btnMoveStartStart.Image = global::ValvoRa.Properties.Resources.BitmapResource14;
            this.btnMoveStartStart.Location = new System.Drawing.Point(180, 30);
            this.btnMoveStartStart.Name = "btnMoveStartStart";
            this.btnMoveStartStart.Size = new System.Drawing.Size(52, 43);
            this.btnMoveStartStart.TabIndex = 3;
            this.btnMoveStartStart.UseVisualStyleBackColor = true;
            this.btnMoveStartStart.Click += new System.EventHandler(this.btnMoveStartStart_Click);
            // 
            // btnMoveStartRight
            // 
            this.btnMoveStartRight.Image = global::ValvoRa.Properties.Resources.BitmapResource3;
            this.btnMoveStartRight.Location = new System.Drawing.Point(124, 30);
            this.btnMoveStartRight.Name = "btnMoveStartRight";
            this.btnMoveStartRight.Size = new System.Drawing.Size(52, 43);
            this.btnMoveStartRight.TabIndex = 2;
            this.btnMoveStartRight.UseVisualStyleBackColor = true;
            this.btnMoveStartRight.Click += new System.EventHandler(this.btnMoveStartRight_Click);
            // 
            // btnMoveStartCenter
            // 
            this.btnMoveStartCenter.Image = global::ValvoRa.Properties.Resources.BitmapResource2;
            this.btnMoveStartCenter.Location = new System.Drawing.Point(68, 30);
            this.btnMoveStartCenter.Name = "btnMoveStartCenter";
            this.btnMoveStartCenter.Size = new System.Drawing.Size(52, 43);
            this.btnMoveStartCenter.TabIndex = 1;
            this.btnMoveStartCenter.UseVisualStyleBackColor = true;
            this.btnMoveStartCenter.Click += new System.EventHandler(this.btnMoveStartCenter_Click);
            // 
            // btnMoveStartRev
            // 
            this.btnMoveStartRev.Image = global::ValvoRa.Properties.Resources.BitmapResource4;
            this.btnMoveStartRev.Location = new System.Drawing.Point(12, 30);
            this.btnMoveStartRev.Name = "btnMoveStartRev";
            this.btnMoveStartRev.Size = new System.Drawing.Size(52, 43);
            this.btnMoveStartRev.TabIndex = 0;
            this.btnMoveStartRev.UseVisualStyleBackColor = true;
            this.btnMoveStartRev.Click += new System.EventHandler(this.btnMoveStartRev_Click);
            // 
            // ValvoRaGraphFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.btnGradeSetup);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(14786))));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ValvoRaGraphFrm";
            this.Text = ResourceStrings.GetString(14623);
            this.Activated += new System.EventHandler(this.ValvoRaGraphFrm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValvoRaGraphFrm_FormClosing);
            this.Load += new System.EventHandler(this.ValvoRaGraphFrm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridTableObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGraph)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView GridTableObject;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartGraph;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnMoveStartRev;
        private System.Windows.Forms.Button btnMoveEnd;
        private System.Windows.Forms.Button btnMoveEndRight;
        private System.Windows.Forms.Button btnMoveEndLeft;
        private System.Windows.Forms.Button btnMoveStartStart;
        private System.Windows.Forms.Button btnMoveStartRight;
        private System.Windows.Forms.Button btnMoveStartCenter;
        private System.Windows.Forms.Label lblDateSeparator;
        private System.Windows.Forms.Label txtToDate;
        private System.Windows.Forms.Label txtFromDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label txtGradeGridSelectedAmount;
        private System.Windows.Forms.Button btnGradeSetup;
    }
}
