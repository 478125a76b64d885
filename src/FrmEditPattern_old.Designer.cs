namespace DetectorThinClient
{
    partial class frmEditPattern_old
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditPattern_old));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.cmbMeasurement = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.cmbShapeType = new System.Windows.Forms.ComboBox();
            this.cbZerorIncluded = new System.Windows.Forms.CheckBox();
            this.cbMedianScale = new System.Windows.Forms.CheckBox();
            this.cbIRQScale = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nuMatchShift = new System.Windows.Forms.NumericUpDown();
            this.startDate = new System.Windows.Forms.Label();
            this.dtChartStartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dtChartEndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTriggerValue = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chartEDS = new ChartDirector.WinChartViewer();
            this.btnShowChart = new System.Windows.Forms.Button();
            this.lblLoadingMsg = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbYAxisScaleMethod = new System.Windows.Forms.ComboBox();
            this.txtManualMax = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ndDaysStep = new System.Windows.Forms.NumericUpDown();
            this.txtManualMin = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbShowDailyChart = new System.Windows.Forms.CheckBox();
            this.btnDateBack = new System.Windows.Forms.Button();
            this.btnDateForward = new System.Windows.Forms.Button();
            this.EventStartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.EventEndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.btnCopyToDates = new System.Windows.Forms.Button();
            this.btnSavePatterntoDatabase = new System.Windows.Forms.Button();
            this.btnCreatePDF = new System.Windows.Forms.Button();
            this.btnImportFromFile = new System.Windows.Forms.Button();
            this.btnCopyFromDates = new System.Windows.Forms.Button();
            this.cbShowEventWithLines = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectEnd = new System.Windows.Forms.Button();
            this.btnSelectStart = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnExportoFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nuMatchShift)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndDaysStep)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tag";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(98, 80);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(239, 104);
            this.txtDescription.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 193);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Model";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(98, 190);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(239, 21);
            this.cmbModel.TabIndex = 5;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // cmbMeasurement
            // 
            this.cmbMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurement.FormattingEnabled = true;
            this.cmbMeasurement.Location = new System.Drawing.Point(98, 217);
            this.cmbMeasurement.Name = "cmbMeasurement";
            this.cmbMeasurement.Size = new System.Drawing.Size(239, 21);
            this.cmbMeasurement.Sorted = true;
            this.cmbMeasurement.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 220);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Measurement";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(98, 244);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(107, 21);
            this.cmbStatus.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Status";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(98, 271);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(107, 21);
            this.cmbType.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 274);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(7, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(45, 45);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
            this.btnSelect.Location = new System.Drawing.Point(7, 14);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(45, 45);
            this.btnSelect.TabIndex = 40;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // cmbShapeType
            // 
            this.cmbShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShapeType.FormattingEnabled = true;
            this.cmbShapeType.Items.AddRange(new object[] {
            "POSITIVE_SPIKE",
            "NEGATIVE_SPIKE",
            "POSITIVE_AND_NEGATIVE_SPIKE",
            "NEGATIVE_AND_POSITIVE_SPIKE",
            "POSITIVE_PYRAMID",
            "NEGATIVE_PYRAMID",
            "POSITIVE_PLATO",
            "NEGATIVE_PLATO",
            "LEFT_SIDE_POSITIVE_HUMP",
            "RIGTH_SIDE_POSITIVE_HUMP",
            "LEFT_SIDE_NEGATIVE_HUMP",
            "RIGTH_SIDE_NEGATIVE_HUMP",
            "POSITIVE_TIER",
            "NEGATIVE_TIER",
            "POSITIVE_RAMP",
            "NEGATIVE_RAMP"});
            this.cmbShapeType.Location = new System.Drawing.Point(98, 53);
            this.cmbShapeType.Name = "cmbShapeType";
            this.cmbShapeType.Size = new System.Drawing.Size(239, 21);
            this.cmbShapeType.TabIndex = 42;
            // 
            // cbZerorIncluded
            // 
            this.cbZerorIncluded.AutoSize = true;
            this.cbZerorIncluded.Location = new System.Drawing.Point(15, 320);
            this.cbZerorIncluded.Name = "cbZerorIncluded";
            this.cbZerorIncluded.Size = new System.Drawing.Size(91, 17);
            this.cbZerorIncluded.TabIndex = 43;
            this.cbZerorIncluded.Text = "Zero included";
            this.cbZerorIncluded.UseVisualStyleBackColor = true;
            this.cbZerorIncluded.Visible = false;
            // 
            // cbMedianScale
            // 
            this.cbMedianScale.AutoSize = true;
            this.cbMedianScale.Location = new System.Drawing.Point(114, 320);
            this.cbMedianScale.Name = "cbMedianScale";
            this.cbMedianScale.Size = new System.Drawing.Size(91, 17);
            this.cbMedianScale.TabIndex = 44;
            this.cbMedianScale.Text = "Median Scale";
            this.cbMedianScale.UseVisualStyleBackColor = true;
            this.cbMedianScale.Visible = false;
            // 
            // cbIRQScale
            // 
            this.cbIRQScale.AutoSize = true;
            this.cbIRQScale.Location = new System.Drawing.Point(262, 320);
            this.cbIRQScale.Name = "cbIRQScale";
            this.cbIRQScale.Size = new System.Drawing.Size(75, 17);
            this.cbIRQScale.TabIndex = 45;
            this.cbIRQScale.Text = "IRQ Scale";
            this.cbIRQScale.UseVisualStyleBackColor = true;
            this.cbIRQScale.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 345);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 46;
            this.label7.Text = "Match Shift (%)";
            this.label7.Visible = false;
            // 
            // nuMatchShift
            // 
            this.nuMatchShift.Location = new System.Drawing.Point(158, 343);
            this.nuMatchShift.Name = "nuMatchShift";
            this.nuMatchShift.Size = new System.Drawing.Size(66, 20);
            this.nuMatchShift.TabIndex = 47;
            this.nuMatchShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nuMatchShift.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nuMatchShift.Visible = false;
            // 
            // startDate
            // 
            this.startDate.AutoSize = true;
            this.startDate.Location = new System.Drawing.Point(6, 21);
            this.startDate.Name = "startDate";
            this.startDate.Size = new System.Drawing.Size(125, 13);
            this.startDate.TabIndex = 48;
            this.startDate.Text = "Display Start Time Stamp";
            // 
            // dtChartStartTimeStamp
            // 
            this.dtChartStartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtChartStartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtChartStartTimeStamp.Location = new System.Drawing.Point(191, 16);
            this.dtChartStartTimeStamp.Name = "dtChartStartTimeStamp";
            this.dtChartStartTimeStamp.Size = new System.Drawing.Size(146, 20);
            this.dtChartStartTimeStamp.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 50;
            this.label8.Text = "Display End Time Stamp";
            // 
            // dtChartEndTimeStamp
            // 
            this.dtChartEndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtChartEndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtChartEndTimeStamp.Location = new System.Drawing.Point(191, 42);
            this.dtChartEndTimeStamp.Name = "dtChartEndTimeStamp";
            this.dtChartEndTimeStamp.Size = new System.Drawing.Size(146, 20);
            this.dtChartEndTimeStamp.TabIndex = 51;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 390);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 13);
            this.label9.TabIndex = 52;
            this.label9.Text = "Trigger Value [>= 0]";
            // 
            // txtTriggerValue
            // 
            this.txtTriggerValue.Location = new System.Drawing.Point(158, 387);
            this.txtTriggerValue.Name = "txtTriggerValue";
            this.txtTriggerValue.Size = new System.Drawing.Size(63, 20);
            this.txtTriggerValue.TabIndex = 53;
            this.txtTriggerValue.Text = "0";
            this.txtTriggerValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 54;
            this.label10.Text = "Id";
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(98, 28);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(72, 20);
            this.txtId.TabIndex = 55;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chartEDS);
            this.groupBox1.Location = new System.Drawing.Point(421, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(898, 459);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Chart";
            // 
            // chartEDS
            // 
            this.chartEDS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartEDS.AutoPopDelay = 5000;
            this.chartEDS.BackColor = System.Drawing.Color.Silver;
            this.chartEDS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.chartEDS.ChartSizeMode = ChartDirector.WinChartSizeMode.StretchImage;
            this.chartEDS.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.chartEDS.InitialDelay = 500;
            this.chartEDS.Location = new System.Drawing.Point(7, 20);
            this.chartEDS.Margin = new System.Windows.Forms.Padding(4);
            this.chartEDS.Name = "chartEDS";
            this.chartEDS.ReshowDelay = 10;
            this.chartEDS.Size = new System.Drawing.Size(884, 427);
            this.chartEDS.TabIndex = 142;
            this.chartEDS.TabStop = false;
            this.chartEDS.Click += new System.EventHandler(this.chartEDS_Click);
            this.chartEDS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartEDS_MouseMove);
            // 
            // btnShowChart
            // 
            this.btnShowChart.Image = ((System.Drawing.Image)(resources.GetObject("btnShowChart.Image")));
            this.btnShowChart.Location = new System.Drawing.Point(7, 268);
            this.btnShowChart.Name = "btnShowChart";
            this.btnShowChart.Size = new System.Drawing.Size(45, 45);
            this.btnShowChart.TabIndex = 69;
            this.btnShowChart.UseVisualStyleBackColor = true;
            this.btnShowChart.Click += new System.EventHandler(this.btnShowChart_Click);
            // 
            // lblLoadingMsg
            // 
            this.lblLoadingMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoadingMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLoadingMsg.Location = new System.Drawing.Point(421, 566);
            this.lblLoadingMsg.Name = "lblLoadingMsg";
            this.lblLoadingMsg.Size = new System.Drawing.Size(891, 33);
            this.lblLoadingMsg.TabIndex = 122;
            this.lblLoadingMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.cmbYAxisScaleMethod);
            this.groupBox3.Controls.Add(this.txtManualMax);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.ndDaysStep);
            this.groupBox3.Controls.Add(this.txtManualMin);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.dtChartStartTimeStamp);
            this.groupBox3.Controls.Add(this.startDate);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.dtChartEndTimeStamp);
            this.groupBox3.Controls.Add(this.cbShowDailyChart);
            this.groupBox3.Controls.Add(this.btnDateBack);
            this.groupBox3.Controls.Add(this.btnDateForward);
            this.groupBox3.Location = new System.Drawing.Point(421, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(898, 90);
            this.groupBox3.TabIndex = 124;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Chart Properties";
            // 
            // cmbYAxisScaleMethod
            // 
            this.cmbYAxisScaleMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYAxisScaleMethod.FormattingEnabled = true;
            this.cmbYAxisScaleMethod.Items.AddRange(new object[] {
            "Validation Limits",
            "User Limits",
            "Statistical Limits",
            "Free Scale",
            "User Defined"});
            this.cmbYAxisScaleMethod.Location = new System.Drawing.Point(626, 18);
            this.cmbYAxisScaleMethod.Name = "cmbYAxisScaleMethod";
            this.cmbYAxisScaleMethod.Size = new System.Drawing.Size(261, 21);
            this.cmbYAxisScaleMethod.TabIndex = 160;
            this.cmbYAxisScaleMethod.SelectedIndexChanged += new System.EventHandler(this.cmbYAxisScaleMethod_SelectedIndexChanged);
            // 
            // txtManualMax
            // 
            this.txtManualMax.Enabled = false;
            this.txtManualMax.Location = new System.Drawing.Point(834, 44);
            this.txtManualMax.Name = "txtManualMax";
            this.txtManualMax.Size = new System.Drawing.Size(53, 20);
            this.txtManualMax.TabIndex = 157;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(793, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 156;
            this.label14.Text = "Max";
            // 
            // ndDaysStep
            // 
            this.ndDaysStep.Location = new System.Drawing.Point(458, 20);
            this.ndDaysStep.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.ndDaysStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ndDaysStep.Name = "ndDaysStep";
            this.ndDaysStep.Size = new System.Drawing.Size(52, 20);
            this.ndDaysStep.TabIndex = 159;
            this.ndDaysStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ndDaysStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txtManualMin
            // 
            this.txtManualMin.Enabled = false;
            this.txtManualMin.Location = new System.Drawing.Point(653, 43);
            this.txtManualMin.Name = "txtManualMin";
            this.txtManualMin.Size = new System.Drawing.Size(53, 20);
            this.txtManualMin.TabIndex = 155;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(623, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(24, 13);
            this.label13.TabIndex = 154;
            this.label13.Text = "Min";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(378, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 13);
            this.label15.TabIndex = 158;
            this.label15.Text = "Days per step";
            // 
            // cbShowDailyChart
            // 
            this.cbShowDailyChart.AutoSize = true;
            this.cbShowDailyChart.Checked = true;
            this.cbShowDailyChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowDailyChart.Location = new System.Drawing.Point(381, 47);
            this.cbShowDailyChart.Name = "cbShowDailyChart";
            this.cbShowDailyChart.Size = new System.Drawing.Size(127, 17);
            this.cbShowDailyChart.TabIndex = 125;
            this.cbShowDailyChart.Text = "Show ALL DAY chart";
            this.cbShowDailyChart.UseVisualStyleBackColor = true;
            // 
            // btnDateBack
            // 
            this.btnDateBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDateBack.Location = new System.Drawing.Point(153, 18);
            this.btnDateBack.Name = "btnDateBack";
            this.btnDateBack.Size = new System.Drawing.Size(32, 44);
            this.btnDateBack.TabIndex = 36;
            this.btnDateBack.Text = "<";
            this.btnDateBack.UseVisualStyleBackColor = true;
            this.btnDateBack.Click += new System.EventHandler(this.btnDateBack_Click);
            // 
            // btnDateForward
            // 
            this.btnDateForward.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDateForward.Location = new System.Drawing.Point(343, 18);
            this.btnDateForward.Name = "btnDateForward";
            this.btnDateForward.Size = new System.Drawing.Size(32, 44);
            this.btnDateForward.TabIndex = 37;
            this.btnDateForward.Text = ">";
            this.btnDateForward.UseVisualStyleBackColor = true;
            this.btnDateForward.Click += new System.EventHandler(this.btnDateForward_Click);
            // 
            // EventStartTimeStamp
            // 
            this.EventStartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventStartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventStartTimeStamp.Location = new System.Drawing.Point(58, 432);
            this.EventStartTimeStamp.Name = "EventStartTimeStamp";
            this.EventStartTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventStartTimeStamp.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(11, 433);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 20);
            this.label11.TabIndex = 30;
            this.label11.Text = "From";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(11, 456);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 20);
            this.label12.TabIndex = 31;
            this.label12.Text = "To ";
            // 
            // EventEndTimeStamp
            // 
            this.EventEndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventEndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventEndTimeStamp.Location = new System.Drawing.Point(58, 459);
            this.EventEndTimeStamp.Name = "EventEndTimeStamp";
            this.EventEndTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventEndTimeStamp.TabIndex = 33;
            // 
            // btnCopyToDates
            // 
            this.btnCopyToDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyToDates.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyToDates.Image")));
            this.btnCopyToDates.Location = new System.Drawing.Point(7, 319);
            this.btnCopyToDates.Name = "btnCopyToDates";
            this.btnCopyToDates.Size = new System.Drawing.Size(45, 45);
            this.btnCopyToDates.TabIndex = 152;
            this.btnCopyToDates.UseVisualStyleBackColor = true;
            this.btnCopyToDates.Click += new System.EventHandler(this.btnCopyDates_Click);
            // 
            // btnSavePatterntoDatabase
            // 
            this.btnSavePatterntoDatabase.Image = ((System.Drawing.Image)(resources.GetObject("btnSavePatterntoDatabase.Image")));
            this.btnSavePatterntoDatabase.Location = new System.Drawing.Point(7, 217);
            this.btnSavePatterntoDatabase.Name = "btnSavePatterntoDatabase";
            this.btnSavePatterntoDatabase.Size = new System.Drawing.Size(45, 45);
            this.btnSavePatterntoDatabase.TabIndex = 126;
            this.btnSavePatterntoDatabase.UseVisualStyleBackColor = true;
            this.btnSavePatterntoDatabase.Click += new System.EventHandler(this.btnSavePatterntoDatabase_Click);
            // 
            // btnCreatePDF
            // 
            this.btnCreatePDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreatePDF.Image = ((System.Drawing.Image)(resources.GetObject("btnCreatePDF.Image")));
            this.btnCreatePDF.Location = new System.Drawing.Point(7, 115);
            this.btnCreatePDF.Name = "btnCreatePDF";
            this.btnCreatePDF.Size = new System.Drawing.Size(45, 45);
            this.btnCreatePDF.TabIndex = 127;
            this.btnCreatePDF.Text = "IMG";
            this.btnCreatePDF.UseVisualStyleBackColor = true;
            this.btnCreatePDF.Click += new System.EventHandler(this.btnCreatePDF_Click);
            // 
            // btnImportFromFile
            // 
            this.btnImportFromFile.Image = ((System.Drawing.Image)(resources.GetObject("btnImportFromFile.Image")));
            this.btnImportFromFile.Location = new System.Drawing.Point(7, 166);
            this.btnImportFromFile.Name = "btnImportFromFile";
            this.btnImportFromFile.Size = new System.Drawing.Size(45, 45);
            this.btnImportFromFile.TabIndex = 134;
            this.btnImportFromFile.UseVisualStyleBackColor = true;
            this.btnImportFromFile.Click += new System.EventHandler(this.btnImportFromFile_Click);
            // 
            // btnCopyFromDates
            // 
            this.btnCopyFromDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyFromDates.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyFromDates.Image")));
            this.btnCopyFromDates.Location = new System.Drawing.Point(7, 370);
            this.btnCopyFromDates.Name = "btnCopyFromDates";
            this.btnCopyFromDates.Size = new System.Drawing.Size(45, 45);
            this.btnCopyFromDates.TabIndex = 153;
            this.btnCopyFromDates.UseVisualStyleBackColor = true;
            this.btnCopyFromDates.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // cbShowEventWithLines
            // 
            this.cbShowEventWithLines.AutoSize = true;
            this.cbShowEventWithLines.Checked = true;
            this.cbShowEventWithLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowEventWithLines.Location = new System.Drawing.Point(15, 485);
            this.cbShowEventWithLines.Name = "cbShowEventWithLines";
            this.cbShowEventWithLines.Size = new System.Drawing.Size(166, 17);
            this.cbShowEventWithLines.TabIndex = 154;
            this.cbShowEventWithLines.Text = "Show event with vertical lines";
            this.cbShowEventWithLines.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSelectEnd);
            this.groupBox2.Controls.Add(this.btnSelectStart);
            this.groupBox2.Controls.Add(this.cbShowEventWithLines);
            this.groupBox2.Controls.Add(this.EventEndTimeStamp);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.EventStartTimeStamp);
            this.groupBox2.Controls.Add(this.txtTriggerValue);
            this.groupBox2.Controls.Add(this.cbZerorIncluded);
            this.groupBox2.Controls.Add(this.cbMedianScale);
            this.groupBox2.Controls.Add(this.txtId);
            this.groupBox2.Controls.Add(this.cbIRQScale);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbShapeType);
            this.groupBox2.Controls.Add(this.nuMatchShift);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cmbType);
            this.groupBox2.Controls.Add(this.txtDescription);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbModel);
            this.groupBox2.Controls.Add(this.cmbStatus);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbMeasurement);
            this.groupBox2.Location = new System.Drawing.Point(58, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 535);
            this.groupBox2.TabIndex = 162;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Event Properties";
            // 
            // btnSelectEnd
            // 
            this.btnSelectEnd.Location = new System.Drawing.Point(222, 459);
            this.btnSelectEnd.Name = "btnSelectEnd";
            this.btnSelectEnd.Size = new System.Drawing.Size(115, 23);
            this.btnSelectEnd.TabIndex = 156;
            this.btnSelectEnd.Text = "Select End";
            this.btnSelectEnd.UseVisualStyleBackColor = true;
            this.btnSelectEnd.Click += new System.EventHandler(this.btnSelectEnd_Click);
            // 
            // btnSelectStart
            // 
            this.btnSelectStart.Location = new System.Drawing.Point(222, 429);
            this.btnSelectStart.Name = "btnSelectStart";
            this.btnSelectStart.Size = new System.Drawing.Size(115, 23);
            this.btnSelectStart.TabIndex = 155;
            this.btnSelectStart.Text = "Select Start";
            this.btnSelectStart.UseVisualStyleBackColor = true;
            this.btnSelectStart.Click += new System.EventHandler(this.btnSelectStart_Click);
            // 
            // btnExportoFile
            // 
            this.btnExportoFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportoFile.Image = ((System.Drawing.Image)(resources.GetObject("btnExportoFile.Image")));
            this.btnExportoFile.Location = new System.Drawing.Point(7, 421);
            this.btnExportoFile.Name = "btnExportoFile";
            this.btnExportoFile.Size = new System.Drawing.Size(45, 45);
            this.btnExportoFile.TabIndex = 163;
            this.btnExportoFile.UseVisualStyleBackColor = true;
            this.btnExportoFile.Click += new System.EventHandler(this.btnExportoFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmEditPattern_old
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1320, 606);
            this.Controls.Add(this.btnExportoFile);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCopyFromDates);
            this.Controls.Add(this.btnImportFromFile);
            this.Controls.Add(this.btnCreatePDF);
            this.Controls.Add(this.btnSavePatterntoDatabase);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblLoadingMsg);
            this.Controls.Add(this.btnShowChart);
            this.Controls.Add(this.btnCopyToDates);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditPattern_old";
            this.Text = "Edit Pattern";
            this.Load += new System.EventHandler(this.frmEditPattern_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nuMatchShift)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndDaysStep)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.ComboBox cmbModel;
        public System.Windows.Forms.ComboBox cmbMeasurement;
        public System.Windows.Forms.ComboBox cmbStatus;
        public System.Windows.Forms.ComboBox cmbType;
        public System.Windows.Forms.ComboBox cmbShapeType;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckBox cbZerorIncluded;
        public System.Windows.Forms.CheckBox cbMedianScale;
        public System.Windows.Forms.CheckBox cbIRQScale;
        public System.Windows.Forms.NumericUpDown nuMatchShift;
        private System.Windows.Forms.Label startDate;
        public System.Windows.Forms.DateTimePicker dtChartStartTimeStamp;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.DateTimePicker dtChartEndTimeStamp;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtTriggerValue;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.GroupBox groupBox1;
        private ChartDirector.WinChartViewer chartEDS;
        private System.Windows.Forms.Button btnShowChart;
        private System.Windows.Forms.Label lblLoadingMsg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDateForward;
        private System.Windows.Forms.Button btnDateBack;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.DateTimePicker EventStartTimeStamp;
        public System.Windows.Forms.DateTimePicker EventEndTimeStamp;
        private System.Windows.Forms.Button btnCopyToDates;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown ndDaysStep;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cbShowDailyChart;
        private System.Windows.Forms.Button btnSavePatterntoDatabase;
        private System.Windows.Forms.Button btnCreatePDF;
        private System.Windows.Forms.Button btnImportFromFile;
        private System.Windows.Forms.Button btnCopyFromDates;
        private System.Windows.Forms.CheckBox cbShowEventWithLines;
        public System.Windows.Forms.ComboBox cmbYAxisScaleMethod;
        public System.Windows.Forms.TextBox txtManualMax;
        public System.Windows.Forms.TextBox txtManualMin;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnSelectEnd;
        private System.Windows.Forms.Button btnSelectStart;
        private System.Windows.Forms.Button btnExportoFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
