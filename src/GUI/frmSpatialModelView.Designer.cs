namespace DetectorThinClient.GUI
{
    partial class frmSpatialModelView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpatialModelView));
            this.tbSPAControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgSpatialModelPairs = new System.Windows.Forms.DataGridView();
            this.clmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmObjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmVar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEventTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastLinkRun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPredictionTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DelayTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAlarmAge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModelsGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgSpatialModelTriplets = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTripletDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastCPU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.UnCheckbtn = new System.Windows.Forms.Button();
            this.MarkAllbtn = new System.Windows.Forms.Button();
            this.PairsSelection = new System.Windows.Forms.DataGridView();
            this.ObjectId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flpSPAObjects = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dgSPACurrentAlarms = new System.Windows.Forms.DataGridView();
            this.clmObjectNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmObjectDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAlarmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAlarmStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTriggerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastUpdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAlgoNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.SpaReportDisplay = new System.Windows.Forms.WebBrowser();
            this.ReportsCombo = new System.Windows.Forms.ComboBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.TargetOBJ_ID = new System.Windows.Forms.NumericUpDown();
            this.cbFilterObj = new System.Windows.Forms.CheckBox();
            this.cbFilterTripletsAlarms = new System.Windows.Forms.CheckBox();
            this.cbFilterNoData = new System.Windows.Forms.CheckBox();
            this.cbFilterPoorPrediction = new System.Windows.Forms.CheckBox();
            this.cbFilterPoorLimits = new System.Windows.Forms.CheckBox();
            this.cbFilterLimitsViolaton = new System.Windows.Forms.CheckBox();
            this.cbToDate = new System.Windows.Forms.CheckBox();
            this.cbFromDate = new System.Windows.Forms.CheckBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.rbHistoricAlarms = new System.Windows.Forms.RadioButton();
            this.rbCurrentAlarms = new System.Windows.Forms.RadioButton();
            this.btnUpdateAlarms = new System.Windows.Forms.Button();
            this.btnExportModelsStatistics = new System.Windows.Forms.Button();
            this.btnCreateNewSPA = new System.Windows.Forms.Button();
            this.cbUpdateScreen1Minute = new System.Windows.Forms.CheckBox();
            this.btnModelsConfig = new System.Windows.Forms.Button();
            this.cmbTargetStation = new System.Windows.Forms.ComboBox();
            this.cbFilterByTarget = new System.Windows.Forms.CheckBox();
            this.cmbSourceStation = new System.Windows.Forms.ComboBox();
            this.cbFilterBySource = new System.Windows.Forms.CheckBox();
            this.btnSPACharts = new System.Windows.Forms.Button();
            this.cmbMeasurement = new System.Windows.Forms.ComboBox();
            this.cbFilterByMeasurment = new System.Windows.Forms.CheckBox();
            this.cmbCluster = new System.Windows.Forms.ComboBox();
            this.cbFilterByCluster = new System.Windows.Forms.CheckBox();
            this.btnRefreshSpatialModelData = new System.Windows.Forms.Button();
            this.cbSMShowOnlyEunModels = new System.Windows.Forms.CheckBox();
            this.btnShowSM = new System.Windows.Forms.Button();
            this.btnSetSM_PAUSE = new System.Windows.Forms.Button();
            this.btnSetSM_RUN = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SPA_Status_Bar = new System.Windows.Forms.StatusStrip();
            this.SPA_StatusBard = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.PA_Total_Objects = new System.Windows.Forms.ToolStripStatusLabel();
            this.SPS_Predict = new System.Windows.Forms.ToolStripStatusLabel();
            this.SPA_Learn = new System.Windows.Forms.ToolStripStatusLabel();
            this.SPA_Server_State = new System.Windows.Forms.ToolStripStatusLabel();
            this.SPA_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.SPA_Last_Screen_Update = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSimAlert = new System.Windows.Forms.Button();
            this.btnRegimsManager = new System.Windows.Forms.Button();
            this.cmbStationC = new System.Windows.Forms.ComboBox();
            this.cbFilterStationC = new System.Windows.Forms.CheckBox();
            this.TimeRefesh = new System.Windows.Forms.Timer(this.components);
            this.btnSPAServerControl = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tbSPAControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpatialModelPairs)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpatialModelTriplets)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PairsSelection)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSPACurrentAlarms)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TargetOBJ_ID)).BeginInit();
            this.SPA_Status_Bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSPAControl
            // 
            this.tbSPAControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSPAControl.Controls.Add(this.tabPage1);
            this.tbSPAControl.Controls.Add(this.tabPage2);
            this.tbSPAControl.Controls.Add(this.tabPage3);
            this.tbSPAControl.Controls.Add(this.tabPage4);
            this.tbSPAControl.Location = new System.Drawing.Point(12, 12);
            this.tbSPAControl.Name = "tbSPAControl";
            this.tbSPAControl.SelectedIndex = 0;
            this.tbSPAControl.Size = new System.Drawing.Size(1557, 601);
            this.tbSPAControl.TabIndex = 0;
            this.tbSPAControl.SelectedIndexChanged += new System.EventHandler(this.tbSPAControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgSpatialModelPairs);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1549, 575);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Pairs";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgSpatialModelPairs
            // 
            this.dgSpatialModelPairs.AllowUserToDeleteRows = false;
            this.dgSpatialModelPairs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSpatialModelPairs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmId,
            this.dataGridViewTextBoxColumn1,
            this.clmObjectType,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.clmVar,
            this.clmEventTime,
            this.clmLow,
            this.clmHigh,
            this.clmLastLinkRun,
            this.clmCurrent,
            this.clmPredictionTimeStamp,
            this.clmRemarks,
            this.DelayTime,
            this.clmAlarmAge,
            this.ModelsGroup});
            this.dgSpatialModelPairs.Location = new System.Drawing.Point(3, 6);
            this.dgSpatialModelPairs.Name = "dgSpatialModelPairs";
            this.dgSpatialModelPairs.RowHeadersVisible = false;
            this.dgSpatialModelPairs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSpatialModelPairs.Size = new System.Drawing.Size(1681, 566);
            this.dgSpatialModelPairs.TabIndex = 196;
            this.dgSpatialModelPairs.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSpatialModelPairs_CellContentClick);
            this.dgSpatialModelPairs.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgSpatialModelPairs_CellMouseClick);
            this.dgSpatialModelPairs.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgSpatialModelPairs_RowsAdded);
            // 
            // clmId
            // 
            this.clmId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmId.Frozen = true;
            this.clmId.HeaderText = "Id";
            this.clmId.Name = "clmId";
            this.clmId.ReadOnly = true;
            this.clmId.ToolTipText = "Internal number of the link";
            this.clmId.Width = 41;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Cluster";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.ToolTipText = "Cluster name of the link";
            this.dataGridViewTextBoxColumn1.Width = 64;
            // 
            // clmObjectType
            // 
            this.clmObjectType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmObjectType.Frozen = true;
            this.clmObjectType.HeaderText = "Type";
            this.clmObjectType.Name = "clmObjectType";
            this.clmObjectType.ReadOnly = true;
            this.clmObjectType.ToolTipText = "Type of link";
            this.clmObjectType.Width = 56;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "Status";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.ToolTipText = "Status of the link.";
            this.dataGridViewTextBoxColumn2.Width = 62;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "Station A";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn3.ToolTipText = "Station A";
            this.dataGridViewTextBoxColumn3.Width = 69;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn4.Frozen = true;
            this.dataGridViewTextBoxColumn4.HeaderText = "Station B";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn4.ToolTipText = "Station B";
            this.dataGridViewTextBoxColumn4.Width = 69;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn6.Frozen = true;
            this.dataGridViewTextBoxColumn6.HeaderText = "Units";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn6.ToolTipText = "Estimate lag time between source and target";
            this.dataGridViewTextBoxColumn6.Width = 56;
            // 
            // clmVar
            // 
            this.clmVar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmVar.Frozen = true;
            this.clmVar.HeaderText = "Measurment";
            this.clmVar.Name = "clmVar";
            this.clmVar.ReadOnly = true;
            this.clmVar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmVar.ToolTipText = "Measurment used for the link";
            this.clmVar.Width = 90;
            // 
            // clmEventTime
            // 
            this.clmEventTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmEventTime.Frozen = true;
            this.clmEventTime.HeaderText = "Last Record";
            this.clmEventTime.Name = "clmEventTime";
            this.clmEventTime.ReadOnly = true;
            this.clmEventTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmEventTime.ToolTipText = "Last Processed Time Stamp";
            this.clmEventTime.Width = 83;
            // 
            // clmLow
            // 
            this.clmLow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLow.Frozen = true;
            this.clmLow.HeaderText = "Prediction Low Limit";
            this.clmLow.Name = "clmLow";
            this.clmLow.ReadOnly = true;
            this.clmLow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmLow.Width = 96;
            // 
            // clmHigh
            // 
            this.clmHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmHigh.Frozen = true;
            this.clmHigh.HeaderText = "Prediction High Limit";
            this.clmHigh.Name = "clmHigh";
            this.clmHigh.ReadOnly = true;
            this.clmHigh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmHigh.Width = 98;
            // 
            // clmLastLinkRun
            // 
            this.clmLastLinkRun.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLastLinkRun.Frozen = true;
            this.clmLastLinkRun.HeaderText = "Last Prediction";
            this.clmLastLinkRun.Name = "clmLastLinkRun";
            this.clmLastLinkRun.ReadOnly = true;
            this.clmLastLinkRun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmLastLinkRun.Width = 94;
            // 
            // clmCurrent
            // 
            this.clmCurrent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmCurrent.Frozen = true;
            this.clmCurrent.HeaderText = "Last Actual Value ";
            this.clmCurrent.Name = "clmCurrent";
            this.clmCurrent.ReadOnly = true;
            this.clmCurrent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmCurrent.Width = 108;
            // 
            // clmPredictionTimeStamp
            // 
            this.clmPredictionTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPredictionTimeStamp.Frozen = true;
            this.clmPredictionTimeStamp.HeaderText = "Last CPU TimeStamp";
            this.clmPredictionTimeStamp.Name = "clmPredictionTimeStamp";
            this.clmPredictionTimeStamp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmPredictionTimeStamp.ToolTipText = "Last time CPU processed this object";
            this.clmPredictionTimeStamp.Width = 122;
            // 
            // clmRemarks
            // 
            this.clmRemarks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmRemarks.Frozen = true;
            this.clmRemarks.HeaderText = "Remarks";
            this.clmRemarks.Name = "clmRemarks";
            this.clmRemarks.ReadOnly = true;
            this.clmRemarks.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmRemarks.ToolTipText = "L-Learn faild   F-Forced limits";
            this.clmRemarks.Width = 74;
            // 
            // DelayTime
            // 
            this.DelayTime.Frozen = true;
            this.DelayTime.HeaderText = "Delay Time";
            this.DelayTime.Name = "DelayTime";
            this.DelayTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // clmAlarmAge
            // 
            this.clmAlarmAge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAlarmAge.Frozen = true;
            this.clmAlarmAge.HeaderText = "Alarm (if exists)";
            this.clmAlarmAge.Name = "clmAlarmAge";
            this.clmAlarmAge.ReadOnly = true;
            this.clmAlarmAge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.clmAlarmAge.Width = 93;
            // 
            // ModelsGroup
            // 
            this.ModelsGroup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ModelsGroup.Frozen = true;
            this.ModelsGroup.HeaderText = "Reg";
            this.ModelsGroup.MinimumWidth = 3;
            this.ModelsGroup.Name = "ModelsGroup";
            this.ModelsGroup.ReadOnly = true;
            this.ModelsGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ModelsGroup.ToolTipText = "Under which flow daily regim this link operats";
            this.ModelsGroup.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgSpatialModelTriplets);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1549, 575);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Triplets";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgSpatialModelTriplets
            // 
            this.dgSpatialModelTriplets.AllowUserToDeleteRows = false;
            this.dgSpatialModelTriplets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSpatialModelTriplets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSpatialModelTriplets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.clmTripletDescription,
            this.dataGridViewTextBoxColumn23,
            this.clmLastCPU,
            this.dataGridViewTextBoxColumn10});
            this.dgSpatialModelTriplets.Location = new System.Drawing.Point(3, 6);
            this.dgSpatialModelTriplets.Name = "dgSpatialModelTriplets";
            this.dgSpatialModelTriplets.RowHeadersVisible = false;
            this.dgSpatialModelTriplets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSpatialModelTriplets.Size = new System.Drawing.Size(1527, 564);
            this.dgSpatialModelTriplets.TabIndex = 197;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn5.Frozen = true;
            this.dataGridViewTextBoxColumn5.HeaderText = "Id";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.ToolTipText = "Internal number of the link";
            this.dataGridViewTextBoxColumn5.Width = 41;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn7.Frozen = true;
            this.dataGridViewTextBoxColumn7.HeaderText = "Cluster";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.ToolTipText = "Cluster name of the link";
            this.dataGridViewTextBoxColumn7.Width = 64;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn8.Frozen = true;
            this.dataGridViewTextBoxColumn8.HeaderText = "Type";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.ToolTipText = "Type of link";
            this.dataGridViewTextBoxColumn8.Width = 56;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn9.Frozen = true;
            this.dataGridViewTextBoxColumn9.HeaderText = "Status";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.ToolTipText = "Status of the link.";
            this.dataGridViewTextBoxColumn9.Width = 62;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn11.Frozen = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "Station A";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.ToolTipText = "Station A";
            this.dataGridViewTextBoxColumn11.Width = 69;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn12.Frozen = true;
            this.dataGridViewTextBoxColumn12.HeaderText = "Station B";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.ToolTipText = "Station B";
            this.dataGridViewTextBoxColumn12.Width = 69;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn13.Frozen = true;
            this.dataGridViewTextBoxColumn13.HeaderText = "Station C";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.ToolTipText = "Station C";
            this.dataGridViewTextBoxColumn13.Width = 69;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn14.Frozen = true;
            this.dataGridViewTextBoxColumn14.HeaderText = "Model Time";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.ToolTipText = "Time stamp of target station";
            this.dataGridViewTextBoxColumn14.Width = 80;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn15.Frozen = true;
            this.dataGridViewTextBoxColumn15.HeaderText = "Critical T";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.ToolTipText = "Critical value for T";
            this.dataGridViewTextBoxColumn15.Width = 68;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn16.Frozen = true;
            this.dataGridViewTextBoxColumn16.HeaderText = "Last T";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.ToolTipText = "Last value of T";
            this.dataGridViewTextBoxColumn16.Width = 58;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn17.Frozen = true;
            this.dataGridViewTextBoxColumn17.HeaderText = "Average T";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.ToolTipText = "Average of last 5 values of T";
            this.dataGridViewTextBoxColumn17.Width = 76;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn21.Frozen = true;
            this.dataGridViewTextBoxColumn21.HeaderText = "Alarm (if exists)";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.Width = 93;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn22.Frozen = true;
            this.dataGridViewTextBoxColumn22.HeaderText = "Last Prediction TimeStamp";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.Width = 144;
            // 
            // clmTripletDescription
            // 
            this.clmTripletDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmTripletDescription.Frozen = true;
            this.clmTripletDescription.HeaderText = "Triplet Description";
            this.clmTripletDescription.Name = "clmTripletDescription";
            this.clmTripletDescription.ReadOnly = true;
            this.clmTripletDescription.Width = 288;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn23.Frozen = true;
            this.dataGridViewTextBoxColumn23.HeaderText = "ModelTag";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.Visible = false;
            // 
            // clmLastCPU
            // 
            this.clmLastCPU.Frozen = true;
            this.clmLastCPU.HeaderText = "Last CPU";
            this.clmLastCPU.Name = "clmLastCPU";
            this.clmLastCPU.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn10.Frozen = true;
            this.dataGridViewTextBoxColumn10.HeaderText = "Reg";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 3;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.ToolTipText = "Under which flow daily regim this link operats";
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.UnCheckbtn);
            this.tabPage3.Controls.Add(this.MarkAllbtn);
            this.tabPage3.Controls.Add(this.PairsSelection);
            this.tabPage3.Controls.Add(this.flpSPAObjects);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1549, 575);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Panel";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // UnCheckbtn
            // 
            this.UnCheckbtn.Image = ((System.Drawing.Image)(resources.GetObject("UnCheckbtn.Image")));
            this.UnCheckbtn.Location = new System.Drawing.Point(50, 526);
            this.UnCheckbtn.Name = "UnCheckbtn";
            this.UnCheckbtn.Size = new System.Drawing.Size(45, 44);
            this.UnCheckbtn.TabIndex = 4;
            this.UnCheckbtn.UseVisualStyleBackColor = true;
            this.UnCheckbtn.Click += new System.EventHandler(this.UnCheckbtn_Click);
            // 
            // MarkAllbtn
            // 
            this.MarkAllbtn.Image = ((System.Drawing.Image)(resources.GetObject("MarkAllbtn.Image")));
            this.MarkAllbtn.Location = new System.Drawing.Point(4, 526);
            this.MarkAllbtn.Name = "MarkAllbtn";
            this.MarkAllbtn.Size = new System.Drawing.Size(44, 44);
            this.MarkAllbtn.TabIndex = 3;
            this.MarkAllbtn.UseVisualStyleBackColor = true;
            this.MarkAllbtn.Click += new System.EventHandler(this.MarkAllbtn_Click);
            // 
            // PairsSelection
            // 
            this.PairsSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PairsSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ObjectId,
            this.Description});
            this.PairsSelection.Location = new System.Drawing.Point(3, 3);
            this.PairsSelection.Name = "PairsSelection";
            this.PairsSelection.RowHeadersVisible = false;
            this.PairsSelection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PairsSelection.Size = new System.Drawing.Size(360, 517);
            this.PairsSelection.TabIndex = 2;
            this.PairsSelection.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.PairsSelection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // ObjectId
            // 
            this.ObjectId.HeaderText = "ObjectId";
            this.ObjectId.Name = "ObjectId";
            this.ObjectId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // flpSPAObjects
            // 
            this.flpSPAObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpSPAObjects.AutoScroll = true;
            this.flpSPAObjects.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpSPAObjects.Location = new System.Drawing.Point(369, 3);
            this.flpSPAObjects.Name = "flpSPAObjects";
            this.flpSPAObjects.Padding = new System.Windows.Forms.Padding(10);
            this.flpSPAObjects.Size = new System.Drawing.Size(1161, 567);
            this.flpSPAObjects.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabControl1);
            this.tabPage4.Controls.Add(this.ReportsCombo);
            this.tabPage4.Controls.Add(this.radioButton1);
            this.tabPage4.Controls.Add(this.TargetOBJ_ID);
            this.tabPage4.Controls.Add(this.cbFilterObj);
            this.tabPage4.Controls.Add(this.cbFilterTripletsAlarms);
            this.tabPage4.Controls.Add(this.cbFilterNoData);
            this.tabPage4.Controls.Add(this.cbFilterPoorPrediction);
            this.tabPage4.Controls.Add(this.cbFilterPoorLimits);
            this.tabPage4.Controls.Add(this.cbFilterLimitsViolaton);
            this.tabPage4.Controls.Add(this.cbToDate);
            this.tabPage4.Controls.Add(this.cbFromDate);
            this.tabPage4.Controls.Add(this.dtEndDate);
            this.tabPage4.Controls.Add(this.dtStartDate);
            this.tabPage4.Controls.Add(this.rbHistoricAlarms);
            this.tabPage4.Controls.Add(this.rbCurrentAlarms);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1549, 575);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Alarms & Reports";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Location = new System.Drawing.Point(3, 105);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1527, 474);
            this.tabControl1.TabIndex = 212;
            this.tabControl1.Tag = "Current & Historical";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dgSPACurrentAlarms);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1519, 448);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "Current & Historical";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dgSPACurrentAlarms
            // 
            this.dgSPACurrentAlarms.AllowUserToAddRows = false;
            this.dgSPACurrentAlarms.AllowUserToDeleteRows = false;
            this.dgSPACurrentAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSPACurrentAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSPACurrentAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmObjectNumber,
            this.clmObjectDescription,
            this.clmAlarmDescription,
            this.clmAlarmStart,
            this.clmTriggerTime,
            this.clmEndTime,
            this.clmAge,
            this.clmLastUpdate,
            this.clmAlgoNote});
            this.dgSPACurrentAlarms.Location = new System.Drawing.Point(0, 0);
            this.dgSPACurrentAlarms.Name = "dgSPACurrentAlarms";
            this.dgSPACurrentAlarms.ReadOnly = true;
            this.dgSPACurrentAlarms.RowHeadersVisible = false;
            this.dgSPACurrentAlarms.Size = new System.Drawing.Size(1519, 520);
            this.dgSPACurrentAlarms.TabIndex = 0;
            // 
            // clmObjectNumber
            // 
            this.clmObjectNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmObjectNumber.Frozen = true;
            this.clmObjectNumber.HeaderText = "ObjNo";
            this.clmObjectNumber.Name = "clmObjectNumber";
            this.clmObjectNumber.ReadOnly = true;
            this.clmObjectNumber.Width = 62;
            // 
            // clmObjectDescription
            // 
            this.clmObjectDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmObjectDescription.Frozen = true;
            this.clmObjectDescription.HeaderText = "Object_Description";
            this.clmObjectDescription.Name = "clmObjectDescription";
            this.clmObjectDescription.ReadOnly = true;
            this.clmObjectDescription.Width = 122;
            // 
            // clmAlarmDescription
            // 
            this.clmAlarmDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmAlarmDescription.HeaderText = "Alarm_Description";
            this.clmAlarmDescription.Name = "clmAlarmDescription";
            this.clmAlarmDescription.ReadOnly = true;
            // 
            // clmAlarmStart
            // 
            this.clmAlarmStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAlarmStart.HeaderText = "Start Time";
            this.clmAlarmStart.Name = "clmAlarmStart";
            this.clmAlarmStart.ReadOnly = true;
            this.clmAlarmStart.Width = 80;
            // 
            // clmTriggerTime
            // 
            this.clmTriggerTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTriggerTime.HeaderText = "Trigger Time";
            this.clmTriggerTime.Name = "clmTriggerTime";
            this.clmTriggerTime.ReadOnly = true;
            this.clmTriggerTime.Width = 91;
            // 
            // clmEndTime
            // 
            this.clmEndTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmEndTime.HeaderText = "End Time";
            this.clmEndTime.Name = "clmEndTime";
            this.clmEndTime.ReadOnly = true;
            this.clmEndTime.Width = 77;
            // 
            // clmAge
            // 
            this.clmAge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAge.HeaderText = "Age";
            this.clmAge.Name = "clmAge";
            this.clmAge.ReadOnly = true;
            this.clmAge.Width = 51;
            // 
            // clmLastUpdate
            // 
            this.clmLastUpdate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLastUpdate.HeaderText = "Last Update";
            this.clmLastUpdate.Name = "clmLastUpdate";
            this.clmLastUpdate.ReadOnly = true;
            this.clmLastUpdate.Width = 90;
            // 
            // clmAlgoNote
            // 
            this.clmAlgoNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAlgoNote.HeaderText = "Note";
            this.clmAlgoNote.Name = "clmAlgoNote";
            this.clmAlgoNote.ReadOnly = true;
            this.clmAlgoNote.Width = 55;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.SpaReportDisplay);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1519, 448);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "Aggregate";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // SpaReportDisplay
            // 
            this.SpaReportDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SpaReportDisplay.Location = new System.Drawing.Point(0, 0);
            this.SpaReportDisplay.MinimumSize = new System.Drawing.Size(20, 20);
            this.SpaReportDisplay.Name = "SpaReportDisplay";
            this.SpaReportDisplay.Size = new System.Drawing.Size(1516, 452);
            this.SpaReportDisplay.TabIndex = 213;
            // 
            // ReportsCombo
            // 
            this.ReportsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ReportsCombo.Items.AddRange(new object[] {
            "1   - Objects configuration parameters",
            "2   - Learning and process delay",
            "3   - Total events counting",
            "4   - Events by sites",
            "5   - Events by clusters",
            "6   - Events by sensors",
            "7   - Events by site types",
            "8   - Pairs vs Triplets alarms",
            "9   - Non-Triggered alarms time distribution",
            "10 - Objects advanced parameters",
            "11 - Events Details ",
            "12 - Detailed alarms count by days",
            "13 - Avg and Std of Actual and Predicted values",
            "14 - Sum of Events Per Object"});
            this.ReportsCombo.Location = new System.Drawing.Point(265, 65);
            this.ReportsCombo.Name = "ReportsCombo";
            this.ReportsCombo.Size = new System.Drawing.Size(437, 21);
            this.ReportsCombo.TabIndex = 139;
            this.ReportsCombo.SelectedIndexChanged += new System.EventHandler(this.ReportsCombo_SelectedIndexChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(14, 62);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(143, 17);
            this.radioButton1.TabIndex = 138;
            this.radioButton1.Text = "Aggregate Alarm Reports";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // TargetOBJ_ID
            // 
            this.TargetOBJ_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TargetOBJ_ID.Location = new System.Drawing.Point(1370, 13);
            this.TargetOBJ_ID.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.TargetOBJ_ID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TargetOBJ_ID.Name = "TargetOBJ_ID";
            this.TargetOBJ_ID.Size = new System.Drawing.Size(79, 20);
            this.TargetOBJ_ID.TabIndex = 137;
            this.TargetOBJ_ID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TargetOBJ_ID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbFilterObj
            // 
            this.cbFilterObj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterObj.AutoSize = true;
            this.cbFilterObj.Location = new System.Drawing.Point(1293, 13);
            this.cbFilterObj.Name = "cbFilterObj";
            this.cbFilterObj.Size = new System.Drawing.Size(71, 17);
            this.cbFilterObj.TabIndex = 136;
            this.cbFilterObj.Text = "Filter OBJ";
            this.cbFilterObj.UseVisualStyleBackColor = true;
            // 
            // cbFilterTripletsAlarms
            // 
            this.cbFilterTripletsAlarms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterTripletsAlarms.Location = new System.Drawing.Point(1020, 34);
            this.cbFilterTripletsAlarms.Name = "cbFilterTripletsAlarms";
            this.cbFilterTripletsAlarms.Size = new System.Drawing.Size(139, 17);
            this.cbFilterTripletsAlarms.TabIndex = 132;
            this.cbFilterTripletsAlarms.Text = "Filter Triplets Alarms";
            this.cbFilterTripletsAlarms.UseVisualStyleBackColor = true;
            // 
            // cbFilterNoData
            // 
            this.cbFilterNoData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterNoData.Location = new System.Drawing.Point(897, 34);
            this.cbFilterNoData.Name = "cbFilterNoData";
            this.cbFilterNoData.Size = new System.Drawing.Size(115, 17);
            this.cbFilterNoData.TabIndex = 131;
            this.cbFilterNoData.Text = "Filter NO data";
            this.cbFilterNoData.UseVisualStyleBackColor = true;
            // 
            // cbFilterPoorPrediction
            // 
            this.cbFilterPoorPrediction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterPoorPrediction.Location = new System.Drawing.Point(1141, 13);
            this.cbFilterPoorPrediction.Name = "cbFilterPoorPrediction";
            this.cbFilterPoorPrediction.Size = new System.Drawing.Size(156, 17);
            this.cbFilterPoorPrediction.TabIndex = 130;
            this.cbFilterPoorPrediction.Text = "Filter poor prediction";
            this.cbFilterPoorPrediction.UseVisualStyleBackColor = true;
            // 
            // cbFilterPoorLimits
            // 
            this.cbFilterPoorLimits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterPoorLimits.Location = new System.Drawing.Point(1020, 11);
            this.cbFilterPoorLimits.Name = "cbFilterPoorLimits";
            this.cbFilterPoorLimits.Size = new System.Drawing.Size(115, 17);
            this.cbFilterPoorLimits.TabIndex = 129;
            this.cbFilterPoorLimits.Text = "Filter Poor Limits";
            this.cbFilterPoorLimits.UseVisualStyleBackColor = true;
            // 
            // cbFilterLimitsViolaton
            // 
            this.cbFilterLimitsViolaton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilterLimitsViolaton.Location = new System.Drawing.Point(897, 8);
            this.cbFilterLimitsViolaton.Name = "cbFilterLimitsViolaton";
            this.cbFilterLimitsViolaton.Size = new System.Drawing.Size(142, 20);
            this.cbFilterLimitsViolaton.TabIndex = 128;
            this.cbFilterLimitsViolaton.Text = "Filter limits violation";
            this.cbFilterLimitsViolaton.UseVisualStyleBackColor = true;
            // 
            // cbToDate
            // 
            this.cbToDate.AutoSize = true;
            this.cbToDate.Enabled = false;
            this.cbToDate.Location = new System.Drawing.Point(265, 39);
            this.cbToDate.Name = "cbToDate";
            this.cbToDate.Size = new System.Drawing.Size(65, 17);
            this.cbToDate.TabIndex = 127;
            this.cbToDate.Text = "To Date";
            this.cbToDate.UseVisualStyleBackColor = true;
            // 
            // cbFromDate
            // 
            this.cbFromDate.AutoSize = true;
            this.cbFromDate.Enabled = false;
            this.cbFromDate.Location = new System.Drawing.Point(265, 17);
            this.cbFromDate.Name = "cbFromDate";
            this.cbFromDate.Size = new System.Drawing.Size(75, 17);
            this.cbFromDate.TabIndex = 126;
            this.cbFromDate.Text = "From Date";
            this.cbFromDate.UseVisualStyleBackColor = true;
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(373, 39);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.ShowUpDown = true;
            this.dtEndDate.Size = new System.Drawing.Size(143, 20);
            this.dtEndDate.TabIndex = 125;
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtStartDate.Enabled = false;
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(373, 14);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.ShowUpDown = true;
            this.dtStartDate.Size = new System.Drawing.Size(143, 20);
            this.dtStartDate.TabIndex = 124;
            // 
            // rbHistoricAlarms
            // 
            this.rbHistoricAlarms.AutoSize = true;
            this.rbHistoricAlarms.Location = new System.Drawing.Point(14, 39);
            this.rbHistoricAlarms.Name = "rbHistoricAlarms";
            this.rbHistoricAlarms.Size = new System.Drawing.Size(94, 17);
            this.rbHistoricAlarms.TabIndex = 2;
            this.rbHistoricAlarms.Text = "Historic Alarms";
            this.rbHistoricAlarms.UseVisualStyleBackColor = true;
            this.rbHistoricAlarms.CheckedChanged += new System.EventHandler(this.rbHistoricAlarms_CheckedChanged);
            // 
            // rbCurrentAlarms
            // 
            this.rbCurrentAlarms.AutoSize = true;
            this.rbCurrentAlarms.Checked = true;
            this.rbCurrentAlarms.Location = new System.Drawing.Point(15, 16);
            this.rbCurrentAlarms.Name = "rbCurrentAlarms";
            this.rbCurrentAlarms.Size = new System.Drawing.Size(93, 17);
            this.rbCurrentAlarms.TabIndex = 1;
            this.rbCurrentAlarms.TabStop = true;
            this.rbCurrentAlarms.Text = "Current Alarms";
            this.rbCurrentAlarms.UseVisualStyleBackColor = true;
            this.rbCurrentAlarms.CheckedChanged += new System.EventHandler(this.rbCurrentAlarms_CheckedChanged);
            // 
            // btnUpdateAlarms
            // 
            this.btnUpdateAlarms.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateAlarms.Image")));
            this.btnUpdateAlarms.Location = new System.Drawing.Point(534, 676);
            this.btnUpdateAlarms.Name = "btnUpdateAlarms";
            this.btnUpdateAlarms.Size = new System.Drawing.Size(45, 45);
            this.btnUpdateAlarms.TabIndex = 133;
            this.btnUpdateAlarms.UseVisualStyleBackColor = true;
            this.btnUpdateAlarms.Visible = false;
            this.btnUpdateAlarms.Click += new System.EventHandler(this.btnUpdateAlarms_Click);
            // 
            // btnExportModelsStatistics
            // 
            this.btnExportModelsStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportModelsStatistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportModelsStatistics.Image = ((System.Drawing.Image)(resources.GetObject("btnExportModelsStatistics.Image")));
            this.btnExportModelsStatistics.Location = new System.Drawing.Point(585, 677);
            this.btnExportModelsStatistics.Name = "btnExportModelsStatistics";
            this.btnExportModelsStatistics.Size = new System.Drawing.Size(45, 45);
            this.btnExportModelsStatistics.TabIndex = 211;
            this.btnExportModelsStatistics.UseVisualStyleBackColor = true;
            this.btnExportModelsStatistics.Visible = false;
            this.btnExportModelsStatistics.Click += new System.EventHandler(this.btnExportModelsStatistics_Click);
            // 
            // btnCreateNewSPA
            // 
            this.btnCreateNewSPA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateNewSPA.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateNewSPA.Image")));
            this.btnCreateNewSPA.Location = new System.Drawing.Point(302, 676);
            this.btnCreateNewSPA.Name = "btnCreateNewSPA";
            this.btnCreateNewSPA.Size = new System.Drawing.Size(52, 45);
            this.btnCreateNewSPA.TabIndex = 214;
            this.btnCreateNewSPA.UseVisualStyleBackColor = true;
            this.btnCreateNewSPA.Visible = false;
            this.btnCreateNewSPA.Click += new System.EventHandler(this.btnCreateNewSPA_Click);
            // 
            // cbUpdateScreen1Minute
            // 
            this.cbUpdateScreen1Minute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUpdateScreen1Minute.Checked = true;
            this.cbUpdateScreen1Minute.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdateScreen1Minute.Location = new System.Drawing.Point(1361, 619);
            this.cbUpdateScreen1Minute.Name = "cbUpdateScreen1Minute";
            this.cbUpdateScreen1Minute.Size = new System.Drawing.Size(208, 24);
            this.cbUpdateScreen1Minute.TabIndex = 213;
            this.cbUpdateScreen1Minute.Text = "Update screen every 5 minutes";
            this.cbUpdateScreen1Minute.UseVisualStyleBackColor = true;
            // 
            // btnModelsConfig
            // 
            this.btnModelsConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnModelsConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnModelsConfig.Image")));
            this.btnModelsConfig.Location = new System.Drawing.Point(186, 674);
            this.btnModelsConfig.Name = "btnModelsConfig";
            this.btnModelsConfig.Size = new System.Drawing.Size(46, 45);
            this.btnModelsConfig.TabIndex = 212;
            this.btnModelsConfig.UseVisualStyleBackColor = true;
            this.btnModelsConfig.Click += new System.EventHandler(this.btnModelsConfig_Click);
            // 
            // cmbTargetStation
            // 
            this.cmbTargetStation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbTargetStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetStation.FormattingEnabled = true;
            this.cmbTargetStation.Location = new System.Drawing.Point(677, 642);
            this.cmbTargetStation.Name = "cmbTargetStation";
            this.cmbTargetStation.Size = new System.Drawing.Size(158, 21);
            this.cmbTargetStation.Sorted = true;
            this.cmbTargetStation.TabIndex = 210;
            // 
            // cbFilterByTarget
            // 
            this.cbFilterByTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFilterByTarget.AutoSize = true;
            this.cbFilterByTarget.Location = new System.Drawing.Point(677, 619);
            this.cbFilterByTarget.Name = "cbFilterByTarget";
            this.cbFilterByTarget.Size = new System.Drawing.Size(109, 17);
            this.cbFilterByTarget.TabIndex = 209;
            this.cbFilterByTarget.Text = "Filter By Station B";
            this.cbFilterByTarget.UseVisualStyleBackColor = true;
            this.cbFilterByTarget.CheckedChanged += new System.EventHandler(this.cbFilterByTarget_CheckedChanged);
            // 
            // cmbSourceStation
            // 
            this.cmbSourceStation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbSourceStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceStation.FormattingEnabled = true;
            this.cmbSourceStation.Location = new System.Drawing.Point(470, 642);
            this.cmbSourceStation.Name = "cmbSourceStation";
            this.cmbSourceStation.Size = new System.Drawing.Size(158, 21);
            this.cmbSourceStation.Sorted = true;
            this.cmbSourceStation.TabIndex = 208;
            // 
            // cbFilterBySource
            // 
            this.cbFilterBySource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFilterBySource.AutoSize = true;
            this.cbFilterBySource.Location = new System.Drawing.Point(470, 619);
            this.cbFilterBySource.Name = "cbFilterBySource";
            this.cbFilterBySource.Size = new System.Drawing.Size(109, 17);
            this.cbFilterBySource.TabIndex = 207;
            this.cbFilterBySource.Text = "Filter By Station A";
            this.cbFilterBySource.UseVisualStyleBackColor = true;
            this.cbFilterBySource.CheckedChanged += new System.EventHandler(this.cbFilterBySource_CheckedChanged);
            // 
            // btnSPACharts
            // 
            this.btnSPACharts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSPACharts.Image = ((System.Drawing.Image)(resources.GetObject("btnSPACharts.Image")));
            this.btnSPACharts.Location = new System.Drawing.Point(128, 674);
            this.btnSPACharts.Name = "btnSPACharts";
            this.btnSPACharts.Size = new System.Drawing.Size(52, 45);
            this.btnSPACharts.TabIndex = 206;
            this.btnSPACharts.UseVisualStyleBackColor = true;
            this.btnSPACharts.Click += new System.EventHandler(this.btnSPACharts_Click);
            // 
            // cmbMeasurement
            // 
            this.cmbMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurement.FormattingEnabled = true;
            this.cmbMeasurement.Location = new System.Drawing.Point(245, 642);
            this.cmbMeasurement.Name = "cmbMeasurement";
            this.cmbMeasurement.Size = new System.Drawing.Size(158, 21);
            this.cmbMeasurement.Sorted = true;
            this.cmbMeasurement.TabIndex = 205;
            // 
            // cbFilterByMeasurment
            // 
            this.cbFilterByMeasurment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFilterByMeasurment.AutoSize = true;
            this.cbFilterByMeasurment.Location = new System.Drawing.Point(245, 619);
            this.cbFilterByMeasurment.Name = "cbFilterByMeasurment";
            this.cbFilterByMeasurment.Size = new System.Drawing.Size(130, 17);
            this.cbFilterByMeasurment.TabIndex = 204;
            this.cbFilterByMeasurment.Text = "Filter By Measurement";
            this.cbFilterByMeasurment.UseVisualStyleBackColor = true;
            this.cbFilterByMeasurment.CheckedChanged += new System.EventHandler(this.cbFilterByMeasurment_CheckedChanged);
            // 
            // cmbCluster
            // 
            this.cmbCluster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbCluster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCluster.FormattingEnabled = true;
            this.cmbCluster.Location = new System.Drawing.Point(13, 642);
            this.cmbCluster.Name = "cmbCluster";
            this.cmbCluster.Size = new System.Drawing.Size(152, 21);
            this.cmbCluster.Sorted = true;
            this.cmbCluster.TabIndex = 203;
            // 
            // cbFilterByCluster
            // 
            this.cbFilterByCluster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFilterByCluster.AutoSize = true;
            this.cbFilterByCluster.Location = new System.Drawing.Point(13, 619);
            this.cbFilterByCluster.Name = "cbFilterByCluster";
            this.cbFilterByCluster.Size = new System.Drawing.Size(98, 17);
            this.cbFilterByCluster.TabIndex = 202;
            this.cbFilterByCluster.Text = "Filter By Cluster";
            this.cbFilterByCluster.UseVisualStyleBackColor = true;
            this.cbFilterByCluster.CheckedChanged += new System.EventHandler(this.cbFilterByCluster_CheckedChanged);
            // 
            // btnRefreshSpatialModelData
            // 
            this.btnRefreshSpatialModelData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefreshSpatialModelData.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshSpatialModelData.Image")));
            this.btnRefreshSpatialModelData.Location = new System.Drawing.Point(70, 674);
            this.btnRefreshSpatialModelData.Name = "btnRefreshSpatialModelData";
            this.btnRefreshSpatialModelData.Size = new System.Drawing.Size(52, 45);
            this.btnRefreshSpatialModelData.TabIndex = 201;
            this.btnRefreshSpatialModelData.UseVisualStyleBackColor = true;
            this.btnRefreshSpatialModelData.Click += new System.EventHandler(this.btnRefreshSpatialModelData_Click);
            // 
            // cbSMShowOnlyEunModels
            // 
            this.cbSMShowOnlyEunModels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSMShowOnlyEunModels.Checked = true;
            this.cbSMShowOnlyEunModels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSMShowOnlyEunModels.Location = new System.Drawing.Point(1361, 642);
            this.cbSMShowOnlyEunModels.Name = "cbSMShowOnlyEunModels";
            this.cbSMShowOnlyEunModels.Size = new System.Drawing.Size(208, 32);
            this.cbSMShowOnlyEunModels.TabIndex = 200;
            this.cbSMShowOnlyEunModels.Text = "Show only models in RUN status";
            this.cbSMShowOnlyEunModels.UseVisualStyleBackColor = true;
            this.cbSMShowOnlyEunModels.CheckedChanged += new System.EventHandler(this.cbSMShowOnlyEunModels_CheckedChanged);
            // 
            // btnShowSM
            // 
            this.btnShowSM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShowSM.Image = ((System.Drawing.Image)(resources.GetObject("btnShowSM.Image")));
            this.btnShowSM.Location = new System.Drawing.Point(12, 674);
            this.btnShowSM.Name = "btnShowSM";
            this.btnShowSM.Size = new System.Drawing.Size(52, 45);
            this.btnShowSM.TabIndex = 199;
            this.btnShowSM.UseVisualStyleBackColor = true;
            this.btnShowSM.Click += new System.EventHandler(this.btnShowSM_Click);
            // 
            // btnSetSM_PAUSE
            // 
            this.btnSetSM_PAUSE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSM_PAUSE.Image = ((System.Drawing.Image)(resources.GetObject("btnSetSM_PAUSE.Image")));
            this.btnSetSM_PAUSE.Location = new System.Drawing.Point(476, 677);
            this.btnSetSM_PAUSE.Name = "btnSetSM_PAUSE";
            this.btnSetSM_PAUSE.Size = new System.Drawing.Size(52, 45);
            this.btnSetSM_PAUSE.TabIndex = 198;
            this.btnSetSM_PAUSE.UseVisualStyleBackColor = true;
            this.btnSetSM_PAUSE.Visible = false;
            this.btnSetSM_PAUSE.Click += new System.EventHandler(this.btnSetSM_PAUSE_Click);
            // 
            // btnSetSM_RUN
            // 
            this.btnSetSM_RUN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSM_RUN.Image = ((System.Drawing.Image)(resources.GetObject("btnSetSM_RUN.Image")));
            this.btnSetSM_RUN.Location = new System.Drawing.Point(418, 677);
            this.btnSetSM_RUN.Name = "btnSetSM_RUN";
            this.btnSetSM_RUN.Size = new System.Drawing.Size(52, 45);
            this.btnSetSM_RUN.TabIndex = 197;
            this.btnSetSM_RUN.UseVisualStyleBackColor = true;
            this.btnSetSM_RUN.Visible = false;
            this.btnSetSM_RUN.Click += new System.EventHandler(this.btnSetSM_RUN_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 600000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SPA_Status_Bar
            // 
            this.SPA_Status_Bar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.SPA_Status_Bar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SPA_StatusBard,
            this.toolStripStatusLabel1,
            this.PA_Total_Objects,
            this.SPS_Predict,
            this.SPA_Learn,
            this.SPA_Server_State,
            this.SPA_Message,
            this.SPA_Last_Screen_Update});
            this.SPA_Status_Bar.Location = new System.Drawing.Point(0, 735);
            this.SPA_Status_Bar.Name = "SPA_Status_Bar";
            this.SPA_Status_Bar.Size = new System.Drawing.Size(1546, 24);
            this.SPA_Status_Bar.TabIndex = 217;
            this.SPA_Status_Bar.Text = "statusStrip1";
            // 
            // SPA_StatusBard
            // 
            this.SPA_StatusBard.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPA_StatusBard.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.SPA_StatusBard.Name = "SPA_StatusBard";
            this.SPA_StatusBard.Size = new System.Drawing.Size(128, 19);
            this.SPA_StatusBard.Text = "SPA_Status_Total_Pairs";
            this.SPA_StatusBard.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(99, 19);
            this.toolStripStatusLabel1.Text = "SPA_Total_Triplets";
            this.toolStripStatusLabel1.Visible = false;
            // 
            // PA_Total_Objects
            // 
            this.PA_Total_Objects.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.PA_Total_Objects.Name = "PA_Total_Objects";
            this.PA_Total_Objects.Size = new System.Drawing.Size(100, 19);
            this.PA_Total_Objects.Text = "PA_Total_Objects";
            this.PA_Total_Objects.Visible = false;
            // 
            // SPS_Predict
            // 
            this.SPS_Predict.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPS_Predict.Name = "SPS_Predict";
            this.SPS_Predict.Size = new System.Drawing.Size(72, 19);
            this.SPS_Predict.Text = "SPS_Predict";
            this.SPS_Predict.Visible = false;
            // 
            // SPA_Learn
            // 
            this.SPA_Learn.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPA_Learn.Name = "SPA_Learn";
            this.SPA_Learn.Size = new System.Drawing.Size(65, 19);
            this.SPA_Learn.Text = "SPA_Learn";
            this.SPA_Learn.Visible = false;
            // 
            // SPA_Server_State
            // 
            this.SPA_Server_State.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPA_Server_State.Name = "SPA_Server_State";
            this.SPA_Server_State.Size = new System.Drawing.Size(99, 19);
            this.SPA_Server_State.Text = "SPA_Server_State";
            this.SPA_Server_State.Visible = false;
            this.SPA_Server_State.DoubleClick += new System.EventHandler(this.SPA_Server_State_DoubleClick);
            // 
            // SPA_Message
            // 
            this.SPA_Message.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPA_Message.Name = "SPA_Message";
            this.SPA_Message.Size = new System.Drawing.Size(765, 19);
            this.SPA_Message.Spring = true;
            this.SPA_Message.Text = "SPA_Message";
            this.SPA_Message.Visible = false;
            this.SPA_Message.Click += new System.EventHandler(this.SPA_Message_Click);
            // 
            // SPA_Last_Screen_Update
            // 
            this.SPA_Last_Screen_Update.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.SPA_Last_Screen_Update.Name = "SPA_Last_Screen_Update";
            this.SPA_Last_Screen_Update.Size = new System.Drawing.Size(1531, 19);
            this.SPA_Last_Screen_Update.Spring = true;
            this.SPA_Last_Screen_Update.Text = "SPA_Last_Screen_Update";
            // 
            // btnSimAlert
            // 
            this.btnSimAlert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSimAlert.Image = ((System.Drawing.Image)(resources.GetObject("btnSimAlert.Image")));
            this.btnSimAlert.Location = new System.Drawing.Point(1419, 674);
            this.btnSimAlert.Name = "btnSimAlert";
            this.btnSimAlert.Size = new System.Drawing.Size(52, 45);
            this.btnSimAlert.TabIndex = 218;
            this.btnSimAlert.UseVisualStyleBackColor = true;
            this.btnSimAlert.Visible = false;
            this.btnSimAlert.Click += new System.EventHandler(this.btnSimAlert_Click);
            // 
            // btnRegimsManager
            // 
            this.btnRegimsManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRegimsManager.Image = ((System.Drawing.Image)(resources.GetObject("btnRegimsManager.Image")));
            this.btnRegimsManager.Location = new System.Drawing.Point(360, 676);
            this.btnRegimsManager.Name = "btnRegimsManager";
            this.btnRegimsManager.Size = new System.Drawing.Size(52, 45);
            this.btnRegimsManager.TabIndex = 219;
            this.btnRegimsManager.UseVisualStyleBackColor = true;
            this.btnRegimsManager.Visible = false;
            this.btnRegimsManager.Click += new System.EventHandler(this.btnRegimsManager_Click);
            // 
            // cmbStationC
            // 
            this.cmbStationC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbStationC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStationC.FormattingEnabled = true;
            this.cmbStationC.Location = new System.Drawing.Point(879, 642);
            this.cmbStationC.Name = "cmbStationC";
            this.cmbStationC.Size = new System.Drawing.Size(158, 21);
            this.cmbStationC.Sorted = true;
            this.cmbStationC.TabIndex = 221;
            // 
            // cbFilterStationC
            // 
            this.cbFilterStationC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbFilterStationC.AutoSize = true;
            this.cbFilterStationC.Location = new System.Drawing.Point(879, 619);
            this.cbFilterStationC.Name = "cbFilterStationC";
            this.cbFilterStationC.Size = new System.Drawing.Size(109, 17);
            this.cbFilterStationC.TabIndex = 220;
            this.cbFilterStationC.Text = "Filter By Station C";
            this.cbFilterStationC.UseVisualStyleBackColor = true;
            // 
            // TimeRefesh
            // 
            this.TimeRefesh.Enabled = true;
            this.TimeRefesh.Interval = 5000;
            this.TimeRefesh.Tick += new System.EventHandler(this.TimeRefesh_Tick);
            // 
            // btnSPAServerControl
            // 
            this.btnSPAServerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSPAServerControl.Image = ((System.Drawing.Image)(resources.GetObject("btnSPAServerControl.Image")));
            this.btnSPAServerControl.Location = new System.Drawing.Point(1477, 674);
            this.btnSPAServerControl.Name = "btnSPAServerControl";
            this.btnSPAServerControl.Size = new System.Drawing.Size(52, 45);
            this.btnSPAServerControl.TabIndex = 222;
            this.btnSPAServerControl.UseVisualStyleBackColor = true;
            this.btnSPAServerControl.Visible = false;
            this.btnSPAServerControl.Click += new System.EventHandler(this.btnSPAServerControl_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.Location = new System.Drawing.Point(238, 674);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(46, 45);
            this.button1.TabIndex = 223;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmSpatialModelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1546, 759);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSPAServerControl);
            this.Controls.Add(this.cmbStationC);
            this.Controls.Add(this.cbFilterStationC);
            this.Controls.Add(this.btnRegimsManager);
            this.Controls.Add(this.btnUpdateAlarms);
            this.Controls.Add(this.btnSimAlert);
            this.Controls.Add(this.SPA_Status_Bar);
            this.Controls.Add(this.tbSPAControl);
            this.Controls.Add(this.cmbMeasurement);
            this.Controls.Add(this.btnCreateNewSPA);
            this.Controls.Add(this.btnSetSM_RUN);
            this.Controls.Add(this.cbUpdateScreen1Minute);
            this.Controls.Add(this.btnSetSM_PAUSE);
            this.Controls.Add(this.btnExportModelsStatistics);
            this.Controls.Add(this.btnModelsConfig);
            this.Controls.Add(this.btnShowSM);
            this.Controls.Add(this.cbSMShowOnlyEunModels);
            this.Controls.Add(this.cmbTargetStation);
            this.Controls.Add(this.btnRefreshSpatialModelData);
            this.Controls.Add(this.cbFilterByTarget);
            this.Controls.Add(this.cbFilterByCluster);
            this.Controls.Add(this.cmbSourceStation);
            this.Controls.Add(this.cmbCluster);
            this.Controls.Add(this.cbFilterBySource);
            this.Controls.Add(this.cbFilterByMeasurment);
            this.Controls.Add(this.btnSPACharts);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSpatialModelView";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Spatial Model View";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSpatialModelView_FormClosed);
            this.Load += new System.EventHandler(this.frmSpatialModelView_Load);
            this.tbSPAControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpatialModelPairs)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpatialModelTriplets)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PairsSelection)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSPACurrentAlarms)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TargetOBJ_ID)).EndInit();
            this.SPA_Status_Bar.ResumeLayout(false);
            this.SPA_Status_Bar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
