/*
 * Reads one key column of ModelData over the chosen date range into memory. For each change period
 * it then scans that data once with a trailing window, filling one grid row of counts per change
 * value. lblKey must name a ModelData column before Run, because it is placed into both the query
 * and the title. Update detector stores the chosen period and value in public fields and calls the
 * policy form back. Exit only hides the form, so it keeps its state between shows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Calibration assistance of the rate-of-change (VAR_ROC) detector: from the model's history, a grid of
    /// change period (P2, minutes) x change value (P1) giving the number of times the variable changed by more
    /// than the value within the period; the chosen cell goes back to the detector form.
    /// </summary>
    public class frmEventCalibrationROC : Form
    {
        private Program owner;
        private frmAlertPolicy Policy_Owner;
        private ToolTip toolTip1 = new ToolTip();
        public Definitions.AlarmType AlertTYpe;
        private string ModelName;
        private int ModelIndex;
        /// <summary>
        /// Set only by btnUpdateDetector_Click: the change value is parsed from the selected column
        /// header, and the period is read from column 0 of the same row.
        /// </summary>
        public double _chosen_difference;
        public int _chosen_window;

        private Label label1;
        public Label lblDetector;
        private Label label3;
        public Label lblKey;
        private GroupBox groupBox1;
        private DataGridView dgParameters;
        private DataGridViewTextBoxColumn clmParameterName;
        private DataGridViewTextBoxColumn clmCurrentVal;
        private Label label6;
        private DateTimePicker dtStartDate;
        private Label label7;
        private DateTimePicker dtEndDate;
        private Label label2;
        public NumericUpDown min_window;
        private Label label9;
        public NumericUpDown max_window;
        private Label label10;
        public NumericUpDown window_interval;
        private Label label4;
        public NumericUpDown diff_min;
        private Label label5;
        public NumericUpDown diff_max;
        private Label label8;
        public NumericUpDown diff_step;
        private GroupBox groupBox2;
        private DataGridView CaliberationGrid;
        private Button btnRunCalibration;
        private Button btnUpdateDetector;
        private Button btnExit;

        /// <summary>
        /// InitializeComponent runs first so the three buttons exist when initToolTipText attaches
        /// their tips.
        /// </summary>
        public frmEventCalibrationROC(Program obj, string name, int index, frmAlertPolicy frmp)
        {
            InitializeComponent();
            owner = obj;
            ModelName = name;
            Policy_Owner = frmp;
            ModelIndex = index;
            initToolTipText();
        }

        /// <summary>
        /// Defaults the range to the 365 days ending now. The title takes lblKey as it stands when
        /// the form loads.
        /// </summary>
        private void frmEventCalibrationROC_Load(object sender, EventArgs e)
        {
            this.Text = ModelName + " (" + lblKey.Text + ")" + " Detector Calibration Assistance";
            dtEndDate.Value = System.DateTime.Now;
            dtStartDate.Value = System.DateTime.Now.AddDays(-365);
        }

        private void initToolTipText()
        {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.btnRunCalibration, "Run calibration.");
            toolTip1.SetToolTip(this.btnUpdateDetector, "Update detector setting.");
            toolTip1.SetToolTip(this.btnExit, "Exit (without save !).");
        }

        /// <summary>
        /// Expects an n x 2 array of name and current value. Length / 2 gives n, so a 3 x 2 array
        /// (Length 6) makes 3 rows. Each value cell is opened for editing even though its column is
        /// read-only.
        /// </summary>
        public void setParameters(string[,] parameters)
        {
            try
            {
                int cnt = parameters.Length / 2;
                this.dgParameters.Rows.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    dgParameters.Rows.Add(parameters[i, 0], parameters[i, 1]);
                    dgParameters.Rows[i].Cells[1].ReadOnly = false;
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Sets IfToUpdateCaliberation to false and hides the form, leaving the detector settings
        /// untouched.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            Policy_Owner.IfToUpdateCaliberation = false;
            this.Hide();
        }

        private void btnRunCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                // getHistoricalData catches its own errors, so the cursor is reset after every
                // run.
                this.Cursor = Cursors.WaitCursor;
                getHistoricalData();
                this.Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Counts, for each change period and change value, the times the key variable changed by more than the
        /// value within the period (one count per run of consecutive exceeding records).
        /// </summary>
        public void getHistoricalData()
        {
            string strSQL = "";
            int freeCon = -1;
            SqlDataReader DBReader = null;
            DataTable data = new DataTable();
            // Created before the try so that both the cancel path and the catch can dispose it.
            frmProgressIndicator_withcancel newform = new frmProgressIndicator_withcancel();
            try
            {
                CaliberationGrid.Columns.Clear();
                CaliberationGrid.Rows.Clear();
                this.Text = ModelName + " (" + lblKey.Text + ")" + " Detector Calibration Assistance";
                int window = Convert.ToInt32(min_window.Value);
                int window_max = Convert.ToInt32(max_window.Value);
                int interval = Convert.ToInt32(window_interval.Value);
                // Number of change-value columns, truncated. Min 0.1, max 1.0 and step 0.1 give
                // 0.9 / 0.1 + 1 = 10 columns (0.1 to 1.0). Step 0.4 gives (int)2.25 + 1 = 3
                // columns (0.1, 0.5, 0.9), so a max that is not on a step is left out.
                int changes = (int)((diff_max.Value - diff_min.Value) / diff_step.Value) + 1;
                strSQL = "Select TimeStamp," + lblKey.Text
                    + " from ModelData where TimeStamp >='" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <='" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // Ascending time order is required, because the window start below only moves
                // forward.
                strSQL += " order by TimeStamp asc ";
                // A connection is taken from the manager's pool and freed right after loading. A
                // value of -1 means none was available.
                freeCon = owner.myDBManager.GetFreeDBConn("getHistoricalDataforcaliberation_roc", ModelName);
                if (freeCon == -1)
                {
                    MessageBox.Show("Unable to open database");
                    return;
                }
                if (owner.myDBManager.GetDataReader(strSQL, freeCon, ref DBReader))
                {
                    data.Load(DBReader);
                }
                owner.myDBManager.FreeDBConn(freeCon);
                // If the reader failed or the range is empty, the method stops here with the grid
                // cleared and no columns.
                if (data.Rows.Count == 0) return;

                CaliberationGrid.Columns.Add("Window", "Change period");
                for (int c = 0; c < changes; c++)
                {
                    string change = (diff_min.Value + c * diff_step.Value).ToString();
                    // Headers hold the change value as text, which btnUpdateDetector_Click parses
                    // back as the chosen value.
                    CaliberationGrid.Columns.Add(change, change);
                }
                // The bar runs up to window_max, and its position is the current period.
                newform.SetProgressBarLimits(0, window_max);
                newform.Show();
                for (; window <= window_max; window += interval)
                {
                    newform.SetProgressBarValue(window, "Change period: " + window.ToString() + "/" + window_max.ToString());
                    newform.bw.ReportProgress(window);
                    // Cancel is checked once per period, before that period's scan. Rows already
                    // added stay in the grid.
                    if (newform.bw.CancellationPending)
                    {
                        newform.Dispose();
                        return;
                    }
                    int[] counts = new int[changes];
                    bool[] exceeding = new bool[changes];
                    int first = 0;
                    for (int row = 0; row < data.Rows.Count; row++)
                    {
                        // first moves to the first record no earlier than window minutes before
                        // this one. Times ascend, so first never moves back and each period takes
                        // one pass. Example: with window 10 and records at 00:00, 00:05 and 00:12,
                        // the limit at 00:12 is 00:02, so first skips 00:00 and the change is
                        // taken against 00:05.
                        DateTime t = Convert.ToDateTime(data.Rows[row][0]);
                        while (Convert.ToDateTime(data.Rows[first][0]) < t.AddMinutes(-window)) first++;
                        // A null at either end skips the record without touching exceeding, so a
                        // run carries across the gap.
                        if (data.Rows[row][1] == DBNull.Value || data.Rows[first][1] == DBNull.Value) continue;
                        // Absolute change, so rises and drops count alike.
                        double difference = Math.Abs(Convert.ToDouble(data.Rows[row][1]) - Convert.ToDouble(data.Rows[first][1]));
                        for (int c = 0; c < changes; c++)
                        {
                            bool over = difference > (double)(diff_min.Value + c * diff_step.Value);
                            // Counts only the start of each run above the threshold, and the
                            // comparison is strict. For threshold 0.5 and changes 0.7, 0.8, 0.5,
                            // 0.9 the count is 2, because 0.5 ends the first run.
                            if (over && !exceeding[c]) counts[c]++;
                            exceeding[c] = over;
                        }
                    }
                    string[] buildrow = new string[changes + 1];
                    buildrow[0] = window.ToString();
                    for (int c = 0; c < changes; c++) buildrow[c + 1] = counts[c].ToString();
                    CaliberationGrid.Rows.Add(buildrow);
                }
                newform.Dispose();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                newform.Dispose();
            }
        }

        private void btnUpdateDetector_Click(object sender, EventArgs e)
        {
            try
            {
                if (CaliberationGrid.SelectedCells.Count == 0 || CaliberationGrid.CurrentCell.Value == null)
                {
                    MessageBox.Show("Select cell first");
                    return;
                }
                _chosen_window = Convert.ToInt32(CaliberationGrid.Rows[CaliberationGrid.CurrentCell.RowIndex].Cells[0].Value);
                _chosen_difference = Convert.ToDouble(CaliberationGrid.Columns[CaliberationGrid.CurrentCell.ColumnIndex].HeaderText);
                // Both chosen fields and the flag are set before UpdateCaliberationFileds is
                // called.
                Policy_Owner.IfToUpdateCaliberation = true;
                Policy_Owner.UpdateCaliberationFileds();
                this.Hide();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Designer layout. With ControlBox false the form shows no close box, so its buttons are
        /// the normal way out.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblDetector = new Label();
            this.label3 = new Label();
            this.lblKey = new Label();
            this.groupBox1 = new GroupBox();
            this.dgParameters = new DataGridView();
            this.clmParameterName = new DataGridViewTextBoxColumn();
            this.clmCurrentVal = new DataGridViewTextBoxColumn();
            this.label6 = new Label();
            this.dtStartDate = new DateTimePicker();
            this.label7 = new Label();
            this.dtEndDate = new DateTimePicker();
            this.label2 = new Label();
            this.min_window = new NumericUpDown();
            this.label9 = new Label();
            this.max_window = new NumericUpDown();
            this.label10 = new Label();
            this.window_interval = new NumericUpDown();
            this.label4 = new Label();
            this.diff_min = new NumericUpDown();
            this.label5 = new Label();
            this.diff_max = new NumericUpDown();
            this.label8 = new Label();
            this.diff_step = new NumericUpDown();
            this.groupBox2 = new GroupBox();
            this.CaliberationGrid = new DataGridView();
            this.btnRunCalibration = new Button();
            this.btnUpdateDetector = new Button();
            this.btnExit = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgParameters)).BeginInit();
            ((ISupportInitialize)(this.min_window)).BeginInit();
            ((ISupportInitialize)(this.max_window)).BeginInit();
            ((ISupportInitialize)(this.window_interval)).BeginInit();
            ((ISupportInitialize)(this.diff_min)).BeginInit();
            ((ISupportInitialize)(this.diff_max)).BeginInit();
            ((ISupportInitialize)(this.diff_step)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.CaliberationGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1, label3
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Detector ";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(667, 9);
            this.label3.Name = "label3";
            this.label3.Text = "Key";
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lblDetector
            // 
            this.lblDetector.BorderStyle = BorderStyle.Fixed3D;
            this.lblDetector.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDetector.Location = new Point(88, 9);
            this.lblDetector.Name = "lblDetector";
            this.lblDetector.Size = new Size(451, 20);
            // 
            // lblKey
            // 
            this.lblKey.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblKey.BorderStyle = BorderStyle.Fixed3D;
            this.lblKey.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new Point(711, 9);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new Size(204, 20);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.dgParameters);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dtStartDate);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.dtEndDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.min_window);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.max_window);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.window_interval);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.diff_min);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.diff_max);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.diff_step);
            this.groupBox1.Location = new Point(11, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(904, 168);
            this.groupBox1.TabIndex = 113;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters for calibration";
            // 
            // dgParameters
            // 
            this.dgParameters.AllowUserToAddRows = false;
            this.dgParameters.AllowUserToDeleteRows = false;
            this.dgParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgParameters.Columns.AddRange(new DataGridViewColumn[] { this.clmParameterName, this.clmCurrentVal });
            this.dgParameters.Location = new Point(9, 19);
            this.dgParameters.Name = "dgParameters";
            this.dgParameters.RowHeadersVisible = false;
            this.dgParameters.Size = new Size(207, 143);
            this.dgParameters.TabIndex = 0;
            this.clmParameterName.HeaderText = "Name";
            this.clmParameterName.Name = "clmParameterName";
            this.clmParameterName.ReadOnly = true;
            this.clmCurrentVal.HeaderText = "Current value";
            this.clmCurrentVal.Name = "clmCurrentVal";
            this.clmCurrentVal.ReadOnly = true;
            // 
            // dtStartDate, dtEndDate
            // 
            this.dtStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtStartDate.Format = DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new Point(303, 33);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(146, 20);
            this.dtStartDate.TabIndex = 1;
            this.dtEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtEndDate.Format = DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new Point(477, 33);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(146, 20);
            this.dtEndDate.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(301, 13);
            this.label6.Name = "label6";
            this.label6.Text = "Start date";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(474, 13);
            this.label7.Name = "label7";
            this.label7.Text = "End date";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(240, 78);
            this.label2.Name = "label2";
            this.label2.Text = "Change period (Min)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(480, 78);
            this.label9.Name = "label9";
            this.label9.Text = "Change period (Max)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(690, 78);
            this.label10.Name = "label10";
            this.label10.Text = "Period interval";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(240, 118);
            this.label4.Name = "label4";
            this.label4.Text = "Change value (Min)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(480, 118);
            this.label5.Name = "label5";
            this.label5.Text = "Change value (Max)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(690, 118);
            this.label8.Name = "label8";
            this.label8.Text = "Change value step";
            // 
            // min_window
            // 
            this.min_window.Location = new Point(392, 75);
            this.min_window.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.min_window.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.min_window.Name = "min_window";
            this.min_window.Size = new Size(74, 20);
            this.min_window.TabIndex = 3;
            this.min_window.TextAlign = HorizontalAlignment.Center;
            this.min_window.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // max_window
            // 
            this.max_window.Location = new Point(600, 75);
            this.max_window.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.max_window.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.max_window.Name = "max_window";
            this.max_window.Size = new Size(74, 20);
            this.max_window.TabIndex = 4;
            this.max_window.TextAlign = HorizontalAlignment.Center;
            this.max_window.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // window_interval
            // 
            this.window_interval.Location = new Point(797, 75);
            this.window_interval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.window_interval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.window_interval.Name = "window_interval";
            this.window_interval.Size = new Size(74, 20);
            this.window_interval.TabIndex = 5;
            this.window_interval.TextAlign = HorizontalAlignment.Center;
            this.window_interval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // diff_min
            // 
            this.diff_min.DecimalPlaces = 2;
            this.diff_min.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.diff_min.Location = new Point(392, 115);
            this.diff_min.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.diff_min.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.diff_min.Name = "diff_min";
            this.diff_min.Size = new Size(74, 20);
            this.diff_min.TabIndex = 6;
            this.diff_min.TextAlign = HorizontalAlignment.Center;
            this.diff_min.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // diff_max
            // 
            this.diff_max.DecimalPlaces = 2;
            this.diff_max.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.diff_max.Location = new Point(600, 115);
            this.diff_max.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.diff_max.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.diff_max.Name = "diff_max";
            this.diff_max.Size = new Size(74, 20);
            this.diff_max.TabIndex = 7;
            this.diff_max.TextAlign = HorizontalAlignment.Center;
            this.diff_max.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // diff_step
            // 
            this.diff_step.DecimalPlaces = 2;
            this.diff_step.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.diff_step.Location = new Point(797, 115);
            this.diff_step.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.diff_step.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.diff_step.Name = "diff_step";
            this.diff_step.Size = new Size(74, 20);
            this.diff_step.TabIndex = 8;
            this.diff_step.TextAlign = HorizontalAlignment.Center;
            this.diff_step.Value = new decimal(new int[] { 1, 0, 0, 65536 });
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
            this.CaliberationGrid.AllowUserToAddRows = false;
            this.CaliberationGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CaliberationGrid.Location = new Point(9, 20);
            this.CaliberationGrid.Name = "CaliberationGrid";
            this.CaliberationGrid.RowHeadersVisible = false;
            this.CaliberationGrid.Size = new Size(889, 557);
            this.CaliberationGrid.TabIndex = 0;
            // 
            // btnRunCalibration, btnUpdateDetector, btnExit
            // 
            this.btnRunCalibration.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnRunCalibration.Location = new Point(11, 798);
            this.btnRunCalibration.Name = "btnRunCalibration";
            this.btnRunCalibration.Size = new Size(75, 45);
            this.btnRunCalibration.TabIndex = 71;
            this.btnRunCalibration.Text = "Run";
            this.btnRunCalibration.UseVisualStyleBackColor = true;
            this.btnRunCalibration.Click += new EventHandler(this.btnRunCalibration_Click);
            this.btnUpdateDetector.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnUpdateDetector.Location = new Point(92, 798);
            this.btnUpdateDetector.Name = "btnUpdateDetector";
            this.btnUpdateDetector.Size = new Size(75, 45);
            this.btnUpdateDetector.TabIndex = 118;
            this.btnUpdateDetector.Text = "Update detector";
            this.btnUpdateDetector.UseVisualStyleBackColor = true;
            this.btnUpdateDetector.Click += new EventHandler(this.btnUpdateDetector_Click);
            this.btnExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnExit.Location = new Point(173, 798);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(75, 45);
            this.btnExit.TabIndex = 73;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnHide_Click);
            // 
            // frmEventCalibrationROC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(918, 855);
            this.ControlBox = false;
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
            this.Name = "frmEventCalibrationROC";
            this.Text = "ROC Detector Calibration Assistance";
            this.Load += new EventHandler(this.frmEventCalibrationROC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dgParameters)).EndInit();
            ((ISupportInitialize)(this.min_window)).EndInit();
            ((ISupportInitialize)(this.max_window)).EndInit();
            ((ISupportInitialize)(this.window_interval)).EndInit();
            ((ISupportInitialize)(this.diff_min)).EndInit();
            ((ISupportInitialize)(this.diff_max)).EndInit();
            ((ISupportInitialize)(this.diff_step)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.CaliberationGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
