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

        public frmEventCalibrationROC(Program obj, string name, int index, frmAlertPolicy frmp)
        {
            InitializeComponent();
            owner = obj;
            ModelName = name;
            Policy_Owner = frmp;
            ModelIndex = index;
            initToolTipText();
        }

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

        private void btnHide_Click(object sender, EventArgs e)
        {
            Policy_Owner.IfToUpdateCaliberation = false;
            this.Hide();
        }

        private void btnRunCalibration_Click(object sender, EventArgs e)
        {
            try
            {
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
            frmProgressIndicator_withcancel newform = new frmProgressIndicator_withcancel();
            try
            {
                CaliberationGrid.Columns.Clear();
                CaliberationGrid.Rows.Clear();
                this.Text = ModelName + " (" + lblKey.Text + ")" + " Detector Calibration Assistance";
                int window = Convert.ToInt32(min_window.Value);
                int window_max = Convert.ToInt32(max_window.Value);
                int interval = Convert.ToInt32(window_interval.Value);
                int changes = (int)((diff_max.Value - diff_min.Value) / diff_step.Value) + 1;
                strSQL = "Select TimeStamp," + lblKey.Text
                    + " from ModelData where TimeStamp >='" + dtStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <='" + dtEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " order by TimeStamp asc ";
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
                if (data.Rows.Count == 0) return;

                CaliberationGrid.Columns.Add("Window", "Change period");
                for (int c = 0; c < changes; c++)
                {
                    string change = (diff_min.Value + c * diff_step.Value).ToString();
                    CaliberationGrid.Columns.Add(change, change);
                }
                newform.SetProgressBarLimits(0, window_max);
                newform.Show();
                for (; window <= window_max; window += interval)
                {
                    newform.SetProgressBarValue(window, "Change period: " + window.ToString() + "/" + window_max.ToString());
                    newform.bw.ReportProgress(window);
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
                        DateTime t = Convert.ToDateTime(data.Rows[row][0]);
                        while (Convert.ToDateTime(data.Rows[first][0]) < t.AddMinutes(-window)) first++;
                        if (data.Rows[row][1] == DBNull.Value || data.Rows[first][1] == DBNull.Value) continue;
                        double difference = Math.Abs(Convert.ToDouble(data.Rows[row][1]) - Convert.ToDouble(data.Rows[first][1]));
                        for (int c = 0; c < changes; c++)
                        {
                            bool over = difference > (double)(diff_min.Value + c * diff_step.Value);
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
                Policy_Owner.IfToUpdateCaliberation = true;
                Policy_Owner.UpdateCaliberationFileds();
                this.Hide();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        private static NumericUpDown numeric(string name, int x, int y, decimal min, decimal max, decimal value, int decimals, int tab)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Location = new Point(x, y);
            nud.Name = name;
            nud.Size = new Size(74, 20);
            nud.DecimalPlaces = decimals;
            nud.Increment = decimals == 0 ? 1 : 0.1m;
            nud.Minimum = min;
            nud.Maximum = max;
            nud.Value = value;
            nud.TabIndex = tab;
            nud.TextAlign = HorizontalAlignment.Center;
            return nud;
        }

        private static Label label(string name, string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y);
            lbl.Name = name;
            lbl.Text = text;
            return lbl;
        }

        private void InitializeComponent()
        {
            this.label1 = label("label1", "Detector ", 7, 9);
            this.lblDetector = new Label();
            this.label3 = label("label3", "Key", 667, 9);
            this.lblKey = new Label();
            this.groupBox1 = new GroupBox();
            this.dgParameters = new DataGridView();
            this.clmParameterName = new DataGridViewTextBoxColumn();
            this.clmCurrentVal = new DataGridViewTextBoxColumn();
            this.label6 = label("label6", "Start date", 301, 13);
            this.dtStartDate = new DateTimePicker();
            this.label7 = label("label7", "End date", 474, 13);
            this.dtEndDate = new DateTimePicker();
            this.label2 = label("label2", "Change period (Min)", 240, 78);
            this.min_window = numeric("min_window", 392, 75, 0, 10000, 1, 0, 3);
            this.label9 = label("label9", "Change period (Max)", 480, 78);
            this.max_window = numeric("max_window", 600, 75, 1, 10000, 60, 0, 4);
            this.label10 = label("label10", "Period interval", 690, 78);
            this.window_interval = numeric("window_interval", 797, 75, 1, 10000, 10, 0, 5);
            this.label4 = label("label4", "Change value (Min)", 240, 118);
            this.diff_min = numeric("diff_min", 392, 115, 0, 100000, 0.1m, 2, 6);
            this.label5 = label("label5", "Change value (Max)", 480, 118);
            this.diff_max = numeric("diff_max", 600, 115, 0, 100000, 1, 2, 7);
            this.label8 = label("label8", "Change value step", 690, 118);
            this.diff_step = numeric("diff_step", 797, 115, 0.01m, 100000, 0.1m, 2, 8);
            this.groupBox2 = new GroupBox();
            this.CaliberationGrid = new DataGridView();
            this.btnRunCalibration = new Button();
            this.btnUpdateDetector = new Button();
            this.btnExit = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgParameters)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.CaliberationGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1, label3
            // 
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
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.CaliberationGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
