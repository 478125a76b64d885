using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DetectorThinClient.GUI
{
    public partial class frmSpatialModelView : Form
    {
        #region variables declaration

        /// <summary>
        /// Supplies everything outside the form that this code uses: the DB manager for pooled
        /// connections and commands, the log manager, the server name used for the historic-alarm
        /// connection, and the map form that the pair click handlers drive.
        /// </summary>
        private Program owner;

        /// <summary>
        /// Stays false until the first doUpdateScreen call finishes. After that, doUpdateScreen
        /// refreshes the data only while cbUpdateScreen1Minute is checked; the very first call
        /// always skips the data refresh because Load has just done one.
        /// </summary>
        private bool initialScreenUpdate = false;
        /// <summary>
        /// Read by dgSpatialModelPairs_RowsAdded to decide whether a newly added pair row gets a
        /// bold font.
        /// </summary>
        private bool lastAddSelf;
        /// <summary>
        /// Read by dgSpatialModelPairs_RowsAdded to decide whether a newly added pair row gets an
        /// italic font; that check runs after the bold one, so italic wins when both flags are set.
        /// </summary>
        private bool lastAddWait4Forcelearning;

        System.Data.SqlClient.SqlConnection con = null;
        System.Data.SqlClient.SqlCommand com = null;
        /// <summary>
        /// Reader over the historic-alarm query, opened by getHistoricAlarmsdr and read and closed
        /// by updateHistoricAlarms; it lives in a field so the two methods can share it.
        /// </summary>
        System.Data.SqlClient.SqlDataReader drAlarms = null;
        /// <summary>
        /// Filled by buildConnectionStrings just before conAlarm is created from it.
        /// </summary>
        string connectionStr = "";

        ToolTip toolTip1 = new ToolTip();

        /// <summary>
        /// Read by the constructor to choose the text and colour of status-bar item 6.
        /// </summary>
        private bool ModelsListOk;
        /// <summary>
        /// Time of the last completed doUpdateScreen, also written to status-bar item 7;
        /// cbSMShowOnlyEunModels_CheckedChanged sets it back to 1900-01-01 before refreshing.
        /// </summary>
        private DateTime lastSMScreenUpdate;

        /// <summary>
        /// Starts true. While it is false, the filter check boxes skip their refresh, and the
        /// refresh button and displayLinkData show a "loading not finished" message instead of
        /// querying.
        /// </summary>
        private bool ObjectsLoaded = true;
        /// <summary>
        /// Dedicated connection for the historic-alarm query. It is created anew for each query,
        /// then closed, and its pool is cleared once the rows are read.
        /// </summary>
        System.Data.SqlClient.SqlConnection conAlarm;
        System.Data.SqlClient.SqlCommand comAlarm;
        /// <summary>
        /// Ids of the pairs shown as detail panels in flpSPAObjects; each panel is found by the
        /// control name "SPALink_" + id. Panels can be disposed without removing their id here, so
        /// doUpdateScreen drops any id whose panel no longer exists.
        /// </summary>
        List<int> Panel_IDS = new List<int>();
        SortedList<int, int> pairsScreenIds = new SortedList<int, int>();


        int updateScreenNeeded = 0;

        /// <summary>
        /// doUpdateScreenProcedures matches the selected tab's text against "Pairs", "Triplets",
        /// "Panel" and anything containing "Alarms", while btnShowSM_Click, btnSPACharts_Click and
        /// setFilterAccess go by tab index.
        /// </summary>
        private TabControl tbSPAControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private DataGridView dgSpatialModelPairs;
        private Button btnCreateNewSPA;
        private CheckBox cbUpdateScreen1Minute;
        private Button btnModelsConfig;
        private Button btnExportModelsStatistics;
        private ComboBox cmbTargetStation;
        private CheckBox cbFilterByTarget;
        private ComboBox cmbSourceStation;
        private CheckBox cbFilterBySource;
        private Button btnSPACharts;
        private ComboBox cmbMeasurement;
        private CheckBox cbFilterByMeasurment;
        private ComboBox cmbCluster;
        private CheckBox cbFilterByCluster;
        private Button btnRefreshSpatialModelData;
        private CheckBox cbSMShowOnlyEunModels;
        private Button btnShowSM;
        private Button btnSetSM_PAUSE;
        private Button btnSetSM_RUN;
        private SaveFileDialog saveFileDialog1;
        private DataGridView dgSpatialModelTriplets;
        private StatusStrip SPA_Status_Bar;
        private ToolStripStatusLabel SPA_StatusBard;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel SPS_Predict;
        private ToolStripStatusLabel SPA_Learn;
        private ToolStripStatusLabel SPA_Server_State;
        private ToolStripStatusLabel SPA_Message;
        private ToolStripStatusLabel SPA_Last_Screen_Update;
        private ToolStripStatusLabel PA_Total_Objects;
        /// <summary>
        /// Its Tick handler runs doUpdateScreen, which refreshes the data only once the first
        /// update has happened and while cbUpdateScreen1Minute is checked.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private DataGridView dgSPACurrentAlarms;
        private Button btnSimAlert;
        private Button btnRegimsManager;
        private ComboBox cmbStationC;
        private CheckBox cbFilterStationC;
        private Timer TimeRefesh;
        private RadioButton rbHistoricAlarms;
        private RadioButton rbCurrentAlarms;
        private CheckBox cbToDate;
        private CheckBox cbFromDate;
        private DateTimePicker dtEndDate;
        private DateTimePicker dtStartDate;
        private CheckBox cbFilterTripletsAlarms;
        private CheckBox cbFilterNoData;
        private CheckBox cbFilterPoorPrediction;
        private CheckBox cbFilterPoorLimits;
        private CheckBox cbFilterLimitsViolaton;
        private Button btnUpdateAlarms;
        private DataGridViewTextBoxColumn clmObjectNumber;
        private DataGridViewTextBoxColumn clmObjectDescription;
        private DataGridViewTextBoxColumn clmAlarmDescription;
        private DataGridViewTextBoxColumn clmAlarmStart;
        private DataGridViewTextBoxColumn clmTriggerTime;
        private DataGridViewTextBoxColumn clmEndTime;
        private DataGridViewTextBoxColumn clmAge;
        private DataGridViewTextBoxColumn clmLastUpdate;
        private DataGridViewTextBoxColumn clmAlgoNote;
        private NumericUpDown TargetOBJ_ID;
        private CheckBox cbFilterObj;
        private Button btnSPAServerControl;
        /// <summary>
        /// Holds SPALinkPanelDetailed controls. Code looks them up by Name through ContainsKey and
        /// the string indexer, so the "SPALink_" + id naming must stay consistent with Panel_IDS.
        /// </summary>
        protected FlowLayoutPanel flpSPAObjects;
        private ComboBox ReportsCombo;
        /// <summary>
        /// Report mode: when checked, the refresh button builds an HTML report instead of reloading
        /// a grid, and the date pickers and ReportsCombo are enabled.
        /// </summary>
        private RadioButton radioButton1;
        private TabControl tabControl1;
        private TabPage tabPage5;
        private TabPage tabPage6;
        /// <summary>
        /// Shows the report HTML by navigating to the file path used in UpdateReports.
        /// </summary>
        private WebBrowser SpaReportDisplay;
        private Button button1;
        /// <summary>
        /// Pair picker for the Panel tab, filled by updateSMPanelsBoard: column 0 holds the pair id
        /// and column 1 the "StationA | StationB | Measurment" label.
        /// </summary>
        private DataGridView PairsSelection;
        private DataGridViewTextBoxColumn ObjectId;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn clmId;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn clmObjectType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn clmVar;
        private DataGridViewTextBoxColumn clmEventTime;
        private DataGridViewTextBoxColumn clmLow;
        private DataGridViewTextBoxColumn clmHigh;
        private DataGridViewTextBoxColumn clmLastLinkRun;
        private DataGridViewTextBoxColumn clmCurrent;
        private DataGridViewTextBoxColumn clmPredictionTimeStamp;
        private DataGridViewTextBoxColumn clmRemarks;
        private DataGridViewTextBoxColumn DelayTime;
        private DataGridViewTextBoxColumn clmAlarmAge;
        private DataGridViewTextBoxColumn ModelsGroup;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn clmTripletDescription;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn clmLastCPU;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Button UnCheckbtn;
        private Button MarkAllbtn;
        #endregion

        #region initialize
        /// <summary>
        /// Builds the designer controls, sets the tooltips, disables ReportsCombo with its first
        /// item preselected, writes the model-list status into status-bar item 6, and removes the
        /// tab at index 1 when PublishTriplets has no rows. Any exception is logged, which can
        /// leave the form only partly set up.
        /// </summary>
        public frmSpatialModelView(Program obj)
        {
            try
            {
                InitializeComponent();
                owner = obj;

                initToolTipText();

                ReportsCombo.Enabled = false;
                // Needs at least one item already in ReportsCombo; with an empty list Items[0]
                // throws, and the catch below logs it, so the triplet check further down is
                // skipped.
                ReportsCombo.SelectedItem = ReportsCombo.Items[0];


                #region ModelsListOk show warnings
                if (ModelsListOk)
                {
                    SPA_Status_Bar.Items[6].Text = "All models loaded OK";
                    SPA_Status_Bar.Items[6].BackColor = Color.LightGray;
                    SPA_Status_Bar.Items[6].ForeColor = Color.Black;
                }
                else
                {
                    SPA_Status_Bar.Items[6].Text = "Some models are missing. See log file";
                    SPA_Status_Bar.Items[6].BackColor = Color.Yellow;
                    SPA_Status_Bar.Items[6].ForeColor = Color.Black;
                }
                #endregion
                // Removes the tab by position, so it relies on the triplets tab being second.
                // doUpdateScreenProcedures matches tabs by text and still finds the remaining tabs
                // after the removal.
                if (!checkTripletsExists())
                {
                    tbSPAControl.TabPages.RemoveAt(1);
                }


            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Returns true only when a pooled connection was obtained, the reader came back and it has
        /// at least one row. Every other outcome, including an exception, returns false, and each
        /// path hands the connection id back through FreeDBConn.
        /// </summary>
        public Boolean checkTripletsExists()
        {
            int connID = -1;

            System.Data.SqlClient.SqlDataReader dr = null;
            // Fetches the whole table even though only HasRows is checked.
            string sqlcmd = "select * from PublishTriplets";

            try
            {
                connID = owner.myDBManager.GetFreeDBConn("getTripletsExists", "SpatialModels");
                if (connID != -1)
                {
                    if (owner.myDBManager.GetDataReader(sqlcmd, connID, ref dr))
                    {
                        if (dr != null)
                        {
                            if (dr.HasRows)
                            {
                                owner.myDBManager.FreeDBConn(connID);
                                return true;
                            }

                        }
                    }
                }
                owner.myDBManager.FreeDBConn(connID);
                return false;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

            owner.myDBManager.FreeDBConn(connID);
            return false;
        }


        /// <summary>
        /// Balloon tooltips that appear even when the form is not active; they cover only the
        /// toolbar buttons listed here.
        /// </summary>
        private void initToolTipText()
        {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(btnShowSM, "Show selected Spatial Model window.");
            toolTip1.SetToolTip(btnSetSM_RUN, "Set ALL displayed Models to RUN");
            toolTip1.SetToolTip(btnSetSM_PAUSE, "Set ALL displayed Models to PAUSE");
            toolTip1.SetToolTip(btnRefreshSpatialModelData, "Refresh spatial models data.");
            toolTip1.SetToolTip(btnSPACharts, "SPA charts.");
            toolTip1.SetToolTip(btnExportModelsStatistics, "Export model statistics to CSV files.");
            toolTip1.SetToolTip(btnModelsConfig, "Export models configuration to CSV file.");
            toolTip1.SetToolTip(btnCreateNewSPA, "Start a new SPA Pair/Triplet.");
            toolTip1.SetToolTip(btnRegimsManager, "Regims managers.");
            toolTip1.SetToolTip(btnSimAlert, "Simulate values for alerts.");

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal, e.g.
        /// A'B becomes A''B; a null value gives "". Callers compare the result with "" to mean "no
        /// selection".
        /// </summary>
        private static string sqlSafe(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        #endregion

        #region form load

        /// <summary>
        /// Order matters here. The cluster filter is switched on first, then the cluster list is
        /// filled. doUpdateScreenProcedures(true) then loads the selected tab, where Pairs is
        /// restricted to the selected cluster only. The following doUpdateScreen is the first one,
        /// so it skips a second data load, refreshes the panels and sets initialScreenUpdate.
        /// </summary>
        private void frmSpatialModelView_Load(object sender, EventArgs e)
        {
            try
            {
                tbSPAControl.SelectedIndex = 0;
                // If this changes the check box, its CheckedChanged handler already runs a
                // refresh, because ObjectsLoaded starts true; that happens before FillClusterList
                // has filled the combo.
                cbFilterByCluster.Checked = true;
                FillClusterList();

                doUpdateScreenProcedures(true);
                doUpdateScreen();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }



        /// <summary>
        /// Fills cmbCluster with one entry per distinct SPA_Cluster in PublishPairs and chooses the
        /// initial selection; it also empties the Panel tab's pair picker. The pooled connection is
        /// freed on both the success and the exception path, and the wait cursor is reset on both.
        /// </summary>
        public void FillClusterList()
        {
            Cursor = Cursors.WaitCursor;
            String sqlcmd = "select SPA_Cluster from PublishPairs";
            int connID = -1;
            System.Data.SqlClient.SqlDataReader dr = null;

            bool retVal;
            bool firstAtparam = false;

            try
            {
                PairsSelection.Rows.Clear();
                // group by on the single selected column makes each cluster appear once.
                sqlcmd += " group by SPA_Cluster";
                cmbCluster.Items.Clear();
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelGetPairsCluster", "SpatialModels");
                retVal = owner.myDBManager.GetDataReader(sqlcmd, connID, ref dr);

                // No null check on dr: if GetDataReader yields no reader, the
                // NullReferenceException lands in the catch, which logs it and frees the
                // connection.
                while (dr.Read())
                {
                    cmbCluster.Items.Add(dr["SPA_Cluster"].ToString());
                }
                // Items[0] throws on an empty list, which ends in the catch. SelectedText reports
                // the highlighted text in the combo's edit area rather than the item. When that is
                // empty and a second item exists, the second item is selected: with items [X, Y],
                // Y ends up selected.
                cmbCluster.SelectedItem = cmbCluster.Items[0];
                if (cmbCluster.SelectedText.Equals(""))
                {
                    if (cmbCluster.Items.Count > 1)
                    {
                        cmbCluster.SelectedItem = cmbCluster.Items[1];
                    }
                }
                owner.myDBManager.FreeDBConn(connID);
                // Lets pending paint and input messages run before the cursor is restored.
                Application.DoEvents();
                Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connID);
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Enables or disables the filter controls to suit the selected tab. Index 0 enables
        /// cluster, measurement, source and target; index 1 also enables station C; index 2
        /// disables all. Index 3 with current alarms enables everything except source and station
        /// C, and index 3 with historic alarms or reports disables all. Each case is a separate if,
        /// so any other index leaves the controls as they were.
        /// </summary>
        private void setFilterAccess()
        {
            try
            {
                if (tbSPAControl.SelectedIndex == 0)
                {
                    cmbCluster.Enabled = true;
                    cbFilterByCluster.Enabled = true;
                    cmbMeasurement.Enabled = true;
                    cbFilterByMeasurment.Enabled = true;
                    cmbSourceStation.Enabled = true;
                    cbFilterBySource.Enabled = true;
                    cmbTargetStation.Enabled = true;
                    cbFilterByTarget.Enabled = true;
                    cmbStationC.Enabled = false;
                    cbFilterStationC.Enabled = false;
                }
                if (tbSPAControl.SelectedIndex == 1)
                {
                    cmbCluster.Enabled = true;
                    cbFilterByCluster.Enabled = true;
                    cmbMeasurement.Enabled = true;
                    cbFilterByMeasurment.Enabled = true;
                    cmbSourceStation.Enabled = true;
                    cbFilterBySource.Enabled = true;
                    cmbTargetStation.Enabled = true;
                    cbFilterByTarget.Enabled = true;
                    cmbStationC.Enabled = true;
                    cbFilterStationC.Enabled = true;
                }
                if (tbSPAControl.SelectedIndex == 2)
                {
                    cmbCluster.Enabled = false;
                    cbFilterByCluster.Enabled = false;
                    cmbMeasurement.Enabled = false;
                    cbFilterByMeasurment.Enabled = false;
                    cmbSourceStation.Enabled = false;
                    cbFilterBySource.Enabled = false;
                    cmbTargetStation.Enabled = false;
                    cbFilterByTarget.Enabled = false;
                    cmbStationC.Enabled = false;
                    cbFilterStationC.Enabled = false;
                }
                if (tbSPAControl.SelectedIndex == 3 && rbCurrentAlarms.Checked == true)
                {
                    cmbCluster.Enabled = true;
                    cbFilterByCluster.Enabled = true;
                    cmbMeasurement.Enabled = true;
                    cbFilterByMeasurment.Enabled = true;
                    cmbSourceStation.Enabled = false;
                    cbFilterBySource.Enabled = false;
                    cmbTargetStation.Enabled = true;
                    cbFilterByTarget.Enabled = true;
                    cmbStationC.Enabled = false;
                    cbFilterStationC.Enabled = false;
                }
                if (tbSPAControl.SelectedIndex == 3 && (rbHistoricAlarms.Checked || radioButton1.Checked))
                {
                    cmbCluster.Enabled = false;
                    cbFilterByCluster.Enabled = false;
                    cmbMeasurement.Enabled = false;
                    cbFilterByMeasurment.Enabled = false;
                    cmbSourceStation.Enabled = false;
                    cbFilterBySource.Enabled = false;
                    cmbTargetStation.Enabled = false;
                    cbFilterByTarget.Enabled = false;
                    cmbStationC.Enabled = false;
                    cbFilterStationC.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }
        #endregion timer loop

        #region Update Screen procedures
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {

                doUpdateScreen();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// The early return makes the data reload conditional on cbUpdateScreen1Minute, but only
        /// after the first run. The panel pass runs on every call that gets past it.
        /// </summary>
        private void doUpdateScreen()
        {
            try
            {
                if (initialScreenUpdate && !cbUpdateScreen1Minute.Checked) return;
                if (initialScreenUpdate) doUpdateScreenProcedures(false);
                // Iterates a copy because Panel_IDS.Remove is called inside the loop. Each id
                // either has its panel rebuilt from the database, or is dropped when the panel was
                // disposed elsewhere, such as by the 8-panel cap in
                // dataGridView1_CellContentClick.
                foreach (int id in Panel_IDS.ToArray())
                {
                    if (spaPanelExist(id)) spaPanelUpdate(id);
                    else Panel_IDS.Remove(id);
                }
                initialScreenUpdate = true;
                lastSMScreenUpdate = DateTime.Now;
                // The format puts year, month, day, hour, minute and second in order; the "/" is
                // replaced by the current culture's date separator.
                SPA_Status_Bar.Items[7].Text = "Screen update: " + lastSMScreenUpdate.ToString("yyyy/MM/dd HH:mm:ss");
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Picks the loader by the selected tab's text. Pairs passes isloadedFirst through, and
        /// Triplets always reloads its whole grid. A tab containing "Alarms" loads current or
        /// historic alarms according to the radio buttons, and with the report radio button checked
        /// nothing is loaded here.
        /// </summary>
        private void doUpdateScreenProcedures(bool isloadedFirst)
        {
            try
            {
                if (tbSPAControl.SelectedTab.Text.Equals("Pairs"))
                {
                    if (isloadedFirst == true)
                    {
                        updateSMPairs(true);
                    }
                    else { updateSMPairs(false); }
                }
                if (tbSPAControl.SelectedTab.Text.Equals("Triplets")) { updateSMTriplets(true); }
                if (tbSPAControl.SelectedTab.Text.Equals("Panel")) { updateSMPanelsBoard(); }
                if (tbSPAControl.SelectedTab.Text.Contains("Alarms") && rbCurrentAlarms.Checked == true) { updateCurrentAlarms(); }
                if (tbSPAControl.SelectedTab.Text.Contains("Alarms") && rbHistoricAlarms.Checked == true) { updateHistoricAlarms(); }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Rebuilds dgSpatialModelPairs from PublishPairs rows with SPA_Status = 5. When reloadlist
        /// is true, only the selected cluster is applied; otherwise each checked filter with a
        /// non-empty selection is added. While reading, each cell is formatted by column name, new
        /// filter values are added to the combo boxes, and leading-station rows are shown in bold.
        /// The grid is hidden while it is rebuilt and shown again on both the success and the error
        /// path.
        /// </summary>
        private void updateSMPairs(bool reloadlist)
        {
            int scrollingIndex = 0;
            int CurrentRecord = 0;
            int rowCount = 0;
            bool leadingStation = false;
            int connID = -1;
            string[] row = new string[18];

            try
            {
                Cursor = Cursors.WaitCursor;
                int v = 0;
                dgSpatialModelPairs.Visible = false;
                dgSpatialModelPairs.SuspendLayout();
                scrollingIndex = dgSpatialModelPairs.FirstDisplayedScrollingRowIndex;

                if (dgSpatialModelPairs.CurrentRow != null)
                {
                    CurrentRecord = dgSpatialModelPairs.CurrentRow.Index;
                }

                dgSpatialModelPairs.Rows.Clear();

                rowCount = 0;
                string seelectedQuery;
                System.Data.SqlClient.SqlDataReader dr = null;
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelPairsData", "SpatialModels");

                if (connID == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                // Column order is 0 id, 1 SPA_Cluster, 2 SPA_ObjectType, 3 SPA_Status, 4 StationA,
                // 5 StationB, 6 Units, 7 Measurment, 8 LastRecordTimeStamp, 9-12 limits and
                // values, 13 LastCPU, 14 Remarks, 15 DelayTime, 16 alarm, 17 LeadingStation. The
                // click, chart and map handlers read grid cells by these positions.
                seelectedQuery = "SELECT id,SPA_Cluster,SPA_ObjectType,SPA_Status,StationA,StationB,Units,Measurment,LastRecordTimeStamp";
                seelectedQuery += ",PredictionLowLimit,PredictionHighLimit,PredictedValue,ActualValue,LastCPU,Remarks,DelayTime,AlarmLimitsViolation_AgeMinutes as alarm,LeadingStation";
                seelectedQuery += " from PublishPairs WITH(NOLOCK) where SPA_Status = 5";

                // Every filter clause is prefixed with " and " because the base query already ends
                // with a where condition. Example: cluster C1 and measurement M checked gives "...
                // where SPA_Status = 5 and SPA_Cluster like 'C1' and Measurment like 'M'".
                bool firstAtparam = true;
                if (reloadlist)
                {
                    // First load: only the selected cluster is applied, whatever the filter check
                    // boxes show.
                    seelectedQuery += " and SPA_Cluster like '" + sqlSafe(cmbCluster.SelectedItem) + "'";
                    firstAtparam = true;
                }
                else
                {


                    // A filter applies only when its box is checked and its combo has a non-null,
                    // non-empty selection. like without wildcards matches the whole value, unless
                    // the value itself contains % or _.
                    if (cbFilterByCluster.Checked || cbFilterByMeasurment.Checked || cbFilterBySource.Checked || cbFilterByTarget.Checked)
                    {
                        seelectedQuery += " ";

                        if (cmbCluster.SelectedItem != null)
                        {
                            if (cbFilterByCluster.Checked && !cmbCluster.SelectedItem.Equals(""))
                            {
                                seelectedQuery += " and SPA_Cluster like '" + sqlSafe(cmbCluster.SelectedItem) + "'";
                                firstAtparam = true;
                            }
                        }
                        if (cmbMeasurement.SelectedItem != null)
                        {
                            if (cbFilterByMeasurment.Checked && !cmbMeasurement.SelectedItem.Equals(""))
                            {
                                if (firstAtparam) { seelectedQuery += " and "; }
                                seelectedQuery += "Measurment like '" + sqlSafe(cmbMeasurement.SelectedItem) + "'";
                                firstAtparam = true;
                            }
                        }
                        if (cmbSourceStation.SelectedItem != null)
                        {
                            if (cbFilterBySource.Checked && !cmbSourceStation.SelectedItem.Equals(""))
                            {
                                if (firstAtparam) { seelectedQuery += " and "; }
                                seelectedQuery += "StationA like '" + sqlSafe(cmbSourceStation.SelectedItem) + "'";
                                firstAtparam = true;
                            }
                        }
                        if (cmbTargetStation.SelectedItem != null)
                        {
                            if (cbFilterByTarget.Checked && !cmbTargetStation.SelectedItem.Equals(""))
                            {
                                if (firstAtparam) { seelectedQuery += " and "; }
                                seelectedQuery += "StationB like '" + sqlSafe(cmbTargetStation.SelectedItem) + "'";
                                firstAtparam = true;
                            }
                        }
                    }
                }

                bool retVal = owner.myDBManager.GetDataReader(seelectedQuery, connID, ref dr);

                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // One string per selected column (18 here), so grid columns follow the
                        // select order by position.
                        row = new string[dr.FieldCount];
                        for (int index = 0; index < dr.FieldCount; index++)
                        {
                            // The numeric status is turned into its Definitions.ModelStatus name.
                            // When the text does not parse, TryParse leaves the enum's default
                            // value, and a number with no named member prints as the number
                            // itself. A null status skips this branch, falls through the others
                            // and shows as an empty cell.
                            if (dr.GetName(index).Equals("SPA_Status") && !dr[index].Equals(DBNull.Value))
                            {
                                Definitions.ModelStatus linkStutus;
                                Enum.TryParse(dr[index].ToString(), out linkStutus);
                                row[index] = linkStutus.ToString();
                            }

                            else
                            {
                                // The alarm age shows as a flag: "0" gives False, and any other
                                // value gives True, including a null, which reads as "".
                                if (dr.GetName(index).Equals("alarm"))
                                {
                                    if (dr[index].ToString().Equals("0"))
                                    {
                                        row[index] = "False";
                                    }
                                    else
                                    {
                                        row[index] = "True";
                                    }
                                }
                                else
                                {
                                    // Turns the numeric object type into its
                                    // Definitions.SPAObjects name, with the same TryParse fallback
                                    // as the status column.
                                    if (dr.GetName(index).Equals("SPA_ObjectType"))
                                    {
                                        Definitions.SPAObjects linkType;
                                        Enum.TryParse(dr[index].ToString(), out linkType);
                                        row[index] = linkType.ToString();
                                    }
                                    else
                                    {
                                        if (dr.GetName(index).Equals("PredictionLowLimit") || dr.GetName(index).Equals("PredictionHighLimit") || dr.GetName(index).Equals("PredictedValue") || dr.GetName(index).Equals("ActualValue"))
                                        {
                                            row[index] = string.Format("{0:0.00}", Convert.ToDouble(dr[index].ToString()));
                                        }
                                        else
                                        {
                                            // LeadingStation "1" only sets the flag and leaves the
                                            // cell null; any other value, "0" included, is shown
                                            // as text.
                                            if (dr.GetName(index).Equals("LeadingStation") && dr[index].ToString().Equals("1"))
                                            {
                                                leadingStation = true;
                                            }

                                            else
                                            {
                                                row[index] = dr[index].ToString();
                                            }
                                        }

                                    }
                                }
                            }

                            // Adds each value not seen before to its filter combo. The lists only
                            // grow across refreshes; Rows.Clear here does not touch them.
                            switch (dr.GetName(index))
                            {
                                case "SPA_Cluster":
                                    if (!cmbCluster.Items.Contains(dr[index]))
                                    {
                                        cmbCluster.Items.Add(dr[index]);
                                    }

                                    break;
                                case "Measurment":
                                    if (!cmbMeasurement.Items.Contains(dr[index]))
                                    {
                                        cmbMeasurement.Items.Add(dr[index]);
                                    }

                                    break;
                                case "StationA":
                                    if (!cmbSourceStation.Items.Contains(dr[index]))
                                    {
                                        cmbSourceStation.Items.Add(dr[index]);
                                    }

                                    break;
                                case "StationB":
                                    if (!cmbTargetStation.Items.Contains(dr[index]))
                                    {
                                        cmbTargetStation.Items.Add(dr[index]);

                                    }

                                    break;
                            }

                        }

                        // v counts up from 0 alongside the reader, so inserting at v keeps the
                        // database order, just as an append would.
                        dgSpatialModelPairs.Rows.Insert(v, row);
                        // The bold or regular font set here replaces whatever font
                        // dgSpatialModelPairs_RowsAdded set when the row was inserted.
                        if (leadingStation)
                        {
                            leadingStation = false;
                            dgSpatialModelPairs.Rows[v].DefaultCellStyle.Font = new Font("calibri", 11, FontStyle.Bold);
                        }
                        else
                        {
                            dgSpatialModelPairs.Rows[v].DefaultCellStyle.Font = new Font("calibri", 11, FontStyle.Regular);
                        }
                        v++;
                        rowCount++;
                    }

                }
                dgSpatialModelPairs.ResumeLayout();
                dgSpatialModelPairs.Visible = true;
                Cursor = Cursors.Default;
                Application.DoEvents();
                owner.myDBManager.FreeDBConn(connID);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                dgSpatialModelPairs.Visible = true;
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(connID);

            }

        }



        /// <summary>
        /// Rebuilds dgSpatialModelTriplets from PublishTriplets using the checked filters, which
        /// include station C, and adds new values to the filter combos. Afterwards it restores the
        /// scroll position and current row captured before clearing. The only caller passes
        /// reloadlist = true; with false, the rows would be appended to the existing ones.
        /// </summary>
        private void updateSMTriplets(bool reloadlist)
        {

            int scrollingIndex;
            int CurrentRecord = 0;
            int rowCount = 0;
            string[] row = new string[18];
            System.Data.SqlClient.SqlDataReader dr = null;
            bool firstAtparam = false;

            int connID = -1;

            try
            {
                Cursor = Cursors.WaitCursor;

                scrollingIndex = dgSpatialModelTriplets.FirstDisplayedScrollingRowIndex;

                if (dgSpatialModelTriplets.CurrentRow != null)
                {
                    CurrentRecord = dgSpatialModelTriplets.CurrentRow.Index;
                }

                if (reloadlist)
                {
                    dgSpatialModelTriplets.Rows.Clear();
                }
                dgSpatialModelPairs.SuspendLayout();
                rowCount = 0;
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelTripletsData", "SpatialModels");
                if (connID == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                // LastCPU is selected twice, so the reader has 15 columns: 0 id, 4 StationA, 5
                // StationB, 6 StationC, 8-10 the T values, 11 alarm age, 12 and 14 LastCPU, 13
                // Triplet_Description. btnSPACharts_Click reads column 13 by position.
                string sqlcmd = "select id,SPA_Cluster,SPA_ObjectType,SPA_Status,StationA,StationB,StationC,ModelTime,Critical_T,Last_T,Average_T,AlarmTriplets_AgeMinutes,LastCPU,Triplet_Description,LastCPU from PublishTriplets WITH(NOLOCK)";


                if (cbFilterByCluster.Checked || cbFilterByMeasurment.Checked || cbFilterBySource.Checked || cbFilterByTarget.Checked || cbFilterStationC.Checked)
                {
                    // "where 1 = 1" lets every later condition start with " and ", whichever
                    // filters are checked. Example: source S1 and station C S3 give "... where 1 =
                    // 1 and StationA like 'S1' and StationC like 'S3'".
                    sqlcmd += " where 1 = 1";
                    firstAtparam = true;
                    if (cbFilterByCluster.Checked && !sqlSafe(cmbCluster.SelectedItem).Equals(""))
                    {
                        sqlcmd += " and SPA_Cluster like '" + sqlSafe(cmbCluster.SelectedItem) + "'";
                        firstAtparam = true;
                    }
                    if (cbFilterByMeasurment.Checked && !sqlSafe(cmbMeasurement.SelectedItem).Equals(""))
                    {
                        if (firstAtparam == true) { sqlcmd += " and "; }
                        sqlcmd += "Measurement like '" + sqlSafe(cmbMeasurement.SelectedItem) + "'";
                        firstAtparam = true;
                    }
                    if (cbFilterBySource.Checked && !sqlSafe(cmbSourceStation.SelectedItem).Equals(""))
                    {
                        if (firstAtparam == true) { sqlcmd += " and "; }
                        sqlcmd += "StationA like '" + sqlSafe(cmbSourceStation.SelectedItem) + "'";
                        firstAtparam = true;
                    }
                    if (cbFilterByTarget.Checked && !sqlSafe(cmbTargetStation.SelectedItem).Equals(""))
                    {
                        if (firstAtparam == true) { sqlcmd += " and "; }
                        sqlcmd += "StationB like '" + sqlSafe(cmbTargetStation.SelectedItem) + "'";
                        firstAtparam = true;
                    }
                    if (cbFilterStationC.Checked && !sqlSafe(cmbStationC.SelectedItem).Equals(""))
                    {
                        if (firstAtparam == true) { sqlcmd += " and "; }
                        sqlcmd += "StationC like '" + sqlSafe(cmbStationC.SelectedItem) + "'";
                        firstAtparam = true;
                    }

                }
                bool retVal = owner.myDBManager.GetDataReader(sqlcmd, connID, ref dr);
                Application.DoEvents();
                while (dr.Read())
                {
                    row = new string[dr.FieldCount];
                    for (int index = 0; index < dr.FieldCount; index++)
                    {
                        if (dr.GetName(index).Equals("Critical_T") || dr.GetName(index).Equals("Last_T") || dr.GetName(index).Equals("Average_T"))
                        {
                            row[index] = string.Format("{0:0.00}", Convert.ToDouble(dr[index].ToString()));
                        }
                        else
                        {
                            row[index] = dr[index].ToString();
                        }
                        switch (dr.GetName(index))
                        {
                            case "SPA_Cluster":
                                if (!cmbCluster.Items.Contains(dr[index]))
                                {
                                    cmbCluster.Items.Add(dr[index]);
                                }

                                break;
                            case "Measurement":
                                if (!cmbMeasurement.Items.Contains(dr[index]))
                                {
                                    cmbMeasurement.Items.Add(dr[index]);
                                }

                                break;
                            case "StationA":
                                if (!cmbSourceStation.Items.Contains(dr[index]))
                                {
                                    cmbSourceStation.Items.Add(dr[index]);
                                }

                                break;
                            case "StationB":
                                if (!cmbTargetStation.Items.Contains(dr[index]))
                                {
                                    cmbTargetStation.Items.Add(dr[index]);

                                }
                                break;
                            case "StationC":
                                if (!cmbStationC.Items.Contains(dr[index]))
                                {
                                    cmbStationC.Items.Add(dr[index]);

                                }
                                break;
                        }
                    }
                    dgSpatialModelTriplets.Rows.Add(row);
                    rowCount++;
                }
                // -1 means the grid had no scrolled row before. The row-count check keeps
                // CurrentCell inside the new rows: if row 40 was current and only 30 rows came
                // back, the current cell is left unchanged.
                if (scrollingIndex >= 0)
                    dgSpatialModelTriplets.FirstDisplayedScrollingRowIndex = scrollingIndex;
                if (dgSpatialModelTriplets.Rows.Count > CurrentRecord)
                    dgSpatialModelTriplets.CurrentCell = dgSpatialModelTriplets.Rows[CurrentRecord].Cells[0];
                dgSpatialModelPairs.ResumeLayout();
                Cursor = Cursors.Default;
                Application.DoEvents();
                owner.myDBManager.FreeDBConn(connID);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connID);
            }

        }

        /// <summary>
        /// Fills the Panel tab's pair picker with each pair's id and a "StationA | StationB |
        /// Measurment" label. Filters use exact equality, and the first applied filter opens the
        /// where clause. Each filter is tested on SelectedItem but takes its value from the combo's
        /// Text, so a typed value counts only while some item is also selected.
        /// </summary>
        private void updateSMPanelsBoard()
        {
            int scrollingIndex;
            int CurrentRecord = 0;
            int connID = -1;
            int rowCount = 0;

            string sqlcmd;
            System.Data.SqlClient.SqlDataReader dr = null;
            bool firstAtparam = false;
            string[] row = new string[2];

            try
            {
                Cursor = Cursors.WaitCursor;
                PairsSelection.Rows.Clear();

                connID = owner.myDBManager.GetFreeDBConn("SpatialModelpanelsData", "SpatialModels");
                if (connID == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                sqlcmd = "SELECT * from PublishPairs WITH(NOLOCK)";

                // firstAtparam decides between " where " and " and ". Example: cluster C1 and
                // target T1 give "SELECT * from PublishPairs WITH(NOLOCK) where SPA_Cluster='C1'
                // and StationB='T1'".
                if (cbFilterByCluster.Checked && !sqlSafe(cmbCluster.SelectedItem).Equals(""))
                {
                    if (firstAtparam == true)
                        sqlcmd += " and SPA_Cluster='" + sqlSafe(cmbCluster.Text) + "'";
                    else
                    {
                        sqlcmd += " where SPA_Cluster='" + sqlSafe(cmbCluster.Text) + "'";
                        firstAtparam = true;
                    }
                }
                if (cbFilterByMeasurment.Checked && !sqlSafe(cmbMeasurement.SelectedItem).Equals(""))
                {
                    if (firstAtparam == true)
                        sqlcmd += " and Measurment='" + sqlSafe(cmbMeasurement.Text) + "'";
                    else
                    {
                        sqlcmd += " where Measurment='" + sqlSafe(cmbMeasurement.Text) + "'";
                        firstAtparam = true;
                    }
                }
                if (cbFilterBySource.Checked && !sqlSafe(cmbSourceStation.SelectedItem).Equals(""))
                {
                    if (firstAtparam == true)
                        sqlcmd += " and StationA='" + sqlSafe(cmbSourceStation.Text) + "'";
                    else
                    {
                        sqlcmd += " where StationA='" + sqlSafe(cmbSourceStation.Text) + "'";
                        firstAtparam = true;
                    }
                }
                if (cbFilterByTarget.Checked && !sqlSafe(cmbTargetStation.SelectedItem).Equals(""))
                {
                    if (firstAtparam == true)
                        sqlcmd += " and StationB='" + sqlSafe(cmbTargetStation.Text) + "'";
                    else
                    {
                        sqlcmd += " where StationB='" + sqlSafe(cmbTargetStation.Text) + "'";
                        firstAtparam = true;
                    }
                }
                bool retVal = owner.myDBManager.GetDataReader(sqlcmd, connID, ref dr);
                Application.DoEvents();
                while (dr.Read())
                {

                    // Takes the table's first column as the id; the array is reused because
                    // Rows.Add copies its values into new cells.
                    row[0] = dr[0].ToString();
                    row[1] = dr["StationA"].ToString() + " | " + dr["StationB"].ToString() + " | " + dr["Measurment"].ToString();
                    PairsSelection.Rows.Add(row);
                }
                dr.Close();
                Cursor = Cursors.Default;
                Application.DoEvents();
                owner.myDBManager.FreeDBConn(connID);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connID);
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Disposes the first panel named "SPALink_" + index, which also takes it out of
        /// flpSPAObjects.Controls, and removes the id from Panel_IDS. The loop stops at the first
        /// match; when nothing matches, Panel_IDS is left as it is.
        /// </summary>
        void removePanel(int index)
        {
            try
            {
                int i = 0;
                while (i < flpSPAObjects.Controls.Count)
                {
                    if (flpSPAObjects.Controls[i].Name.Equals("SPALink_" + index))
                    {
                        flpSPAObjects.Controls[i].Dispose();
                        Panel_IDS.Remove(index);
                        return;
                    }
                    i++;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Replaces one panel with a freshly built one from the pair's current PublishPairs row,
        /// keeping its place in the flow. When the row no longer exists, the panel and its id are
        /// removed instead. The connection is freed after the try, so it is freed on the exception
        /// path too.
        /// </summary>
        void spaPanelUpdate(int index)
        {
            SqlDataReader drObj = null;
            int connID = -1;
            try
            {
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelPanelUpdate", "SpatialModels");
                if (owner.myDBManager.GetDataReader("SELECT * from PublishPairs WITH(NOLOCK) where id = " + index, connID, ref drObj))
                {
                    if (drObj.Read())
                    {
                        Control oldItem = flpSPAObjects.Controls["SPALink_" + index];
                        SPALinkPanelDetailed newItem = new SPALinkPanelDetailed(owner, 0, 0, drObj["StationA"].ToString() + " | " + drObj["StationB"].ToString() + " | " + drObj["Measurment"].ToString(), ref drObj, index);
                        newItem.Tag = drObj["Remarks"].ToString();
                        flpSPAObjects.Controls.Add(newItem);
                        // Keeps the panel order: with [A, B, C] and B refreshed, Add gives [A, B,
                        // C, B'], SetChildIndex gives [A, B', B, C], and disposing B leaves [A,
                        // B', C].
                        flpSPAObjects.Controls.SetChildIndex(newItem, flpSPAObjects.Controls.GetChildIndex(oldItem));
                        oldItem.Dispose();
                    }
                    else removePanel(index);
                    drObj.Close();
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
            owner.myDBManager.FreeDBConn(connID);
        }

        /// <summary>
        /// Panels are found only by control name, so this and spaPanelUpdate depend on each panel
        /// being named "SPALink_" + id.
        /// </summary>
        bool spaPanelExist(int index)
        {

            return flpSPAObjects.Controls.ContainsKey("SPALink_" + index);
        }
        /// <summary>
        /// In report mode this only regenerates the report. Otherwise, on the Panel tab the pair
        /// picker is rebuilt here and again inside doUpdateScreenProcedures. The load check runs
        /// after that first rebuild and before any other reload.
        /// </summary>
        private void btnRefreshSpatialModelData_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (radioButton1.Checked)
                {
                    UpdateReports();
                }
                else
                {

                    if (tbSPAControl.SelectedTab.Text.Equals("Panel")) { updateSMPanelsBoard(); }
                    if (!ObjectsLoaded) { MessageBox.Show("Loading process of spatial object is not finished yet...."); return; }
                    doUpdateScreenProcedures(false);
                }


                SPA_Status_Bar.Items[7].Text = "Screen update: " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// After a Yes confirmation, sets every row of both grids to RUN, including triplet rows
        /// left over from a different tab or filter, then reloads the current tab. Each row is a
        /// separate update, so a failing row is logged and the loop carries on.
        /// </summary>
        private void btnSetSM_RUN_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr;

                dr = MessageBox.Show(null, "Please confirm RUN ALL MODELS", "Warning", MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);
                if (dr == DialogResult.No) return;

                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < dgSpatialModelPairs.RowCount; i++)
                    doRunModel(i, false);

                for (int i = 0; i < dgSpatialModelTriplets.RowCount; i++)
                    doRunModel(i, true);

                doUpdateScreenProcedures(false);
                Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same flow as the RUN button but sets PAUSE. Every row in both grids is affected, not
        /// only the selected one.
        /// </summary>
        private void btnSetSM_PAUSE_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr;

                dr = MessageBox.Show(null, "Please confirm PAUSING ALL MODELS", "Warning", MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning);
                if (dr == DialogResult.No) return;

                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < dgSpatialModelPairs.RowCount; i++)
                    doPauseModel(i, false);

                for (int i = 0; i < dgSpatialModelTriplets.RowCount; i++)
                    doPauseModel(i, true);

                doUpdateScreenProcedures(false);
                Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Writes the PAUSE enum's integer value to SPAObjects.SPAStatus for the id in column 0 of
        /// the chosen grid. A row with no id, such as an empty new row, is skipped; an id that does
        /// not parse throws and is logged.
        /// </summary>
        void doPauseModel(int rowIndex, bool isTriplet)
        {
            try
            {
                DataGridView dg = isTriplet ? dgSpatialModelTriplets : dgSpatialModelPairs;
                if (dg[0, rowIndex].Value == null) return;
                int rows = 0;
                owner.myDBManager.ExeCmd("update SPAObjects set SPAStatus = " + (int)Definitions.ModelStatus.PAUSE + " where Id = " + int.Parse(dg[0, rowIndex].Value.ToString()), ref rows, "SpatialModels");
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Mirror of doPauseModel writing the RUN value; ExeCmd runs it against the SpatialModels
        /// database and reports affected rows through rows, which is not checked.
        /// </summary>
        void doRunModel(int rowIndex, bool isTriplet)
        {
            try
            {
                DataGridView dg = isTriplet ? dgSpatialModelTriplets : dgSpatialModelPairs;
                if (dg[0, rowIndex].Value == null) return;
                int rows = 0;
                owner.myDBManager.ExeCmd("update SPAObjects set SPAStatus = " + (int)Definitions.ModelStatus.RUN + " where Id = " + int.Parse(dg[0, rowIndex].Value.ToString()), ref rows, "SpatialModels");
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        #endregion

        #region control event handling procedures
        /// <summary>
        /// Opens the editor for the current pair on tab index 0 or the current triplet on tab index
        /// 1; on any other tab it asks the user to choose.
        /// </summary>
        private void btnShowSM_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbSPAControl.SelectedIndex == 0)
                    displayLinkData();
                else if (tbSPAControl.SelectedIndex == 1)
                    displayTripletData();
                else MessageBox.Show("Must select either pair or triplet object.");
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Opens frmSpatialModelEditor for the id in column 0 of the current pair row, passing that
        /// id for both id arguments. The editor's change flag and message label are reset after
        /// Show, so the values set while it was being built are overwritten.
        /// </summary>
        void displayLinkData()
        {
            int selectedRow = -1;

            try
            {


                if (dgSpatialModelPairs.CurrentRow == null)
                {
                    MessageBox.Show("Please select a row");
                    return;
                }
                if (!ObjectsLoaded) { MessageBox.Show("Loading process of spatial object is not finished yet...."); return; }
                selectedRow = dgSpatialModelPairs.CurrentRow.Index;
                // Column 0 is id in the pairs select; a non-numeric value throws and is logged.
                int linkID = int.Parse(dgSpatialModelPairs[0, selectedRow].Value.ToString());
                frmSpatialModelEditor newFrm = new frmSpatialModelEditor(owner, linkID,linkID);
                newFrm.Show();
                newFrm.A_changeWasMade = false;
                newFrm.lblMSG.Text = "";
                newFrm.lblMSG.BackColor = Color.Gray;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }


        }

        /// <summary>
        /// Same as displayLinkData but for the triplet grid, and without the ObjectsLoaded check.
        /// </summary>
        void displayTripletData()
        {
            int selectedRow = -1;

            try
            {
                if (dgSpatialModelTriplets.CurrentRow == null)
                {
                    MessageBox.Show("Please select a row");
                    return;
                }

                selectedRow = dgSpatialModelTriplets.CurrentRow.Index;
                int linkID = int.Parse(dgSpatialModelTriplets[0, selectedRow].Value.ToString());
                frmSpatialModelEditor newFrm = new frmSpatialModelEditor(owner, linkID,linkID);
                newFrm.Show();
                newFrm.A_changeWasMade = false;
                newFrm.lblMSG.Text = "";
                newFrm.lblMSG.BackColor = Color.Gray;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }


        }

        /// <summary>
        /// Opens pair charts on tab 0 or triplet charts on tab 1. The guard checks only the pairs
        /// grid's current row, so on the triplet tab a missing triplet selection ends in the catch
        /// instead.
        /// </summary>
        private void btnSPACharts_Click(object sender, EventArgs e)
        {
            int selectedRow = -1;

            try
            {
                if (dgSpatialModelPairs.CurrentRow == null)
                {
                    MessageBox.Show("Please select a row");
                    return;
                }

                if (tbSPAControl.SelectedIndex == 0)
                {
                    selectedRow = dgSpatialModelPairs.CurrentRow.Index;


                    // These reads go by column position (5, 6, 7, 0 and, below, 4, 9, 8), so the
                    // values passed depend on the select order in updateSMPairs; reordering that
                    // select changes what frmSPACharts receives.
                    string StationA = dgSpatialModelPairs[5, selectedRow].Value.ToString();
                    string StationB = dgSpatialModelPairs[6, selectedRow].Value.ToString();
                    string measurment = dgSpatialModelPairs[7, selectedRow].Value.ToString();
                    int linkID = int.Parse(dgSpatialModelPairs[0, selectedRow].Value.ToString());



                    frmSPACharts newFrm = new frmSPACharts(owner, linkID, selectedRow,
                                            StationA, measurment,
                                            dgSpatialModelPairs[4, selectedRow].Value.ToString() + " | " + dgSpatialModelPairs[5, selectedRow].Value.ToString() + " | " + dgSpatialModelPairs[7, selectedRow].Value.ToString(),
                                            dgSpatialModelPairs[9, selectedRow].Value.ToString(), dgSpatialModelPairs[8, selectedRow].Value.ToString(), StationB);
                    newFrm.Show();
                }
                if (tbSPAControl.SelectedIndex == 1)
                {
                    selectedRow = dgSpatialModelTriplets.CurrentRow.Index;
                    int linkID = int.Parse(dgSpatialModelTriplets[0, selectedRow].Value.ToString());

                    // Column 13 is Triplet_Description in the triplets select.
                    frmSPATripletCharts newFrm = new frmSPATripletCharts(owner, linkID, selectedRow, dgSpatialModelTriplets[13, selectedRow].Value.ToString());
                    newFrm.Show();
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        private void btnExportModelsStatistics_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the SPA limits report to a CSV chosen by the user. The dialog result is ignored,
        /// so a cancelled dialog proceeds whenever FileName still holds an earlier name. The suffix
        /// check is case-sensitive, e.g. "x.CSV" becomes "x.CSV.csv".
        /// </summary>
        private void btnModelsConfig_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1.ShowDialog();
                if (saveFileDialog1.FileName.Equals("")) return;
                if (!saveFileDialog1.FileName.EndsWith(".csv"))
                    saveFileDialog1.FileName = saveFileDialog1.FileName + ".csv";
                SPAUtilities utils = new SPAUtilities(owner);
                utils.ReportSPALimits(saveFileDialog1.FileName);
                MessageBox.Show("Spatial limits files has been save for selected models.");
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        private void btnCreateNewSPA_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Reloads the current tab after the cluster filter is toggled, unless objects are still
        /// loading.
        /// </summary>
        private void cbFilterByCluster_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ObjectsLoaded)
                {
                    Cursor = Cursors.WaitCursor;
                    doUpdateScreenProcedures(false);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same refresh as the cluster check box, for the measurement filter.
        /// </summary>
        private void cbFilterByMeasurment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ObjectsLoaded)
                {
                    Cursor = Cursors.WaitCursor;
                    doUpdateScreenProcedures(false);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same refresh, for the source-station filter.
        /// </summary>
        private void cbFilterBySource_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ObjectsLoaded)
                {
                    Cursor = Cursors.WaitCursor;
                    doUpdateScreenProcedures(false);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same refresh, for the target-station filter.
        /// </summary>
        private void cbFilterByTarget_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ObjectsLoaded)
                {
                    Cursor = Cursors.WaitCursor;
                    doUpdateScreenProcedures(false);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Resets the last-update timestamp to 1900-01-01, then reloads the current tab.
        /// </summary>
        private void cbSMShowOnlyEunModels_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                lastSMScreenUpdate = new DateTime(1900, 1, 1);
                doUpdateScreenProcedures(false);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Runs for every row inserted into the pairs grid and swaps in a whole new style with an
        /// 8.25-point bold or italic font when the matching flag is set. updateSMPairs sets its own
        /// font right after inserting, which replaces the one set here.
        /// </summary>
        private void dgSpatialModelPairs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (lastAddSelf)
                {
                    DataGridViewCellStyle dgvcsOwner = new DataGridViewCellStyle();
                    dgvcsOwner.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);

                    dgSpatialModelPairs.Rows[e.RowIndex].DefaultCellStyle = dgvcsOwner;
                }
                if (lastAddWait4Forcelearning)
                {
                    DataGridViewCellStyle dgvcsOwner = new DataGridViewCellStyle();
                    dgvcsOwner.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
                    dgSpatialModelPairs.Rows[e.RowIndex].DefaultCellStyle = dgvcsOwner;
                }
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Loads the current alarms joined to SPAObjects into dgSPACurrentAlarms, filtered by the
        /// checked alarm types and by the cluster, measurement and station combos. The date columns
        /// are reformatted and slot 5 of each row is filled with "-". Every condition is ANDed, so
        /// checking two alarm types lists only alarms carrying both flags.
        /// </summary>
        private void updateCurrentAlarms()
        {
            SqlDataReader drs = null;
            string[] row = new string[9];
            bool firstAP = false;
            int connid = -1;
            try
            {
                Cursor = Cursors.WaitCursor;
                dgSPACurrentAlarms.Rows.Clear();
                dgSPACurrentAlarms.SuspendLayout();
                connid = owner.myDBManager.GetFreeDBConn("SpatialModelAlarmsData", "SpatialModels");
                if (connid == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                // Notes is selected twice, giving 8 reader columns for a 9-slot row.
                string sqlcmd = "SELECT DISTINCT Object_Id,Object_Tag,Notes,StartTimeStamp,TriggerTimeStamp,AlarmAge,LastUpdateTimeStamp,Notes from SPA_Current_Alarms join SPAObjects WITH(NOLOCK) on Object_Id = Id ";
                // Drops alarms whose trigger time is at or before 1901-01-01. Because this starts
                // the where clause, every later condition is prefixed with " and ".
                sqlcmd += " where TriggerTimeStamp > '1901-01-01 00:00:00.000' ";
                firstAP = true;
                if (cbFilterLimitsViolaton.Checked || cbFilterPoorLimits.Checked || cbFilterNoData.Checked || cbFilterTripletsAlarms.Checked || cbFilterPoorPrediction.Checked)
                {
                    if (cbFilterLimitsViolaton.Checked) { if (firstAP) { sqlcmd += " and "; } sqlcmd += " LimitsViolation != 0 "; firstAP = true; }
                    if (cbFilterPoorLimits.Checked) { if (firstAP) { sqlcmd += " and "; } sqlcmd += "PoorSPALimits != 0 "; firstAP = true; }
                    if (cbFilterNoData.Checked) { if (firstAP) { sqlcmd += " and "; } sqlcmd += " NoData != 0 "; firstAP = true; }
                    if (cbFilterTripletsAlarms.Checked) { if (firstAP) { sqlcmd += " and "; } sqlcmd += " Triplet_T_Value != 0 "; firstAP = true; }
                    if (cbFilterPoorPrediction.Checked) { if (firstAP) { sqlcmd += " and "; } sqlcmd += " PoorPrediction != 0"; firstAP = true; }

                }
                if (cmbCluster.SelectedItem != null)
                {
                    if (cbFilterByCluster.Checked && !cmbCluster.SelectedItem.Equals(""))
                    {
                        if (firstAP)
                        {
                            sqlcmd += " and ";
                        }
                        // The alarm view filters on SPACluster and SPAMeasurement2, not on the
                        // PublishPairs column names.
                        sqlcmd += "SPACluster like '" + sqlSafe(cmbCluster.SelectedItem) + "'";
                        firstAP = true;
                    }
                }
                if (cmbMeasurement.SelectedItem != null)
                {
                    if (cbFilterByMeasurment.Checked && !cmbMeasurement.SelectedItem.Equals(""))
                    {
                        if (firstAP)
                        {
                            sqlcmd += " and ";
                        }
                        sqlcmd += "SPAMeasurement2 like '" + sqlSafe(cmbMeasurement.SelectedItem) + "'";
                        firstAP = true;
                    }
                }
                if (cmbSourceStation.SelectedItem != null)
                {
                    if (cbFilterBySource.Checked && !cmbSourceStation.SelectedItem.Equals(""))
                    {
                        if (firstAP)
                        {
                            sqlcmd += " and ";
                        }
                        sqlcmd += "StationA like '" + sqlSafe(cmbSourceStation.SelectedItem) + "'";
                        firstAP = true;
                    }
                }
                if (cmbTargetStation.SelectedItem != null)
                {
                    if (cbFilterByTarget.Checked && !cmbTargetStation.SelectedItem.Equals(""))
                    {
                        if (firstAP)
                        {
                            sqlcmd += " and ";
                        }
                        sqlcmd += "StationB like '" + sqlSafe(cmbTargetStation.SelectedItem) + "'";
                        firstAP = true;
                    }
                }
                if (cmbStationC.SelectedItem != null)
                {
                    if (cbFilterStationC.Checked && !cmbStationC.SelectedItem.Equals(""))
                    {
                        if (firstAP)
                        {
                            sqlcmd += " and ";
                        }
                        sqlcmd += "StationC like '" + sqlSafe(cmbStationC.SelectedItem) + "'";
                        firstAP = true;
                    }
                }

                bool retval = owner.myDBManager.GetDataReader(sqlcmd, connid, ref drs);

                while (drs.Read())
                {
                    Application.DoEvents();
                    for (int index = 0; index < drs.FieldCount; index++)
                    {
                        if (drs.GetName(index).Equals("StartTimeStamp") || drs.GetName(index).Equals("TriggerTimeStamp") || drs.GetName(index).Equals("LastUpdateTimeStamp"))
                        {
                            // Maps reader columns 0-4 to row slots 0-4 and columns 5-7 to slots
                            // 6-8, leaving slot 5 for the "-" set below. Example: AlarmAge, reader
                            // column 5, lands in slot 6. A null timestamp makes
                            // Convert.ToDateTime("") throw, which aborts the load into the catch.
                            row[index < 5 ? index : index + 1] = Convert.ToDateTime(drs[index].ToString()).ToString("yyyy/MM/dd HH:mm:ss");
                        }
                        else
                        {
                            row[index < 5 ? index : index + 1] = drs[index].ToString();
                        }
                    }
                    row[5] = "-";
                    dgSPACurrentAlarms.Rows.Add(row);
                }
                dgSPACurrentAlarms.ResumeLayout();
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(connid);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connid);
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Builds the historic-alarm query from the date range, station and alarm-type check boxes
        /// and the object-id filter; each checked item adds one ANDed condition. Station filters
        /// apply even when their text is empty, matching only an empty station, and the cluster
        /// filter is not used here. On an exception it returns "", which then fails in
        /// ExecuteReader.
        /// </summary>
        private string getSQLCMD4HistoricAlarms()
        {
            string sqlcmd = "";
            try
            {
                sqlcmd = "select * from SPA_Historical_Alarms WITH(NOLOCK) ";
                sqlcmd += " where AlarmAge > 0 and TriggerTimeStamp > '1900-01-01 00:00:00'";
                if (cbFromDate.Checked)
                {
                    // Dates go in as quoted literals; the "/" in the format becomes the current
                    // culture's date separator, so the server has to accept that form.
                    sqlcmd += " and  StartTimeStamp >= '" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                }
                if (cbToDate.Checked)
                {
                    sqlcmd += " and  StartTimeStamp <= '" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                }

                if (cbFilterByMeasurment.Checked)
                {
                    // Substring match on the tag: measurement M becomes Object_Tag like '%M%'.
                    sqlcmd += " and Object_Tag like '%" + sqlSafe(cmbMeasurement.Text.Trim()) + "%' ";
                }
                if (cbFilterBySource.Checked)
                {
                    sqlcmd += " and StationA = '" + sqlSafe(cmbSourceStation.Text.Trim()) + "' ";
                }
                if (cbFilterByTarget.Checked)
                {
                    sqlcmd += " and StationB = '" + sqlSafe(cmbTargetStation.Text.Trim()) + "' ";
                }
                if (cbFilterStationC.Checked)
                {
                    sqlcmd += " and StationC = '" + sqlSafe(cmbStationC.Text.Trim()) + "' ";
                }
                if (cbFilterLimitsViolaton.Checked)
                {
                    sqlcmd += " and LimitsViolation = 1 ";
                }
                if (cbFilterPoorLimits.Checked)
                {
                    sqlcmd += " and PoorSPALimits = 1 ";
                }
                if (cbFilterPoorPrediction.Checked)
                {
                    sqlcmd += " and PoorPrediction = 1 ";
                }
                if (cbFilterNoData.Checked)
                {
                    sqlcmd += " and NoData = 1 ";
                }
                if (cbFilterTripletsAlarms.Checked)
                {
                    sqlcmd += " and Triplet_T_Value = 1 ";
                }
                if (cbFilterObj.Checked)
                {
                    // NumericUpDown.Value is a decimal, so the id is inserted as its text,
                    // unquoted.
                    sqlcmd += " and Object_Id = " + TargetOBJ_ID.Value.ToString();
                }
                return sqlcmd;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }

        }

        /// <summary>
        /// Opens a new SqlConnection from a freshly built connection string and leaves the reader
        /// in drAlarms for updateHistoricAlarms to read and close. It returns false after logging
        /// when any step throws.
        /// </summary>
        private bool getHistoricAlarmsdr(string sqlcmd)
        {
            try
            {

                buildConnectionStrings();
                conAlarm = new System.Data.SqlClient.SqlConnection(connectionStr);
                conAlarm.Open();
                comAlarm = new System.Data.SqlClient.SqlCommand(sqlcmd, conAlarm);
                drAlarms = comAlarm.ExecuteReader();
                return true;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// Loads the historic alarms into the same grid used for current alarms, turning the five
        /// alarm flags into one description and formatting the four timestamps. Both the inner
        /// catch and the outer finally close the reader and connection and clear the pool; repeated
        /// Close calls on an already closed reader or connection do nothing, so closing twice is
        /// harmless.
        /// </summary>
        private void updateHistoricAlarms()
        {
            string sqlcmd = "";
            string[] row = new string[8];
            try
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    dgSPACurrentAlarms.Rows.Clear();
                    Application.DoEvents();
                    sqlcmd = getSQLCMD4HistoricAlarms();
                    bool exRet = getHistoricAlarmsdr(sqlcmd);
                    // The return still runs the finally below, which closes whatever
                    // getHistoricAlarmsdr managed to open.
                    if (!exRet) { return; }
                    dgSPACurrentAlarms.SuspendLayout();
                    while (drAlarms.Read())
                    {
                        Application.DoEvents();
                        // Direct casts need Object_Id and AlarmAge to be int columns and
                        // Object_Tag a non-null string; anything else throws InvalidCastException
                        // into the inner catch.
                        row[0] = ((int)drAlarms["Object_Id"]).ToString();
                        row[1] = (string)drAlarms["Object_Tag"];

                        // The flag checks run in order and each match overwrites slot 2, so the
                        // last set flag wins. Example: LimitsViolation = 1 and NoData = 1 give
                        // "SPA Pair No data".
                        if (drAlarms["LimitsViolation"] != DBNull.Value)
                        {
                            if ((int)drAlarms["LimitsViolation"] == 1) { row[2] = "SPA Pair alarm limits"; }
                        }
                        if (drAlarms["PoorPrediction"] != DBNull.Value)
                        {
                            if ((int)drAlarms["PoorPrediction"] == 1)
                            {
                                row[2] = "SPA Pair Poor prediction";
                            }
                        }
                        if (drAlarms["PoorSPALimits"] != DBNull.Value)
                        {
                            if ((int)drAlarms["PoorSPALimits"] == 1)
                            {
                                row[2] = "SPA Pair poor limits";
                            }
                        }
                        if (drAlarms["NoData"] != DBNull.Value)
                        {
                            if ((int)drAlarms["NoData"] == 1)
                            {
                                row[2] = "SPA Pair No data";
                            }
                        }
                        if (drAlarms["Triplet_T_Value"] != DBNull.Value)
                        {
                            if ((int)drAlarms["Triplet_T_Value"] == 1)
                            {
                                row[2] = "SPA Triplet T alarm";
                            }
                        }



                        row[3] = (Convert.ToDateTime(drAlarms["StartTimeStamp"])).ToString("yyyy/MM/dd HH:mm:ss"); ;
                        row[4] = (Convert.ToDateTime(drAlarms["TriggerTimeStamp"])).ToString("yyyy/MM/dd HH:mm:ss"); ;
                        // EndTimeStamp must be non-null; Convert.ToDateTime of DBNull throws and
                        // aborts the load.
                        row[5] = (Convert.ToDateTime(drAlarms["EndTimeStamp"])).ToString("yyyy/MM/dd HH:mm:ss");
                        row[6] = ((int)drAlarms["AlarmAge"]).ToString();
                        row[7] = (Convert.ToDateTime(drAlarms["LastUpdateTimeStamp"])).ToString("yyyy/MM/dd HH:mm:ss");

                        dgSPACurrentAlarms.Rows.Add(row);
                    }
                    dgSPACurrentAlarms.ResumeLayout();
                    drAlarms.Close();
                    conAlarm.Close();
                    SqlConnection.ClearPool(conAlarm);
                    Cursor = Cursors.Default;
                }
                catch (Exception Ex)
                {
                    owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                    if (drAlarms != null) drAlarms.Close();
                    if (conAlarm != null)
                    {
                        conAlarm.Close();
                        SqlConnection.ClearPool(conAlarm);
                    }
                    Cursor = Cursors.Default;
                }
            }
            finally
            {
                if (drAlarms != null) drAlarms.Close();
                if (conAlarm != null)
                {
                    conAlarm.Close();
                    SqlConnection.ClearPool(conAlarm);
                }
            }
        }

        /// <summary>
        /// Loads the newly selected tab's data straight away, without going through doUpdateScreen.
        /// </summary>
        private void tbSPAControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                doUpdateScreenProcedures(false);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }

        private void btnRegimsManager_Click(object sender, EventArgs e)
        {
            try
            {
                frmSPARegims newfrm = new frmSPARegims(owner);
                newfrm.ShowDialog();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }

        private void btnSimAlert_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the form once it has closed, which also disposes the controls and panels it
        /// holds.
        /// </summary>
        private void frmSpatialModelView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Dispose();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stamps status-bar item 7 with the bare time, without the "Screen update:" prefix that
        /// doUpdateScreen writes.
        /// </summary>
        private void TimeRefesh_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateScreenShort();
                SPA_Status_Bar.Items[7].Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }

        private void UpdateScreenShort()
        {
        }

        private void SPA_Server_State_DoubleClick(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Fires both when this radio button is checked and when it is cleared, so the controls
        /// follow whichever alarm mode is now active.
        /// </summary>
        private void rbHistoricAlarms_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                changeEndbledFields();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Date range controls are enabled for historic alarms and reports; ReportsCombo only for
        /// reports. Alarm-type check boxes are not touched here.
        /// </summary>
        private void changeEndbledFields()
        {
            try
            {

                if (rbHistoricAlarms.Checked || radioButton1.Checked)
                {
                    cbFromDate.Enabled = true;
                    cbToDate.Enabled = true;
                    dtStartDate.Enabled = true;
                    dtEndDate.Enabled = true;
                }
                else
                {
                    cbFromDate.Enabled = false;
                    cbToDate.Enabled = false;
                    dtStartDate.Enabled = false;
                    dtEndDate.Enabled = false;
                }
                if (radioButton1.Checked)
                {
                    ReportsCombo.Enabled = true;
                }
                else
                {
                    ReportsCombo.Enabled = false;
                }

            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same update as the historic radio button, since toggling either changes which mode is
        /// active.
        /// </summary>
        private void rbCurrentAlarms_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                changeEndbledFields();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Composes a SQL Server connection string from the owner's trimmed server name, the
        /// SpatialModels catalog and the DB manager's user name and password. The 900-second
        /// Connection Timeout covers only opening the connection; the query in getHistoricAlarmsdr
        /// runs under SqlCommand's own timeout.
        /// </summary>
        private bool buildConnectionStrings()
        {
            try
            {

                connectionStr = "Server = " + owner.ServerName.Trim();
                connectionStr += "; Initial Catalog = SpatialModels ";
                connectionStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                return true;

            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        private void btnUpdateAlarms_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the checked filters (an empty string when unchecked), creates SPA_Reports for the
        /// selected date range with a fixed local HTML path, picks report methods by substrings of
        /// the ReportsCombo text, then loads that path in SpaReportDisplay. A null selection
        /// throws, is logged, and leaves the wait cursor showing.
        /// </summary>
        public void UpdateReports()
        {
            string newTempPath = "C:\\DetectorThinClient\\SPAReport.html";
            Cursor = Cursors.WaitCursor;
            try
            {

                string stationA = "";
                string stationB = "";
                string StationC = "";
                string SPACluster = "";
                string Measurement = "";

                if (cbFilterBySource.Checked)
                {
                    stationA = Convert.ToString(cmbSourceStation.SelectedItem);
                }
                if (cbFilterByTarget.Checked)
                {
                    stationB = Convert.ToString(cmbTargetStation.SelectedItem);
                }
                if (cbFilterStationC.Checked)
                {
                    StationC = Convert.ToString(cmbStationC.SelectedItem);
                }
                if (cbFilterByCluster.Checked)
                {
                    SPACluster = Convert.ToString(cmbCluster.SelectedItem);
                }
                if (cbFilterByMeasurment.Checked)
                {
                    Measurement = Convert.ToString(cmbMeasurement.SelectedItem);
                }
                string TempoHTML = "";
                SPA_Reports R = new SPA_Reports(owner.myDBManager.ServerName, "SpatialModels", owner.myLogManager, dtStartDate.Value, dtEndDate.Value, owner.myDBManager, newTempPath);
                R.SetFilters(stationA, stationB, StationC, Measurement, SPACluster);
                string reportHTML;
                // Reports 10 down to 2 are separate if statements, so a label matching more than
                // one pattern runs each matching report in turn. Example: "10 Objects advanced
                // parameters" matches only the first test, because none of the later texts appear
                // in it.
                if (ReportsCombo.SelectedItem.ToString().Contains("Objects advanced parameters") && ReportsCombo.SelectedItem.ToString().Contains("10"))
                {
                    reportHTML = R.Report_10(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("9") && ReportsCombo.SelectedItem.ToString().Contains("Non-Triggered alarms time distribution"))
                {
                    reportHTML = R.Report_9(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("8") && ReportsCombo.SelectedItem.ToString().Contains("Pairs vs Triplets alarms"))
                {
                    reportHTML = R.Report_8(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("7") && ReportsCombo.SelectedItem.ToString().Contains("Events by site types"))
                {
                    reportHTML = R.Report_7(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("6") && ReportsCombo.SelectedItem.ToString().Contains("Events by sensors"))
                {
                    reportHTML = R.Report_6(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("5") && ReportsCombo.SelectedItem.ToString().Contains("Events by clusters"))
                {
                    reportHTML = R.Report_5(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("4") && ReportsCombo.SelectedItem.ToString().Contains("Events by sites"))
                {
                    reportHTML = R.Report_4(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("3") && ReportsCombo.SelectedItem.ToString().Contains("Total events counting"))
                {
                    reportHTML = R.Report_3(ref TempoHTML);
                }
                if (ReportsCombo.SelectedItem.ToString().Contains("2") && ReportsCombo.SelectedItem.ToString().Contains("Learning and process delay"))
                {
                    reportHTML = R.Report_2(ref TempoHTML);
                }
                // From here on it is one if/else chain, so at most one of reports 11, 1, 12, 13
                // and 14 runs. A label containing "2" cannot pick report 11 or report 1, which
                // keeps them apart from report 12.
                if (ReportsCombo.SelectedItem.ToString().Contains("Events Details") && !ReportsCombo.SelectedItem.ToString().Contains("2"))
                {

                    reportHTML = R.Report_11(ref TempoHTML);
                }

                else if (ReportsCombo.SelectedItem.ToString().Contains("1") && ReportsCombo.SelectedItem.ToString().Contains("Objects configuration parameters") && !ReportsCombo.SelectedItem.ToString().Contains("Objects advanced") && !ReportsCombo.SelectedItem.ToString().Contains("2"))
                {

                    reportHTML = R.Report_1(ref TempoHTML);
                }
                else if (ReportsCombo.SelectedItem.ToString().Contains("2") && ReportsCombo.SelectedItem.ToString().Contains("Detailed alarms count by days"))
                {

                    reportHTML = R.Report_12(ref TempoHTML);
                }
                else if (ReportsCombo.SelectedItem.ToString().Contains("3") && ReportsCombo.SelectedItem.ToString().Contains("Avg and Std of Actual and Predicted values"))
                {

                    reportHTML = R.Report_13(ref TempoHTML);
                }
                else if (ReportsCombo.SelectedItem.ToString().Contains("14"))
                {

                    reportHTML = R.Report_14(ref TempoHTML);
                }
                // The report methods were given newTempPath, and the browser shows whatever HTML
                // is at that path when this line runs.
                SpaReportDisplay.Navigate(newTempPath);
                if (radioButton1.Checked)
                {
                    tabControl1.SelectedTab = tabPage6;
                }
                else
                {
                    tabControl1.SelectedTab = tabPage5;
                }
                Cursor = Cursors.Default;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        private void btnSPAServerControl_Click(object sender, EventArgs e)
        {
            try
            {
                frmSPAServerControl newfrm = new frmSPAServerControl(owner);
                newfrm.ShowDialog();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Sends the clicked pair to the map form: column 5 as origin, column 4 as target and
        /// column 15 (DelayTime) as delay, then triggers its refresh. No current row throws and is
        /// logged.
        /// </summary>
        private void dgSpatialModelPairs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                int index = dgSpatialModelPairs.CurrentRow.Index;
                owner.fMap.origin_station = dgSpatialModelPairs[5, index].Value.ToString();
                owner.fMap.target_station = dgSpatialModelPairs[4, index].Value.ToString();
                owner.fMap.Delay_Time = dgSpatialModelPairs[15, index].Value.ToString();
                owner.fMap.OneMinuteAction();

            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void dgSpatialModelPairs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }




        private void SPA_Message_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds comma-separated origin, target and delay lists for the map from the pairs grid,
        /// then refreshes the map. The first row is always taken; later rows only when both column
        /// 6 and column 5 differ from the previous row. The loop stops before the last grid row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> stationList = new List<string>();
                owner.fMap.origin_station = "";
                owner.fMap.target_station = "";
                owner.fMap.Delay_Time = "";
                for (int index = 0; index < dgSpatialModelPairs.RowCount - 1; index++)
                {
                    if (index == 0)
                    {
                        owner.fMap.origin_station += dgSpatialModelPairs[5, index].Value.ToString();
                        owner.fMap.target_station += dgSpatialModelPairs[4, index].Value.ToString();
                        owner.fMap.Delay_Time += dgSpatialModelPairs[15, index].Value.ToString();
                        // Inside the loop index is always below RowCount - 1, so every value gets
                        // a trailing comma. Example with two kept rows: "B0,B1,".
                        if (index < dgSpatialModelPairs.RowCount - 1)
                        {
                            owner.fMap.origin_station += ",";
                            owner.fMap.target_station += ",";
                            owner.fMap.Delay_Time += ",";
                        }

                    }
                    else
                    {
                        if ((index > 0) && (!dgSpatialModelPairs[6, index].Value.ToString().Equals(dgSpatialModelPairs[6, index - 1].Value.ToString())) && (!dgSpatialModelPairs[5, index].Value.ToString().Equals(dgSpatialModelPairs[5, index - 1].Value.ToString())))
                        {
                            owner.fMap.origin_station += dgSpatialModelPairs[5, index].Value.ToString();
                            owner.fMap.target_station += dgSpatialModelPairs[4, index].Value.ToString();
                            owner.fMap.Delay_Time += dgSpatialModelPairs[15, index].Value.ToString();
                            if (index < dgSpatialModelPairs.RowCount - 1)
                            {
                                owner.fMap.origin_station += ",";
                                owner.fMap.target_station += ",";
                                owner.fMap.Delay_Time += ",";
                            }
                        }

                    }
                }
                owner.fMap.OneMinuteAction();

            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }

        private void ReportsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCurrentAlarms.Checked)
            {
                cbFromDate.Enabled = false;
                cbToDate.Enabled = false;
                dtStartDate.Enabled = false;
                dtEndDate.Enabled = false;
                ReportsCombo.Enabled = false;
                cbFilterLimitsViolaton.Enabled = true;
                cbFilterTripletsAlarms.Enabled = true;
                cbFilterNoData.Enabled = true;
                cbFilterPoorLimits.Enabled = true;
                cbFilterPoorPrediction.Enabled = true;
            }
            if (rbHistoricAlarms.Checked)
            {
                cbFromDate.Enabled = true;
                cbToDate.Enabled = true;
                dtStartDate.Enabled = true;
                dtEndDate.Enabled = true;
                ReportsCombo.Enabled = false;
                cbFilterLimitsViolaton.Enabled = true;
                cbFilterTripletsAlarms.Enabled = true;
                cbFilterNoData.Enabled = true;
                cbFilterPoorLimits.Enabled = true;
                cbFilterPoorPrediction.Enabled = true;
            }
            if (radioButton1.Checked)
            {
                ReportsCombo.Enabled = true;
                cbFromDate.Enabled = true;
                cbToDate.Enabled = true;
                dtStartDate.Enabled = true;
                dtEndDate.Enabled = true;
                cbFilterLimitsViolaton.Enabled = false;
                cbFilterTripletsAlarms.Enabled = false;
                cbFilterNoData.Enabled = false;
                cbFilterPoorLimits.Enabled = false;
                cbFilterPoorPrediction.Enabled = false;
            }
        }

        /// <summary>
        /// Adds a detail panel for the pair clicked in the picker, unless its id is already shown.
        /// With more than 10 panels present, all panels and ids are cleared first. The row index is
        /// read before the try, so a missing current row is not caught here.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int index = PairsSelection.CurrentRow.Index;
            string pair_ID = PairsSelection[0, index].Value.ToString();
            int connID = -1;
            SqlDataReader drObj = null;
            int row = 0;
            int count = 0;


            try
            {
                if (flpSPAObjects.Controls.Count > 10)
                {
                    Panel_IDS.Clear();
                    flpSPAObjects.Controls.Clear();
                }
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelPanelObject", "SpatialModels");
                if (connID == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                string sqlcmd = "SELECT * from PublishPairs WITH(NOLOCK) where id = " + Convert.ToInt32(pair_ID);
                bool retval = owner.myDBManager.GetDataReader(sqlcmd, connID, ref drObj);
                Application.DoEvents();
                while (drObj.Read())
                {
                    if (!Panel_IDS.Contains(Convert.ToInt32(drObj["Id"].ToString())))
                    {
                        SPALinkPanelDetailed newItem = new SPALinkPanelDetailed(owner, row, count, drObj["StationA"].ToString() + " | " + drObj["StationB"].ToString() + " | " + drObj["Measurment"].ToString(), ref drObj, Convert.ToInt32(drObj["Id"].ToString()));
                        newItem.Tag = drObj["Remarks"].ToString();

                        count++;
                        Panel_IDS.Add(Convert.ToInt32(drObj["Id"]));
                        row++;
                        // Keeps the board at no more than 10 panels by disposing the oldest one.
                        // Its id stays in Panel_IDS until the next doUpdateScreen finds the panel
                        // gone and removes it.
                        if (flpSPAObjects.Controls.Count > 8) { flpSPAObjects.Controls[0].Dispose(); }
                        flpSPAObjects.Controls.Add(newItem);
                    }
                }
                drObj.Close();
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(connID);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connID);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Selects every picker row and shows a panel for each listed pair, replacing the whole
        /// board; unlike the single-click path, no panel cap applies. Panels here are titled with
        /// the Remarks text instead of the station label.
        /// </summary>
        private void MarkAllbtn_Click(object sender, EventArgs e)
        {
            string pair_ID = "";
            int connID = -1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
                for (int counter = 0; counter < PairsSelection.Rows.Count; counter++)
                {
                    if (PairsSelection[0, counter].Value != null)
                    {
                        PairsSelection.Rows[counter].Selected = true;
                        // Convert.ToInt32 keeps the list numeric. Ids 3 and 7 give "3,7,", and the
                        // next step trims it to "3,7" for the IN clause. With no ids, LastIndexOf
                        // returns -1, Remove throws, and the catch logs it.
                        pair_ID = pair_ID + Convert.ToInt32(PairsSelection[0, counter].Value).ToString() + ",";
                    }
                }
                pair_ID = pair_ID.Remove(pair_ID.LastIndexOf(','));
                int index = PairsSelection.CurrentRow.Index;
                string pair_ID1 = PairsSelection[0, index].Value.ToString();
                int row = 0, count = 0;

                SqlDataReader drObj = null;
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelPanelObject", "SpatialModels");
                if (connID == -1)
                {
                    owner.DBIsOpen = false;
                }
                owner.DBIsOpen = true;
                flpSPAObjects.Controls.Clear();
                Panel_IDS.Clear();
                string sqlcmd1 = "SELECT * from PublishPairs WITH(NOLOCK) where Id in(" + pair_ID + ")";

                bool retval = owner.myDBManager.GetDataReader(sqlcmd1, connID, ref drObj);
                Application.DoEvents();
                while (drObj.Read())
                {
                    if (!Panel_IDS.Contains(Convert.ToInt32(drObj["Id"])))
                    {
                        SPALinkPanelDetailed newItem = new SPALinkPanelDetailed(owner, row, count, drObj["Remarks"].ToString(), ref drObj, Convert.ToInt32(drObj["Id"].ToString()));
                        newItem.Tag = drObj["Remarks"].ToString();
                        count++;
                        row++;
                        Panel_IDS.Add(Convert.ToInt32(drObj["Id"]));
                        flpSPAObjects.Controls.Add(newItem);
                    }
                }
                drObj.Close();
                Cursor = Cursors.Default;
                Application.DoEvents();
                owner.myDBManager.FreeDBConn(connID);
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connID);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the picker's selection and disposes every panel, then empties Panel_IDS to match.
        /// </summary>
        private void UnCheckbtn_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                for (int counter = 0; counter < PairsSelection.Rows.Count; counter++)
                {
                    PairsSelection.Rows[counter].Selected = false;
                }

                flpSPAObjects.SuspendLayout();
                // Disposing a panel removes it from the collection, so the forward loop skips
                // every other one; the outer while repeats until none are left. Example: [A, B, C,
                // D] loses A and C, then B, then D.
                while (flpSPAObjects.Controls.Count > 0)
                {
                    for (int i = 0; i < flpSPAObjects.Controls.Count; i++)
                    {
                        flpSPAObjects.Controls[i].Dispose();
                    }
                }
                Panel_IDS.Clear();

                Cursor.Current = Cursors.Default;
                flpSPAObjects.ResumeLayout();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
