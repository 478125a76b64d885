/*
 * Sweeps historical values of one model column to help choose alarm limits and a delay for a
 * detector. getHistoricalData reads the column named by lblKey's text from ModelData between the
 * two pickers. For each delay step and each percentage widening of the statistical limits, it
 * counts runs of out-of-band rows that last at least that many minutes. The counts fill
 * CaliberationGrid, with one row per delay and one column per percentage, and the same runs are
 * written to a CSV file. Picking a cell and pressing update turns that cell into chosen values and
 * scaled limits, then hands control back to the alert policy form. lblKey must be set before Load,
 * because the title and Key are taken from it there.
 */
using Appname;
using ChartDirector;
using Definitions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// A calibration utility that enable detector performance analysis from historical data.
    /// </summary>
    public partial class frmEventCalibration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the database manager, the log manager and the model repository that every query
        /// and log call here goes through.
        /// </summary>
        private Program owner;
        /// <summary>
        /// The alert policy form that opened this one; the two buttons set its
        /// IfToUpdateCaliberation flag before this form hides.
        /// </summary>
        private frmAlertPolicy Policy_Owner;

        public string EventCalibrationString;
        public Definitions.AlarmType AlertTYpe;
        public string[,] parameters;

        string Key;
        /// <summary>
        /// Event counts indexed by EventStatus value, filled by getHistoricalEvents; displayResults
        /// shows entries 0 to 4.
        /// </summary>
        int[] eventsTypeCount = new int[8];
        /// <summary>
        /// One "status|triggerValue|durationMinutes" string per matching event found by
        /// getHistoricalEvents.
        /// </summary>
        List<String> events = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Percentage step and upper bound of the sweep; both are read again from the spinners at
        /// the start of each run.
        /// </summary>
        int limits_interval;
        int Max_Perc;

        /// <summary>
        /// -1 means "not set yet": on the first row, getHistoricalData replaces it with the
        /// variable's StatisticsHigh/Low, and edits in dgParameters overwrite it first.
        /// </summary>
        public double highstatlim = -1;
        public double lowstatlim = -1;

        string ModelName;
        /// <summary>
        /// Index into owner.myDataRepository.Models, used to find the variable whose statistics
        /// give the default limits.
        /// </summary>
        int ModelIndex;

        /// <summary>
        /// Set by btnUpdateDetector_Click from the selected grid cell: the percentage from the
        /// column header and the delay from the row's first cell.
        /// </summary>
        public int _chosen_precentage;
        public int _chosen_delay_time;

        public frmEventCalibration(Program obj, string name, int index, frmAlertPolicy frmp)
        {

            // The controls must exist before the tooltip setup below attaches text to the buttons.
            InitializeComponent();
            owner = obj;
            ModelName = name;
            Policy_Owner = frmp;
            ModelIndex = index;
            initToolTipText();
            initTFTable();


        }

        /// <summary>
        /// Load the window.
        /// </summary>
        private void frmEventCalibration_Load(object sender, EventArgs e)
        {
            // Overrides the designer value of 1, so by default the sweep's first row is delay 0,
            // which counts every anomaly run however short.
            DelayTime.Value = 0;
            Text = ModelName + " (" + lblKey.Text + ") Detector Calibration Assistance";
            dtEndDate.Value = System.DateTime.Now;
            // The default range is the last 365 days up to the moment the form loads.
            dtStartDate.Value = System.DateTime.Now.AddDays(-365);
            this.Key = lblKey.Text;
            limits_interval = System.Convert.ToInt32(precinterval.Value);
            Max_Perc = System.Convert.ToInt32(Maxperc.Value);
        }


        /// <summary>
        /// Initialize the true-false table.
        /// </summary>
        private void initTFTable()
        {
            try
            {
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }
        private void initToolTipText()
        {
            // The three buttons show only images, so these balloon tips are their only text
            // labels.
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.SetToolTip(this.btnRunCalibration, "Run calibration.");
            this.toolTip1.SetToolTip(this.btnUpdateDetector, "Update detector setting.");
            this.toolTip1.SetToolTip(this.btnExit, "Exit (without save !).");
        }
        private void frmEventCalibration_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set the Initial Parametes for filter
        /// </summary>
        public void setParameters(string[,] parameters)
        {
            try
            {
                // Length of a two-dimensional array counts every element, so a [3,2] array gives 6
                // / 2 = 3 rows; the array is expected to have exactly two columns, name and value.
                int n = parameters.Length / 2;

                // Clearing first lets repeated calls replace the rows instead of appending to
                // them.
                dgParameters.Rows.Clear();

                for (int i = 0; i < n; i++)
                {
                    dgParameters.Rows.Add(parameters[i, 0], parameters[i, 1]);
                    // The value column is created read-only; this clears the read-only flag on
                    // each value cell so the limits can be edited.
                    dgParameters.Rows[i].Cells[1].ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Hide the window
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            // The flag tells the policy form not to apply a calibration; Hide keeps this instance
            // and its grid for later display.
            Policy_Owner.IfToUpdateCaliberation = false;
            this.Hide();
        }

        /// <summary>
        /// Run calibration process from historical data
        /// </summary>
        private void btnRunCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                getHistoricalData();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Runs the whole sweep on the UI thread: it loads the rows, builds the percentage columns,
        /// and then, for each delay, scans every row once per percentage.
        /// </summary>
        public void getHistoricalData()
        {
            string sSql = "";
            int conn = -1;
            int nPrmtrs = 0;

            SqlDataReader sqlRdr = null;
            int counter = 0;

            double[] C_H;
            int[] C_H_col;
            double historical_val;

            DataTable dt = new System.Data.DataTable();

            string[] NumbArray;
            TimeSpan ts = TimeSpan.Zero;
            int col_index = 0;
            int StartDelay;
            int EndDelay;
            int jump;

            DateTime firstTime = DateTime.Now;

            string result_line = "";
            bool found = false;
            // Header of the CSV text; each counted run appends one line to it.
            string str_result = "%,delay time,start time, end time,duration\n";
            DateTime prev_timeStp = DateTime.Now;
            DataRow dr;

            // Progress window with a background worker whose cancellation flag is checked inside
            // the sweep.
            frmProgressIndicator_withcancel pb_frm = new frmProgressIndicator_withcancel();

            try
            {
                CaliberationGrid.Columns.Clear();
                CaliberationGrid.Rows.Clear();
                this.Text = ModelName + " (" + lblKey.Text + ") Detector Calibration Assistance";
                Cursor.Current = Cursors.WaitCursor;

                // DelayTime, delaytimemax and delaytimeinterval give the first delay, the last
                // delay and the step, all in minutes.
                StartDelay = System.Convert.ToInt32(DelayTime.Value); //start with daly = 0
                EndDelay = System.Convert.ToInt32(delaytimemax.Value);
                jump = System.Convert.ToInt32(delaytimeinterval.Value);
                limits_interval = System.Convert.ToInt32(precinterval.Value);
                Max_Perc = System.Convert.ToInt32(Maxperc.Value);

                // Ascending TimeStamp order matters: runs are detected by walking the rows in
                // sequence and subtracting the first timestamp of a run from the later ones.
                sSql = "Select TimeStamp," + lblKey.Text + " from ModelData where TimeStamp >='" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <='" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sSql += " order by TimeStamp asc ";

                conn = owner.myDBManager.GetFreeDBConn("getHistoricalDataforcaliberation", ModelName);

                // A connection index of -1 is treated as failure, and the method stops before any
                // query.
                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return;
                }

                // GetDataReader's boolean result gates the sweep; on false, the method skips
                // straight to freeing the connection and writing the CSV header.
                if (owner.myDBManager.GetDataReader(sSql, conn, ref sqlRdr))
                {
                    if (sqlRdr.HasRows)
                    {
                        CaliberationGrid.Columns.Clear();
                        CaliberationGrid.Rows.Clear();

                        CaliberationGrid.Columns.Add("Delay Time", "Delay Time");
                        // One column per percentage step: Max 50 with step 5 gives 50 / 5 + 1 = 11
                        // columns (0..50), and Max 50 with step 7 gives 7 + 1 = 8 columns (0..49).
                        C_H_col = new int[Max_Perc / limits_interval + 1];

                        for (int i = 0; i <= Max_Perc; i += limits_interval)
                        {
                            C_H_col[counter] = i;
                            counter++;
                            // The "N%" header text is parsed back into a number when a cell is
                            // chosen for update.
                            CaliberationGrid.Columns.Add("perc_" + i.ToString(), i.ToString() + "%");

                        }
                        // Loading into the DataTable drains the reader, so the connection is
                        // released here; conn is reset to -1, so the later FreeDBConn call
                        // receives -1 instead of this handle.
                        dt.Load(sqlRdr);
                        owner.myDBManager.FreeDBConn(conn);
                        conn = -1;

                        // HasRows was checked above, so row 0 exists.
                        dr = dt.Rows[0];
                        firstTime = (DateTime)dr["TimeStamp"];
                        prev_timeStp = firstTime;

                        // Finds the variable named like the key, ignoring case; the sweep runs
                        // once for each match.
                        foreach (Variable mv in owner.myDataRepository.Models[ModelIndex].Variables)
                        {
                            if (mv.Name != null && mv.Name.ToLower().Equals(lblKey.Text.ToLower()))
                            {
                                // The bar range is 0..EndDelay and is driven by the current delay,
                                // not by the row count.
                                pb_frm.SetProgressBarLimits(0, EndDelay);
                                pb_frm.Show();

                                // For example, 0 to 120 in steps of 15 gives 9 grid rows: 0, 15,
                                // ..., 120.
                                for (int delay = StartDelay; delay <= EndDelay; delay += jump)
                                { //by Time Click

                                    col_index = 0;
                                    // New counters for each delay, one for each percentage column.
                                    C_H = new double[Max_Perc / limits_interval + 1];

                                    for (int perc = 0; perc <= Max_Perc; perc += limits_interval)
                                    { //by percentage

                                        pb_frm.SetProgressBarValue(delay, "Delay Time: " + delay.ToString() + "/" + EndDelay.ToString() + " Precentage: " + perc.ToString() + "/" + Max_Perc.ToString());
                                        pb_frm.bw.ReportProgress(perc);

                                        // On cancel, the method returns at once, so the remaining
                                        // delays get no grid rows and no CSV file is written.
                                        if (pb_frm.bw.CancellationPending)
                                        {
                                            Thread.Sleep(1000);
                                            pb_frm.Dispose();
                                            return;
                                        }
                                        ts = TimeSpan.Zero;

                                        // found marks that the scan is inside a run of out-of-band
                                        // rows; firstTime holds that run's first timestamp.
                                        found = false; //already found anomaly for same timestamp
                                        //Max_Per = 50 and interval = 5 ---> 0,5,10,15...,50 --> 11 Columns
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        { //operate by a line in the historical data set
                                            dr = dt.Rows[i];
                                            historical_val = System.Convert.ToDouble(dr[lblKey.Text]);
                                            // Only replaced while still -1, so limits taken from
                                            // dgParameters take precedence over the variable's
                                            // statistics.
                                            if (lowstatlim == -1) lowstatlim = mv.StatisticsLow;
                                            if (highstatlim == -1) highstatlim = mv.StatisticsHigh;
                                            // The band widens by perc percent of each limit's own
                                            // value: high 100, low 20 and perc 10 flag values
                                            // above 110 or below 18.
                                            if (historical_val > (highstatlim + highstatlim * (double)perc * 0.01) ||
                                                historical_val < (lowstatlim - lowstatlim * (double)perc * 0.01))
                                            {
                                                //   if anomaly
                                                if (found == false)
                                                    //    if first time that there is anomaly than record the time (firstTime)
                                                {
                                                    // First out-of-band row of a run: it starts the CSV
                                                    // line with the percentage, the delay and the start
                                                    // time.
                                                    firstTime = (DateTime)dr["TimeStamp"];
                                                    result_line = perc.ToString() + "," + delay.ToString() + "," + firstTime.ToString() + ",";
                                                    prev_timeStp = firstTime;

                                                    ts = TimeSpan.Zero;
                                                    found = true;
                                                }
                                                else
                                                {
                                                    // Run length is measured from the first to the
                                                    // latest out-of-band row, so a single-row run has
                                                    // length zero.
                                                    ts = (DateTime)dr["TimeStamp"] - firstTime;
                                                }
                                            }
                                            else // no anomaly.
                                            {
                                                if (found == true) // first no anomaly after anomaly was detected before (within the given delay)
                                                {
                                                    // A run is counted only when it ends on an in-band
                                                    // row and has lasted at least delay minutes. For
                                                    // example, with delay 15, anomalies at 10:00, 10:05
                                                    // and 10:20 and a normal row at 10:25 give 20
                                                    // minutes, so it counts. A run still open at the
                                                    // last row is never counted.
                                                    if (ts.TotalMinutes >= delay)
                                                    {
                                                        C_H[col_index]++;
                                                        // Completes the CSV line with a time and the run
                                                        // length in minutes, then appends it to the whole
                                                        // result text.
                                                        result_line = result_line + firstTime.ToString() + "," + ts.TotalMinutes.ToString() + "\n";
                                                        str_result = str_result + result_line;
                                                    }
                                                }
                                                // Any in-band row resets the run, including runs
                                                // that were too short to count.
                                                found = false; //also for condition that ts < delay time
                                                ts = TimeSpan.Zero;
                                                firstTime = (DateTime)dr["TimeStamp"];
                                            }
                                        }
                                        // Keeps C_H's index in step with the percentage columns
                                        // added above.
                                        col_index++; //next value 
                                    }//perec

                                    // Row layout matches the grid columns: the delay first, then
                                    // one count per percentage.
                                    NumbArray = new String[C_H.Length + 1];
                                    NumbArray[0] = delay.ToString();
                                    for (int x = 1; x < NumbArray.Length; x++)
                                    {
                                        NumbArray[x] = C_H[x - 1].ToString();
                                    }
                                    CaliberationGrid.Rows.Add(NumbArray);

                                } //jump /Delay
                                pb_frm.Dispose();
                            }//variable
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(conn);

                // Overwrites the file on every run, even when there were no rows and only the
                // header remains. If the folder is missing, StreamWriter throws and the catch
                // below logs it.
                using (StreamWriter outputFile = new StreamWriter("C:\\temp\\Caliberation_Results.csv", false))
                {
                    outputFile.WriteLine(str_result);
                }

                Cursor.Current = Cursors.Default;
            }//try
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Get historical Event data
        /// </summary>
        private void getHistoricalEvents()
        {
            // Collects past events for this detector and key, counting them by status and
            // recording the trigger value and duration of each.
            string sSql = "";
            int conn = -1;
            SqlDataReader sqlRdr = null;
            int status = 0;
            XmlDocument xl = new XmlDocument();
            string details = "";
            string detector_name = "";
            string event_key = "";
            DateTime start_date = default(DateTime);
            DateTime trigger_time = default(DateTime);
            string description = "";
            double triggerVal = 0;
            try
            {
                // Only events with EventStatus 4 and more than 5 bytes of details in the date
                // range are read, newest first, so only eventsTypeCount[4] can grow from this
                // query.
                sSql = "Select * from ModelEvents where Id >0 and EventStatus = 4  and (DATALENGTH(EventDetails) > 5) ";
                sSql += " and PendingTimeStamp >= '" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sSql += " and PendingTimeStamp <= '" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sSql += " order by PendingTimeStamp desc ";

                conn = owner.myDBManager.GetFreeDBConn("getHistoricalEvents");

                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return;
                }
                owner.myDBManager.GetDataReader(sSql, conn, ref sqlRdr);
                // Counters and the list are rebuilt on each call rather than accumulated.
                eventsTypeCount = new int[8];
                events = new System.Collections.Generic.List<string>();

                while (sqlRdr.Read())
                {
                    if (sqlRdr["EventStatus"] != System.DBNull.Value)
                    {
                        status = (int)sqlRdr["EventStatus"];
                    }
                    else
                    {
                        status = 0;
                    }
                    details = (string)sqlRdr["EventDetails"];

                    xl = new XmlDocument();
                    xl.LoadXml(details);

                    // Each Alarm element under EventDetails is checked in turn; the field
                    // variables are declared outside the loop, so a field missing from one alarm
                    // keeps the previous alarm's value.
                    foreach (XmlNode alarm in xl.SelectNodes("EventDetails/Alarm"))
                    {
                        foreach (XmlNode field in alarm.ChildNodes)
                        {
                            if (field.Name.Equals("AlarmTypeKey"))
                            {
                                detector_name = (string)field.InnerText;
                            }
                            if (field.Name.Equals("Key"))
                            {
                                event_key = (string)field.InnerText;
                            }
                            if (field.Name.Equals("StartTimeStamp"))
                            {
                                DateTime.TryParse((string)field.InnerText, out start_date);
                            }
                            if (field.Name.Equals("TriggerTimeStamp"))
                            {
                                DateTime.TryParse((string)field.InnerText, out trigger_time);
                            }
                            if (field.Name.Equals("Description"))
                            {
                                description = (string)field.InnerText;
                            }
                        }
                        // An alarm is used only if its AlarmTypeKey matches the detector label,
                        // its Key matches the key label, and the form's AlertTYpe is the
                        // statistical-limits type.
                        if (detector_name.Equals(lblDetector.Text))
                        {
                            if (event_key.Equals(lblKey.Text))
                            {
                                if (AlertTYpe == AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS)
                                {
                                    // Looks up the key column at the last ModelData row at or
                                    // before the trigger time.
                                    triggerVal = getTriggerValue1(trigger_time);
                                    TimeSpan duration = trigger_time - start_date;
                                    // Only events whose trigger comes strictly after their start
                                    // are kept.
                                    if (duration.TotalMinutes > 0)
                                    {
                                        events.Add(status.ToString() + "|" + triggerVal.ToString("0.000") + "|" + duration.TotalMinutes.ToString());
                                        eventsTypeCount[status]++;
                                    }
                                }
                            }
                        }

                    }
                }

                owner.myDBManager.FreeDBConn(conn);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);

                // The connection is also freed on failure; conn stays -1 if the failure came
                // before a connection was obtained.
                owner.myDBManager.FreeDBConn(conn);
            }
        }

        /// <summary>
        /// Read trigger value for the event
        /// </summary>
        private double getTriggerValue1(DateTime tDate)
        {
            double triggerVal = 0;
            string sSql = "";
            int conn = -1;
            SqlDataReader sqlRdr = null;

            try
            {
                // The newest row at or before tDate gives the value in force when the event fired.
                sSql = "Select top 1 * from ModelData with(NoLock) where TimeStamp <='" + tDate.ToString("yyyy/MM/dd HH:mm:ss") + "' order by TimeStamp desc ";
                conn = owner.myDBManager.GetFreeDBConn("getTriggerValue1");

                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return 0;
                }
                owner.myDBManager.GetDataReader(sSql, conn, ref sqlRdr);
                // A null reader or an empty result yields 0, after releasing the connection.
                if (sqlRdr == null)
                {
                    owner.myDBManager.FreeDBConn(conn);
                    return 0;
                }
                if (!sqlRdr.HasRows)
                {
                    owner.myDBManager.FreeDBConn(conn);
                    return 0;
                }

                sqlRdr.Read();

                if (sqlRdr[lblKey.Text] != System.DBNull.Value)
                {
                    // This is a direct unboxing cast, so the column must hold a double; any other
                    // type throws, and the catch returns 0.
                    triggerVal = (double)sqlRdr[lblKey.Text];
                }
                else
                {
                    triggerVal = 0;
                }

                owner.myDBManager.FreeDBConn(conn);
                return triggerVal;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);

                owner.myDBManager.FreeDBConn(conn);
                return 0;
            }
        }

        /// <summary>
        /// Display the results of the calibration and select options on the left
        /// </summary>
        private void displayResults()
        {
            try
            {
                // Writes the counts for statuses 0 to 4 into column 1 of the first five rows, so
                // the grid must already have those rows.
                dgTFTable[1, 0].Value = eventsTypeCount[0].ToString();
                dgTFTable[1, 1].Value = eventsTypeCount[1].ToString();
                dgTFTable[1, 2].Value = eventsTypeCount[2].ToString();
                dgTFTable[1, 3].Value = eventsTypeCount[3].ToString();
                dgTFTable[1, 4].Value = eventsTypeCount[4].ToString();
            }

            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Update the detector recommended settings in the calibration and to send back to 
        /// Alert Policy window the variable name to update
        /// </summary>
        private void btnUpdateDetector_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or unselected cell is refused before any value is read.
                if ((CaliberationGrid.SelectedCells.Count == 0) || (CaliberationGrid.CurrentCell.Value == null))
                {
                    MessageBox.Show("Select cell first");
                    return;
                }

                //Extract appropriate values
                _chosen_delay_time = Convert.ToInt32(CaliberationGrid.Rows[CaliberationGrid.CurrentCell.RowIndex].Cells[0].Value);
                // Takes the text before '%' in the column header, so "15%" gives 15. The "Delay
                // Time" column has no '%', so choosing it makes Substring throw, and the catch
                // logs it.
                _chosen_precentage = Convert.ToInt32(CaliberationGrid.Columns[CaliberationGrid.CurrentCell.ColumnIndex].HeaderText.Substring(0, CaliberationGrid.Columns[CaliberationGrid.CurrentCell.ColumnIndex].HeaderText.IndexOf('%'))); ;

                // Row 0 of dgParameters holds the low limit and row 1 the high limit, as
                // setParameters laid them out.
                lowstatlim = Convert.ToDouble(dgParameters.Rows[0].Cells[1].Value); //update the limits..
                highstatlim = Convert.ToDouble(dgParameters.Rows[1].Cells[1].Value); //update the limits.
                // Both limits are multiplied by the chosen fraction: high 200 at 10% becomes 20,
                // and low 50 becomes -5.
                highstatlim = highstatlim * Convert.ToDouble(_chosen_precentage) * 0.01;
                lowstatlim = (-1) * (lowstatlim * Convert.ToDouble(_chosen_precentage) * 0.01);

                // The flag is set before UpdateCaliberationFileds runs, and the form is hidden
                // rather than closed.
                Policy_Owner.IfToUpdateCaliberation = true;
                Policy_Owner.UpdateCaliberationFileds();
                this.Hide();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                           Thread.CurrentThread.Name);
            }
        }

        private void dgParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgParameters.RowCount > 0)
                {
                    lowstatlim = Convert.ToDouble(dgParameters.Rows[0].Cells[1].Value);
                    highstatlim = Convert.ToDouble(dgParameters.Rows[1].Cells[1].Value);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, (int)MessageType.Error,
                            Thread.CurrentThread.Name);
            }
        }
    }
}
