namespace DetectorThinClient.GUI
{
    partial class ReportsViewer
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsViewer));
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbReportType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbToDateMonitoredData = new System.Windows.Forms.CheckBox();
            this.cbFromDateMonitorFilter = new System.Windows.Forms.CheckBox();
            this.dtMinitoredToDate = new System.Windows.Forms.DateTimePicker();
            this.dtMinitoredFromDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clbVars = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.clbAlarmTypes = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.btnSelectForlder = new System.Windows.Forms.Button();
            this.cbIgnorEventsWithTimeLess = new System.Windows.Forms.CheckBox();
            this.LowLimitTime4Ignore = new System.Windows.Forms.NumericUpDown();
            this.UpperLimit4Ignotr = new System.Windows.Forms.NumericUpDown();
            this.cbIgnorEventsWithTimeMore = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.clbUserClassification = new System.Windows.Forms.CheckedListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.clbGroups = new System.Windows.Forms.CheckedListBox();
            this.cbFilterByStatus = new System.Windows.Forms.CheckBox();
            this.cbFilterByGroup = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.clbFilters = new System.Windows.Forms.ListBox();
            this.btnAddFilter = new System.Windows.Forms.Button();
            this.btnDeleteFilter = new System.Windows.Forms.Button();
            this.btnCancelFilters = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTime4Ignore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperLimit4Ignotr)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(15, 17);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(45, 45);
            this.btnPrint.TabIndex = 117;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbReportType
            // 
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.Items.AddRange(new object[] {
            "1 - Model configuration",
            "2 - Detection efficiency",
            "3 - Detectors delay time distribution",
            "4 - Detailed events history",
            "5 - Variables statistics",
            "6 - Events count by day and hour",
            "7 - Statistical limits by time",
            "8 - Multi parameters stability by time",
            "9 - Variables changes by time"});
            this.cmbReportType.Location = new System.Drawing.Point(198, 14);
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.Size = new System.Drawing.Size(411, 21);
            this.cmbReportType.TabIndex = 119;
            this.cmbReportType.SelectedIndexChanged += new System.EventHandler(this.cmbReportType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(89, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 120;
            this.label1.Text = "Report type";
            // 
            // cbToDateMonitoredData
            // 
            this.cbToDateMonitoredData.AutoSize = true;
            this.cbToDateMonitoredData.Enabled = false;
            this.cbToDateMonitoredData.Location = new System.Drawing.Point(372, 48);
            this.cbToDateMonitoredData.Name = "cbToDateMonitoredData";
            this.cbToDateMonitoredData.Size = new System.Drawing.Size(90, 17);
            this.cbToDateMonitoredData.TabIndex = 124;
            this.cbToDateMonitoredData.Text = "To Date Filter";
            this.cbToDateMonitoredData.UseVisualStyleBackColor = true;
            // 
            // cbFromDateMonitorFilter
            // 
            this.cbFromDateMonitorFilter.AutoSize = true;
            this.cbFromDateMonitorFilter.Enabled = false;
            this.cbFromDateMonitorFilter.Location = new System.Drawing.Point(92, 48);
            this.cbFromDateMonitorFilter.Name = "cbFromDateMonitorFilter";
            this.cbFromDateMonitorFilter.Size = new System.Drawing.Size(100, 17);
            this.cbFromDateMonitorFilter.TabIndex = 123;
            this.cbFromDateMonitorFilter.Text = "From Date Filter";
            this.cbFromDateMonitorFilter.UseVisualStyleBackColor = true;
            // 
            // dtMinitoredToDate
            // 
            this.dtMinitoredToDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtMinitoredToDate.Enabled = false;
            this.dtMinitoredToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMinitoredToDate.Location = new System.Drawing.Point(466, 46);
            this.dtMinitoredToDate.Name = "dtMinitoredToDate";
            this.dtMinitoredToDate.Size = new System.Drawing.Size(143, 20);
            this.dtMinitoredToDate.TabIndex = 122;
            // 
            // dtMinitoredFromDate
            // 
            this.dtMinitoredFromDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtMinitoredFromDate.Enabled = false;
            this.dtMinitoredFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMinitoredFromDate.Location = new System.Drawing.Point(198, 46);
            this.dtMinitoredFromDate.Name = "dtMinitoredFromDate";
            this.dtMinitoredFromDate.Size = new System.Drawing.Size(160, 20);
            this.dtMinitoredFromDate.TabIndex = 121;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.clbVars);
            this.groupBox1.Location = new System.Drawing.Point(90, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(126, 165);
            this.groupBox1.TabIndex = 129;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Variables";
            // 
            // clbVars
            // 
            this.clbVars.FormattingEnabled = true;
            this.clbVars.Location = new System.Drawing.Point(7, 20);
            this.clbVars.Name = "clbVars";
            this.clbVars.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.clbVars.Size = new System.Drawing.Size(113, 134);
            this.clbVars.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbAlarmTypes);
            this.groupBox2.Location = new System.Drawing.Point(222, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 165);
            this.groupBox2.TabIndex = 130;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Detectors";
            // 
            // clbAlarmTypes
            // 
            this.clbAlarmTypes.FormattingEnabled = true;
            this.clbAlarmTypes.Location = new System.Drawing.Point(6, 19);
            this.clbAlarmTypes.Name = "clbAlarmTypes";
            this.clbAlarmTypes.Size = new System.Drawing.Size(234, 134);
            this.clbAlarmTypes.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(89, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 131;
            this.label2.Text = "Output file location";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.Location = new System.Drawing.Point(198, 82);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(581, 20);
            this.txtOutputFolder.TabIndex = 132;
            this.txtOutputFolder.Text = "c:\\Temp\\Report1.html";
            // 
            // btnSelectForlder
            // 
            this.btnSelectForlder.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectForlder.Image")));
            this.btnSelectForlder.Location = new System.Drawing.Point(15, 68);
            this.btnSelectForlder.Name = "btnSelectForlder";
            this.btnSelectForlder.Size = new System.Drawing.Size(45, 45);
            this.btnSelectForlder.TabIndex = 133;
            this.btnSelectForlder.UseVisualStyleBackColor = true;
            this.btnSelectForlder.Click += new System.EventHandler(this.btnSelectForlder_Click);
            // 
            // cbIgnorEventsWithTimeLess
            // 
            this.cbIgnorEventsWithTimeLess.AutoSize = true;
            this.cbIgnorEventsWithTimeLess.Enabled = false;
            this.cbIgnorEventsWithTimeLess.Location = new System.Drawing.Point(90, 120);
            this.cbIgnorEventsWithTimeLess.Name = "cbIgnorEventsWithTimeLess";
            this.cbIgnorEventsWithTimeLess.Size = new System.Drawing.Size(182, 17);
            this.cbIgnorEventsWithTimeLess.TabIndex = 134;
            this.cbIgnorEventsWithTimeLess.Text = "Ignore events with time span less";
            this.cbIgnorEventsWithTimeLess.UseVisualStyleBackColor = true;
            // 
            // LowLimitTime4Ignore
            // 
            this.LowLimitTime4Ignore.Enabled = false;
            this.LowLimitTime4Ignore.Location = new System.Drawing.Point(283, 119);
            this.LowLimitTime4Ignore.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.LowLimitTime4Ignore.Name = "LowLimitTime4Ignore";
            this.LowLimitTime4Ignore.Size = new System.Drawing.Size(75, 20);
            this.LowLimitTime4Ignore.TabIndex = 135;
            this.LowLimitTime4Ignore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // UpperLimit4Ignotr
            // 
            this.UpperLimit4Ignotr.Enabled = false;
            this.UpperLimit4Ignotr.Location = new System.Drawing.Point(283, 143);
            this.UpperLimit4Ignotr.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.UpperLimit4Ignotr.Name = "UpperLimit4Ignotr";
            this.UpperLimit4Ignotr.Size = new System.Drawing.Size(75, 20);
            this.UpperLimit4Ignotr.TabIndex = 137;
            this.UpperLimit4Ignotr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbIgnorEventsWithTimeMore
            // 
            this.cbIgnorEventsWithTimeMore.AutoSize = true;
            this.cbIgnorEventsWithTimeMore.Enabled = false;
            this.cbIgnorEventsWithTimeMore.Location = new System.Drawing.Point(90, 143);
            this.cbIgnorEventsWithTimeMore.Name = "cbIgnorEventsWithTimeMore";
            this.cbIgnorEventsWithTimeMore.Size = new System.Drawing.Size(187, 17);
            this.cbIgnorEventsWithTimeMore.TabIndex = 136;
            this.cbIgnorEventsWithTimeMore.Text = "Ignore events with time span more";
            this.cbIgnorEventsWithTimeMore.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.clbUserClassification);
            this.groupBox3.Location = new System.Drawing.Point(90, 361);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(169, 94);
            this.groupBox3.TabIndex = 138;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Classification filter";
            // 
            // clbUserClassification
            // 
            this.clbUserClassification.FormattingEnabled = true;
            this.clbUserClassification.Items.AddRange(new object[] {
            "False",
            "Ignor",
            "Other",
            "True"});
            this.clbUserClassification.Location = new System.Drawing.Point(7, 20);
            this.clbUserClassification.MultiColumn = true;
            this.clbUserClassification.Name = "clbUserClassification";
            this.clbUserClassification.Size = new System.Drawing.Size(154, 64);
            this.clbUserClassification.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.clbGroups);
            this.groupBox4.Location = new System.Drawing.Point(265, 361);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(520, 94);
            this.groupBox4.TabIndex = 139;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Classification groups";
            // 
            // clbGroups
            // 
            this.clbGroups.FormattingEnabled = true;
            this.clbGroups.Location = new System.Drawing.Point(6, 19);
            this.clbGroups.Name = "clbGroups";
            this.clbGroups.Size = new System.Drawing.Size(508, 64);
            this.clbGroups.TabIndex = 1;
            // 
            // cbFilterByStatus
            // 
            this.cbFilterByStatus.AutoSize = true;
            this.cbFilterByStatus.Location = new System.Drawing.Point(90, 340);
            this.cbFilterByStatus.Name = "cbFilterByStatus";
            this.cbFilterByStatus.Size = new System.Drawing.Size(153, 17);
            this.cbFilterByStatus.TabIndex = 140;
            this.cbFilterByStatus.Text = "Activate classification  filter";
            this.cbFilterByStatus.UseVisualStyleBackColor = true;
            // 
            // cbFilterByGroup
            // 
            this.cbFilterByGroup.AutoSize = true;
            this.cbFilterByGroup.Location = new System.Drawing.Point(265, 339);
            this.cbFilterByGroup.Name = "cbFilterByGroup";
            this.cbFilterByGroup.Size = new System.Drawing.Size(122, 17);
            this.cbFilterByGroup.TabIndex = 141;
            this.cbFilterByGroup.Text = "Activate groups filter";
            this.cbFilterByGroup.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.clbFilters);
            this.groupBox5.Location = new System.Drawing.Point(478, 168);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(307, 165);
            this.groupBox5.TabIndex = 142;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Filters";
            // 
            // clbFilters
            // 
            this.clbFilters.FormattingEnabled = true;
            this.clbFilters.Location = new System.Drawing.Point(7, 19);
            this.clbFilters.Name = "clbFilters";
            this.clbFilters.Size = new System.Drawing.Size(294, 134);
            this.clbFilters.TabIndex = 0;
            // 
            // btnAddFilter
            // 
            this.btnAddFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFilter.Image")));
            this.btnAddFilter.Location = new System.Drawing.Point(15, 178);
            this.btnAddFilter.Name = "btnAddFilter";
            this.btnAddFilter.Size = new System.Drawing.Size(45, 45);
            this.btnAddFilter.TabIndex = 143;
            this.btnAddFilter.UseVisualStyleBackColor = true;
            this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
            // 
            // btnDeleteFilter
            // 
            this.btnDeleteFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteFilter.Image")));
            this.btnDeleteFilter.Location = new System.Drawing.Point(15, 229);
            this.btnDeleteFilter.Name = "btnDeleteFilter";
            this.btnDeleteFilter.Size = new System.Drawing.Size(45, 45);
            this.btnDeleteFilter.TabIndex = 144;
            this.btnDeleteFilter.UseVisualStyleBackColor = true;
            this.btnDeleteFilter.Click += new System.EventHandler(this.btnDeleteFilter_Click);
            // 
            // btnCancelFilters
            // 
            this.btnCancelFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelFilters.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelFilters.Image")));
            this.btnCancelFilters.Location = new System.Drawing.Point(15, 280);
            this.btnCancelFilters.Name = "btnCancelFilters";
            this.btnCancelFilters.Size = new System.Drawing.Size(45, 45);
            this.btnCancelFilters.TabIndex = 146;
            this.btnCancelFilters.UseVisualStyleBackColor = true;
            this.btnCancelFilters.Click += new System.EventHandler(this.btnCancelFilters_Click);
            // 
            // ReportsViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelFilters);
            this.Controls.Add(this.btnDeleteFilter);
            this.Controls.Add(this.btnAddFilter);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.cbFilterByGroup);
            this.Controls.Add(this.cbFilterByStatus);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.UpperLimit4Ignotr);
            this.Controls.Add(this.cbIgnorEventsWithTimeMore);
            this.Controls.Add(this.LowLimitTime4Ignore);
            this.Controls.Add(this.cbIgnorEventsWithTimeLess);
            this.Controls.Add(this.btnSelectForlder);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbToDateMonitoredData);
            this.Controls.Add(this.cbFromDateMonitorFilter);
            this.Controls.Add(this.dtMinitoredToDate);
            this.Controls.Add(this.dtMinitoredFromDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbReportType);
            this.Controls.Add(this.btnPrint);
            this.Name = "ReportsViewer";
            this.Size = new System.Drawing.Size(797, 472);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LowLimitTime4Ignore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperLimit4Ignotr)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbReportType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbToDateMonitoredData;
        private System.Windows.Forms.CheckBox cbFromDateMonitorFilter;
        private System.Windows.Forms.DateTimePicker dtMinitoredToDate;
        private System.Windows.Forms.DateTimePicker dtMinitoredFromDate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Button btnSelectForlder;
        private System.Windows.Forms.CheckBox cbIgnorEventsWithTimeLess;
        private System.Windows.Forms.NumericUpDown LowLimitTime4Ignore;
        private System.Windows.Forms.NumericUpDown UpperLimit4Ignotr;
        private System.Windows.Forms.CheckBox cbIgnorEventsWithTimeMore;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckedListBox clbUserClassification;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckedListBox clbGroups;
        private System.Windows.Forms.CheckBox cbFilterByStatus;
        private System.Windows.Forms.CheckBox cbFilterByGroup;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnAddFilter;
        private System.Windows.Forms.Button btnDeleteFilter;
        private System.Windows.Forms.Button btnCancelFilters;
        private System.Windows.Forms.ListBox clbVars;
        private System.Windows.Forms.ListBox clbAlarmTypes;
        private System.Windows.Forms.ListBox clbFilters;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
