using System;

using System.ComponentModel;


using System.Drawing;


using System.Windows.Forms;

using System.Collections;

using System.Collections.Generic;

using System.Data.SqlClient;


using ChartDirector;

using System.Threading;
namespace DetectorThinClient
{
    partial class frmPatterns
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPatterns));
            this.btnEditRule = new System.Windows.Forms.Button();
            this.btnDeleteRule = new System.Windows.Forms.Button();
            this.btnAddRule = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnShowChart = new System.Windows.Forms.Button();
            this.btnSaveSetUp = new System.Windows.Forms.Button();
            this.lblLoadingMsg = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbUnCheckAllAuto = new System.Windows.Forms.RadioButton();
            this.rbCheckAllAuto = new System.Windows.Forms.RadioButton();
            this.clbTargetDatabasesAutmatic = new System.Windows.Forms.CheckedListBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ScanStartDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ScanEndDate = new System.Windows.Forms.DateTimePicker();
            this.rbScan_Target_Dates = new System.Windows.Forms.RadioButton();
            this.Scan_Last_X_Hours_Val = new System.Windows.Forms.NumericUpDown();
            this.rbScan_Last_X_Hours = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Scan_Every_X_Minutes = new System.Windows.Forms.NumericUpDown();
            this.rbNoScan = new System.Windows.Forms.RadioButton();
            this.rbScanAtFixed = new System.Windows.Forms.RadioButton();
            this.Scan_Schedule_Hour = new System.Windows.Forms.NumericUpDown();
            this.rbScalAtFixedMinutes = new System.Windows.Forms.RadioButton();
            this.btnStopAutomaticRunning = new System.Windows.Forms.Button();
            this.btnRunAutoNow = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbDataFilteringOption = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.minPerStep = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.btnHistoricalPatternEvents = new System.Windows.Forms.Button();
            this.btnLoadResultsFromFile = new System.Windows.Forms.Button();
            this.btnResetResults = new System.Windows.Forms.Button();
            this.btnSaveResultsToFiles = new System.Windows.Forms.Button();
            this.btnSetASFalse = new System.Windows.Forms.Button();
            this.btnSetAsTrue = new System.Windows.Forms.Button();
            this.btnCreatePDF = new System.Windows.Forms.Button();
            this.btnCSVSaveMatchDates = new System.Windows.Forms.Button();
            this.txtId = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.rbUpdateDatabase = new System.Windows.Forms.RadioButton();
            this.rbDisplayOnly = new System.Windows.Forms.RadioButton();
            this.cmbYAxisScaleMethod = new System.Windows.Forms.ComboBox();
            this.txtManualMax = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtManualMin = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbUnCheckAll = new System.Windows.Forms.RadioButton();
            this.rbCheckAll = new System.Windows.Forms.RadioButton();
            this.clbTargetDatabases = new System.Windows.Forms.CheckedListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDateForward = new System.Windows.Forms.Button();
            this.StartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.btnDateBack = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.EndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgRunResults = new System.Windows.Forms.DataGridView();
            this.clmKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSystem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbShowOnlyTriggered = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDWTTreshold = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDetectedCount = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chartEDS = new ChartDirector.WinChartViewer();
            this.txtMeasurement = new System.Windows.Forms.TextBox();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtTag = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgPatterns = new System.Windows.Forms.DataGridView();
            this.clnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPatternTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmVar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPatternType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStartTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEndTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbPatterns = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.winChartViewer1 = new ChartDirector.WinChartViewer();
            this.btnStopOptimize = new System.Windows.Forms.Button();
            this.btnStartOptimize = new System.Windows.Forms.Button();
            this.txtErrorRatio = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtFN = new System.Windows.Forms.TextBox();
            this.txtFP = new System.Windows.Forms.TextBox();
            this.txtTPTN = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnClassifiyPatternEvent = new System.Windows.Forms.Button();
            this.btnShowFloatChart = new System.Windows.Forms.Button();
            this.dgResults = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmUserPositive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDTWMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDTWTrigger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRunDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExport4Excel = new System.Windows.Forms.Button();
            this.btnRefersh = new System.Windows.Forms.Button();
            this.txtDTWTriggerValue = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.EventEndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.EventStartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.cmbPatternClass = new System.Windows.Forms.ComboBox();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.cmbMeasurement = new System.Windows.Forms.ComboBox();
            this.tmrDisplayTasks = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lblResults = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Last_X_Hours_Val)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Every_X_Minutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Schedule_Hour)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPerStep)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRunResults)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPatterns)).BeginInit();
            this.tbPatterns.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winChartViewer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEditRule
            // 
            this.btnEditRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditRule.Image = ((System.Drawing.Image)(resources.GetObject("btnEditRule.Image")));
            this.btnEditRule.Location = new System.Drawing.Point(6, 57);
            this.btnEditRule.Name = "btnEditRule";
            this.btnEditRule.Size = new System.Drawing.Size(45, 45);
            this.btnEditRule.TabIndex = 36;
            this.btnEditRule.UseVisualStyleBackColor = true;
            this.btnEditRule.Click += new System.EventHandler(this.btnEditRule_Click);
            // 
            // btnDeleteRule
            // 
            this.btnDeleteRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteRule.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteRule.Image")));
            this.btnDeleteRule.Location = new System.Drawing.Point(6, 108);
            this.btnDeleteRule.Name = "btnDeleteRule";
            this.btnDeleteRule.Size = new System.Drawing.Size(45, 45);
            this.btnDeleteRule.TabIndex = 35;
            this.btnDeleteRule.UseVisualStyleBackColor = true;
            this.btnDeleteRule.Click += new System.EventHandler(this.btnDeleteRule_Click);
            // 
            // btnAddRule
            // 
            this.btnAddRule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddRule.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRule.Image")));
            this.btnAddRule.Location = new System.Drawing.Point(6, 6);
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.Size = new System.Drawing.Size(45, 45);
            this.btnAddRule.TabIndex = 34;
            this.btnAddRule.UseVisualStyleBackColor = true;
            this.btnAddRule.Click += new System.EventHandler(this.btnAddRule_Click);
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(8, 57);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(45, 45);
            this.btnStop.TabIndex = 46;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnRun
            // 
            this.btnRun.Image = ((System.Drawing.Image)(resources.GetObject("btnRun.Image")));
            this.btnRun.Location = new System.Drawing.Point(8, 6);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(45, 45);
            this.btnRun.TabIndex = 45;
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnShowChart
            // 
            this.btnShowChart.Image = ((System.Drawing.Image)(resources.GetObject("btnShowChart.Image")));
            this.btnShowChart.Location = new System.Drawing.Point(8, 108);
            this.btnShowChart.Name = "btnShowChart";
            this.btnShowChart.Size = new System.Drawing.Size(45, 45);
            this.btnShowChart.TabIndex = 68;
            this.btnShowChart.UseVisualStyleBackColor = true;
            this.btnShowChart.Click += new System.EventHandler(this.btnShowChart_Click);
            // 
            // btnSaveSetUp
            // 
            this.btnSaveSetUp.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveSetUp.Image")));
            this.btnSaveSetUp.Location = new System.Drawing.Point(3, 3);
            this.btnSaveSetUp.Name = "btnSaveSetUp";
            this.btnSaveSetUp.Size = new System.Drawing.Size(45, 45);
            this.btnSaveSetUp.TabIndex = 120;
            this.btnSaveSetUp.UseVisualStyleBackColor = true;
            this.btnSaveSetUp.Click += new System.EventHandler(this.btnSaveSetUp_Click);
            // 
            // lblLoadingMsg
            // 
            this.lblLoadingMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoadingMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLoadingMsg.Location = new System.Drawing.Point(4, 691);
            this.lblLoadingMsg.Name = "lblLoadingMsg";
            this.lblLoadingMsg.Size = new System.Drawing.Size(631, 33);
            this.lblLoadingMsg.TabIndex = 121;
            this.lblLoadingMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Controls.Add(this.btnStopAutomaticRunning);
            this.tabPage3.Controls.Add(this.btnRunAutoNow);
            this.tabPage3.Controls.Add(this.textBox1);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.btnSaveSetUp);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1310, 660);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Automatic Patterns Engine Analysis setup";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(120, 518);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(279, 13);
            this.label8.TabIndex = 133;
            this.label8.Text = "<---  Use these buttons to schecdule automatic scan now ";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbUnCheckAllAuto);
            this.groupBox7.Controls.Add(this.rbCheckAllAuto);
            this.groupBox7.Controls.Add(this.clbTargetDatabasesAutmatic);
            this.groupBox7.Location = new System.Drawing.Point(408, 14);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(875, 441);
            this.groupBox7.TabIndex = 132;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Target models";
            // 
            // rbUnCheckAllAuto
            // 
            this.rbUnCheckAllAuto.AutoSize = true;
            this.rbUnCheckAllAuto.Location = new System.Drawing.Point(82, 418);
            this.rbUnCheckAllAuto.Name = "rbUnCheckAllAuto";
            this.rbUnCheckAllAuto.Size = new System.Drawing.Size(83, 17);
            this.rbUnCheckAllAuto.TabIndex = 2;
            this.rbUnCheckAllAuto.TabStop = true;
            this.rbUnCheckAllAuto.Text = "UnCheck all";
            this.rbUnCheckAllAuto.UseVisualStyleBackColor = true;
            this.rbUnCheckAllAuto.CheckedChanged += new System.EventHandler(this.rbUnCheckAllAuto_CheckedChanged);
            // 
            // rbCheckAllAuto
            // 
            this.rbCheckAllAuto.AutoSize = true;
            this.rbCheckAllAuto.Location = new System.Drawing.Point(7, 418);
            this.rbCheckAllAuto.Name = "rbCheckAllAuto";
            this.rbCheckAllAuto.Size = new System.Drawing.Size(69, 17);
            this.rbCheckAllAuto.TabIndex = 1;
            this.rbCheckAllAuto.TabStop = true;
            this.rbCheckAllAuto.Text = "Check all";
            this.rbCheckAllAuto.UseVisualStyleBackColor = true;
            this.rbCheckAllAuto.CheckedChanged += new System.EventHandler(this.rbCheckAllAuto_CheckedChanged);
            // 
            // clbTargetDatabasesAutmatic
            // 
            this.clbTargetDatabasesAutmatic.FormattingEnabled = true;
            this.clbTargetDatabasesAutmatic.Location = new System.Drawing.Point(7, 26);
            this.clbTargetDatabasesAutmatic.Name = "clbTargetDatabasesAutmatic";
            this.clbTargetDatabasesAutmatic.Size = new System.Drawing.Size(862, 379);
            this.clbTargetDatabasesAutmatic.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ScanStartDate);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.ScanEndDate);
            this.groupBox6.Controls.Add(this.rbScan_Target_Dates);
            this.groupBox6.Controls.Add(this.Scan_Last_X_Hours_Val);
            this.groupBox6.Controls.Add(this.rbScan_Last_X_Hours);
            this.groupBox6.Location = new System.Drawing.Point(69, 231);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(315, 224);
            this.groupBox6.TabIndex = 131;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Target dates";
            // 
            // ScanStartDate
            // 
            this.ScanStartDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ScanStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.ScanStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ScanStartDate.Location = new System.Drawing.Point(110, 115);
            this.ScanStartDate.Name = "ScanStartDate";
            this.ScanStartDate.Size = new System.Drawing.Size(161, 20);
            this.ScanStartDate.TabIndex = 128;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(36, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 20);
            this.label6.TabIndex = 126;
            this.label6.Text = "From";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(36, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 20);
            this.label7.TabIndex = 127;
            this.label7.Text = "To ";
            // 
            // ScanEndDate
            // 
            this.ScanEndDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ScanEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.ScanEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ScanEndDate.Location = new System.Drawing.Point(110, 142);
            this.ScanEndDate.Name = "ScanEndDate";
            this.ScanEndDate.Size = new System.Drawing.Size(161, 20);
            this.ScanEndDate.TabIndex = 129;
            // 
            // rbScan_Target_Dates
            // 
            this.rbScan_Target_Dates.AutoSize = true;
            this.rbScan_Target_Dates.Location = new System.Drawing.Point(12, 90);
            this.rbScan_Target_Dates.Name = "rbScan_Target_Dates";
            this.rbScan_Target_Dates.Size = new System.Drawing.Size(109, 17);
            this.rbScan_Target_Dates.TabIndex = 125;
            this.rbScan_Target_Dates.TabStop = true;
            this.rbScan_Target_Dates.Text = "Scan target dates";
            this.rbScan_Target_Dates.UseVisualStyleBackColor = true;
            // 
            // Scan_Last_X_Hours_Val
            // 
            this.Scan_Last_X_Hours_Val.Location = new System.Drawing.Point(191, 32);
            this.Scan_Last_X_Hours_Val.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.Scan_Last_X_Hours_Val.Name = "Scan_Last_X_Hours_Val";
            this.Scan_Last_X_Hours_Val.Size = new System.Drawing.Size(68, 20);
            this.Scan_Last_X_Hours_Val.TabIndex = 124;
            this.Scan_Last_X_Hours_Val.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Scan_Last_X_Hours_Val.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            // 
            // rbScan_Last_X_Hours
            // 
            this.rbScan_Last_X_Hours.AutoSize = true;
            this.rbScan_Last_X_Hours.Location = new System.Drawing.Point(12, 35);
            this.rbScan_Last_X_Hours.Name = "rbScan_Last_X_Hours";
            this.rbScan_Last_X_Hours.Size = new System.Drawing.Size(108, 17);
            this.rbScan_Last_X_Hours.TabIndex = 122;
            this.rbScan_Last_X_Hours.TabStop = true;
            this.rbScan_Last_X_Hours.Text = "Scan last X hours";
            this.rbScan_Last_X_Hours.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Scan_Every_X_Minutes);
            this.groupBox5.Controls.Add(this.rbNoScan);
            this.groupBox5.Controls.Add(this.rbScanAtFixed);
            this.groupBox5.Controls.Add(this.Scan_Schedule_Hour);
            this.groupBox5.Controls.Add(this.rbScalAtFixedMinutes);
            this.groupBox5.Location = new System.Drawing.Point(69, 14);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(315, 211);
            this.groupBox5.TabIndex = 130;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Scan schedule";
            // 
            // Scan_Every_X_Minutes
            // 
            this.Scan_Every_X_Minutes.Location = new System.Drawing.Point(191, 157);
            this.Scan_Every_X_Minutes.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.Scan_Every_X_Minutes.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Scan_Every_X_Minutes.Name = "Scan_Every_X_Minutes";
            this.Scan_Every_X_Minutes.Size = new System.Drawing.Size(68, 20);
            this.Scan_Every_X_Minutes.TabIndex = 125;
            this.Scan_Every_X_Minutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Scan_Every_X_Minutes.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // rbNoScan
            // 
            this.rbNoScan.AutoSize = true;
            this.rbNoScan.Location = new System.Drawing.Point(12, 27);
            this.rbNoScan.Name = "rbNoScan";
            this.rbNoScan.Size = new System.Drawing.Size(67, 17);
            this.rbNoScan.TabIndex = 121;
            this.rbNoScan.TabStop = true;
            this.rbNoScan.Text = "No Scan";
            this.rbNoScan.UseVisualStyleBackColor = true;
            // 
            // rbScanAtFixed
            // 
            this.rbScanAtFixed.AutoSize = true;
            this.rbScanAtFixed.Location = new System.Drawing.Point(12, 88);
            this.rbScanAtFixed.Name = "rbScanAtFixed";
            this.rbScanAtFixed.Size = new System.Drawing.Size(161, 17);
            this.rbScanAtFixed.TabIndex = 122;
            this.rbScanAtFixed.TabStop = true;
            this.rbScanAtFixed.Text = "Scan at fixed hour of the day";
            this.rbScanAtFixed.UseVisualStyleBackColor = true;
            // 
            // Scan_Schedule_Hour
            // 
            this.Scan_Schedule_Hour.Location = new System.Drawing.Point(191, 88);
            this.Scan_Schedule_Hour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.Scan_Schedule_Hour.Name = "Scan_Schedule_Hour";
            this.Scan_Schedule_Hour.Size = new System.Drawing.Size(68, 20);
            this.Scan_Schedule_Hour.TabIndex = 123;
            this.Scan_Schedule_Hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rbScalAtFixedMinutes
            // 
            this.rbScalAtFixedMinutes.AutoSize = true;
            this.rbScalAtFixedMinutes.Location = new System.Drawing.Point(12, 157);
            this.rbScalAtFixedMinutes.Name = "rbScalAtFixedMinutes";
            this.rbScalAtFixedMinutes.Size = new System.Drawing.Size(128, 17);
            this.rbScalAtFixedMinutes.TabIndex = 124;
            this.rbScalAtFixedMinutes.TabStop = true;
            this.rbScalAtFixedMinutes.Text = "Scan every X minutes";
            this.rbScalAtFixedMinutes.UseVisualStyleBackColor = true;
            // 
            // btnStopAutomaticRunning
            // 
            this.btnStopAutomaticRunning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStopAutomaticRunning.Image = ((System.Drawing.Image)(resources.GetObject("btnStopAutomaticRunning.Image")));
            this.btnStopAutomaticRunning.Location = new System.Drawing.Point(59, 592);
            this.btnStopAutomaticRunning.Name = "btnStopAutomaticRunning";
            this.btnStopAutomaticRunning.Size = new System.Drawing.Size(45, 45);
            this.btnStopAutomaticRunning.TabIndex = 129;
            this.btnStopAutomaticRunning.UseVisualStyleBackColor = true;
            // 
            // btnRunAutoNow
            // 
            this.btnRunAutoNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRunAutoNow.Image = ((System.Drawing.Image)(resources.GetObject("btnRunAutoNow.Image")));
            this.btnRunAutoNow.Location = new System.Drawing.Point(8, 592);
            this.btnRunAutoNow.Name = "btnRunAutoNow";
            this.btnRunAutoNow.Size = new System.Drawing.Size(45, 45);
            this.btnRunAutoNow.TabIndex = 128;
            this.btnRunAutoNow.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(191, 461);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(537, 20);
            this.textBox1.TabIndex = 127;
            this.textBox1.Text = "c:\\\\EDS_Patterns_log\\\\";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(66, 464);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 126;
            this.label5.Text = "Scan log location";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbDataFilteringOption);
            this.tabPage2.Controls.Add(this.label27);
            this.tabPage2.Controls.Add(this.minPerStep);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.btnHistoricalPatternEvents);
            this.tabPage2.Controls.Add(this.btnLoadResultsFromFile);
            this.tabPage2.Controls.Add(this.btnResetResults);
            this.tabPage2.Controls.Add(this.btnSaveResultsToFiles);
            this.tabPage2.Controls.Add(this.btnSetASFalse);
            this.tabPage2.Controls.Add(this.btnSetAsTrue);
            this.tabPage2.Controls.Add(this.btnCreatePDF);
            this.tabPage2.Controls.Add(this.btnCSVSaveMatchDates);
            this.tabPage2.Controls.Add(this.txtId);
            this.tabPage2.Controls.Add(this.label25);
            this.tabPage2.Controls.Add(this.rbUpdateDatabase);
            this.tabPage2.Controls.Add(this.rbDisplayOnly);
            this.tabPage2.Controls.Add(this.cmbYAxisScaleMethod);
            this.tabPage2.Controls.Add(this.txtManualMax);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.txtManualMin);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.btnShowChart);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.btnStop);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.btnRun);
            this.tabPage2.Controls.Add(this.txtMeasurement);
            this.tabPage2.Controls.Add(this.txtModel);
            this.tabPage2.Controls.Add(this.txtDescription);
            this.tabPage2.Controls.Add(this.txtTag);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1310, 660);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Manual Pattern Analysis";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbDataFilteringOption
            // 
            this.cmbDataFilteringOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataFilteringOption.FormattingEnabled = true;
            this.cmbDataFilteringOption.Items.AddRange(new object[] {
            "Use only data from triggered events",
            "Use data from triggered and cancelled events",
            "Use data from triggered and none triggered events",
            "Use ALL data."});
            this.cmbDataFilteringOption.Location = new System.Drawing.Point(283, 136);
            this.cmbDataFilteringOption.Name = "cmbDataFilteringOption";
            this.cmbDataFilteringOption.Size = new System.Drawing.Size(438, 28);
            this.cmbDataFilteringOption.TabIndex = 186;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(63, 139);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(178, 20);
            this.label27.TabIndex = 185;
            this.label27.Text = "Filter processed data by";
            // 
            // minPerStep
            // 
            this.minPerStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minPerStep.Location = new System.Drawing.Point(852, 95);
            this.minPerStep.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.minPerStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minPerStep.Name = "minPerStep";
            this.minPerStep.Size = new System.Drawing.Size(53, 26);
            this.minPerStep.TabIndex = 184;
            this.minPerStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.minPerStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(750, 99);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(96, 20);
            this.label26.TabIndex = 183;
            this.label26.Text = "Min per step";
            // 
            // btnHistoricalPatternEvents
            // 
            this.btnHistoricalPatternEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHistoricalPatternEvents.Image = ((System.Drawing.Image)(resources.GetObject("btnHistoricalPatternEvents.Image")));
            this.btnHistoricalPatternEvents.Location = new System.Drawing.Point(8, 398);
            this.btnHistoricalPatternEvents.Name = "btnHistoricalPatternEvents";
            this.btnHistoricalPatternEvents.Size = new System.Drawing.Size(45, 45);
            this.btnHistoricalPatternEvents.TabIndex = 182;
            this.btnHistoricalPatternEvents.UseVisualStyleBackColor = true;
            this.btnHistoricalPatternEvents.Click += new System.EventHandler(this.btnHistoricalPatternEvents_Click);
            // 
            // btnLoadResultsFromFile
            // 
            this.btnLoadResultsFromFile.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadResultsFromFile.Image")));
            this.btnLoadResultsFromFile.Location = new System.Drawing.Point(8, 347);
            this.btnLoadResultsFromFile.Name = "btnLoadResultsFromFile";
            this.btnLoadResultsFromFile.Size = new System.Drawing.Size(45, 45);
            this.btnLoadResultsFromFile.TabIndex = 181;
            this.btnLoadResultsFromFile.UseVisualStyleBackColor = true;
            // 
            // btnResetResults
            // 
            this.btnResetResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetResults.Location = new System.Drawing.Point(6, 506);
            this.btnResetResults.Name = "btnResetResults";
            this.btnResetResults.Size = new System.Drawing.Size(45, 45);
            this.btnResetResults.TabIndex = 180;
            this.btnResetResults.Text = "R";
            this.btnResetResults.UseVisualStyleBackColor = true;
            this.btnResetResults.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // btnSaveResultsToFiles
            // 
            this.btnSaveResultsToFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveResultsToFiles.Image")));
            this.btnSaveResultsToFiles.Location = new System.Drawing.Point(6, 296);
            this.btnSaveResultsToFiles.Name = "btnSaveResultsToFiles";
            this.btnSaveResultsToFiles.Size = new System.Drawing.Size(45, 45);
            this.btnSaveResultsToFiles.TabIndex = 179;
            this.btnSaveResultsToFiles.UseVisualStyleBackColor = true;
            this.btnSaveResultsToFiles.Click += new System.EventHandler(this.btnSaveResultsToFiles_Click);
            // 
            // btnSetASFalse
            // 
            this.btnSetASFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetASFalse.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetASFalse.Location = new System.Drawing.Point(6, 608);
            this.btnSetASFalse.Name = "btnSetASFalse";
            this.btnSetASFalse.Size = new System.Drawing.Size(45, 45);
            this.btnSetASFalse.TabIndex = 178;
            this.btnSetASFalse.Text = "F";
            this.btnSetASFalse.UseVisualStyleBackColor = true;
            this.btnSetASFalse.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnSetAsTrue
            // 
            this.btnSetAsTrue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetAsTrue.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAsTrue.Location = new System.Drawing.Point(6, 557);
            this.btnSetAsTrue.Name = "btnSetAsTrue";
            this.btnSetAsTrue.Size = new System.Drawing.Size(45, 45);
            this.btnSetAsTrue.TabIndex = 177;
            this.btnSetAsTrue.Text = "T";
            this.btnSetAsTrue.UseVisualStyleBackColor = true;
            this.btnSetAsTrue.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnCreatePDF
            // 
            this.btnCreatePDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreatePDF.Image = ((System.Drawing.Image)(resources.GetObject("btnCreatePDF.Image")));
            this.btnCreatePDF.Location = new System.Drawing.Point(8, 210);
            this.btnCreatePDF.Name = "btnCreatePDF";
            this.btnCreatePDF.Size = new System.Drawing.Size(45, 45);
            this.btnCreatePDF.TabIndex = 175;
            this.btnCreatePDF.Text = "IMG";
            this.btnCreatePDF.UseVisualStyleBackColor = true;
            this.btnCreatePDF.Click += new System.EventHandler(this.btnCreatePDF_Click);
            // 
            // btnCSVSaveMatchDates
            // 
            this.btnCSVSaveMatchDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCSVSaveMatchDates.Image = ((System.Drawing.Image)(resources.GetObject("btnCSVSaveMatchDates.Image")));
            this.btnCSVSaveMatchDates.Location = new System.Drawing.Point(8, 159);
            this.btnCSVSaveMatchDates.Name = "btnCSVSaveMatchDates";
            this.btnCSVSaveMatchDates.Size = new System.Drawing.Size(45, 45);
            this.btnCSVSaveMatchDates.TabIndex = 174;
            this.btnCSVSaveMatchDates.UseVisualStyleBackColor = true;
            this.btnCSVSaveMatchDates.Click += new System.EventHandler(this.btnCSVSaveMatchDates_Click);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(89, 11);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(66, 26);
            this.txtId.TabIndex = 173;
            this.txtId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(60, 14);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(23, 20);
            this.label25.TabIndex = 172;
            this.label25.Text = "Id";
            // 
            // rbUpdateDatabase
            // 
            this.rbUpdateDatabase.AutoSize = true;
            this.rbUpdateDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUpdateDatabase.ForeColor = System.Drawing.Color.Red;
            this.rbUpdateDatabase.Location = new System.Drawing.Point(294, 91);
            this.rbUpdateDatabase.Name = "rbUpdateDatabase";
            this.rbUpdateDatabase.Size = new System.Drawing.Size(337, 28);
            this.rbUpdateDatabase.TabIndex = 171;
            this.rbUpdateDatabase.Text = "Update database with analysis results";
            this.rbUpdateDatabase.UseVisualStyleBackColor = true;
            // 
            // rbDisplayOnly
            // 
            this.rbDisplayOnly.AutoSize = true;
            this.rbDisplayOnly.Checked = true;
            this.rbDisplayOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDisplayOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.rbDisplayOnly.Location = new System.Drawing.Point(64, 91);
            this.rbDisplayOnly.Name = "rbDisplayOnly";
            this.rbDisplayOnly.Size = new System.Drawing.Size(227, 28);
            this.rbDisplayOnly.TabIndex = 170;
            this.rbDisplayOnly.TabStop = true;
            this.rbDisplayOnly.Text = "Do not update database";
            this.rbDisplayOnly.UseVisualStyleBackColor = true;
            // 
            // cmbYAxisScaleMethod
            // 
            this.cmbYAxisScaleMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbYAxisScaleMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYAxisScaleMethod.FormattingEnabled = true;
            this.cmbYAxisScaleMethod.Items.AddRange(new object[] {
            "Validation Limits",
            "User Limits",
            "Statistical Limits",
            "Free Scale",
            "User Defined"});
            this.cmbYAxisScaleMethod.Location = new System.Drawing.Point(911, 93);
            this.cmbYAxisScaleMethod.Name = "cmbYAxisScaleMethod";
            this.cmbYAxisScaleMethod.Size = new System.Drawing.Size(393, 28);
            this.cmbYAxisScaleMethod.TabIndex = 165;
            // 
            // txtManualMax
            // 
            this.txtManualMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtManualMax.Enabled = false;
            this.txtManualMax.Location = new System.Drawing.Point(1200, 130);
            this.txtManualMax.Name = "txtManualMax";
            this.txtManualMax.Size = new System.Drawing.Size(104, 26);
            this.txtManualMax.TabIndex = 164;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(1156, 133);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 20);
            this.label14.TabIndex = 163;
            this.label14.Text = "Max";
            // 
            // txtManualMin
            // 
            this.txtManualMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtManualMin.Enabled = false;
            this.txtManualMin.Location = new System.Drawing.Point(953, 130);
            this.txtManualMin.Name = "txtManualMin";
            this.txtManualMin.Size = new System.Drawing.Size(100, 26);
            this.txtManualMin.TabIndex = 162;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(913, 133);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 20);
            this.label13.TabIndex = 161;
            this.label13.Text = "Min";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.rbUnCheckAll);
            this.groupBox4.Controls.Add(this.rbCheckAll);
            this.groupBox4.Controls.Add(this.clbTargetDatabases);
            this.groupBox4.Location = new System.Drawing.Point(911, 446);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(399, 207);
            this.groupBox4.TabIndex = 38;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Target models";
            // 
            // rbUnCheckAll
            // 
            this.rbUnCheckAll.AutoSize = true;
            this.rbUnCheckAll.Location = new System.Drawing.Point(119, 177);
            this.rbUnCheckAll.Name = "rbUnCheckAll";
            this.rbUnCheckAll.Size = new System.Drawing.Size(112, 24);
            this.rbUnCheckAll.TabIndex = 2;
            this.rbUnCheckAll.TabStop = true;
            this.rbUnCheckAll.Text = "UnCheck all";
            this.rbUnCheckAll.UseVisualStyleBackColor = true;
            this.rbUnCheckAll.CheckedChanged += new System.EventHandler(this.rbUnCheckAll_CheckedChanged);
            // 
            // rbCheckAll
            // 
            this.rbCheckAll.AutoSize = true;
            this.rbCheckAll.Location = new System.Drawing.Point(6, 177);
            this.rbCheckAll.Name = "rbCheckAll";
            this.rbCheckAll.Size = new System.Drawing.Size(91, 24);
            this.rbCheckAll.TabIndex = 1;
            this.rbCheckAll.TabStop = true;
            this.rbCheckAll.Text = "Check all";
            this.rbCheckAll.UseVisualStyleBackColor = true;
            this.rbCheckAll.CheckedChanged += new System.EventHandler(this.rbCheckAll_CheckedChanged);
            // 
            // clbTargetDatabases
            // 
            this.clbTargetDatabases.FormattingEnabled = true;
            this.clbTargetDatabases.Location = new System.Drawing.Point(7, 26);
            this.clbTargetDatabases.Name = "clbTargetDatabases";
            this.clbTargetDatabases.Size = new System.Drawing.Size(386, 151);
            this.clbTargetDatabases.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.btnDateForward);
            this.groupBox3.Controls.Add(this.StartTimeStamp);
            this.groupBox3.Controls.Add(this.btnDateBack);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.EndTimeStamp);
            this.groupBox3.Location = new System.Drawing.Point(911, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(393, 86);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            // 
            // btnDateForward
            // 
            this.btnDateForward.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDateForward.Location = new System.Drawing.Point(322, 20);
            this.btnDateForward.Name = "btnDateForward";
            this.btnDateForward.Size = new System.Drawing.Size(32, 52);
            this.btnDateForward.TabIndex = 37;
            this.btnDateForward.Text = ">";
            this.btnDateForward.UseVisualStyleBackColor = true;
            this.btnDateForward.Click += new System.EventHandler(this.btnDateForward_Click);
            // 
            // StartTimeStamp
            // 
            this.StartTimeStamp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.StartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.StartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartTimeStamp.Location = new System.Drawing.Point(119, 19);
            this.StartTimeStamp.Name = "StartTimeStamp";
            this.StartTimeStamp.Size = new System.Drawing.Size(193, 26);
            this.StartTimeStamp.TabIndex = 32;
            // 
            // btnDateBack
            // 
            this.btnDateBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDateBack.Location = new System.Drawing.Point(34, 21);
            this.btnDateBack.Name = "btnDateBack";
            this.btnDateBack.Size = new System.Drawing.Size(32, 52);
            this.btnDateBack.TabIndex = 36;
            this.btnDateBack.Text = "<";
            this.btnDateBack.UseVisualStyleBackColor = true;
            this.btnDateBack.Click += new System.EventHandler(this.btnDateBack_Click);
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(72, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 20);
            this.label11.TabIndex = 30;
            this.label11.Text = "From";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(75, 51);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 20);
            this.label12.TabIndex = 31;
            this.label12.Text = "To ";
            // 
            // EndTimeStamp
            // 
            this.EndTimeStamp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.EndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndTimeStamp.Location = new System.Drawing.Point(119, 47);
            this.EndTimeStamp.Name = "EndTimeStamp";
            this.EndTimeStamp.Size = new System.Drawing.Size(193, 26);
            this.EndTimeStamp.TabIndex = 33;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dgRunResults);
            this.groupBox2.Controls.Add(this.cbShowOnlyTriggered);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtDWTTreshold);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtDetectedCount);
            this.groupBox2.Location = new System.Drawing.Point(911, 162);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(393, 278);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Matched dates";
            // 
            // dgRunResults
            // 
            this.dgRunResults.AllowUserToAddRows = false;
            this.dgRunResults.AllowUserToDeleteRows = false;
            this.dgRunResults.AllowUserToResizeColumns = false;
            this.dgRunResults.AllowUserToResizeRows = false;
            this.dgRunResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRunResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRunResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmKey,
            this.clmSystem,
            this.clmUser});
            this.dgRunResults.Location = new System.Drawing.Point(7, 51);
            this.dgRunResults.Name = "dgRunResults";
            this.dgRunResults.RowHeadersVisible = false;
            this.dgRunResults.Size = new System.Drawing.Size(376, 187);
            this.dgRunResults.TabIndex = 0;
            // 
            // clmKey
            // 
            this.clmKey.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmKey.HeaderText = "Key";
            this.clmKey.Name = "clmKey";
            this.clmKey.ReadOnly = true;
            // 
            // clmSystem
            // 
            this.clmSystem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmSystem.HeaderText = "S";
            this.clmSystem.Name = "clmSystem";
            this.clmSystem.ReadOnly = true;
            this.clmSystem.Width = 45;
            // 
            // clmUser
            // 
            this.clmUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmUser.HeaderText = "U";
            this.clmUser.Name = "clmUser";
            this.clmUser.ReadOnly = true;
            this.clmUser.Width = 46;
            // 
            // cbShowOnlyTriggered
            // 
            this.cbShowOnlyTriggered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbShowOnlyTriggered.AutoSize = true;
            this.cbShowOnlyTriggered.Location = new System.Drawing.Point(7, 244);
            this.cbShowOnlyTriggered.Name = "cbShowOnlyTriggered";
            this.cbShowOnlyTriggered.Size = new System.Drawing.Size(167, 24);
            this.cbShowOnlyTriggered.TabIndex = 176;
            this.cbShowOnlyTriggered.Text = "Show triggered only";
            this.cbShowOnlyTriggered.UseVisualStyleBackColor = true;
            this.cbShowOnlyTriggered.CheckedChanged += new System.EventHandler(this.cbShowOnlyTriggered_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(242, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 20);
            this.label9.TabIndex = 166;
            this.label9.Text = "Treshold";
            // 
            // txtDWTTreshold
            // 
            this.txtDWTTreshold.Location = new System.Drawing.Point(317, 19);
            this.txtDWTTreshold.Name = "txtDWTTreshold";
            this.txtDWTTreshold.Size = new System.Drawing.Size(66, 26);
            this.txtDWTTreshold.TabIndex = 167;
            this.txtDWTTreshold.Text = "0.5";
            this.txtDWTTreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(2, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 20);
            this.label10.TabIndex = 168;
            this.label10.Text = "Detection count";
            // 
            // txtDetectedCount
            // 
            this.txtDetectedCount.Location = new System.Drawing.Point(130, 19);
            this.txtDetectedCount.Name = "txtDetectedCount";
            this.txtDetectedCount.ReadOnly = true;
            this.txtDetectedCount.Size = new System.Drawing.Size(66, 26);
            this.txtDetectedCount.TabIndex = 169;
            this.txtDetectedCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chartEDS);
            this.groupBox1.Location = new System.Drawing.Point(63, 173);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(842, 480);
            this.groupBox1.TabIndex = 15;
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
            this.chartEDS.ChartSizeMode = (ChartDirector.WinChartSizeMode)1;
            this.chartEDS.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.chartEDS.InitialDelay = 500;
            this.chartEDS.Location = new System.Drawing.Point(7, 20);
            this.chartEDS.Margin = new System.Windows.Forms.Padding(4);
            this.chartEDS.Name = "chartEDS";
            this.chartEDS.ReshowDelay = 10;
            this.chartEDS.Size = new System.Drawing.Size(828, 448);
            this.chartEDS.TabIndex = 142;
            this.chartEDS.TabStop = false;
            this.chartEDS.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chartEDS_MouseClick);
            this.chartEDS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartEDS_MouseMove);
            // 
            // txtMeasurement
            // 
            this.txtMeasurement.Location = new System.Drawing.Point(194, 46);
            this.txtMeasurement.Name = "txtMeasurement";
            this.txtMeasurement.ReadOnly = true;
            this.txtMeasurement.Size = new System.Drawing.Size(138, 26);
            this.txtMeasurement.TabIndex = 14;
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(727, 11);
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            this.txtModel.Size = new System.Drawing.Size(178, 26);
            this.txtModel.TabIndex = 13;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(498, 46);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(407, 26);
            this.txtDescription.TabIndex = 10;
            // 
            // txtTag
            // 
            this.txtTag.Location = new System.Drawing.Point(323, 11);
            this.txtTag.Name = "txtTag";
            this.txtTag.ReadOnly = true;
            this.txtTag.Size = new System.Drawing.Size(340, 26);
            this.txtTag.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(59, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 20);
            this.label4.TabIndex = 12;
            this.label4.Text = "Measurement";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(669, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "Model";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(403, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "Description";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(190, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Source Pattern";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgPatterns);
            this.tabPage1.Controls.Add(this.btnAddRule);
            this.tabPage1.Controls.Add(this.btnEditRule);
            this.tabPage1.Controls.Add(this.btnDeleteRule);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1310, 660);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Patterns List";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgPatterns
            // 
            this.dgPatterns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPatterns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPatterns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnId,
            this.clmPatternTag,
            this.clmDescription,
            this.clmModel,
            this.clmVar,
            this.clmStatus,
            this.clmPatternType,
            this.clmStartTimeStamp,
            this.clmEndTimeStamp});
            this.dgPatterns.Location = new System.Drawing.Point(57, 7);
            this.dgPatterns.Name = "dgPatterns";
            this.dgPatterns.RowHeadersVisible = false;
            this.dgPatterns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPatterns.Size = new System.Drawing.Size(1247, 652);
            this.dgPatterns.TabIndex = 0;
            this.dgPatterns.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPatterns_CellDoubleClick);
            // 
            // clnId
            // 
            this.clnId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clnId.HeaderText = "Id";
            this.clnId.Name = "clnId";
            this.clnId.ReadOnly = true;
            this.clnId.Width = 41;
            // 
            // clmPatternTag
            // 
            this.clmPatternTag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPatternTag.HeaderText = "Pattern Tag";
            this.clmPatternTag.Name = "clmPatternTag";
            this.clmPatternTag.ReadOnly = true;
            this.clmPatternTag.Width = 81;
            // 
            // clmDescription
            // 
            this.clmDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmDescription.HeaderText = "Description";
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.ReadOnly = true;
            // 
            // clmModel
            // 
            this.clmModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmModel.HeaderText = "SourceModel";
            this.clmModel.Name = "clmModel";
            this.clmModel.ReadOnly = true;
            this.clmModel.Width = 95;
            // 
            // clmVar
            // 
            this.clmVar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmVar.HeaderText = "Measurment";
            this.clmVar.Name = "clmVar";
            this.clmVar.ReadOnly = true;
            this.clmVar.Width = 90;
            // 
            // clmStatus
            // 
            this.clmStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            this.clmStatus.Width = 62;
            // 
            // clmPatternType
            // 
            this.clmPatternType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPatternType.HeaderText = "Type";
            this.clmPatternType.Name = "clmPatternType";
            this.clmPatternType.ReadOnly = true;
            this.clmPatternType.Width = 56;
            // 
            // clmStartTimeStamp
            // 
            this.clmStartTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmStartTimeStamp.HeaderText = "Start Time stamp";
            this.clmStartTimeStamp.Name = "clmStartTimeStamp";
            this.clmStartTimeStamp.Width = 102;
            // 
            // clmEndTimeStamp
            // 
            this.clmEndTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmEndTimeStamp.HeaderText = "End TimeStamp";
            this.clmEndTimeStamp.Name = "clmEndTimeStamp";
            this.clmEndTimeStamp.Width = 98;
            // 
            // tbPatterns
            // 
            this.tbPatterns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPatterns.Controls.Add(this.tabPage1);
            this.tbPatterns.Controls.Add(this.tabPage2);
            this.tbPatterns.Controls.Add(this.tabPage3);
            this.tbPatterns.Controls.Add(this.tabPage4);
            this.tbPatterns.Location = new System.Drawing.Point(0, 2);
            this.tbPatterns.Name = "tbPatterns";
            this.tbPatterns.SelectedIndex = 0;
            this.tbPatterns.Size = new System.Drawing.Size(1318, 686);
            this.tbPatterns.TabIndex = 37;
            this.tbPatterns.SelectedIndexChanged += new System.EventHandler(this.tbPatterns_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox8);
            this.tabPage4.Controls.Add(this.btnStopOptimize);
            this.tabPage4.Controls.Add(this.btnStartOptimize);
            this.tabPage4.Controls.Add(this.txtErrorRatio);
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Controls.Add(this.txtFN);
            this.tabPage4.Controls.Add(this.txtFP);
            this.tabPage4.Controls.Add(this.txtTPTN);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Controls.Add(this.label21);
            this.tabPage4.Controls.Add(this.btnClassifiyPatternEvent);
            this.tabPage4.Controls.Add(this.btnShowFloatChart);
            this.tabPage4.Controls.Add(this.dgResults);
            this.tabPage4.Controls.Add(this.btnExport4Excel);
            this.tabPage4.Controls.Add(this.btnRefersh);
            this.tabPage4.Controls.Add(this.txtDTWTriggerValue);
            this.tabPage4.Controls.Add(this.label20);
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.EventEndTimeStamp);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Controls.Add(this.EventStartTimeStamp);
            this.tabPage4.Controls.Add(this.cmbPatternClass);
            this.tabPage4.Controls.Add(this.cmbModel);
            this.tabPage4.Controls.Add(this.cmbMeasurement);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1310, 660);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Results";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.winChartViewer1);
            this.groupBox8.Location = new System.Drawing.Point(822, 71);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(484, 420);
            this.groupBox8.TabIndex = 132;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Chart";
            // 
            // winChartViewer1
            // 
            this.winChartViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winChartViewer1.AutoPopDelay = 5000;
            this.winChartViewer1.BackColor = System.Drawing.Color.Silver;
            this.winChartViewer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.winChartViewer1.ChartSizeMode = (ChartDirector.WinChartSizeMode)1;
            this.winChartViewer1.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.winChartViewer1.InitialDelay = 500;
            this.winChartViewer1.Location = new System.Drawing.Point(7, 20);
            this.winChartViewer1.Margin = new System.Windows.Forms.Padding(4);
            this.winChartViewer1.Name = "winChartViewer1";
            this.winChartViewer1.ReshowDelay = 10;
            this.winChartViewer1.Size = new System.Drawing.Size(470, 388);
            this.winChartViewer1.TabIndex = 142;
            this.winChartViewer1.TabStop = false;
            // 
            // btnStopOptimize
            // 
            this.btnStopOptimize.Image = ((System.Drawing.Image)(resources.GetObject("btnStopOptimize.Image")));
            this.btnStopOptimize.Location = new System.Drawing.Point(9, 175);
            this.btnStopOptimize.Name = "btnStopOptimize";
            this.btnStopOptimize.Size = new System.Drawing.Size(45, 45);
            this.btnStopOptimize.TabIndex = 131;
            this.btnStopOptimize.UseVisualStyleBackColor = true;
            // 
            // btnStartOptimize
            // 
            this.btnStartOptimize.Image = ((System.Drawing.Image)(resources.GetObject("btnStartOptimize.Image")));
            this.btnStartOptimize.Location = new System.Drawing.Point(9, 124);
            this.btnStartOptimize.Name = "btnStartOptimize";
            this.btnStartOptimize.Size = new System.Drawing.Size(45, 45);
            this.btnStartOptimize.TabIndex = 130;
            this.btnStartOptimize.UseVisualStyleBackColor = true;
            // 
            // txtErrorRatio
            // 
            this.txtErrorRatio.Location = new System.Drawing.Point(944, 530);
            this.txtErrorRatio.Name = "txtErrorRatio";
            this.txtErrorRatio.ReadOnly = true;
            this.txtErrorRatio.Size = new System.Drawing.Size(61, 20);
            this.txtErrorRatio.TabIndex = 114;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(832, 526);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(103, 24);
            this.label24.TabIndex = 113;
            this.label24.Text = "Error ratio";
            // 
            // txtFN
            // 
            this.txtFN.Location = new System.Drawing.Point(944, 494);
            this.txtFN.Name = "txtFN";
            this.txtFN.ReadOnly = true;
            this.txtFN.Size = new System.Drawing.Size(61, 20);
            this.txtFN.TabIndex = 112;
            // 
            // txtFP
            // 
            this.txtFP.Location = new System.Drawing.Point(944, 459);
            this.txtFP.Name = "txtFP";
            this.txtFP.ReadOnly = true;
            this.txtFP.Size = new System.Drawing.Size(61, 20);
            this.txtFP.TabIndex = 111;
            // 
            // txtTPTN
            // 
            this.txtTPTN.Location = new System.Drawing.Point(944, 423);
            this.txtTPTN.Name = "txtTPTN";
            this.txtTPTN.ReadOnly = true;
            this.txtTPTN.Size = new System.Drawing.Size(61, 20);
            this.txtTPTN.TabIndex = 110;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(832, 489);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(38, 24);
            this.label23.TabIndex = 109;
            this.label23.Text = "FN";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(832, 454);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(36, 24);
            this.label22.TabIndex = 108;
            this.label22.Text = "FP";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(832, 419);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(70, 24);
            this.label21.TabIndex = 107;
            this.label21.Text = "TP/TN";
            // 
            // btnClassifiyPatternEvent
            // 
            this.btnClassifiyPatternEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClassifiyPatternEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnClassifiyPatternEvent.Image")));
            this.btnClassifiyPatternEvent.Location = new System.Drawing.Point(9, 277);
            this.btnClassifiyPatternEvent.Name = "btnClassifiyPatternEvent";
            this.btnClassifiyPatternEvent.Size = new System.Drawing.Size(45, 45);
            this.btnClassifiyPatternEvent.TabIndex = 106;
            this.btnClassifiyPatternEvent.UseVisualStyleBackColor = true;
            // 
            // btnShowFloatChart
            // 
            this.btnShowFloatChart.Image = ((System.Drawing.Image)(resources.GetObject("btnShowFloatChart.Image")));
            this.btnShowFloatChart.Location = new System.Drawing.Point(8, 226);
            this.btnShowFloatChart.Name = "btnShowFloatChart";
            this.btnShowFloatChart.Size = new System.Drawing.Size(45, 45);
            this.btnShowFloatChart.TabIndex = 105;
            this.btnShowFloatChart.UseVisualStyleBackColor = true;
            // 
            // dgResults
            // 
            this.dgResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.clmUserPositive,
            this.clmDTWMax,
            this.clmDTWTrigger,
            this.clmRunDate});
            this.dgResults.Location = new System.Drawing.Point(59, 73);
            this.dgResults.Name = "dgResults";
            this.dgResults.RowHeadersVisible = false;
            this.dgResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgResults.Size = new System.Drawing.Size(766, 550);
            this.dgResults.TabIndex = 103;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 41;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Pattern Tag";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn8.HeaderText = "Start Time";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn9.HeaderText = "End Time";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 77;
            // 
            // clmUserPositive
            // 
            this.clmUserPositive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmUserPositive.HeaderText = "User";
            this.clmUserPositive.Name = "clmUserPositive";
            this.clmUserPositive.ReadOnly = true;
            this.clmUserPositive.Width = 54;
            // 
            // clmDTWMax
            // 
            this.clmDTWMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDTWMax.HeaderText = "DTW Max";
            this.clmDTWMax.Name = "clmDTWMax";
            this.clmDTWMax.ReadOnly = true;
            this.clmDTWMax.Width = 81;
            // 
            // clmDTWTrigger
            // 
            this.clmDTWTrigger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDTWTrigger.HeaderText = "Trigger";
            this.clmDTWTrigger.Name = "clmDTWTrigger";
            this.clmDTWTrigger.ReadOnly = true;
            this.clmDTWTrigger.Width = 65;
            // 
            // clmRunDate
            // 
            this.clmRunDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmRunDate.HeaderText = "Run";
            this.clmRunDate.Name = "clmRunDate";
            this.clmRunDate.ReadOnly = true;
            this.clmRunDate.Width = 52;
            // 
            // btnExport4Excel
            // 
            this.btnExport4Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport4Excel.Image = ((System.Drawing.Image)(resources.GetObject("btnExport4Excel.Image")));
            this.btnExport4Excel.Location = new System.Drawing.Point(9, 328);
            this.btnExport4Excel.Name = "btnExport4Excel";
            this.btnExport4Excel.Size = new System.Drawing.Size(45, 45);
            this.btnExport4Excel.TabIndex = 101;
            this.btnExport4Excel.UseVisualStyleBackColor = true;
            // 
            // btnRefersh
            // 
            this.btnRefersh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefersh.Image")));
            this.btnRefersh.Location = new System.Drawing.Point(8, 73);
            this.btnRefersh.Name = "btnRefersh";
            this.btnRefersh.Size = new System.Drawing.Size(45, 45);
            this.btnRefersh.TabIndex = 99;
            this.btnRefersh.UseVisualStyleBackColor = true;
            this.btnRefersh.Click += new System.EventHandler(this.btnRefersh_Click);
            // 
            // txtDTWTriggerValue
            // 
            this.txtDTWTriggerValue.Location = new System.Drawing.Point(852, 45);
            this.txtDTWTriggerValue.Name = "txtDTWTriggerValue";
            this.txtDTWTriggerValue.Size = new System.Drawing.Size(100, 20);
            this.txtDTWTriggerValue.TabIndex = 54;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(752, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(98, 13);
            this.label20.TabIndex = 53;
            this.label20.Text = "DTW Trigger value";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(344, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(36, 13);
            this.label17.TabIndex = 51;
            this.label17.Text = "Model";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(26, 13);
            this.label18.TabIndex = 50;
            this.label18.Text = "Tag";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(752, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 13);
            this.label19.TabIndex = 52;
            this.label19.Text = "Measurement";
            // 
            // EventEndTimeStamp
            // 
            this.EventEndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventEndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventEndTimeStamp.Location = new System.Drawing.Point(420, 42);
            this.EventEndTimeStamp.Name = "EventEndTimeStamp";
            this.EventEndTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventEndTimeStamp.TabIndex = 48;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(344, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(28, 16);
            this.label15.TabIndex = 46;
            this.label15.Text = "To ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(8, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 16);
            this.label16.TabIndex = 45;
            this.label16.Text = "From";
            // 
            // EventStartTimeStamp
            // 
            this.EventStartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventStartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventStartTimeStamp.Location = new System.Drawing.Point(59, 42);
            this.EventStartTimeStamp.Name = "EventStartTimeStamp";
            this.EventStartTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventStartTimeStamp.TabIndex = 47;
            // 
            // cmbPatternClass
            // 
            this.cmbPatternClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPatternClass.FormattingEnabled = true;
            this.cmbPatternClass.Items.AddRange(new object[] {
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
            this.cmbPatternClass.Location = new System.Drawing.Point(59, 14);
            this.cmbPatternClass.Name = "cmbPatternClass";
            this.cmbPatternClass.Size = new System.Drawing.Size(239, 21);
            this.cmbPatternClass.TabIndex = 49;
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(420, 14);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(239, 21);
            this.cmbModel.TabIndex = 43;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // cmbMeasurement
            // 
            this.cmbMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurement.FormattingEnabled = true;
            this.cmbMeasurement.Location = new System.Drawing.Point(852, 14);
            this.cmbMeasurement.Name = "cmbMeasurement";
            this.cmbMeasurement.Size = new System.Drawing.Size(239, 21);
            this.cmbMeasurement.Sorted = true;
            this.cmbMeasurement.TabIndex = 44;
            // 
            // tmrDisplayTasks
            // 
            this.tmrDisplayTasks.Interval = 1000;
            this.tmrDisplayTasks.Tick += new System.EventHandler(this.tmrDisplayTasks_Tick);
            // 
            // lblResults
            // 
            this.lblResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResults.Location = new System.Drawing.Point(632, 691);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(682, 33);
            this.lblResults.TabIndex = 122;
            this.lblResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmPatterns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1322, 728);
            this.Controls.Add(this.lblResults);
            this.Controls.Add(this.lblLoadingMsg);
            this.Controls.Add(this.tbPatterns);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPatterns";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Patterns Manager";
            this.Load += new System.EventHandler(this.frmPatterns_Load);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Last_X_Hours_Val)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Every_X_Minutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scan_Schedule_Hour)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPerStep)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRunResults)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPatterns)).EndInit();
            this.tbPatterns.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.winChartViewer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private SortedList<string, int> DatesRunMap = new SortedList<string, int>();
        private int patternId = -1;
        private int patternIndex = -1;
        private string[] labels = new string[1000000];
        private double[] data1 = new double[1000000];
        private System.Windows.Forms.Button btnEditRule;
        private System.Windows.Forms.Button btnDeleteRule;
        private System.Windows.Forms.Button btnAddRule;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnShowChart;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rbUnCheckAllAuto;
        private System.Windows.Forms.RadioButton rbCheckAllAuto;
        private System.Windows.Forms.CheckedListBox clbTargetDatabasesAutmatic;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DateTimePicker ScanStartDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker ScanEndDate;
        private System.Windows.Forms.RadioButton rbScan_Target_Dates;
        private System.Windows.Forms.NumericUpDown Scan_Last_X_Hours_Val;
        private System.Windows.Forms.RadioButton rbScan_Last_X_Hours;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown Scan_Every_X_Minutes;
        private System.Windows.Forms.RadioButton rbNoScan;
        private System.Windows.Forms.RadioButton rbScanAtFixed;
        private System.Windows.Forms.NumericUpDown Scan_Schedule_Hour;
        private System.Windows.Forms.RadioButton rbScalAtFixedMinutes;
        private System.Windows.Forms.Button btnStopAutomaticRunning;
        private System.Windows.Forms.Button btnRunAutoNow;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSaveSetUp;
        private System.Windows.Forms.Label lblLoadingMsg;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbUnCheckAll;
        private System.Windows.Forms.RadioButton rbCheckAll;
        private System.Windows.Forms.CheckedListBox clbTargetDatabases;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDateForward;
        private System.Windows.Forms.DateTimePicker StartTimeStamp;
        private System.Windows.Forms.Button btnDateBack;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker EndTimeStamp;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private ChartDirector.WinChartViewer chartEDS;
        public System.Windows.Forms.TextBox txtMeasurement;
        public System.Windows.Forms.TextBox txtModel;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.TextBox txtTag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgPatterns;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPatternTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmVar;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPatternType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStartTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEndTimeStamp;
        private System.Windows.Forms.TabControl tbPatterns;
        public System.Windows.Forms.ComboBox cmbYAxisScaleMethod;
        public System.Windows.Forms.TextBox txtManualMax;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox txtManualMin;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.Timer tmrDisplayTasks;
        private System.Windows.Forms.TextBox txtDetectedCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDWTTreshold;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tabPage4;
        public System.Windows.Forms.DateTimePicker EventEndTimeStamp;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.DateTimePicker EventStartTimeStamp;
        public System.Windows.Forms.ComboBox cmbPatternClass;
        public System.Windows.Forms.ComboBox cmbModel;
        public System.Windows.Forms.ComboBox cmbMeasurement;
        private System.Windows.Forms.TextBox txtDTWTriggerValue;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnRefersh;
        private System.Windows.Forms.Button btnExport4Excel;
        private System.Windows.Forms.DataGridView dgResults;
        private System.Windows.Forms.Button btnShowFloatChart;
        private System.Windows.Forms.Button btnStopOptimize;
        private System.Windows.Forms.Button btnStartOptimize;
        private System.Windows.Forms.TextBox txtErrorRatio;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtFN;
        private System.Windows.Forms.TextBox txtFP;
        private System.Windows.Forms.TextBox txtTPTN;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnClassifiyPatternEvent;
        private System.Windows.Forms.RadioButton rbUpdateDatabase;
        private System.Windows.Forms.RadioButton rbDisplayOnly;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox8;
        private ChartDirector.WinChartViewer winChartViewer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmUserPositive;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDTWMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDTWTrigger;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRunDate;
        private System.Windows.Forms.Button btnCSVSaveMatchDates;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnCreatePDF;
        private System.Windows.Forms.Button btnSetASFalse;
        private System.Windows.Forms.Button btnSetAsTrue;
        private System.Windows.Forms.Label lblResults;
        private System.Windows.Forms.CheckBox cbShowOnlyTriggered;
        private System.Windows.Forms.Button btnSaveResultsToFiles;
        private System.Windows.Forms.Button btnResetResults;
        private System.Windows.Forms.Button btnLoadResultsFromFile;
        private System.Windows.Forms.Button btnHistoricalPatternEvents;
        private System.Windows.Forms.DataGridView dgRunResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSystem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmUser;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.NumericUpDown minPerStep;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbDataFilteringOption;
        private System.Windows.Forms.Label label27;

    }
}
