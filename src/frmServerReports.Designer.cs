namespace DetectorThinClient
{
    partial class frmServerReports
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerReports));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbClearAll = new System.Windows.Forms.RadioButton();
            this.rbSelectAll = new System.Windows.Forms.RadioButton();
            this.cblModels = new System.Windows.Forms.CheckedListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbToDate = new System.Windows.Forms.CheckBox();
            this.cbFromDate = new System.Windows.Forms.CheckBox();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtfilterbytext = new System.Windows.Forms.TextBox();
            this.cbtextfilter = new System.Windows.Forms.CheckBox();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExport4Excel = new System.Windows.Forms.Button();
            this.btnRunAllModels = new System.Windows.Forms.Button();
            this.cmbReportsList = new System.Windows.Forms.ComboBox();
            this.grpReportTitle = new System.Windows.Forms.GroupBox();
            this.lblReportTitle = new System.Windows.Forms.Label();
            this.dgReport = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.percent_ckb = new System.Windows.Forms.CheckBox();
            this.userlimits_ckb = new System.Windows.Forms.CheckBox();
            this.commentstxt = new System.Windows.Forms.RichTextBox();
            this.Commentsbx = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpReportTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReport)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.Commentsbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.rbClearAll);
            this.groupBox1.Controls.Add(this.rbSelectAll);
            this.groupBox1.Controls.Add(this.cblModels);
            this.groupBox1.Location = new System.Drawing.Point(13, 111);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(247, 606);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Models List";
            // 
            // rbClearAll
            // 
            this.rbClearAll.AutoSize = true;
            this.rbClearAll.Location = new System.Drawing.Point(163, 19);
            this.rbClearAll.Name = "rbClearAll";
            this.rbClearAll.Size = new System.Drawing.Size(63, 17);
            this.rbClearAll.TabIndex = 2;
            this.rbClearAll.TabStop = true;
            this.rbClearAll.Text = "Clear All";
            this.rbClearAll.UseVisualStyleBackColor = true;
            this.rbClearAll.CheckedChanged += new System.EventHandler(this.rbClearAll_CheckedChanged);
            // 
            // rbSelectAll
            // 
            this.rbSelectAll.AutoSize = true;
            this.rbSelectAll.Location = new System.Drawing.Point(13, 20);
            this.rbSelectAll.Name = "rbSelectAll";
            this.rbSelectAll.Size = new System.Drawing.Size(69, 17);
            this.rbSelectAll.TabIndex = 1;
            this.rbSelectAll.TabStop = true;
            this.rbSelectAll.Text = "Select All";
            this.rbSelectAll.UseVisualStyleBackColor = true;
            this.rbSelectAll.CheckedChanged += new System.EventHandler(this.rbSelectAll_CheckedChanged);
            // 
            // cblModels
            // 
            this.cblModels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cblModels.FormattingEnabled = true;
            this.cblModels.Location = new System.Drawing.Point(7, 50);
            this.cblModels.Name = "cblModels";
            this.cblModels.Size = new System.Drawing.Size(234, 544);
            this.cblModels.Sorted = true;
            this.cblModels.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbToDate);
            this.groupBox2.Controls.Add(this.cbFromDate);
            this.groupBox2.Controls.Add(this.dtToDate);
            this.groupBox2.Controls.Add(this.dtFromDate);
            this.groupBox2.Location = new System.Drawing.Point(13, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(247, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dates Filter";
            // 
            // cbToDate
            // 
            this.cbToDate.AutoSize = true;
            this.cbToDate.Checked = true;
            this.cbToDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbToDate.Location = new System.Drawing.Point(13, 53);
            this.cbToDate.Name = "cbToDate";
            this.cbToDate.Size = new System.Drawing.Size(65, 17);
            this.cbToDate.TabIndex = 5;
            this.cbToDate.Text = "To Date";
            this.cbToDate.UseVisualStyleBackColor = true;
            // 
            // cbFromDate
            // 
            this.cbFromDate.AutoSize = true;
            this.cbFromDate.Checked = true;
            this.cbFromDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFromDate.Location = new System.Drawing.Point(13, 19);
            this.cbFromDate.Name = "cbFromDate";
            this.cbFromDate.Size = new System.Drawing.Size(75, 17);
            this.cbFromDate.TabIndex = 4;
            this.cbFromDate.Text = "From Date";
            this.cbFromDate.UseVisualStyleBackColor = true;
            // 
            // dtToDate
            // 
            this.dtToDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtToDate.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtToDate.Location = new System.Drawing.Point(93, 48);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(148, 20);
            this.dtToDate.TabIndex = 3;
            // 
            // dtFromDate
            // 
            this.dtFromDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtFromDate.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFromDate.Location = new System.Drawing.Point(93, 19);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Size = new System.Drawing.Size(148, 20);
            this.dtFromDate.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.txtfilterbytext);
            this.groupBox3.Controls.Add(this.cbtextfilter);
            this.groupBox3.Controls.Add(this.txtOutputFolder);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnExport4Excel);
            this.groupBox3.Controls.Add(this.btnRunAllModels);
            this.groupBox3.Controls.Add(this.cmbReportsList);
            this.groupBox3.Location = new System.Drawing.Point(267, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(876, 134);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Report selection";
            // 
            // txtfilterbytext
            // 
            this.txtfilterbytext.Location = new System.Drawing.Point(121, 98);
            this.txtfilterbytext.Name = "txtfilterbytext";
            this.txtfilterbytext.Size = new System.Drawing.Size(749, 20);
            this.txtfilterbytext.TabIndex = 137;
            // 
            // cbtextfilter
            // 
            this.cbtextfilter.AutoSize = true;
            this.cbtextfilter.Location = new System.Drawing.Point(20, 100);
            this.cbtextfilter.Name = "cbtextfilter";
            this.cbtextfilter.Size = new System.Drawing.Size(86, 17);
            this.cbtextfilter.TabIndex = 136;
            this.cbtextfilter.Text = "Filter by Text";
            this.cbtextfilter.UseVisualStyleBackColor = true;
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.Location = new System.Drawing.Point(121, 62);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.ReadOnly = true;
            this.txtOutputFolder.Size = new System.Drawing.Size(749, 20);
            this.txtOutputFolder.TabIndex = 135;
            this.txtOutputFolder.Text = "c:\\Temp\\Report1.csv";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 134;
            this.label3.Text = "Output file location";
            // 
            // btnExport4Excel
            // 
            this.btnExport4Excel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport4Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport4Excel.Image = ((System.Drawing.Image)(resources.GetObject("btnExport4Excel.Image")));
            this.btnExport4Excel.Location = new System.Drawing.Point(818, 9);
            this.btnExport4Excel.Name = "btnExport4Excel";
            this.btnExport4Excel.Size = new System.Drawing.Size(52, 45);
            this.btnExport4Excel.TabIndex = 120;
            this.btnExport4Excel.UseVisualStyleBackColor = true;
            this.btnExport4Excel.Click += new System.EventHandler(this.btnExport4Excel_Click);
            // 
            // btnRunAllModels
            // 
            this.btnRunAllModels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunAllModels.Image = ((System.Drawing.Image)(resources.GetObject("btnRunAllModels.Image")));
            this.btnRunAllModels.Location = new System.Drawing.Point(760, 9);
            this.btnRunAllModels.Name = "btnRunAllModels";
            this.btnRunAllModels.Size = new System.Drawing.Size(52, 45);
            this.btnRunAllModels.TabIndex = 119;
            this.btnRunAllModels.UseVisualStyleBackColor = true;
            this.btnRunAllModels.Click += new System.EventHandler(this.btnRunAllModels_Click);
            // 
            // cmbReportsList
            // 
            this.cmbReportsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbReportsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportsList.FormattingEnabled = true;
            this.cmbReportsList.Items.AddRange(new object[] {
            " 1 - Events count per model",
            " 2 - Events count per model per month",
            " 3 - Events count per model per detector",
            " 4 - Minutes count per detector per week above delay time",
            " 5 - UnObserved and Unclassified events count",
            " 6 - Total events per site and detector",
            " 7 - Total events per site and Classification groups",
            " 8 - Process records delay",
            " 9 - Events closed before trigger",
            "10 - Models indicators",
            "11 - Groups Classification Report",
            "12 - Detailed Events per Model",
            "13 - Selected Detectors Count by Event",
            "14 - Models Configuration",
            "15 - User Vs. System Classification",
            "16 -  User Vs. System Classification with Details",
            "17 - User Vs. System Classification Ratio"});
            this.cmbReportsList.Location = new System.Drawing.Point(19, 22);
            this.cmbReportsList.Name = "cmbReportsList";
            this.cmbReportsList.Size = new System.Drawing.Size(723, 21);
            this.cmbReportsList.TabIndex = 0;
            this.cmbReportsList.SelectedIndexChanged += new System.EventHandler(this.cmbReportsList_SelectedIndexChanged);
            // 
            // grpReportTitle
            // 
            this.grpReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReportTitle.Controls.Add(this.lblReportTitle);
            this.grpReportTitle.Controls.Add(this.dgReport);
            this.grpReportTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpReportTitle.Location = new System.Drawing.Point(267, 198);
            this.grpReportTitle.Name = "grpReportTitle";
            this.grpReportTitle.Size = new System.Drawing.Size(876, 425);
            this.grpReportTitle.TabIndex = 3;
            this.grpReportTitle.TabStop = false;
            this.grpReportTitle.Text = "Report Data";
            // 
            // lblReportTitle
            // 
            this.lblReportTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReportTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportTitle.Location = new System.Drawing.Point(7, 19);
            this.lblReportTitle.Name = "lblReportTitle";
            this.lblReportTitle.Size = new System.Drawing.Size(863, 23);
            this.lblReportTitle.TabIndex = 1;
            // 
            // dgReport
            // 
            this.dgReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgReport.Location = new System.Drawing.Point(7, 58);
            this.dgReport.Name = "dgReport";
            this.dgReport.RowHeadersVisible = false;
            this.dgReport.Size = new System.Drawing.Size(863, 355);
            this.dgReport.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.userlimits_ckb);
            this.groupBox4.Controls.Add(this.percent_ckb);
            this.groupBox4.Location = new System.Drawing.Point(267, 153);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(876, 39);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Filters";
            // 
            // percent_ckb
            // 
            this.percent_ckb.AutoSize = true;
            this.percent_ckb.Location = new System.Drawing.Point(20, 15);
            this.percent_ckb.Name = "percent_ckb";
            this.percent_ckb.Size = new System.Drawing.Size(132, 17);
            this.percent_ckb.TabIndex = 0;
            this.percent_ckb.Text = "Display by Percentage";
            this.percent_ckb.UseVisualStyleBackColor = true;
            // 
            // userlimits_ckb
            // 
            this.userlimits_ckb.AutoSize = true;
            this.userlimits_ckb.Location = new System.Drawing.Point(174, 15);
            this.userlimits_ckb.Name = "userlimits_ckb";
            this.userlimits_ckb.Size = new System.Drawing.Size(101, 17);
            this.userlimits_ckb.TabIndex = 1;
            this.userlimits_ckb.Text = "User Limits Only";
            this.userlimits_ckb.UseVisualStyleBackColor = true;
            // 
            // commentstxt
            // 
            this.commentstxt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commentstxt.Enabled = false;
            this.commentstxt.Location = new System.Drawing.Point(7, 19);
            this.commentstxt.Name = "commentstxt";
            this.commentstxt.Size = new System.Drawing.Size(863, 52);
            this.commentstxt.TabIndex = 5;
            this.commentstxt.Text = "";
            // 
            // Commentsbx
            // 
            this.Commentsbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Commentsbx.Controls.Add(this.commentstxt);
            this.Commentsbx.Location = new System.Drawing.Point(267, 630);
            this.Commentsbx.Name = "Commentsbx";
            this.Commentsbx.Size = new System.Drawing.Size(876, 87);
            this.Commentsbx.TabIndex = 6;
            this.Commentsbx.TabStop = false;
            this.Commentsbx.Text = "Comments";
            // 
            // frmServerReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 729);
            this.Controls.Add(this.Commentsbx);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.grpReportTitle);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmServerReports";
            this.Text = "Server Reports";
            this.Load += new System.EventHandler(this.frmServerReports_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpReportTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgReport)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.Commentsbx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox cblModels;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbReportsList;
        private System.Windows.Forms.GroupBox grpReportTitle;
        private System.Windows.Forms.RadioButton rbClearAll;
        private System.Windows.Forms.RadioButton rbSelectAll;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private System.Windows.Forms.DateTimePicker dtFromDate;
        private System.Windows.Forms.DataGridView dgReport;
        private System.Windows.Forms.Button btnRunAllModels;
        private System.Windows.Forms.Button btnExport4Excel;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbToDate;
        private System.Windows.Forms.CheckBox cbFromDate;
        private System.Windows.Forms.Label lblReportTitle;
        public System.Windows.Forms.TextBox txtfilterbytext;
        public System.Windows.Forms.CheckBox cbtextfilter;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox userlimits_ckb;
        private System.Windows.Forms.CheckBox percent_ckb;
        private System.Windows.Forms.RichTextBox commentstxt;
        private System.Windows.Forms.GroupBox Commentsbx;
    }
}
