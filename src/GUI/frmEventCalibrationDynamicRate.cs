/*
 * A Windows Forms dialog that sweeps pairs of delay time and trigger value over a stored period of
 * model data and counts, for each pair, how many alarm episodes would have fired. The run button
 * calls getDynamicRateAnalysis, which collects the model's density variables from
 * owner.myDataRepository and queries ModelData for them over the picked dates. It scales each
 * value into 0–1, measures how far each row has moved from the row 15 samples earlier, and fills
 * CaliberationGrid with one row per delay and one column per trigger. The same pass writes a CSV
 * of episodes. The update button copies the picked cell into _chosen_delay_time and
 * _chosen_trigger, then calls back the frmAlertPolicy owner. getHistoricalEvents, getTriggerValue1
 * and displayResults share eventsTypeCount and events for counting past events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;
using System.IO;
using DetectorThinClient.GUI;
using System.Data.SqlClient;
namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Dialog owned by a frmAlertPolicy. The caller fills lblDetector, lblKey and, through
    /// setParameters, the parameter grid, and reads the chosen values back after the update button
    /// is pressed.
    /// </summary>
    public class frmEventCalibrationDynamicRate : Form
    {
        private Program owner;
        private frmAlertPolicy Policy_Owner;
        private ToolTip toolTip1 = new ToolTip();
        public string EventCalibrationString;
        public Definitions.AlarmType AlertTYpe;
        /// <summary>
        /// The shown code never reads this field; setParameters takes its own array argument.
        /// </summary>
        public string[,] parameters;
        private string Key;

        /// <summary>
        /// Copies of the three trigger spinners, taken at load and again at the start of each run,
        /// so both trigger loops in a run use the same bounds.
        /// </summary>
        private double trigger_max = 0.0;
        private double trigger_step = 0.0;
        private double trigger_min = 0.0;
        private string ModelName;
        private int ModelIndex;
        /// <summary>
        /// Result fields set only by btnUpdateDetector_Click, just before it calls
        /// Policy_Owner.UpdateCaliberationFileds.
        /// </summary>
        public double _chosen_trigger = 0.0;
        public int _chosen_delay_time;

        #region Designer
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
        private Label label5;
        private Label label4;
        private Label label2;
        private GroupBox groupBox2;
        private ChartDirector.WinChartViewer theChart;
        public NumericUpDown DelayTime;
        private Label label6;
        private Label label7;
        private DataGridViewTextBoxColumn clmParameterName;
        private DataGridViewTextBoxColumn clmCurrentVal;
        private DataGridView dgTFTable;
        private DataGridViewTextBoxColumn clmTerm;
        private DataGridViewTextBoxColumn clmCurrentCount;
		#endregion

		/// <summary>
		/// Counts indexed by EventStatus. getHistoricalEvents replaces the array with a new one on
		/// each call, and displayResults reads it.
		/// </summary>
		private int[] eventsTypeCount = new int[8];
        /// <summary>
        /// Entries are "status|value|minutes" strings, added by getHistoricalEvents.
        /// </summary>
        private List<string> events = new List<string>();
        private Label label8;
        public NumericUpDown triggerstep;
        private DataGridView CaliberationGrid;
        private Label lblintervalperc;
        public NumericUpDown triggermin;
        public NumericUpDown delaytimemax;
        private Label label9;
        public NumericUpDown delaytimeinterval;
        private Label label10;
        private Label label11;
        public NumericUpDown triggermax;

        /// <summary>
        /// Set from the first two rows of dgParameters whenever a cell there changes.
        /// </summary>
        private double lowstatlim = 0.0;
        private double highstatlim= 0.0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The index must point into owner.myDataRepository.Models, because getDynamicRateAnalysis
        /// reads that model's Variables.
        /// </summary>
        public frmEventCalibrationDynamicRate(Program obj,string name,int index,frmAlertPolicy frmp)
        {
            InitializeComponent();
            owner = obj;

            ModelName = name;
            Policy_Owner = frmp;
            ModelIndex = index;
            initToolTipText();
            initTFTable();
        }

        /// <summary>
        /// Sets the defaults each time the form loads. The window covers the last 365 days up to
        /// now, and the trigger sweep starts at 0.01 with a step of 0.05.
        /// </summary>
        private void frmEventCalibration_Load(object sender, EventArgs e)
        {
            // This overrides the designer's value of 1, so the delay sweep starts at zero minutes.
            DelayTime.Value = 0;
            this.Text = ModelName + " (" + lblKey.Text + ") Detector Calibration Assistance";
            dtEndDate.Value = DateTime.Now;
            dtStartDate.Value = DateTime.Now.AddDays(-365);
            // lblKey must already hold its text when the form loads, because Key and the title
            // both take it from there.
            Key = lblKey.Text;
            // Uses the decimal constructor (lo, mid, hi, isNegative, scale); a scale of 2 gives
            // 0.01 here and 0.05 on the next line.
            triggermin.Value = new decimal(1, 0, 0, false, 2);
            triggerstep.Value = new decimal(5, 0, 0, false, 2);
            trigger_max = Convert.ToDouble(triggermax.Value);
            trigger_min = Convert.ToDouble(triggermin.Value);
            trigger_step = Convert.ToDouble(triggerstep.Value);

        }

        /// <summary>
        /// The try block is empty, so the call from the constructor leaves dgTFTable with no rows.
        /// </summary>
        private void initTFTable()
        {
            try
            {
            }
            catch (System.Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Balloon tips that show even when the form is not active, one for each of the three
        /// buttons.
        /// </summary>
        private void initToolTipText()
        {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(btnRunCalibration, "Run calibration.");
            toolTip1.SetToolTip(btnUpdateDetector, "Update detector setting.");
            toolTip1.SetToolTip(btnExit, "Exit (without save !).");
        }

        /// <summary>
        /// Treats the array as two columns, name then value, so Length / 2 is the row count; a 3×2
        /// array gives 3 rows.
        /// </summary>
        public void setParameters(string[,] parameters)
        {
            try
            {
                int i;
                int rows = parameters.Length / 2;

                dgParameters.Rows.Clear();

                for (i = 0; i < rows; i++)
                {
                    dgParameters.Rows.Add(new object[] { parameters[i, 0], parameters[i, 1] });
                    // Unlocks only the value cell of each row, even though the designer makes that
                    // column read-only. Edits to it fire dgParameters_CellValueChanged.
                    dgParameters.Rows[i].Cells[1].ReadOnly = false;
                }
            }
            catch (System.Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Hides the form instead of closing it, and tells the policy form not to apply calibration
        /// values.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            Policy_Owner.IfToUpdateCaliberation = false;
            this.Hide();
        }

        /// <summary>
        /// getDynamicRateAnalysis catches and logs its own exceptions, so the cursor is set back
        /// here after a failed run too.
        /// </summary>
        private void btnRunCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                getDynamicRateAnalysis();
                this.Cursor = Cursors.Default;
            }
            catch (System.Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns a new rows×cols array with the overlapping top-left block copied and the rest
        /// left at default(T). For example, a 3×4 array resized to 2×5 keeps rows 0–1 and columns
        /// 0–3, and column 4 is empty.
        /// </summary>
        T[,] ResizeArray<T>(T[,] original, int rows, int cols)
        {
            var newArray = new T[rows, cols];
            // Taking the minimum of each dimension lets the same code both shrink and grow the
            // array without going out of bounds.
            int minRows = Math.Min(rows, original.GetLength(0));
            int minCols = Math.Min(cols, original.GetLength(1));
            for (int i = 0; i < minRows; i++)
                for (int j = 0; j < minCols; j++)
                    newArray[i, j] = original[i, j];
            return newArray;
        }

        /// <summary>
        /// Runs the whole sweep on the UI thread. It reads the model data, normalises it, builds
        /// the distance series, then counts episodes for every delay and trigger pair into
        /// CaliberationGrid and final_SS, and finally writes the CSV.
        /// </summary>
        public void  getDynamicRateAnalysis()
        {
            string commandStr = "";
            int conn = -1;
            SqlDataReader Myreader = null;
            // These three arrays grow by one slot for every variable found, so they always end
            // with one unused slot: a trailing null name and zero limits.
            string[] namesMat = new string[1];
            double[] lowArr = new double[1];
            double[] highArr = new double[1];


            DataTable table = new DataTable();

            // count is the lag in rows. Each row is compared with the row 15 positions before it,
            // so the first 15 rows only serve as references.
            int delay_time_start; int delaytime_end; int delay_time_interval; int count = 15;

            CaliberationGrid.Columns.Clear();
            CaliberationGrid.Rows.Clear();
            double value=0.0;
            int j = 0;
            int l = 0;
            double[] yData = new double[1];
            DateTime[] xData = new DateTime[1];

            int yindex = 0;
            double distance = 0;

            frmProgressIndicator_withcancel progress = new frmProgressIndicator_withcancel();
            TimeSpan  duration = TimeSpan.Zero;
            DateTime  start= new DateTime();
            string    ss = "";
            bool alarm_started = false;
            // Header row of the CSV. Each finished episode adds one more line to this string.
            string final_SS = "%,delay time,start time, end time,duration\n";
            DateTime start_prev=new DateTime();
            int[] countArr;
            int counter = 0;
            string[] item;
            int counter1 = 0;
            double[] tr;
            double value1; double value2;
            double min =0.0;
            double max =0.0;
            double value_score = 0.0;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                CaliberationGrid.Columns.Clear();
                CaliberationGrid.Rows.Clear();
                this.Text = ModelName + " (" + lblKey.Text + ") Detector Calibration Assistance";

                Cursor.Current = Cursors.WaitCursor;

                //1.Get data
                delay_time_start = Convert.ToInt32(DelayTime.Value);
                delaytime_end = Convert.ToInt32(delaytimemax.Value);


                delay_time_interval = Convert.ToInt32(delaytimeinterval.Value);


                // Keeps only variables flagged as density variables that have a name. Their order
                // fixes the column order of the query, and so the order of lowArr and highArr.
                for (int i = 0; i < owner.myDataRepository.Models[ModelIndex].Variables.Length; i++)
                {
                    if ((owner.myDataRepository.Models[ModelIndex].Variables[i].DensityVariable) && (owner.myDataRepository.Models[ModelIndex].Variables[i].Name != null))
                    {
                        namesMat[j] = owner.myDataRepository.Models[ModelIndex].Variables[i].Name;
                        lowArr[j] = owner.myDataRepository.Models[ModelIndex].Variables[i].UserLow;
                        highArr[j] = owner.myDataRepository.Models[ModelIndex].Variables[i].UserHigh;

                        // Growing after each store leaves a free slot at index j for the next
                        // match. With two matches, namesMat has length 3 and index 2 is null.
                        Array.Resize<string>(ref namesMat, namesMat.Length + 1);
                        Array.Resize<double>(ref lowArr, lowArr.Length + 1);
                        Array.Resize<double>(ref highArr, highArr.Length + 1);

                        j++;

                    }

                }

                // Builds the column list after TimeStamp. The last real name sits at Length-2, so
                // a comma goes only before it. For names A and B this gives "Select
                // TimeStamp,A,B".
                commandStr = "Select TimeStamp,";

                for (int i = 0; i < namesMat.Length; i++)
                {
                    if (namesMat[i] != null)
                    {
                        commandStr += namesMat[i];

                        if (i < (namesMat.Length - 2))
                        {
                            commandStr += ",";
                        }
                    }
                }
              
                // Both bounds are inclusive, and rows are sorted oldest first. The scan below
                // depends on that order to turn timestamp differences into positive durations.
                commandStr = commandStr + " from ModelData where TimeStamp >='"
                                                    + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss")
                                                     + "' and TimeStamp <='"
                                                    + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                commandStr += " order by TimeStamp asc ";

                // A return value of -1 means no connection could be had. The method then shows a
                // message and exits before any grid or file work.
                conn = owner.myDBManager.GetFreeDBConn("getDynamicRateCaliberation", ModelName);
                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return;
                }


                // On a false return or an empty reader the sweep is skipped. The connection is
                // then freed further down, and a CSV holding only the header is still written.
                if (owner.myDBManager.GetDataReader(commandStr, conn, ref Myreader))
                {
                    if (Myreader.HasRows)
                    {



                        CaliberationGrid.Columns.Clear();
                        CaliberationGrid.Rows.Clear();
                        // Column 0 holds the delay. Every later column is one trigger value, and
                        // btnUpdateDetector_Click parses it back from the header text.
                        CaliberationGrid.Columns.Add("Delay Time", "Delay Time");
                       
                        tr = new double[1];
                        trigger_max = Convert.ToDouble(triggermax.Value);
                        trigger_min = Convert.ToDouble(triggermin.Value);
                        trigger_step = Convert.ToDouble(triggerstep.Value);

                       
                        // counter ends as the number of trigger values. The inner sweep below
                        // repeats the same double arithmetic, so it makes the same number of
                        // passes and stays inside countArr.
                        for (double trigger = trigger_min; trigger <= trigger_max; trigger+=trigger_step)
                        {
                            tr[counter] = trigger;
                            counter++;
                            Array.Resize<double>(ref tr, tr.Length + 1);

                            // The "#.##" format keeps at most two decimals, so 0.06 shows as
                            // ".06".
                            CaliberationGrid.Columns.Add(trigger.ToString("#.##"), trigger.ToString("#.##"));
                           
                        }

                        // Loads every row into memory. The connection is then freed and conn set
                        // to -1, so the free call after the data block has no open connection left
                        // to release.
                        table.Load(Myreader);
                        owner.myDBManager.FreeDBConn(conn);
                        conn = -1;

                        // Replaces each value with a 0–1 score for its own variable. Column q
                        // lines up with lowArr[q-1] because column 0 is TimeStamp.
                        for (int k = 0; k < table.Rows.Count; k++)
                        {
                            for (int q = 1; q < table.Columns.Count; q++)
                            {
                                min = lowArr[q - 1];
                                max = highArr[q - 1];
                                value = Convert.ToDouble(table.Rows[k][q]);

                                if (value < min)
                                    value = min;

                                if (value > max)
                                    value = max;

                                // For example, with low 10 and high 30, a value of 25 gives 0.75,
                                // while 40 is first clamped to 30 and gives 1.
                                value_score = (value - min) / (max - min);
                                table.Rows[k][q] = value_score;

                            }
                        }


                        
                        // The bar runs from 0 to the last delay and moves with the delay z, not
                        // with the trigger value.
                        progress.SetProgressBarLimits(0, delaytime_end);
                        progress.Show();

                        // One grid row per delay value. With the defaults 0, 15 and 120 this gives
                        // the rows 0, 15, … 120.
                        for (int z = delay_time_start; z <= delaytime_end; z += delay_time_interval)
                        {
                            counter1 = 0;

                           // Cleared for each delay and filled with one episode count per trigger
                           // column.
                           countArr=new int[counter];


                            for (double trigger = trigger_min; trigger <= trigger_max; trigger += trigger_step)
                            {
                                progress.SetProgressBarValue(z, "Delay Time: " + z.ToString() + "/" + delaytime_end.ToString() +
                                   " Trigger Value: "+trigger.ToString()+"/"+trigger_max.ToString());
                                progress.bw.ReportProgress(z);

                                // Cancelling leaves at once. The progress form is disposed, the
                                // grid keeps only the rows already added, and no CSV is written.
                                if (progress.bw.CancellationPending)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    progress.Dispose();

                                    return;
                                }


                                // The arrays hold one more entry than there are rows, but only the
                                // first Rows-15 are filled. The remaining entries stay at 0 and
                                // DateTime.MinValue.
                                yData = new double[table.Rows.Count + 1];
                                xData = new DateTime[table.Rows.Count + 1];
                                yindex = 0;
                                distance = 0.0;
                                // The series depends only on the table and the lag, so it is the
                                // same for every z and trigger; it is rebuilt on each pass.
                                for ( l = count; l < table.Rows.Count; l++)
                                {

                                    xData[yindex] = Convert.ToDateTime(table.Rows[l][0]);
                                    distance = 0;

                                    for (int k = 1; k < table.Columns.Count; k++)
                                    {
                                        value1 = Convert.ToDouble(table.Rows[l][k]);
                                        // Euclidean distance between the scaled vectors of this
                                        // row and the row 15 earlier. For example, (0.5, 0.2)
                                        // against (0.1, 0.5) gives √(0.16+0.09) = 0.5.
                                        value2 = Convert.ToDouble(table.Rows[l-count][k]);

                                        distance += Math.Pow((value1 - value2),2);
                                    }
                                    // The arrays are new on every pass, so += starts from zero and
                                    // works as a plain store.
                                    yData[yindex] += Math.Sqrt(distance);
                                    yindex++;
                                }

                                // Finds runs of samples above the trigger. An episode is counted
                                // only when a sample at or below the trigger closes it. The
                                // zero-filled tail always closes an open run, because triggermin
                                // cannot go below 0.
                                start = xData[0];
                                for (int k = 0; k < yData.Length; k++)
                                {
                                    // Since the tail always ends a run, alarm_started is false
                                    // again before the next trigger and delay pass.
                                    if (yData[k] > trigger)
                                    {
                                        if (!alarm_started)
                                        {
                                            start = Convert.ToDateTime(xData[k]);
                                            // The CSV line begins with j, the number of density
                                            // variables collected above, followed by the delay and
                                            // the start time.
                                            ss = j.ToString()+","+z.ToString() + "," + start.ToString() + ",";
                                            start_prev = start;
                                            duration = TimeSpan.Zero;
                                            alarm_started = true;
                                        }
                                        else
                                        {
                                            // The duration reaches only to the last sample that
                                            // was above the trigger. Samples at 10:00, 10:05 and
                                            // 10:10 above it, then 10:15 below, give 10 minutes.
                                            duration = Convert.ToDateTime(xData[k]) - start;
                                        }
                                    }
                                    else
                                    {
                                        // Any sample at or below the trigger resets the run,
                                        // whether or not it counted.
                                        if (alarm_started)
                                        {
                                            // z is compared with minutes. The 10-minute run above
                                            // counts for delays up to 10 and is dropped for 15.
                                            if (duration.TotalMinutes >= z)
                                            {
                                                countArr[counter1]++;

                                                ss = ss + start.ToString() + "," + (duration.TotalMinutes).ToString() + "\n";

                                                final_SS += ss; 
                                            }

                                        }
                                        // Resetting here means the next run starts fresh at the
                                        // next sample above the trigger.
                                        alarm_started = false; duration = TimeSpan.Zero;
                                        start = Convert.ToDateTime(xData[k]);
                                    }

                                    

                                }
                                // Moves to the next trigger column, matching the order of the
                                // headers added earlier.
                                counter1++;
                            }
                            // The row is the delay followed by one count per trigger column, for
                            // example {"15","3","1","0"}.
                            item = new string[countArr.Length+1];
                            item[0] = z.ToString();

                            for (int k = 1; k < item.Length; k++)
                            {
                                item[k] = countArr[k-1].ToString();
                            }

                            CaliberationGrid.Rows.Add(item);

                          
                        }
                        progress.Dispose();

                    }
                    else
                    {
                        MessageBox.Show("No Data");
                    }
                }
                // On the data path conn is already -1 here. On the empty or failed reader path
                // this releases the connection still held.
                owner.myDBManager.FreeDBConn(conn);

                // Overwrites the file on each run (append is false). The whole text is written in
                // one call after the sweep.
                using (StreamWriter outputFile = new StreamWriter(@"C:\temp\Caliberation_Results.csv", false))
                {

                    outputFile.WriteLine(final_SS);

                }

                Cursor.Current = Cursors.Default;

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Reads closed events (EventStatus 4) in the date window, newest first, and parses the XML
        /// in each one. It keeps only alarms for this detector and key, and only when AlertTYpe is
        /// the statistical limits type. Each kept alarm adds an entry to events and increments
        /// eventsTypeCount.
        /// </summary>
        private void getHistoricalEvents()
        {
            string commandStr = "";
            int conn = -1;
            SqlDataReader Myreader = null;
            int eventsNumber = 0;
            XmlDocument AlarmXML = new XmlDocument();
            string AlarmDetails = "";
            string AlarmTypeKey = "";
            string key = "";
            DateTime StartTimeStamp = new DateTime();
            DateTime TriggerTimeStamp = new DateTime();
            string AlarmDescription = "";
            double value = 0.0;

            try
            {
                // DATALENGTH(EventDetails) > 5 skips rows whose details are too short to be a
                // useful XML document before they are parsed.
                commandStr = "Select * from ModelEvents where Id >0 and EventStatus = 4  and (DATALENGTH(EventDetails) > 5) ";
                commandStr = commandStr + " and PendingTimeStamp >= '" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                commandStr = commandStr + " and PendingTimeStamp <= '" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                commandStr += " order by PendingTimeStamp desc ";
                conn = owner.myDBManager.GetFreeDBConn("getHistoricalEvents");
                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return;
                }


                owner.myDBManager.GetDataReader(commandStr, conn, ref Myreader);


                // Both containers are rebuilt on each call, so counts from earlier calls do not
                // carry over.
                eventsTypeCount = new int[8];
                events = new List<string>();

                while (Myreader.Read())
                {

                    if (Myreader["EventStatus"] != System.DBNull.Value)
                    {
                        // The query filters on EventStatus = 4, so this index is 4 for every row
                        // it returns.
                        eventsNumber = (int)Myreader["EventStatus"];
                    }
                    else
                    {
                        eventsNumber = 0;
                    }


                    // The cast throws on a DBNull value. The catch then logs the error, frees the
                    // connection, and drops the rest of the rows.
                    AlarmDetails = (string)Myreader["EventDetails"];
                    AlarmXML = new XmlDocument();
                    AlarmXML.LoadXml(AlarmDetails);

                    // Every Alarm element under the EventDetails root is checked on its own, using
                    // the values read from its child nodes.
                    foreach (XmlNode node in AlarmXML.SelectNodes("EventDetails/Alarm"))
                    {
                        foreach (XmlNode NestedNode in node.ChildNodes)
                        {
                            if (NestedNode.Name.Equals("AlarmTypeKey"))
                            {
                                AlarmTypeKey = NestedNode.InnerText;

                            }

                            if (NestedNode.Name.Equals("Key"))
                            {
                                key = NestedNode.InnerText;

                            }

                            if (NestedNode.Name.Equals("StartTimeStamp"))
                            {
                                // If parsing fails, TryParse sets the value to DateTime.MinValue.
                                DateTime.TryParse(NestedNode.InnerText, out StartTimeStamp);

                            }

                            if (NestedNode.Name.Equals("TriggerTimeStamp"))
                            {
                                DateTime.TryParse(NestedNode.InnerText, out TriggerTimeStamp);

                            }

                            if (NestedNode.Name.Equals("Description"))
                            {
                                AlarmDescription = NestedNode.InnerText;

                            }

                        }


                        // The comparison is exact and case-sensitive against the texts the caller
                        // put in the labels.
                        if (AlarmTypeKey.Equals(lblDetector.Text)) //same detector
                        {

                            if (key.Equals(lblKey.Text)) //same component
                            {
                                if (AlertTYpe == Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS)
                                {
                                    // Opens a second connection while this method's reader is
                                    // still open.
                                    value = getTriggerValue1(TriggerTimeStamp);

                                    TimeSpan duration = TriggerTimeStamp - StartTimeStamp;

                                    // Alarms whose trigger time is not after their start time are
                                    // skipped.
                                    if (duration.TotalMinutes > 0)
                                    {
                                        events.Add(eventsNumber.ToString() + "|" + value.ToString("0.000") + "|" + duration.TotalMinutes.ToString());
                                        // An EventStatus of 8 or more would go past the array;
                                        // here it is always 4.
                                        eventsTypeCount[eventsNumber]++;
                                    }
                                }
                            }

                        }

                    }

                }

                owner.myDBManager.FreeDBConn(conn);

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(conn);
            }


        }

        /// <summary>
        /// Returns the value of the column named by lblKey from the newest ModelData row at or
        /// before tDate. It returns 0.0 when there is no connection, no reader, no row, a null
        /// value or any exception, and it frees the connection on every path that got one.
        /// </summary>
        private double getTriggerValue1(DateTime tDate)
        {
            double value = 0.0;
            string commandStr = "";
            int conn = -1;
            SqlDataReader Myreader = null;

            try
            {
                // "with(NoLock)" reads without waiting for row locks, so uncommitted rows can be
                // seen.
                commandStr = "Select top 1 * from ModelData with(NoLock) where TimeStamp <='" + tDate.ToString("yyyy/MM/dd HH:mm:ss") + "' order by TimeStamp desc ";

                conn = owner.myDBManager.GetFreeDBConn("getTriggerValue1");
                if (conn == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return 0.0;
                }

                owner.myDBManager.GetDataReader(commandStr, conn, ref Myreader);

                // Each early exit frees the connection before returning.
                if (Myreader == null)
                {
                    owner.myDBManager.FreeDBConn(conn);
                    return 0.0;
                }
                if (!Myreader.HasRows)
                {
                    owner.myDBManager.FreeDBConn(conn);
                    return 0.0;
                }

                Myreader.Read();

                if (Myreader[lblKey.Text] != System.DBNull.Value)
                {
                    // Unboxing with (double) works only if the column comes back as a double. Any
                    // other type throws, and the catch returns 0.0.
                    value = (double)Myreader[lblKey.Text];

                }
                else
                {
                    value = 0.0;
                }
                owner.myDBManager.FreeDBConn(conn);

                return value;

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(conn);
                return 0.0;
            }
        }

        /// <summary>
        /// Writes five category counts into column 1 of dgTFTable, rows 0 to 4. The grid must
        /// already hold those rows in this order; otherwise the indexer throws and the error is
        /// only logged.
        /// </summary>
        private void displayResults()
        {
            try
            {

                // Each row reads eventsTypeCount at the index of its category enum value.
                dgTFTable[1, 0].Value = eventsTypeCount[(int)Definitions.AlertEventCategories.FalsePositiveCategory].ToString();
                dgTFTable[1, 1].Value = eventsTypeCount[(int)Definitions.AlertEventCategories.MaxLengthCategory].ToString();
                dgTFTable[1, 2].Value = eventsTypeCount[(int)Definitions.AlertEventCategories.UndefinedEventCategory].ToString();
                dgTFTable[1, 3].Value = eventsTypeCount[(int)Definitions.AlertEventCategories.NotDetectEventCategory].ToString();
                dgTFTable[1, 4].Value = eventsTypeCount[(int)Definitions.AlertEventCategories.DetectedEventCategory].ToString();

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Reads the delay from column 0 of the current row and the trigger from the current
        /// column's header. It stores both in the public result fields, asks the policy form to
        /// apply them, and hides the dialog.
        /// </summary>
        private void btnUpdateDetector_Click(object sender, EventArgs e)
        {
            try
            {
                // The check stops clicks made before a run, when the grid has no rows, and clicks
                // on empty cells.
                if (CaliberationGrid.SelectedCells.Count == 0 || CaliberationGrid.CurrentCell.Value == null)
                {
                    MessageBox.Show("Select cell first");
                    return;
                }

                _chosen_delay_time = Convert.ToInt32(CaliberationGrid.Rows[CaliberationGrid.CurrentCell.RowIndex].Cells[0].Value);
                // If the current cell is in the "Delay Time" column, this parse throws. The catch
                // logs it, and the form stays open with the flag unchanged.
                _chosen_trigger = Convert.ToDouble(CaliberationGrid.Columns[CaliberationGrid.CurrentCell.ColumnIndex].HeaderText);

                // The flag is set before the callback, so UpdateCaliberationFileds sees that
                // calibration values are waiting.
                Policy_Owner.IfToUpdateCaliberation = true;
                Policy_Owner.UpdateCaliberationFileds();

                this.Hide();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Keeps lowstatlim and highstatlim in step with the first two value cells. Rows that do
        /// not exist are skipped, and a failed conversion is logged without changing the field.
        /// </summary>
        private void dgParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                
                if (dgParameters.RowCount > 0)
                {
                    lowstatlim = Convert.ToDouble(dgParameters.Rows[0].Cells[1].Value);
                }
                if (dgParameters.RowCount > 1)
                {
                    highstatlim = Convert.ToDouble(dgParameters.Rows[1].Cells[1].Value);
                }
               
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)(Definitions.LogLevel.ERROR), System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void CaliberationGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #region Disposing

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base Form release
        /// its handle and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

	
		#region Designer

		/// <summary>
		/// Creates and lays out the controls. The Load handler later overrides the designer values
		/// of DelayTime, triggermin and triggerstep. CaliberationGrid gets no columns here; each
		/// run adds them.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEventCalibrationDynamicRate));
            this.btnRunCalibration = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDetector = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.triggermax = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.delaytimeinterval = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.delaytimemax = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.lblintervalperc = new System.Windows.Forms.Label();
            this.triggermin = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.triggerstep = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.dgTFTable = new System.Windows.Forms.DataGridView();
            this.clmTerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCurrentCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.dgParameters = new System.Windows.Forms.DataGridView();
            this.clmParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCurrentVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.DelayTime = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnUpdateDetector = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblKey = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CaliberationGrid = new System.Windows.Forms.DataGridView();
            this.theChart = new ChartDirector.WinChartViewer();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggermax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeinterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimemax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggermin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerstep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTFTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayTime)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CaliberationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRunCalibration
            // 
            this.btnRunCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRunCalibration.Image = ((System.Drawing.Image)(resources.GetObject("btnRunCalibration.Image")));
            this.btnRunCalibration.Location = new System.Drawing.Point(11, 798);
            this.btnRunCalibration.Name = "btnRunCalibration";
            this.btnRunCalibration.Size = new System.Drawing.Size(52, 45);
            this.btnRunCalibration.TabIndex = 71;
            this.btnRunCalibration.UseVisualStyleBackColor = true;
            this.btnRunCalibration.Click += new System.EventHandler(this.btnRunCalibration_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Location = new System.Drawing.Point(127, 798);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(52, 45);
            this.btnExit.TabIndex = 73;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.TabIndex = 74;
            this.label1.Text = "Detector ";
            // 
            // lblDetector
            // 
            this.lblDetector.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDetector.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetector.Location = new System.Drawing.Point(88, 9);
            this.lblDetector.Name = "lblDetector";
            this.lblDetector.Size = new System.Drawing.Size(451, 20);
            this.lblDetector.TabIndex = 75;
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(477, 33);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(146, 20);
            this.dtEndDate.TabIndex = 112;
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(303, 33);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(146, 20);
            this.dtStartDate.TabIndex = 111;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.triggermax);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.delaytimeinterval);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.delaytimemax);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.lblintervalperc);
            this.groupBox1.Controls.Add(this.triggermin);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.triggerstep);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.dgTFTable);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dgParameters);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dtEndDate);
            this.groupBox1.Controls.Add(this.DelayTime);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtStartDate);
            this.groupBox1.Location = new System.Drawing.Point(11, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(904, 168);
            this.groupBox1.TabIndex = 113;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters for calibration";
            // 
            // triggermax
            // 
            this.triggermax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.triggermax.DecimalPlaces = 1;
            this.triggermax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.triggermax.Location = new System.Drawing.Point(588, 121);
            this.triggermax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.triggermax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.triggermax.Name = "triggermax";
            this.triggermax.Size = new System.Drawing.Size(74, 20);
            this.triggermax.TabIndex = 134;
            this.triggermax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.triggermax.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(482, 126);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(91, 13);
            this.label11.TabIndex = 133;
            this.label11.Text = "Maximum T Value";
            // 
            // delaytimeinterval
            // 
            this.delaytimeinterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.delaytimeinterval.Location = new System.Drawing.Point(797, 75);
            this.delaytimeinterval.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.delaytimeinterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.delaytimeinterval.Name = "delaytimeinterval";
            this.delaytimeinterval.Size = new System.Drawing.Size(74, 20);
            this.delaytimeinterval.TabIndex = 132;
            this.delaytimeinterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.delaytimeinterval.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(680, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(93, 13);
            this.label10.TabIndex = 131;
            this.label10.Text = "Delay time interval";
            // 
            // delaytimemax
            // 
            this.delaytimemax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.delaytimemax.Location = new System.Drawing.Point(588, 76);
            this.delaytimemax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.delaytimemax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.delaytimemax.Name = "delaytimemax";
            this.delaytimemax.Size = new System.Drawing.Size(74, 20);
            this.delaytimemax.TabIndex = 130;
            this.delaytimemax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.delaytimemax.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(482, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 13);
            this.label9.TabIndex = 129;
            this.label9.Text = "Delay time (Max)";
            // 
            // lblintervalperc
            // 
            this.lblintervalperc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblintervalperc.AutoSize = true;
            this.lblintervalperc.Location = new System.Drawing.Point(298, 126);
            this.lblintervalperc.Name = "lblintervalperc";
            this.lblintervalperc.Size = new System.Drawing.Size(88, 13);
            this.lblintervalperc.TabIndex = 128;
            this.lblintervalperc.Text = "Minimum T Value";
            // 
            // triggermin
            // 
            this.triggermin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.triggermin.DecimalPlaces = 2;
            this.triggermin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.triggermin.Location = new System.Drawing.Point(392, 122);
            this.triggermin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.triggermin.Name = "triggermin";
            this.triggermin.Size = new System.Drawing.Size(74, 20);
            this.triggermin.TabIndex = 127;
            this.triggermin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.triggermin.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(684, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 126;
            this.label8.Text = "Triger Value Step";
            // 
            // triggerstep
            // 
            this.triggerstep.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.triggerstep.DecimalPlaces = 2;
            this.triggerstep.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.triggerstep.Location = new System.Drawing.Point(797, 126);
            this.triggerstep.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.triggerstep.Name = "triggerstep";
            this.triggerstep.Size = new System.Drawing.Size(74, 20);
            this.triggerstep.TabIndex = 125;
            this.triggerstep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.triggerstep.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(474, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 124;
            this.label7.Text = "End date";
            // 
            // dgTFTable
            // 
            this.dgTFTable.AllowUserToAddRows = false;
            this.dgTFTable.AllowUserToDeleteRows = false;
            this.dgTFTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgTFTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTFTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTerm,
            this.clmCurrentCount});
            this.dgTFTable.Location = new System.Drawing.Point(847, 19);
            this.dgTFTable.Name = "dgTFTable";
            this.dgTFTable.ReadOnly = true;
            this.dgTFTable.RowHeadersVisible = false;
            this.dgTFTable.Size = new System.Drawing.Size(38, 38);
            this.dgTFTable.TabIndex = 6;
            this.dgTFTable.Visible = false;
            // 
            // clmTerm
            // 
            this.clmTerm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmTerm.HeaderText = "Term";
            this.clmTerm.Name = "clmTerm";
            this.clmTerm.ReadOnly = true;
            // 
            // clmCurrentCount
            // 
            this.clmCurrentCount.HeaderText = "Count";
            this.clmCurrentCount.Name = "clmCurrentCount";
            this.clmCurrentCount.ReadOnly = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(301, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 123;
            this.label6.Text = "Start date";
            // 
            // dgParameters
            // 
            this.dgParameters.AllowUserToAddRows = false;
            this.dgParameters.AllowUserToDeleteRows = false;
            this.dgParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmParameterName,
            this.clmCurrentVal});
            this.dgParameters.Location = new System.Drawing.Point(9, 19);
            this.dgParameters.Name = "dgParameters";
            this.dgParameters.RowHeadersVisible = false;
            this.dgParameters.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgParameters.Size = new System.Drawing.Size(207, 143);
            this.dgParameters.TabIndex = 5;
            this.dgParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgParameters_CellValueChanged);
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(223, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Columns";
            // 
            // DelayTime
            // 
            this.DelayTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DelayTime.Location = new System.Drawing.Point(392, 75);
            this.DelayTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.DelayTime.Name = "DelayTime";
            this.DelayTime.Size = new System.Drawing.Size(74, 20);
            this.DelayTime.TabIndex = 3;
            this.DelayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DelayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(239, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Rows";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(304, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Delay time (Min)";
            // 
            // btnUpdateDetector
            // 
            this.btnUpdateDetector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateDetector.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateDetector.Image")));
            this.btnUpdateDetector.Location = new System.Drawing.Point(69, 798);
            this.btnUpdateDetector.Name = "btnUpdateDetector";
            this.btnUpdateDetector.Size = new System.Drawing.Size(52, 45);
            this.btnUpdateDetector.TabIndex = 118;
            this.btnUpdateDetector.UseVisualStyleBackColor = true;
            this.btnUpdateDetector.Click += new System.EventHandler(this.btnUpdateDetector_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(667, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 20);
            this.label3.TabIndex = 120;
            this.label3.Text = "Key";
            // 
            // lblKey
            // 
            this.lblKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new System.Drawing.Point(711, 9);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(204, 20);
            this.lblKey.TabIndex = 121;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.CaliberationGrid);
            this.groupBox2.Location = new System.Drawing.Point(11, 215);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(904, 577);
            this.groupBox2.TabIndex = 122;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Performence chart";
            // 
            // CaliberationGrid
            // 
            this.CaliberationGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CaliberationGrid.Location = new System.Drawing.Point(9, 20);
            this.CaliberationGrid.Name = "CaliberationGrid";
            this.CaliberationGrid.RowHeadersVisible = false;
            this.CaliberationGrid.Size = new System.Drawing.Size(889, 557);
            this.CaliberationGrid.TabIndex = 0;
            this.CaliberationGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CaliberationGrid_CellContentClick);
            // 
            // theChart
            // 
            this.theChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theChart.AutoPopDelay = 5000;
            this.theChart.BackColor = System.Drawing.Color.Silver;
            this.theChart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.theChart.ChartSizeMode = ChartDirector.WinChartSizeMode.ScaleToFit;
            this.theChart.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.theChart.InitialDelay = 500;
            this.theChart.Location = new System.Drawing.Point(744, 799);
            this.theChart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.theChart.Name = "theChart";
            this.theChart.ReshowDelay = 10;
            this.theChart.Size = new System.Drawing.Size(162, 43);
            this.theChart.TabIndex = 41;
            this.theChart.TabStop = false;
            this.theChart.Visible = false;
            // 
            // frmEventCalibrationDynamicRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 855);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEventCalibrationDynamicRate";
            this.Text = "Dynanic Rate Detector Calibration Assistance";
            this.Load += new System.EventHandler(this.frmEventCalibration_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggermax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimeinterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaytimemax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggermin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerstep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTFTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayTime)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CaliberationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
