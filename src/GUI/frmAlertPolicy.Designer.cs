namespace DetectorThinClient.GUI
{
    partial class frmAlertPolicy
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlertPolicy));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbAlertType = new System.Windows.Forms.ComboBox();
            this.cmbAlertKey = new System.Windows.Forms.ComboBox();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.nudDelayBeforeTrigger = new System.Windows.Forms.NumericUpDown();
            this.nudDelayAfterOperationalChange = new System.Windows.Forms.NumericUpDown();
            this.nudDelayAfterLastEvent = new System.Windows.Forms.NumericUpDown();
            this.cmbNotificationPolicy = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblParameter1 = new System.Windows.Forms.Label();
            this.lblParameter2 = new System.Windows.Forms.Label();
            this.lblParameter3 = new System.Windows.Forms.Label();
            this.txtParameter2 = new System.Windows.Forms.TextBox();
            this.txtParameter3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudBaseSeverity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbBlockOnRule = new System.Windows.Forms.ComboBox();
            this.cmbBlockOffRule = new System.Windows.Forms.ComboBox();
            this.txtParameter1 = new System.Windows.Forms.TextBox();
            this.dgDetectorsHistory = new System.Windows.Forms.DataGridView();
            this.clmTP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clnFN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clnNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOther = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAutoTune = new System.Windows.Forms.Button();
            this.cbAutoTune = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.grpHistory = new System.Windows.Forms.GroupBox();
            this.dgHistory = new System.Windows.Forms.DataGridView();
            this.clmVarName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lstHistory = new System.Windows.Forms.ListBox();
            this.txtParameter4 = new System.Windows.Forms.TextBox();
            this.lblParameter4 = new System.Windows.Forms.Label();
            this.txtParameter5 = new System.Windows.Forms.TextBox();
            this.lblParameter5 = new System.Windows.Forms.Label();
            this.txtParameter6 = new System.Windows.Forms.TextBox();
            this.lblParameter6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblEventsDateRange = new System.Windows.Forms.Label();
            this.lblLastCalculation = new System.Windows.Forms.Label();
            this.btnLearnDetectorsPerformence = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayBeforeTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAfterOperationalChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAfterLastEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetectorsHistory)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.grpHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Detector type";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Detector key";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Delay before trigger (min)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(177, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Delay after operational change (min)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 147);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Delay after last event close (min)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 189);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Notification policy";
            // 
            // cmbAlertType
            // 
            this.cmbAlertType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlertType.FormattingEnabled = true;
            this.cmbAlertType.Location = new System.Drawing.Point(224, 22);
            this.cmbAlertType.Name = "cmbAlertType";
            this.cmbAlertType.Size = new System.Drawing.Size(504, 21);
            this.cmbAlertType.TabIndex = 8;
            this.cmbAlertType.SelectedIndexChanged += new System.EventHandler(this.cmbAlertType_SelectedIndexChanged);
            // 
            // cmbAlertKey
            // 
            this.cmbAlertKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlertKey.FormattingEnabled = true;
            this.cmbAlertKey.Location = new System.Drawing.Point(224, 53);
            this.cmbAlertKey.Name = "cmbAlertKey";
            this.cmbAlertKey.Size = new System.Drawing.Size(191, 21);
            this.cmbAlertKey.TabIndex = 9;
            this.cmbAlertKey.SelectedIndexChanged += new System.EventHandler(this.cmbAlertKey_SelectedIndexChanged);
            // 
            // cbActive
            // 
            this.cbActive.AutoSize = true;
            this.cbActive.Location = new System.Drawing.Point(449, 57);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(56, 17);
            this.cbActive.TabIndex = 10;
            this.cbActive.Text = "Active";
            this.cbActive.UseVisualStyleBackColor = true;
            // 
            // nudDelayBeforeTrigger
            // 
            this.nudDelayBeforeTrigger.Location = new System.Drawing.Point(224, 87);
            this.nudDelayBeforeTrigger.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudDelayBeforeTrigger.Name = "nudDelayBeforeTrigger";
            this.nudDelayBeforeTrigger.Size = new System.Drawing.Size(70, 20);
            this.nudDelayBeforeTrigger.TabIndex = 11;
            this.nudDelayBeforeTrigger.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudDelayAfterOperationalChange
            // 
            this.nudDelayAfterOperationalChange.Location = new System.Drawing.Point(224, 116);
            this.nudDelayAfterOperationalChange.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudDelayAfterOperationalChange.Name = "nudDelayAfterOperationalChange";
            this.nudDelayAfterOperationalChange.Size = new System.Drawing.Size(70, 20);
            this.nudDelayAfterOperationalChange.TabIndex = 12;
            this.nudDelayAfterOperationalChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudDelayAfterLastEvent
            // 
            this.nudDelayAfterLastEvent.Location = new System.Drawing.Point(224, 147);
            this.nudDelayAfterLastEvent.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudDelayAfterLastEvent.Name = "nudDelayAfterLastEvent";
            this.nudDelayAfterLastEvent.Size = new System.Drawing.Size(70, 20);
            this.nudDelayAfterLastEvent.TabIndex = 13;
            this.nudDelayAfterLastEvent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbNotificationPolicy
            // 
            this.cmbNotificationPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotificationPolicy.FormattingEnabled = true;
            this.cmbNotificationPolicy.Items.AddRange(new object[] {
            "0 - Every trigger",
            "1 - Every hour",
            "2 - Once per day",
            "3 - Never"});
            this.cmbNotificationPolicy.Location = new System.Drawing.Point(224, 183);
            this.cmbNotificationPolicy.Name = "cmbNotificationPolicy";
            this.cmbNotificationPolicy.Size = new System.Drawing.Size(191, 21);
            this.cmbNotificationPolicy.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(77, 610);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 41);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(21, 610);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(48, 41);
            this.btnOk.TabIndex = 29;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblParameter1
            // 
            this.lblParameter1.Location = new System.Drawing.Point(18, 310);
            this.lblParameter1.Name = "lblParameter1";
            this.lblParameter1.Size = new System.Drawing.Size(200, 21);
            this.lblParameter1.TabIndex = 31;
            this.lblParameter1.Text = "Parameter 1";
            this.lblParameter1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblParameter2
            // 
            this.lblParameter2.Location = new System.Drawing.Point(18, 335);
            this.lblParameter2.Name = "lblParameter2";
            this.lblParameter2.Size = new System.Drawing.Size(200, 21);
            this.lblParameter2.TabIndex = 32;
            this.lblParameter2.Text = "Parameter 2";
            this.lblParameter2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblParameter3
            // 
            this.lblParameter3.Location = new System.Drawing.Point(18, 360);
            this.lblParameter3.Name = "lblParameter3";
            this.lblParameter3.Size = new System.Drawing.Size(200, 21);
            this.lblParameter3.TabIndex = 33;
            this.lblParameter3.Text = "Parameter 3";
            this.lblParameter3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtParameter2
            // 
            this.txtParameter2.Location = new System.Drawing.Point(224, 336);
            this.txtParameter2.Name = "txtParameter2";
            this.txtParameter2.Size = new System.Drawing.Size(100, 20);
            this.txtParameter2.TabIndex = 35;
            // 
            // txtParameter3
            // 
            this.txtParameter3.Location = new System.Drawing.Point(224, 361);
            this.txtParameter3.Name = "txtParameter3";
            this.txtParameter3.Size = new System.Drawing.Size(100, 20);
            this.txtParameter3.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 21);
            this.label3.TabIndex = 37;
            this.label3.Text = "Base severity";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudBaseSeverity
            // 
            this.nudBaseSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nudBaseSeverity.FormattingEnabled = true;
            this.nudBaseSeverity.Items.AddRange(new object[] {
            "0 - NO_SEVERITY",
            "1 - LOW",
            "2 - MEDIUM",
            "3 - HIGH",
            "4 - URGENT"});
            this.nudBaseSeverity.Location = new System.Drawing.Point(224, 210);
            this.nudBaseSeverity.Name = "nudBaseSeverity";
            this.nudBaseSeverity.Size = new System.Drawing.Size(191, 21);
            this.nudBaseSeverity.TabIndex = 40;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(18, 237);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 21);
            this.label4.TabIndex = 41;
            this.label4.Text = "Block On Rule";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(18, 264);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 21);
            this.label9.TabIndex = 42;
            this.label9.Text = "Block Off Rule";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbBlockOnRule
            // 
            this.cmbBlockOnRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlockOnRule.FormattingEnabled = true;
            this.cmbBlockOnRule.Items.AddRange(new object[] {
            "NO_SEVERITY",
            "LOW",
            "MEDIUM",
            "HIGH"});
            this.cmbBlockOnRule.Location = new System.Drawing.Point(224, 237);
            this.cmbBlockOnRule.Name = "cmbBlockOnRule";
            this.cmbBlockOnRule.Size = new System.Drawing.Size(191, 21);
            this.cmbBlockOnRule.TabIndex = 43;
            // 
            // cmbBlockOffRule
            // 
            this.cmbBlockOffRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlockOffRule.FormattingEnabled = true;
            this.cmbBlockOffRule.Items.AddRange(new object[] {
            "NO_SEVERITY",
            "LOW",
            "MEDIUM",
            "HIGH"});
            this.cmbBlockOffRule.Location = new System.Drawing.Point(224, 265);
            this.cmbBlockOffRule.Name = "cmbBlockOffRule";
            this.cmbBlockOffRule.Size = new System.Drawing.Size(191, 21);
            this.cmbBlockOffRule.TabIndex = 44;
            // 
            // txtParameter1
            // 
            this.txtParameter1.Location = new System.Drawing.Point(224, 311);
            this.txtParameter1.Name = "txtParameter1";
            this.txtParameter1.Size = new System.Drawing.Size(100, 20);
            this.txtParameter1.TabIndex = 56;
            // 
            // dgDetectorsHistory
            // 
            this.dgDetectorsHistory.AllowUserToAddRows = false;
            this.dgDetectorsHistory.AllowUserToDeleteRows = false;
            this.dgDetectorsHistory.AllowUserToResizeColumns = false;
            this.dgDetectorsHistory.AllowUserToResizeRows = false;
            this.dgDetectorsHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dgDetectorsHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDetectorsHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTP,
            this.clmFP,
            this.clnFN,
            this.clnNC,
            this.clmOther});
            this.dgDetectorsHistory.Enabled = false;
            this.dgDetectorsHistory.Location = new System.Drawing.Point(21, 497);
            this.dgDetectorsHistory.Name = "dgDetectorsHistory";
            this.dgDetectorsHistory.RowHeadersVisible = false;
            this.dgDetectorsHistory.Size = new System.Drawing.Size(251, 47);
            this.dgDetectorsHistory.TabIndex = 68;
            // 
            // clmTP
            // 
            this.clmTP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmTP.FillWeight = 50F;
            this.clmTP.HeaderText = "TP";
            this.clmTP.Name = "clmTP";
            this.clmTP.ReadOnly = true;
            this.clmTP.ToolTipText = "True Positive";
            this.clmTP.Width = 46;
            // 
            // clmFP
            // 
            this.clmFP.FillWeight = 50F;
            this.clmFP.HeaderText = "FP";
            this.clmFP.Name = "clmFP";
            this.clmFP.ReadOnly = true;
            this.clmFP.ToolTipText = "False positive";
            this.clmFP.Width = 50;
            // 
            // clnFN
            // 
            this.clnFN.FillWeight = 50F;
            this.clnFN.HeaderText = "FN";
            this.clnFN.Name = "clnFN";
            this.clnFN.ReadOnly = true;
            this.clnFN.ToolTipText = "False Negative";
            this.clnFN.Width = 50;
            // 
            // clnNC
            // 
            this.clnNC.FillWeight = 50F;
            this.clnNC.HeaderText = "NC";
            this.clnNC.Name = "clnNC";
            this.clnNC.ReadOnly = true;
            this.clnNC.ToolTipText = "Not classified";
            this.clnNC.Width = 50;
            // 
            // clmOther
            // 
            this.clmOther.FillWeight = 50F;
            this.clmOther.HeaderText = "OT+IG";
            this.clmOther.Name = "clmOther";
            this.clmOther.ReadOnly = true;
            this.clmOther.Width = 50;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(17, 470);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(213, 24);
            this.label10.TabIndex = 69;
            this.label10.Text = "Detector performence";
            // 
            // btnAutoTune
            // 
            this.btnAutoTune.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAutoTune.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoTune.Image")));
            this.btnAutoTune.Location = new System.Drawing.Point(187, 610);
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Size = new System.Drawing.Size(48, 41);
            this.btnAutoTune.TabIndex = 70;
            this.btnAutoTune.UseVisualStyleBackColor = true;
            this.btnAutoTune.Click += new System.EventHandler(this.btnAutoTune_Click);
            // 
            // cbAutoTune
            // 
            this.cbAutoTune.AutoSize = true;
            this.cbAutoTune.Location = new System.Drawing.Point(367, 610);
            this.cbAutoTune.Name = "cbAutoTune";
            this.cbAutoTune.Size = new System.Drawing.Size(76, 17);
            this.cbAutoTune.TabIndex = 71;
            this.cbAutoTune.Text = "Auto Tune";
            this.cbAutoTune.UseVisualStyleBackColor = true;
            this.cbAutoTune.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtInfo);
            this.groupBox1.Location = new System.Drawing.Point(449, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(279, 205);
            this.groupBox1.TabIndex = 72;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Info";
            // 
            // txtInfo
            // 
            this.txtInfo.Font = new System.Drawing.Font("Miriam Fixed", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(7, 20);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(263, 178);
            this.txtInfo.TabIndex = 0;
            // 
            // grpHistory
            // 
            this.grpHistory.Controls.Add(this.dgHistory);
            this.grpHistory.Controls.Add(this.lstHistory);
            this.grpHistory.Location = new System.Drawing.Point(449, 298);
            this.grpHistory.Name = "grpHistory";
            this.grpHistory.Size = new System.Drawing.Size(279, 340);
            this.grpHistory.TabIndex = 73;
            this.grpHistory.TabStop = false;
            this.grpHistory.Text = "History of changes";
            // 
            // dgHistory
            // 
            this.dgHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmVarName,
            this.clmValue});
            this.dgHistory.Location = new System.Drawing.Point(7, 107);
            this.dgHistory.Name = "dgHistory";
            this.dgHistory.RowHeadersVisible = false;
            this.dgHistory.Size = new System.Drawing.Size(263, 222);
            this.dgHistory.TabIndex = 1;
            // 
            // clmVarName
            // 
            this.clmVarName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmVarName.Frozen = true;
            this.clmVarName.HeaderText = "Name";
            this.clmVarName.Name = "clmVarName";
            this.clmVarName.ReadOnly = true;
            this.clmVarName.Width = 60;
            // 
            // clmValue
            // 
            this.clmValue.Frozen = true;
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            this.clmValue.ReadOnly = true;
            // 
            // lstHistory
            // 
            this.lstHistory.FormattingEnabled = true;
            this.lstHistory.HorizontalScrollbar = true;
            this.lstHistory.Location = new System.Drawing.Point(7, 19);
            this.lstHistory.MultiColumn = true;
            this.lstHistory.Name = "lstHistory";
            this.lstHistory.Size = new System.Drawing.Size(263, 82);
            this.lstHistory.TabIndex = 0;
            this.lstHistory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstHistory_MouseClick);
            // 
            // txtParameter4
            // 
            this.txtParameter4.Location = new System.Drawing.Point(224, 384);
            this.txtParameter4.Name = "txtParameter4";
            this.txtParameter4.Size = new System.Drawing.Size(100, 20);
            this.txtParameter4.TabIndex = 75;
            // 
            // lblParameter4
            // 
            this.lblParameter4.Location = new System.Drawing.Point(18, 385);
            this.lblParameter4.Name = "lblParameter4";
            this.lblParameter4.Size = new System.Drawing.Size(200, 21);
            this.lblParameter4.TabIndex = 74;
            this.lblParameter4.Text = "Parameter 4";
            this.lblParameter4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtParameter5
            // 
            this.txtParameter5.Location = new System.Drawing.Point(224, 410);
            this.txtParameter5.Name = "txtParameter5";
            this.txtParameter5.Size = new System.Drawing.Size(100, 20);
            this.txtParameter5.TabIndex = 77;
            // 
            // lblParameter5
            // 
            this.lblParameter5.Location = new System.Drawing.Point(18, 410);
            this.lblParameter5.Name = "lblParameter5";
            this.lblParameter5.Size = new System.Drawing.Size(200, 21);
            this.lblParameter5.TabIndex = 76;
            this.lblParameter5.Text = "Parameter 5";
            this.lblParameter5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtParameter6
            // 
            this.txtParameter6.Location = new System.Drawing.Point(224, 435);
            this.txtParameter6.Name = "txtParameter6";
            this.txtParameter6.Size = new System.Drawing.Size(100, 20);
            this.txtParameter6.TabIndex = 79;
            // 
            // lblParameter6
            // 
            this.lblParameter6.Location = new System.Drawing.Point(18, 435);
            this.lblParameter6.Name = "lblParameter6";
            this.lblParameter6.Size = new System.Drawing.Size(200, 21);
            this.lblParameter6.TabIndex = 78;
            this.lblParameter6.Text = "Parameter 6";
            this.lblParameter6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(21, 551);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 23);
            this.label11.TabIndex = 80;
            this.label11.Text = "Events date range";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(21, 574);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 13);
            this.label12.TabIndex = 81;
            this.label12.Text = "Last calculation";
            // 
            // lblEventsDateRange
            // 
            this.lblEventsDateRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEventsDateRange.Location = new System.Drawing.Point(140, 547);
            this.lblEventsDateRange.Name = "lblEventsDateRange";
            this.lblEventsDateRange.Size = new System.Drawing.Size(275, 23);
            this.lblEventsDateRange.TabIndex = 82;
            // 
            // lblLastCalculation
            // 
            this.lblLastCalculation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLastCalculation.Location = new System.Drawing.Point(140, 573);
            this.lblLastCalculation.Name = "lblLastCalculation";
            this.lblLastCalculation.Size = new System.Drawing.Size(275, 23);
            this.lblLastCalculation.TabIndex = 83;
            // 
            // btnLearnDetectorsPerformence
            // 
            this.btnLearnDetectorsPerformence.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLearnDetectorsPerformence.Image = ((System.Drawing.Image)(resources.GetObject("btnLearnDetectorsPerformence.Image")));
            this.btnLearnDetectorsPerformence.Location = new System.Drawing.Point(133, 610);
            this.btnLearnDetectorsPerformence.Name = "btnLearnDetectorsPerformence";
            this.btnLearnDetectorsPerformence.Size = new System.Drawing.Size(48, 41);
            this.btnLearnDetectorsPerformence.TabIndex = 93;
            this.btnLearnDetectorsPerformence.UseVisualStyleBackColor = true;
            this.btnLearnDetectorsPerformence.Click += new System.EventHandler(this.btnLearnDetectorsPerformence_Click);
            // 
            // frmAlertPolicy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 663);
            this.Controls.Add(this.btnLearnDetectorsPerformence);
            this.Controls.Add(this.lblLastCalculation);
            this.Controls.Add(this.lblEventsDateRange);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtParameter6);
            this.Controls.Add(this.lblParameter6);
            this.Controls.Add(this.txtParameter5);
            this.Controls.Add(this.lblParameter5);
            this.Controls.Add(this.txtParameter4);
            this.Controls.Add(this.lblParameter4);
            this.Controls.Add(this.grpHistory);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbAutoTune);
            this.Controls.Add(this.btnAutoTune);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dgDetectorsHistory);
            this.Controls.Add(this.txtParameter1);
            this.Controls.Add(this.cmbBlockOffRule);
            this.Controls.Add(this.cmbBlockOnRule);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudBaseSeverity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtParameter3);
            this.Controls.Add(this.txtParameter2);
            this.Controls.Add(this.lblParameter3);
            this.Controls.Add(this.lblParameter2);
            this.Controls.Add(this.lblParameter1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbNotificationPolicy);
            this.Controls.Add(this.nudDelayAfterLastEvent);
            this.Controls.Add(this.nudDelayAfterOperationalChange);
            this.Controls.Add(this.nudDelayBeforeTrigger);
            this.Controls.Add(this.cbActive);
            this.Controls.Add(this.cmbAlertKey);
            this.Controls.Add(this.cmbAlertType);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlertPolicy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detector Policy Editor";
            this.Activated += new System.EventHandler(this.frmAlertPolicy_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAlertPolicy_FormClosed);
            this.Load += new System.EventHandler(this.frmAlertPolicy_Load);
            this.LocationChanged += new System.EventHandler(this.frmAlertPolicy_LocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayBeforeTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAfterOperationalChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAfterLastEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetectorsHistory)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbAlertType;
        private System.Windows.Forms.ComboBox cmbAlertKey;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.NumericUpDown nudDelayBeforeTrigger;
        public System.Windows.Forms.NumericUpDown nudDelayAfterOperationalChange;
        public System.Windows.Forms.NumericUpDown nudDelayAfterLastEvent;
        public System.Windows.Forms.ComboBox cmbNotificationPolicy;
        public System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.Label lblParameter1;
        private System.Windows.Forms.Label lblParameter2;
        private System.Windows.Forms.Label lblParameter3;
        public System.Windows.Forms.TextBox txtParameter2;
        public System.Windows.Forms.TextBox txtParameter3;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox nudBaseSeverity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox cmbBlockOnRule;
        public System.Windows.Forms.ComboBox cmbBlockOffRule;
        public System.Windows.Forms.TextBox txtParameter1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAutoTune;
        public System.Windows.Forms.CheckBox cbAutoTune;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtInfo;
        public System.Windows.Forms.DataGridView dgDetectorsHistory;
        private System.Windows.Forms.GroupBox grpHistory;
        private System.Windows.Forms.ListBox lstHistory;
        private System.Windows.Forms.DataGridView dgHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmVarName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        public System.Windows.Forms.TextBox txtParameter4;
        private System.Windows.Forms.Label lblParameter4;
        public System.Windows.Forms.TextBox txtParameter5;
        private System.Windows.Forms.Label lblParameter5;
        public System.Windows.Forms.TextBox txtParameter6;
        private System.Windows.Forms.Label lblParameter6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblEventsDateRange;
        private System.Windows.Forms.Label lblLastCalculation;
        private System.Windows.Forms.Button btnLearnDetectorsPerformence;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTP;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFP;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnFN;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnNC;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOther;
    }
}
