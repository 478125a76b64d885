/*
 * Lets a user tune the delay time of a fixed-value detector on one model variable by replaying its
 * history. The caller fills the limits grid through setParameters and sets the key label. On load
 * the date range defaults to the last 365 days and the minimum delay to 0. Run calibration reads
 * the variable's samples for that range. For each candidate delay, from minimum to maximum in
 * interval steps, it counts the runs of an unchanged value that lasted at least that many minutes,
 * lists delay and count in the grid, and writes each qualifying run to a CSV file. Update detector
 * stores the chosen row's delay, flags the policy form, asks it to update its fields and hides; a
 * second path reads status-4 events and their trigger values into per-status counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using ChartDirector;
namespace DetectorThinClient.GUI {
    /// <summary>
    /// Both buttons hide the window instead of closing it, so the instance and public results such
    /// as _chosen_delay_time, lowstatlim and highstatlim stay available after it disappears.
    /// </summary>
    public class frmEventCalibrationFixedValue: Form {
        private Program owner;
        private frmAlertPolicy Policy_Owner;
        private ToolTip toolTip1 = new ToolTip();
        public string EventCalibrationString;
        public Definitions.AlarmType AlertTYpe;
        public string[,] parameters;
        /// <summary>
        /// Alert counts indexed by the EventStatus read in getHistoricalEvents; eight slots,
        /// recreated on each scan.
        /// </summary>
        private int[] eventsTypeCount = new int[8];
        /// <summary>
        /// One entry per matching event, as status|trigger value to three decimals|duration in
        /// minutes, e.g. 4|12.500|30.
        /// </summary>
        private List < string > events = new List < string > ();
        private string Key;
        /// <summary>
        /// Step between candidate delays, copied from delaytimeinterval on each run; that control's
        /// minimum of 1 keeps the delay loop advancing.
        /// </summary>
        private int limits_interval;
        private int Max_Perc;
        private string ModelName;
        private int ModelIndex;
        public int _chosen_precentage;
        /// <summary>
        /// Delay in minutes picked from the results grid by btnUpdateDetector_Click.
        /// </summary>
        public int _chosen_delay_time;
        /// <summary>
        /// Both limits stay at -1 until a value cell in dgParameters changes.
        /// </summary>
        public double highstatlim = -1;
        public double lowstatlim = -1;
        private Button btnRunCalibration;
        private Button btnExit;
        private Label label1;
        public Label lblDetector;
        private DateTimePicker dtEndDate;
        private DateTimePicker dtStartDate;
        private GroupBox groupBox1;
        private Button btnUpdateDetector;
        private Label label3;
        public Label lblKey;
        private DataGridView dgParameters;
        private Label label4;
        private Label label2;
        private GroupBox groupBox2;
        private WinChartViewer theChart;
        public NumericUpDown DelayTime;
        private Label label6;
        private Label label7;
        private DataGridViewTextBoxColumn clmParameterName;
        private DataGridViewTextBoxColumn clmCurrentVal;
        private DataGridView CaliberationGrid;
        public NumericUpDown delaytimemax;
        private Label label9;
        public NumericUpDown delaytimeinterval;
        private Label label10;
        private IContainer components = null;
        /// <summary>
        /// Keeps the owning program for database and log access and the policy form that receives
        /// the result; ModelIndex selects the model whose variables are checked against the key.
        /// </summary>
        public frmEventCalibrationFixedValue(Program obj, string name, int index, frmAlertPolicy frmp) {
            InitializeComponent();
            owner = obj;
            ModelName = name;
            Policy_Owner = frmp;
            ModelIndex = index;
            initToolTipText();
            initTFTable();
        }
        /// <summary>
        /// Runs when the form is first shown, so lblKey must already be set by then; the title and
        /// Key take its text here.
        /// </summary>
        private void frmEventCalibration_Load(object sender, EventArgs e) {
            DelayTime.Value = 0;
            this.Text = ModelName + " (" + lblKey.Text + ")" + " Detector Calibration Assistance";
            dtEndDate.Value = System.DateTime.Now;
            dtStartDate.Value = System.DateTime.Now.AddDays(-365);
            Key = lblKey.Text;
        }
        private void initTFTable() {
            try {} catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        private void initToolTipText() {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.btnRunCalibration, "Run calibration.");
            toolTip1.SetToolTip(this.btnUpdateDetector, "Update detector setting.");
            toolTip1.SetToolTip(this.btnExit, "Exit (without save !).");
        }
        /// <summary>
        /// Expects an n-by-2 array of name and value. Length counts both columns, so a 2x2 array
        /// gives 4 / 2 = 2 rows.
        /// </summary>
        public void setParameters(string[,] parameters) {
            try {
                int cnt = parameters.Length / 2;
                this.dgParameters.Rows.Clear();
                for (int i = 0; i < cnt; i++) {
                    dgParameters.Rows.Add(parameters[i, 0], parameters[i, 1]);
                    // Each value cell is made editable; edits raise dgParameters_CellValueChanged,
                    // which copies them into the limit fields.
                    dgParameters.Rows[i].Cells[1].ReadOnly = false;
                }
            } catch (Exception err) {
                // Errors are logged with the class and method name, level 4 and the thread name;
                // rows added before the failure stay in the grid.
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        private void btnHide_Click(object sender, EventArgs e) {
            // Clears the policy form's update flag before hiding, the opposite of what
            // btnUpdateDetector_Click sets.
            Policy_Owner.IfToUpdateCaliberation = false;
            this.Hide();
        }
        private void btnRunCalibration_Click(object sender, EventArgs e) {
            try {
                // getHistoricalData catches and logs its own errors, so the cursor is restored
                // here even when it returns early.
                this.Cursor = Cursors.WaitCursor;
                getHistoricalData();
                this.Cursor = Cursors.Default;
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Loads the key column for the date range once, then rescans those rows in memory for
        /// every candidate delay, so work grows with rows times delay steps; the result grid is
        /// rebuilt on each call.
        /// </summary>
        public void getHistoricalData() {
            string strSQL = "";
            int freeCon = -1;
            int cnt = 0;
            SqlDataReader DBReader = null;
            int TotalResultsCnt = 0;
            double value = 0;
            double val_new = 0;
            DataTable data = new DataTable();
            string[] buildrow;
            TimeSpan time = TimeSpan.Zero;
            int row_cnt;
            DateTime t1;
            String str = "";
            double prevval = 0;
            bool reset = false;
            int delay;
            int delay_max;
            // CSV text with its header; each qualifying run appends a line and the whole text is
            // written once at the end.
            string export_txt = "delay time,start time, end time,duration\n";
            DateTime tPrevous1;
            frmProgressIndicator_withcancel newform = new frmProgressIndicator_withcancel();
            try {
                CaliberationGrid.Columns.Clear();
                CaliberationGrid.Rows.Clear();
                this.Text = ModelName + " (" + lblKey.Text + ")" + " Detector Calibration Assistance";
                Cursor.Current = Cursors.WaitCursor;
                delay = Convert.ToInt32(this.DelayTime.Value);
                delay_max = Convert.ToInt32(this.delaytimemax.Value);
                limits_interval = Convert.ToInt32(this.delaytimeinterval.Value);
                // lblKey.Text goes straight into the column list, so it must name a ModelData
                // column. Ascending order is what lets consecutive rows form runs below.
                strSQL = "Select TimeStamp," + lblKey.Text + ""
                    + " from ModelData where TimeStamp >='" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <='" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " order by TimeStamp asc ";
                freeCon = owner.myDBManager.GetFreeDBConn("getHistoricalDataforcaliberation_fixedvalue", ModelName);
                if (freeCon == -1) {
                    MessageBox.Show("Unable to open database");
                    return;
                }
                // If the reader fails or has no rows, the grid stays empty and the CSV gets only
                // its header.
                if (owner.myDBManager.GetDataReader(strSQL, freeCon, ref DBReader)) {
                    if (DBReader.HasRows) {
                        this.CaliberationGrid.Columns.Clear();
                        this.CaliberationGrid.Rows.Clear();
                        this.CaliberationGrid.Columns.Add("Delay Time", "Delay Time");
                        this.CaliberationGrid.Columns.Add("Alerts", "Alerts");
                        // The table holds every row, so the connection is freed right after
                        // loading and freeCon set to -1 to mark it as released for the FreeDBConn
                        // call at the end.
                        data.Load(DBReader);
                        owner.myDBManager.FreeDBConn(freeCon);
                        freeCon = -1;
                        // Column 0 is TimeStamp and column 1 the key value; Field<double> needs
                        // the column to hold a double.
                        value = Convert.ToDouble(data.Rows[0].Field < double > (1));
                        t1 = Convert.ToDateTime(data.Rows[0].Field < DateTime > (0));
                        tPrevous1 = t1;
                        // Calibration runs only if the model has a variable named like the key,
                        // compared case-insensitively; the break after the first match keeps it to
                        // one pass.
                        for (int Variable = 0; Variable < owner.myDataRepository.Models[ModelIndex].Variables.Length; Variable++) {
                            if (owner.myDataRepository.Models[ModelIndex].Variables[Variable].Name != null && owner.myDataRepository.Models[ModelIndex].Variables[Variable].Name.ToLower().Equals(lblKey.Text.ToLower())) {
                                newform.SetProgressBarLimits(0, delay_max);
                                newform.Show();
                                // Candidate delays in minutes: with min 0, max 120 and interval 15
                                // the loop runs for 0, 15, 30 … 120, giving nine rows.
                                for (int i = delay; i <= delay_max; i += limits_interval)
                                {
                                    newform.SetProgressBarValue(i, "Delay Time: " + i.ToString() + "/" + delay_max.ToString());
                                    newform.bw.ReportProgress(i);
                                    val_new = 0;
                                    // On cancel the progress form is disposed after a one-second
                                    // pause and the method returns, so no CSV is written and the
                                    // grid keeps the rows finished so far.
                                    if (newform.bw.CancellationPending)
                                    {
                                        System.Threading.Thread.Sleep(1000);
                                        newform.Dispose();
                                        return;
                                    }
                                    // Per-delay state restarts here: value is the current run's
                                    // value, t1 its first timestamp, time its length so far.
                                    time = TimeSpan.Zero;
                                    reset = false;
                                    value = Convert.ToDouble(data.Rows[0].Field < double > (1));
                                    for (row_cnt = 0; row_cnt < data.Rows.Count; row_cnt++)
                                    {
                                        double val = Convert.ToDouble(data.Rows[row_cnt].Field < double > (1));
                                        // Same value as the current run: the very first row opens
                                        // the run, later equal rows stretch its length to their
                                        // own timestamp.
                                        if (val == value)
                                        {
                                            if (!reset)
                                            {
                                                t1 = Convert.ToDateTime(data.Rows[row_cnt].Field < DateTime > (0));
                                                str = i.ToString() + "," + t1.ToString() + ",";
                                                tPrevous1 = t1;
                                                time = TimeSpan.Zero;
                                                reset = true;
                                            }
                                            else
                                            {
                                                time = Convert.ToDateTime(data.Rows[row_cnt][0]) - t1;///Sum of time interval for same value                                                    
                                            }
                                        }
                                        else
                                        {

                                            // Value changed: the finished run is judged first,
                                            // then a new run starts at this row with length zero.
                                            value = val;
                                            if (reset)
                                            {
                                                // Length runs from the first to the last equal
                                                // sample, not to the change. Example: 5 at 00:00,
                                                // 00:10 and 00:20, then 7 at 00:25, gives 20
                                                // minutes, counted for delays 0 and 15 but not 30.
                                                if (time.TotalMinutes >= i)
                                                {
                                                    val_new += 1;
                                                    // Completes the CSV line as delay, t1, t1 again and
                                                    // the length in minutes.
                                                    str = str + t1.ToString() + "," + time.TotalMinutes.ToString() + "\n";
                                                    export_txt += str;
                                                }
                                            }
                                            reset = true;
                                            time = TimeSpan.Zero;
                                            t1 = Convert.ToDateTime(data.Rows[row_cnt].Field < DateTime > (0));
                                            str = i.ToString() + "," + t1.ToString() + ",";
                                            tPrevous1 = t1;

                                        }

                                    }
                                    // The last run has no change after it, so it is judged here;
                                    // with delay 0 even a single-sample run of length 0 counts.
                                    if (reset && time.TotalMinutes >= i)
                                    {
                                        val_new += 1;
                                        str = str + t1.ToString() + "," + time.TotalMinutes.ToString() + "\n";
                                        export_txt += str;
                                    }
                                    // One grid row per delay: the delay and how many runs reached
                                    // it.
                                    buildrow = new string[] {
                                                i.ToString(), val_new.ToString() };
                                    this.CaliberationGrid.Rows.Add(buildrow);
                                }
                                newform.Dispose();
                                break;
                            }

                        }
                    }
                }
                // After a successful load freeCon is -1; otherwise this releases the connection
                // still held when the query failed or returned nothing.
                owner.myDBManager.FreeDBConn(freeCon);
                // Overwrites the CSV at this fixed path on every completed run; a failure here,
                // such as a missing folder, is logged by the catch below.
                using (StreamWriter writer = new StreamWriter("C:\\temp\\Caliberation_Results.csv", false)) {
                    writer.WriteLine(export_txt);
                }
                Cursor.Current = Cursors.Default;
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Scans events with status 4 in the date range, newest first, parsing each EventDetails
        /// XML. An alarm is kept when its type matches lblDetector, its key matches lblKey and
        /// AlertTYpe is VAR_OUT_OF_STATSTICAL_LIMITS.
        /// </summary>
        private void getHistoricalEvents() {
            string strSQL = "";
            int freeCon = -1;
            SqlDataReader DBReader = null;
            int i = 0;
            XmlDocument xmlDoc = new XmlDocument();
            string strDetails = "";
            string strType = "";
            string strKey = "";
            DateTime tStart;
            tStart = new DateTime();
            DateTime tEnd;
            tEnd = new DateTime();
            string alarmDescription = "";
            double myVal = 0;
            try {
                // DATALENGTH above 5 drops empty or near-empty detail text before XML parsing.
                strSQL = "Select * from ModelEvents where Id >0 and EventStatus = 4  and (DATALENGTH(EventDetails) > 5) ";
                strSQL = strSQL + " and PendingTimeStamp >= '" +
                    dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL = strSQL + " and PendingTimeStamp <= '" +
                    dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " order by PendingTimeStamp desc ";
                freeCon = owner.myDBManager.GetFreeDBConn("getHistoricalEvents");
                if (freeCon == -1) {
                    MessageBox.Show("Unable to open database");
                    return;
                }
                owner.myDBManager.GetDataReader(strSQL, freeCon, ref DBReader);
                // Counters and list are rebuilt so a repeated scan does not add to older results.
                eventsTypeCount = new int[8];
                events = new List < string > ();
                while (DBReader.Read()) {
                    if (DBReader["EventStatus"] != System.DBNull.Value) {
                        // The status becomes the index into eventsTypeCount, so it must lie in 0
                        // to 7; the query only returns status 4.
                        i = (int) DBReader["EventStatus"];
                    } else {
                        i = 0; //Alert
                    }
                    strDetails = (string) DBReader["EventDetails"];
                    xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(strDetails);
                    // Each Alarm node's fields overwrite the previous values, so a field missing
                    // from one alarm keeps what an earlier alarm left.
                    foreach (XmlNode anode in xmlDoc.SelectNodes("EventDetails/Alarm")) {
                        foreach (XmlNode xmlNode in anode.ChildNodes) {
                            if (xmlNode.Name.Equals("AlarmTypeKey")) {
                                strType = xmlNode.InnerText;
                            }
                            if (xmlNode.Name.Equals("Key")) {
                                strKey = xmlNode.InnerText;
                            }
                            if (xmlNode.Name.Equals("StartTimeStamp")) {
                                // On a parse failure TryParse sets the time to DateTime.MinValue.
                                DateTime.TryParse(xmlNode.InnerText, out tStart);
                            }
                            if (xmlNode.Name.Equals("TriggerTimeStamp")) {
                                DateTime.TryParse(xmlNode.InnerText, out tEnd);
                            }
                            if (xmlNode.Name.Equals("Description")) {
                                alarmDescription = xmlNode.InnerText;
                            }
                        }
                        if (strType.Equals(lblDetector.Text)) {
                            if (strKey.Equals(lblKey.Text)) {
                                if (AlertTYpe == Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS) {
                                    // Takes the key column's value at or just before the trigger
                                    // time.
                                    myVal = getTriggerValue1(tEnd);

                                    var ts = tEnd - tStart;
                                    // Only alarms with a positive span from start to trigger are
                                    // recorded, e.g. 10:00 to 10:45 gives 45.
                                    if (ts.TotalMinutes > 0) {
                                        events.Add(i.ToString() + "|" + myVal.ToString("0.000") + "|" + ts.TotalMinutes.ToString());
                                        eventsTypeCount[i]++; //total alert count
                                    }
                                }

                            }
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(freeCon);
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // Frees the connection on the error path too; freeCon is still -1 if the failure
                // came before it was obtained.
                owner.myDBManager.FreeDBConn(freeCon);
            }
        }
        /// <summary>
        /// Returns the key column of the newest ModelData row at or before tDate. Returns 0 for no
        /// connection, no row, a null value or any error, so a real 0 looks the same.
        /// </summary>
        private double getTriggerValue1(System.DateTime tDate) {
            double tempVal = 0;
            string strSQL = "";
            int freeCon = -1;
            SqlDataReader DBReader = null;
            try {
                //get latest previous
                strSQL = "Select top 1 * from ModelData with(NoLock) where TimeStamp <='" + tDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " order by TimeStamp desc ";
                freeCon = owner.myDBManager.GetFreeDBConn("getTriggerValue1");
                if (freeCon == -1) {
                    MessageBox.Show("Unable to open database");
                    return 0;
                }
                owner.myDBManager.GetDataReader(strSQL, freeCon, ref DBReader);
                // GetDataReader may leave the reader null, so that is checked before HasRows.
                if (DBReader == null) {
                    owner.myDBManager.FreeDBConn(freeCon);
                    return 0;
                }
                if (!DBReader.HasRows) {
                    owner.myDBManager.FreeDBConn(freeCon);
                    return 0;
                }
                DBReader.Read();
                if (DBReader[lblKey.Text] != System.DBNull.Value) {
                    // The unboxing cast needs the column to be a SQL float (double); other types
                    // throw and end in the catch.
                    tempVal = (double) DBReader[lblKey.Text];
                } else {
                    tempVal = 0;
                }
                owner.myDBManager.FreeDBConn(freeCon);
                return tempVal;
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(freeCon);
                return 0;
            }
        }
        private void displayResults() {
            try {} catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private void btnUpdateDetector_Click(object sender, EventArgs e) {
            try {
                // The delay comes from column 0 of the current row, so selecting either cell of a
                // row picks the same delay.
                if (CaliberationGrid.SelectedCells.Count == 0 || CaliberationGrid.CurrentCell.Value == null) {
                    MessageBox.Show("Select cell first");
                } else {
                    _chosen_delay_time = Convert.ToInt32(CaliberationGrid.Rows[CaliberationGrid.CurrentCell.RowIndex].Cells[0].Value);
                    Policy_Owner.IfToUpdateCaliberation = true;
                    // The flag is set before UpdateCaliberationFileds is called, and the window
                    // hides only after that call returns.
                    Policy_Owner.UpdateCaliberationFileds();
                    this.Hide();
                }
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Assigns low from row 0, then high from row 1, so an error on row 1 leaves the new low
        /// limit with the old high one.
        /// </summary>
        private void dgParameters_CellValueChanged(System.Object sender, DataGridViewCellEventArgs e) {
            try {
                if (dgParameters.RowCount > 0) {
                    lowstatlim = Convert.ToDouble(dgParameters.Rows[0].Cells[1].Value);
                    highstatlim = Convert.ToDouble(dgParameters.Rows[1].Cells[1].Value);
                }
            } catch (Exception err) {
                owner.myLogManager.AddLine2LogFile(
                    err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Disposes the designer container; toolTip1 is created outside it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Defaults are minimum delay 1 (set to 0 on load), maximum 120 and
        /// interval 15, with the interval never below 1. theChart is hidden, and with no control
        /// box the window is left only through its buttons.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEventCalibrationFixedValue));
            this.label1 = new Label();
            this.lblDetector = new Label();
            this.dtEndDate = new DateTimePicker();
            this.dtStartDate = new DateTimePicker();
            this.groupBox1 = new GroupBox();
            this.delaytimeinterval = new NumericUpDown();
            this.label10 = new Label();
            this.delaytimemax = new NumericUpDown();
            this.label9 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.dgParameters = new DataGridView();
            this.clmParameterName = new DataGridViewTextBoxColumn();
            this.clmCurrentVal = new DataGridViewTextBoxColumn();
            this.DelayTime = new NumericUpDown();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lblKey = new Label();
            this.groupBox2 = new GroupBox();
            this.CaliberationGrid = new DataGridView();
            this.theChart = new WinChartViewer();
            this.btnUpdateDetector = new Button();
            this.btnExit = new Button();
            this.btnRunCalibration = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.delaytimeinterval)).BeginInit();
            ((ISupportInitialize)(this.delaytimemax)).BeginInit();
            ((ISupportInitialize)(this.dgParameters)).BeginInit();
            ((ISupportInitialize)(this.DelayTime)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.CaliberationGrid)).BeginInit();
            ((ISupportInitialize)(this.theChart)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(7, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(84, 20);
            this.label1.TabIndex = 74;
            this.label1.Text = "Detector ";
            // 
            // lblDetector
            // 
            this.lblDetector.BorderStyle = BorderStyle.Fixed3D;
            this.lblDetector.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDetector.Location = new Point(88, 9);
            this.lblDetector.Name = "lblDetector";
            this.lblDetector.Size = new Size(451, 20);
            this.lblDetector.TabIndex = 75;
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtEndDate.Format = DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new Point(477, 33);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(146, 20);
            this.dtEndDate.TabIndex = 112;
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtStartDate.Format = DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new Point(303, 33);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(146, 20);
            this.dtStartDate.TabIndex = 111;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.delaytimeinterval);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.delaytimemax);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dgParameters);
            this.groupBox1.Controls.Add(this.dtEndDate);
            this.groupBox1.Controls.Add(this.DelayTime);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtStartDate);
            this.groupBox1.Location = new Point(11, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(904, 168);
            this.groupBox1.TabIndex = 113;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters for calibration";
            // 
            // delaytimeinterval
            // 
            this.delaytimeinterval.Anchor = AnchorStyles.Left;
            this.delaytimeinterval.Location = new Point(797, 75);
            this.delaytimeinterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.delaytimeinterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.delaytimeinterval.Name = "delaytimeinterval";
            this.delaytimeinterval.Size = new Size(74, 20);
            this.delaytimeinterval.TabIndex = 132;
            this.delaytimeinterval.TextAlign = HorizontalAlignment.Center;
            this.delaytimeinterval.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(680, 77);
            this.label10.Name = "label10";
            this.label10.Size = new Size(93, 13);
            this.label10.TabIndex = 131;
            this.label10.Text = "Delay time interval";
            // 
            // delaytimemax
            // 
            this.delaytimemax.Anchor = AnchorStyles.Left;
            this.delaytimemax.Location = new Point(588, 76);
            this.delaytimemax.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.delaytimemax.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.delaytimemax.Name = "delaytimemax";
            this.delaytimemax.Size = new Size(74, 20);
            this.delaytimemax.TabIndex = 130;
            this.delaytimemax.TextAlign = HorizontalAlignment.Center;
            this.delaytimemax.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(482, 78);
            this.label9.Name = "label9";
            this.label9.Size = new Size(85, 13);
            this.label9.TabIndex = 129;
            this.label9.Text = "Delay time (Max)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(474, 13);
            this.label7.Name = "label7";
            this.label7.Size = new Size(50, 13);
            this.label7.TabIndex = 124;
            this.label7.Text = "End date";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(301, 13);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 13);
            this.label6.TabIndex = 123;
            this.label6.Text = "Start date";
            // 
            // dgParameters
            // 
            this.dgParameters.AllowUserToAddRows = false;
            this.dgParameters.AllowUserToDeleteRows = false;
            this.dgParameters.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.dgParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgParameters.Columns.AddRange(new DataGridViewColumn[] {
                this.clmParameterName,
                this.clmCurrentVal});
            this.dgParameters.Location = new Point(9, 19);
            this.dgParameters.Name = "dgParameters";
            this.dgParameters.RowHeadersVisible = false;
            this.dgParameters.ScrollBars = ScrollBars.None;
            this.dgParameters.Size = new Size(207, 143);
            this.dgParameters.TabIndex = 5;
            this.dgParameters.CellValueChanged += new DataGridViewCellEventHandler(this.dgParameters_CellValueChanged);
            // 
            // clmParameterName
            // 
            this.clmParameterName.Frozen = true;
            this.clmParameterName.HeaderText = "Name";
            this.clmParameterName.Name = "clmParameterName";
            this.clmParameterName.ReadOnly = true;
            // 
            // clmCurrentVal
            // 
            this.clmCurrentVal.HeaderText = "Current value";
            this.clmCurrentVal.Name = "clmCurrentVal";
            this.clmCurrentVal.ReadOnly = true;
            // 
            // DelayTime
            // 
            this.DelayTime.Anchor = AnchorStyles.Left;
            this.DelayTime.Location = new Point(392, 75);
            this.DelayTime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.DelayTime.Name = "DelayTime";
            this.DelayTime.Size = new Size(74, 20);
            this.DelayTime.TabIndex = 3;
            this.DelayTime.TextAlign = HorizontalAlignment.Center;
            this.DelayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(239, 78);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Rows";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(304, 78);
            this.label2.Name = "label2";
            this.label2.Size = new Size(82, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Delay time (Min)";
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(667, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 20);
            this.label3.TabIndex = 120;
            this.label3.Text = "Key";
            // 
            // lblKey
            // 
            this.lblKey.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblKey.BorderStyle = BorderStyle.Fixed3D;
            this.lblKey.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new Point(711, 9);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new Size(204, 20);
            this.lblKey.TabIndex = 121;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.CaliberationGrid);
            this.groupBox2.Location = new Point(11, 215);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(904, 577);
            this.groupBox2.TabIndex = 122;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Performence chart";
            // 
            // CaliberationGrid
            // 
            this.CaliberationGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CaliberationGrid.Location = new Point(9, 20);
            this.CaliberationGrid.Name = "CaliberationGrid";
            this.CaliberationGrid.RowHeadersVisible = false;
            this.CaliberationGrid.Size = new Size(889, 557);
            this.CaliberationGrid.TabIndex = 0;
            // 
            // theChart
            // 
            this.theChart.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.theChart.AutoPopDelay = 5000;
            this.theChart.BackColor = Color.Silver;
            this.theChart.BorderStyle = BorderStyle.Fixed3D;
            this.theChart.ChartSizeMode = WinChartSizeMode.StretchImage;
            this.theChart.HotSpotCursor = Cursors.Hand;
            this.theChart.InitialDelay = 500;
            this.theChart.Location = new Point(744, 799);
            this.theChart.Margin = new Padding(4);
            this.theChart.Name = "theChart";
            this.theChart.ReshowDelay = 10;
            this.theChart.Size = new Size(162, 43);
            this.theChart.TabIndex = 41;
            this.theChart.TabStop = false;
            this.theChart.Visible = false;
            // 
            // btnUpdateDetector
            // 
            this.btnUpdateDetector.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnUpdateDetector.Image = ((Image)(resources.GetObject("btnUpdateDetector.Image")));
            this.btnUpdateDetector.Location = new Point(69, 798);
            this.btnUpdateDetector.Name = "btnUpdateDetector";
            this.btnUpdateDetector.Size = new Size(52, 45);
            this.btnUpdateDetector.TabIndex = 118;
            this.btnUpdateDetector.UseVisualStyleBackColor = true;
            this.btnUpdateDetector.Click += new EventHandler(this.btnUpdateDetector_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnExit.Image = ((Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Location = new Point(127, 798);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(52, 45);
            this.btnExit.TabIndex = 73;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnHide_Click);
            // 
            // btnRunCalibration
            // 
            this.btnRunCalibration.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnRunCalibration.Image = ((Image)(resources.GetObject("btnRunCalibration.Image")));
            this.btnRunCalibration.Location = new Point(11, 798);
            this.btnRunCalibration.Name = "btnRunCalibration";
            this.btnRunCalibration.Size = new Size(52, 45);
            this.btnRunCalibration.TabIndex = 71;
            this.btnRunCalibration.UseVisualStyleBackColor = true;
            this.btnRunCalibration.Click += new EventHandler(this.btnRunCalibration_Click);
            // 
            // frmEventCalibrationFixedValue
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(918, 855);
            this.ControlBox = false;
            this.Controls.Add(this.theChart);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnUpdateDetector);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDetector);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRunCalibration);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEventCalibrationFixedValue";
            this.Text = "Fixed Var Detector Calibration Assistance";
            this.Load += new EventHandler(this.frmEventCalibration_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.delaytimeinterval)).EndInit();
            ((ISupportInitialize)(this.delaytimemax)).EndInit();
            ((ISupportInitialize)(this.dgParameters)).EndInit();
            ((ISupportInitialize)(this.DelayTime)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.CaliberationGrid)).EndInit();
            ((ISupportInitialize)(this.theChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
