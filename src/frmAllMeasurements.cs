/*
 * Shows, for each model, the readings of its newest ModelData row in a main grid and, for CL-type
 * fields, a side grid comparing recent and week-old averages. showMeasurements drives the refresh.
 * For each named model it calls getLastRecordInModelDatabase, which fills the shared fieldNames,
 * fieldValues and LastModelTimeStamp fields, and then reads those fields back to build a row. Rows
 * are placed into columns via getColumnIndex, and the maintenance column is filled afterwards from
 * getLastMaintenenceTimeStamp. The refresh runs on load, on the show button and on every timer
 * tick. Other handlers tag a time range of one model's rows with a user tag and export the main
 * grid to a file through a DataTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    /// <summary>
    /// Form whose methods mostly catch their own exceptions and log the message, type name, method
    /// name and level 4 through owner.myLogManager instead of rethrowing.
    /// </summary>
    public class frmAllMeasurements : Form
    {

        /// <summary>
        /// Supplies the data repository, DB connection pool, log manager and export helper used by
        /// every query and handler.
        /// </summary>
        private Program owner;
        private Button btnImportFromExcel;
        /// <summary>
        /// Main grid with one row per named model; showMeasurements relies on its column order.
        /// </summary>
        private DataGridView dgData;
        private CheckBox cbUpdateTable;
        private NumericUpDown numericUpDown1;
        private Button btnShowData;
        private CheckBox cbShowAll;
        private Timer timer1;
        private SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ComboBox cmbSitesList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTagHistoricalRecords;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.RadioButton rbCalibration;
        private System.Windows.Forms.RadioButton rbMaintenence;
        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Side grid with one row per CL-type field per model: model name, average change and
        /// averaged standard deviation.
        /// </summary>
        private System.Windows.Forms.DataGridView dgDelta;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDelat;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDeltaTotalCL;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLastTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLastMaintenence;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmCLFree;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTotalCL;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTU;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmpH;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmCon;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRedox;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLT;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmUV;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPressure;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFlow;

        /// <summary>
        /// Per dgData column index, how many models supplied a value for that column in the current
        /// refresh; it drives which columns get hidden.
        /// </summary>
        private int[] recCount = new int[1];
        /// <summary>
        /// Column names of the newest row from reader index 6 onward (index i lands in slot i-6);
        /// there are 50 slots, and null slots are skipped by showMeasurements.
        /// </summary>
        private string[] fieldNames = new string[50];
        /// <summary>
        /// Values parallel to fieldNames, same slot for the same column.
        /// </summary>
        private Double[] fieldValues = new Double[50];
        /// <summary>
        /// Timestamp of the newest row read by getLastRecordInModelDatabase, shown in column 1 of
        /// the model's row.
        /// </summary>
        private DateTime LastModelTimeStamp = new DateTime();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls are built first; owner is then set so the Load handler and queries can reach
        /// the repository and DB manager.
        /// </summary>
        public frmAllMeasurements(Program obj)
        {
            try
            {
                InitializeComponent();
                owner = obj;
                initToolTipText();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Sets balloon style and ShowAlways on the shared tooltip; no tooltip texts are assigned
        /// here.
        /// </summary>
        private void initToolTipText()
        {
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;

        }

        /// <summary>
        /// Fills the site picker before the first grid refresh; both read
        /// owner.myDataRepository.Models.
        /// </summary>
        private void frmAllMeasurements_Load(object sender, EventArgs e)
        {
            loadSitesList();
            this.showMeasurements();
        }

        /// <summary>
        /// Adds each model with a non-null Name. The combo box is Sorted, so items appear
        /// alphabetically whatever the model order, and btnTagHistoricalRecords_Click matches the
        /// selected text back to a model by name.
        /// </summary>
        private void loadSitesList()
        {
            try
            {
                this.cmbSitesList.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        this.cmbSitesList.Items.Add(owner.myDataRepository.Models[i].Name);
                    }
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns through avg and std the SQL avg and stdev of one ModelData column over a time
        /// window. The result only reports whether a reader was obtained. When the window yields
        /// NULL, avg and std keep the caller's values, which are 0 in showMeasurements.
        /// </summary>
        private bool getLastAverageInModelDatabase(int modelindex, string modelName, string varName, bool isCurrent, ref double avg, ref double std)
        {
            String sqlcmd = "";
            int connIndex = -1;
            SqlDataReader myReader = null;
            bool res = false;
            DateTime current = DateTime.MinValue;
            DateTime start = DateTime.MinValue;
            try
            {
                if (isCurrent)
                {
                    // Current window: the last 24 hours up to now.
                    current = DateTime.Now;
                    start = DateTime.Now.AddHours(-24);
                }
                else
                {
                    // Comparison window: six hours ending seven days ago. At 10:00 today, for
                    // example, it spans 04:00 to 10:00 seven days earlier.
                    current = DateTime.Now.AddDays(-7);
                    start = DateTime.Now.AddDays(-7);
                    start = start.AddHours(-6);
                }
                // The SQL has no model filter, so the model is chosen only through the connection
                // obtained here for modelName.
                connIndex = owner.myDBManager.GetFreeDBConn("AllMeasurments", modelName);
                if (connIndex == -1)
                {
                    owner.myLogManager.AddLine2LogFile("Unable to get free DB connection for model " + modelName, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                }

                // Brackets the column name and doubles any closing bracket, so a]b becomes [a]]b]
                // and stays a single identifier in the SQL text.
                string quotedVarName = "[" + varName.Replace("]", "]]") + "]";
                // Both bounds are inclusive text literals in yyyy/MM/dd HH:mm:ss form. NOLOCK
                // reads without waiting on writers' locks.
                sqlcmd = "Select avg(" + quotedVarName + ") as avg, stdev(" + quotedVarName + ") as std from ModelData WITH(NOLOCK) where TimeStamp >='" + start.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <='" + current.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                res = owner.myDBManager.GetDataReader(sqlcmd, connIndex, ref myReader);
                if (res)
                {
                    myReader.Read();
                    // SQL avg is NULL for no rows and stdev is NULL for fewer than two, so both
                    // must be present. The unboxing casts need float results; any other type
                    // throws and the catch reports false.
                    if ((myReader["std"] != DBNull.Value) && (myReader["avg"] != DBNull.Value))
                    {
                        avg = (double)myReader["avg"];
                        std = (double)myReader["std"];
                    }
                    myReader.Close();
                }
                // The connection goes back to the pool on both the normal and the exception path.
                owner.myDBManager.FreeDBConn(connIndex);
                return res;

            }
            catch (Exception err)
            {
                owner.myDBManager.FreeDBConn(connIndex);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds both grids from scratch, showing a progress form that advances per model. Each
        /// model's row array is sized to dgData's columns: slot 0 holds the name, slot 1 the
        /// timestamp, and slot 2 is filled in a later pass. Columns from index 3 on with no values
        /// are hidden unless cbShowAll is checked, and rows are finally sorted by name.
        /// </summary>
        private void showMeasurements()
        {
            int varIndex;
            string[] fielsdArr = null;
            string sName = "";
            string sName_2 = "";
            bool resCurrent, resPrev;
            frmProgressIndicator frmpi = new frmProgressIndicator();
            try
            {
                fielsdArr = new string[dgData.ColumnCount];
                this.dgData.Rows.Clear();
                this.dgDelta.Rows.Clear();
                // One counter per grid column, recreated each refresh so visibility reflects only
                // this pass.
                this.recCount = new int[this.dgData.ColumnCount];
                frmpi.SetProgressBarLimits(0, owner.myDataRepository.Models.Length + 1);
                frmpi.Show();

                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    // New arrays per model, so fields from the previous model's row cannot appear
                    // if this model's row is shorter or its read fails.
                    this.fieldNames = new string[50];
                    this.fieldValues = new Double[50];
                    fielsdArr = new string[dgData.ColumnCount];
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        frmpi.SetProgressBarValue(i, owner.myDataRepository.Models[i].Name);
                        this.getLastRecordInModelDatabase(i, owner.myDataRepository.Models[i].Name);
                        // Column 0 gets the model name and column 1 the newest row's timestamp;
                        // column 2 stays empty until the maintenance pass below.
                        fielsdArr[0] = owner.myDataRepository.Models[i].Name;
                        fielsdArr[1] = LastModelTimeStamp.ToString("yyyy/MM/dd HH:mm:ss");
                        for (int j = 0; j < this.fieldNames.Length; j++)
                        {
                            if (this.fieldNames[j] != null)
                            {
                                // Maps the raw column name to the model's semantic name, which
                                // drives both the CL test and the column lookup.
                                sName = owner.myDataRepository.getVarScemanticName(i, this.fieldNames[j]);
                                // The Contains test already covers FreeCL and TotalCL: any
                                // semantic name containing CL, case-sensitive, qualifies.
                                if ((sName.Equals("FreeCL")) || (sName.Equals("TotalCL")) || sName.Contains("CL"))
                                {
                                    double CL = 0, STD_CL = 0, CL_2 = 0, STD_CL_2 = 0;
                                    // Two database queries per CL field: the last 24 hours, then
                                    // the six hours ending a week ago.
                                    resCurrent = this.getLastAverageInModelDatabase(i, owner.myDataRepository.Models[i].Name, this.fieldNames[j], true, ref CL, ref STD_CL);
                                    resPrev = this.getLastAverageInModelDatabase(i, owner.myDataRepository.Models[i].Name, this.fieldNames[j], false, ref CL_2, ref STD_CL_2);
                                    if ((resCurrent) && (resPrev))
                                    {
                                        // Delta is the week-ago average minus the current one, and
                                        // STD is the mean of the two deviations. For example, CL_2
                                        // 0.8, CL 0.5 and deviations 0.10 and 0.06 give 0.300 and
                                        // 0.080.
                                        string[] row = new string[] { owner.myDataRepository.Models[i].Name, (CL_2 - CL).ToString("0.000"), ((STD_CL + STD_CL_2) / 2).ToString("0.000") };
                                        this.dgDelta.Rows.Add(row);
                                    }
                                }
                                varIndex = this.getColumnIndex(sName, this.fieldNames[j]);
                                // Indexes outside the row array, including -1 for no match, are
                                // dropped.
                                if ((varIndex >= 0) && (varIndex < fielsdArr.Length))
                                {
                                    // Format 0.00# shows two or three decimals: 7.1 becomes 7.10
                                    // and 7.12345 becomes 7.123.
                                    fielsdArr[varIndex] = this.fieldValues[j].ToString("0.00#");
                                    this.recCount[varIndex]++;
                                }
                            }
                        }
                        this.dgData.Rows.Add(fielsdArr);
                    }

                }
                // Only columns from index 3 on are subject to hiding, so name, timestamp and
                // maintenance stay visible.
                if (!this.cbShowAll.Checked)
                {
                    for (int i = 3; i < this.dgData.ColumnCount; i++)
                    {
                        if (this.recCount[i] == 0)
                        {
                            this.dgData.Columns[i].Visible = false;
                        }
                    }
                }
                else
                {
                    for (int i = 3; i < this.dgData.ColumnCount; i++)
                    {
                        this.dgData.Columns[i].Visible = true;
                    }
                }
                // Second pass over the finished rows: each row's name is matched back to its model
                // index to fetch the maintenance value. If several models share a name, the last
                // match wins.
                for (int i = 0; i < this.dgData.Rows.Count; i++)
                {
                    sName_2 = this.dgData[0, i].Value.ToString();
                    for (int j = 0; j < owner.myDataRepository.Models.Length; j++)
                    {
                        if (owner.myDataRepository.Models[j].Name != null)
                        {
                            if (owner.myDataRepository.Models[j].Name.Equals(sName_2))
                            {
                                this.dgData[2, i].Value = getLastMaintenenceTimeStamp(j, sName_2);
                            }
                        }
                    }
                }
                frmpi.Dispose();
                // Sorting by column 0 orders the rows by model name as text.
                this.dgData.Sort(dgData.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns the first dgData column whose header equals sName or fieldName, or contains
        /// sName, all compared in lower case, or -1. Columns are scanned left to right, so a
        /// containment match can win early: sName CL matches the FreeCL header at index 3 before
        /// TotalCL is reached.
        /// </summary>
        private int getColumnIndex(string sName, string fieldName)
        {
            int res = -1;
            try
            {
                for (int i = 0; i < this.dgData.ColumnCount; i++)
                {
                    if (this.dgData.Columns[i].HeaderText.ToLower().Equals(sName.ToLower()) || (this.dgData.Columns[i].HeaderText.ToLower().Equals(fieldName.ToLower())) || (this.dgData.Columns[i].HeaderText.ToLower().Contains(sName.ToLower())))
                    {
                        return i;
                    }
                }
                return res;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return res;
            }
        }

        /// <summary>
        /// Manual refresh; showMeasurements already logs its own errors.
        /// </summary>
        private void btnShowData_Click(object sender, EventArgs e)
        {
            try
            {
                this.showMeasurements();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Ticks every 300000 ms (five minutes), as set in InitializeComponent. A Windows Forms
        /// timer ticks on the UI thread, so the form waits while every model is queried.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                this.showMeasurements();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Copies a grid into a DataTable with one column per grid column, including hidden ones.
        /// Each column is named by its Name, captioned with its HeaderText and typed by ValueType,
        /// or string when that is unset. Cells are copied by column name, row by row. Returns null
        /// when the grid has no columns or any step throws.
        /// </summary>
        private DataTable GetDataGridViewAsDataTable(DataGridView _DataGridView)
        {
            try
            {
                if (_DataGridView.ColumnCount == 0) return null;

                DataTable table = new DataTable();
                foreach (DataGridViewColumn column in _DataGridView.Columns)
                {
                    if (column.ValueType == null) table.Columns.Add(column.Name, typeof(string));
                    else table.Columns.Add(column.Name, column.ValueType);
                    table.Columns[column.Name].Caption = column.HeaderText;
                }

                foreach (DataGridViewRow item in _DataGridView.Rows)
                {
                    DataRow _Row = table.NewRow();

                    foreach (DataColumn column in table.Columns)
                    {
                        _Row[column.ColumnName] = item.Cells[column.ColumnName].Value;
                    }

                    table.Rows.Add(_Row);
                }

                return table;
            }
            catch
            {
                return null;
            }
        }

        private void btnImportFromExcel_Click(object sender, EventArgs e)
        {
            // Snapshot of the main grid taken before the dialog opens.
            DataTable dt = GetDataGridViewAsDataTable(this.dgData);
            try
            {
                // Exports only when the dialog returns OK and the chosen file name is non-empty.
                if ((saveFileDialog1.ShowDialog() == DialogResult.OK) && !this.saveFileDialog1.FileName.Equals(""))
                {
                    owner.myGenerslLib.Export2File(dt, this.saveFileDialog1.FileName);
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Reads the newest ModelData row stamped at or before now into the shared fields that
        /// showMeasurements reads right after this call. Each value is unboxed as double, so a NULL
        /// or non-float field throws partway through, leaving earlier slots filled. If no row
        /// exists the reads also throw; in both cases the error is logged.
        /// </summary>
        private void getLastRecordInModelDatabase(int modelindex, string modelName)
        {
            String sqlcmd = "";
            int connIndex = -1;
            SqlDataReader myReader = null;
            bool res = false;
            try
            {
                connIndex = owner.myDBManager.GetFreeDBConn("AllMeasurments", modelName);
                if (connIndex == -1)
                {
                    owner.myLogManager.AddLine2LogFile("Unable to get free DB connection for model " + modelName, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                }

                sqlcmd = "Select top 1 * from ModelData with(nolock) where TimeStamp <='" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "' order by TimeStamp desc";
                res = owner.myDBManager.GetDataReader(sqlcmd, connIndex, ref myReader);
                if (res)
                {
                    myReader.Read();
                    // The first six columns are skipped; TimeStamp is read by name below instead.
                    for (int i = 6; i < myReader.FieldCount; i++)
                    {
                        this.fieldNames[i - 6] = myReader.GetName(i);
                        this.fieldValues[i - 6] = (Double)myReader[i];
                    }
                    this.LastModelTimeStamp = (DateTime)myReader["TimeStamp"];
                }
                myReader.Close();
                owner.myDBManager.FreeDBConn(connIndex);

            }
            catch (Exception err)
            {
                owner.myDBManager.FreeDBConn(connIndex);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns the ParameterValue text of the ModelParameters row with ParameterId 74, the same
        /// row btnTagHistoricalRecords_Click writes a start date into. Returns an empty string when
        /// no reader is obtained and * when anything throws, so failed lookups show * in the grid.
        /// </summary>
        private string getLastMaintenenceTimeStamp(int modelindex, string modelName)
        {
            String sqlcmd = "";
            int connIndex = -1;
            SqlDataReader myReader = null;
            bool res = false;
            string lastMaintenence = "";
            try
            {
                connIndex = owner.myDBManager.GetFreeDBConn("AllMeasurments", modelName);
                if (connIndex == -1)
                {
                    owner.myLogManager.AddLine2LogFile("Unable to get free DB connection for model " + modelName, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                }

                sqlcmd = "Select * from ModelParameters WITH(NOLOCK) where ParameterId = 74";
                res = owner.myDBManager.GetDataReader(sqlcmd, connIndex, ref myReader);
                if (res)
                {

                    myReader.Read();
                    // Cast requires a string value; NULL throws and ends in the * result.
                    lastMaintenence = (string)myReader["ParameterValue"];

                }
                myReader.Close();
                owner.myDBManager.FreeDBConn(connIndex);
                return lastMaintenence;

            }
            catch (Exception err)
            {
                owner.myDBManager.FreeDBConn(connIndex);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "*";
            }
        }

        /// <summary>
        /// Validates the chosen site, tag kind and time range before writing anything. Calibration
        /// maps to tag 2 and Maintenance to tag 5. The range may span at most 10 hours, both hours
        /// must lie in 6..19, and start must not be after end. For example, 08:00 to 17:30 passes
        /// while a 05:30 start fails.
        /// </summary>
        private void btnTagHistoricalRecords_Click(object sender, EventArgs e)
        {
            string sName_2 = "";
            int usertag = 0;

            try
            {
                if (this.cmbSitesList.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select site", "Error");
                    return;
                }

                sName_2 = this.cmbSitesList.SelectedItem.ToString();
                if (this.rbCalibration.Checked)
                    usertag = 2;
                if (this.rbMaintenence.Checked)
                    usertag = 5;
                if (usertag == 0)
                {
                    MessageBox.Show("Please select one of the options (Calibration or Maintenence", "Error");
                    return;
                }

                // This runs before the order test, so a reversed range gives a negative span,
                // passes here, and is rejected by the start > end test below.
                if ((this.dtEndTime.Value - this.dtStartTime.Value).TotalHours > 10)
                {
                    MessageBox.Show("Maximum difference between start and end is not logical", "Error");
                    return;
                }
                // Only the hour part is compared, so 19:59 is accepted while 20:00 is rejected.
                if (this.dtStartTime.Value.Hour < 6)
                {
                    MessageBox.Show("Start time not logical", "Error");
                    return;
                }
                if (this.dtStartTime.Value.Hour > 19)
                {
                    MessageBox.Show("Start time not logical", "Error");
                    return;
                }
                if (this.dtEndTime.Value.Hour < 6)
                {
                    MessageBox.Show("End time not logical", "Error");
                    return;
                }
                if (this.dtEndTime.Value.Hour > 19)
                {
                    MessageBox.Show("End time not logical", "Error");
                    return;
                }
                if (this.dtStartTime.Value > dtEndTime.Value)
                {
                    MessageBox.Show("Time windows not logical", "Error");
                    return;
                }

                for (int j = 0; j < owner.myDataRepository.Models.Length; j++)
                {
                    if (owner.myDataRepository.Models[j].Name != null)
                    {
                        if (owner.myDataRepository.Models[j].Name.Equals(sName_2))
                        {
                            // The chosen tag is passed both as UserTag and as Status.
                            if (this.TagHistoricalData(sName_2, this.dtStartTime.Value, this.dtEndTime.Value, "", usertag, 0, usertag))
                            {
                                MessageBox.Show("Success!");
                            }
                            else
                            {
                                MessageBox.Show("Update Failed!");
                            }
                            // The parameter update and refresh run whether tagging succeeded or
                            // failed.
                            this.Cursor = Cursors.WaitCursor;
                            Application.DoEvents();
                            // Stores only the start date, in yyyy/MM/dd form, into the parameter
                            // that the LastMaintenence column shows.
                            this.UpdateParameters(sName_2, 74, dtStartTime.Value.ToString("yyyy/MM/dd"));
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Database of mode " + sName_2 + " has been updated.", "Info");
                            this.showMeasurements();
                        }
                    }
                }


            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Builds an UPDATE that sets UserTag and Status on ModelData rows whose TimeStamp lies
        /// inclusively between fromdate and todate, and returns ExeCmd's result. With usertag 5 and
        /// status 5, the command starts "Update ModelData set UserTag = 5, Status = 5 where
        /// TimeStamp &gt;=".
        /// </summary>
        public bool TagHistoricalData(string modelname, DateTime fromdate, DateTime todate, string sqlcondition, int usertag, int varaffected, int status)
        {
            string sqlcmd;
            int numRecords = 0, connIndex = 0;
            try
            {
                sqlcmd = "Update ModelData set UserTag = " + usertag.ToString();
                sqlcmd = sqlcmd + ", Status = " + status.ToString();

                sqlcmd = sqlcmd + " where TimeStamp >='" + fromdate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlcmd = sqlcmd + " and TimeStamp <='" + todate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // sqlcondition is appended verbatim after AND, so callers must pass a complete
                // boolean SQL expression.
                if (!sqlcondition.Equals(""))
                {
                    sqlcmd = sqlcmd + " and " + sqlcondition;
                }

                // The connection label is TagData_ plus the model name; the model's database is
                // selected only through this connection.
                connIndex = owner.myDBManager.GetFreeDBConn("TagData_" + modelname, modelname);
                // The connection is freed on both result paths; numRecords is filled by ExeCmd but
                // does not affect the result.
                if (owner.myDBManager.ExeCmd(sqlcmd, connIndex, ref numRecords))
                {
                    owner.myDBManager.FreeDBConn(connIndex);
                    return true;

                }
                owner.myDBManager.FreeDBConn(connIndex);
                return false;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Writes paramVal as a quoted literal into ParameterValue of the row with the given
        /// ParameterId. Null becomes empty and single quotes are doubled, so it's becomes it''s.
        /// Success is judged by the affected row count, so an update matching no row returns false.
        /// </summary>
        public bool UpdateParameters(string modelname, int ParameterId, string paramVal)
        {
            string sqlcmd;
            bool res;
            int num = 0, connIndex = -1;

            try
            {
                connIndex = owner.myDBManager.GetFreeDBConn("TagData_" + modelname, modelname);
                sqlcmd = "Update ModelParameters set [ParameterValue] = '" + (paramVal ?? "").Replace("'", "''") + "' where [ParameterId] = " + ParameterId.ToString();
                res = owner.myDBManager.ExeCmd(sqlcmd, connIndex, ref num);
                owner.myDBManager.FreeDBConn(connIndex);

                if (num > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Disposing the designer container also disposes timer1, which was created with it, before
        /// the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. dgData columns are added in the order showMeasurements relies on: model
        /// name, timestamp, last maintenance, then measurement columns whose header texts
        /// getColumnIndex matches. timer1 is enabled here with a 300000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAllMeasurements));
            this.btnImportFromExcel = new Button();
            this.dgData = new DataGridView();
            this.clmModelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLastMaintenence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCLFree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTotalCL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmpH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRedox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTOC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmUV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPressure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbUpdateTable = new CheckBox();
            this.numericUpDown1 = new NumericUpDown();
            this.btnShowData = new Button();
            this.cbShowAll = new CheckBox();
            this.timer1 = new Timer(this.components);
            this.saveFileDialog1 = new SaveFileDialog();
            this.cmbSitesList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnTagHistoricalRecords = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.rbCalibration = new System.Windows.Forms.RadioButton();
            this.rbMaintenence = new System.Windows.Forms.RadioButton();
            this.dgDelta = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDelat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDeltaTotalCL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDelta)).BeginInit();
            this.SuspendLayout();
            // 
            // btnImportFromExcel
            // 
            this.btnImportFromExcel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnImportFromExcel.Image = ((Image)(resources.GetObject("btnImportFromExcel.Image")));
            this.btnImportFromExcel.Location = new Point(12, 79);
            this.btnImportFromExcel.Name = "btnImportFromExcel";
            this.btnImportFromExcel.Size = new Size(45, 45);
            this.btnImportFromExcel.TabIndex = 122;
            this.btnImportFromExcel.UseVisualStyleBackColor = true;
            this.btnImportFromExcel.Click += new EventHandler(this.btnImportFromExcel_Click);
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeColumns = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.dgData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Columns.AddRange(new DataGridViewColumn[] {
            this.clmModelName,
            this.clmLastTimeStamp,
            this.clmLastMaintenence,
            this.clmCLFree,
            this.clmTotalCL,
            this.clmTU,
            this.clmpH,
            this.clmCon,
            this.clmRedox,
            this.clmTOC,
            this.clmTemp,
            this.clmLT,
            this.clmUV,
            this.clmPressure,
            this.clmFlow});
            this.dgData.Location = new Point(69, 59);
            this.dgData.Name = "dgData";
            this.dgData.RowHeadersVisible = false;
            this.dgData.Size = new Size(964, 658);
            this.dgData.TabIndex = 123;
            // 
            // clmModelName
            // 
            this.clmModelName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmModelName.Frozen = true;
            this.clmModelName.HeaderText = "Model Name";
            this.clmModelName.Name = "clmModelName";
            this.clmModelName.ReadOnly = true;
            this.clmModelName.Width = 92;
            // 
            // clmLastTimeStamp
            // 
            this.clmLastTimeStamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLastTimeStamp.Frozen = true;
            this.clmLastTimeStamp.HeaderText = "TimeStamp";
            this.clmLastTimeStamp.Name = "clmLastTimeStamp";
            this.clmLastTimeStamp.ReadOnly = true;
            this.clmLastTimeStamp.Resizable = DataGridViewTriState.False;
            this.clmLastTimeStamp.Width = 85;
            // 
            // clmLastMaintenence
            // 
            this.clmLastMaintenence.Frozen = true;
            this.clmLastMaintenence.HeaderText = "LastMaintenence";
            this.clmLastMaintenence.Name = "clmLastMaintenence";
            this.clmLastMaintenence.ReadOnly = true;
            // 
            // clmCLFree
            // 
            this.clmCLFree.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmCLFree.HeaderText = "FreeCL";
            this.clmCLFree.Name = "clmCLFree";
            this.clmCLFree.ReadOnly = true;
            this.clmCLFree.Width = 66;
            // 
            // clmTotalCL
            // 
            this.clmTotalCL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTotalCL.HeaderText = "TotalCL";
            this.clmTotalCL.Name = "clmTotalCL";
            this.clmTotalCL.ReadOnly = true;
            this.clmTotalCL.Width = 69;
            // 
            // clmTU
            // 
            this.clmTU.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTU.HeaderText = "Turbidity";
            this.clmTU.Name = "clmTU";
            this.clmTU.ReadOnly = true;
            this.clmTU.Width = 72;
            // 
            // clmpH
            // 
            this.clmpH.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmpH.HeaderText = "pH";
            this.clmpH.Name = "clmpH";
            this.clmpH.ReadOnly = true;
            this.clmpH.Width = 46;
            // 
            // clmCon
            // 
            this.clmCon.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmCon.HeaderText = "Conductivity";
            this.clmCon.Name = "clmCon";
            this.clmCon.ReadOnly = true;
            this.clmCon.Width = 90;
            // 
            // clmRedox
            // 
            this.clmRedox.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmRedox.HeaderText = "Redox";
            this.clmRedox.Name = "clmRedox";
            this.clmRedox.ReadOnly = true;
            this.clmRedox.Width = 63;
            // 
            // clmTOC
            // 
            this.clmTOC.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTOC.HeaderText = "TOC";
            this.clmTOC.Name = "clmTOC";
            this.clmTOC.ReadOnly = true;
            this.clmTOC.Width = 54;
            // 
            // clmTemp
            // 
            this.clmTemp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTemp.HeaderText = "Temperature";
            this.clmTemp.Name = "clmTemp";
            this.clmTemp.ReadOnly = true;
            this.clmTemp.Width = 92;
            // 
            // clmLT
            // 
            this.clmLT.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLT.HeaderText = "Level";
            this.clmLT.Name = "clmLT";
            this.clmLT.ReadOnly = true;
            this.clmLT.Width = 58;
            // 
            // clmUV
            // 
            this.clmUV.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmUV.HeaderText = "UV";
            this.clmUV.Name = "clmUV";
            this.clmUV.ReadOnly = true;
            this.clmUV.Width = 47;
            // 
            // clmPressure
            // 
            this.clmPressure.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPressure.HeaderText = "Pressure";
            this.clmPressure.Name = "clmPressure";
            this.clmPressure.ReadOnly = true;
            this.clmPressure.Width = 73;
            // 
            // clmFlow
            // 
            this.clmFlow.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmFlow.HeaderText = "Flow";
            this.clmFlow.Name = "clmFlow";
            this.clmFlow.ReadOnly = true;
            this.clmFlow.Width = 54;
            // 
            // cbUpdateTable
            // 
            this.cbUpdateTable.AutoSize = true;
            this.cbUpdateTable.Checked = true;
            this.cbUpdateTable.CheckState = CheckState.Checked;
            this.cbUpdateTable.Location = new Point(69, 28);
            this.cbUpdateTable.Name = "cbUpdateTable";
            this.cbUpdateTable.Size = new Size(141, 17);
            this.cbUpdateTable.TabIndex = 124;
            this.cbUpdateTable.Text = "Update table every (min)";
            this.cbUpdateTable.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(216, 28);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(56, 20);
            this.numericUpDown1.TabIndex = 125;
            this.numericUpDown1.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // btnShowData
            // 
            this.btnShowData.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnShowData.Image = ((Image)(resources.GetObject("btnShowData.Image")));
            this.btnShowData.Location = new Point(12, 28);
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.Size = new Size(45, 45);
            this.btnShowData.TabIndex = 126;
            this.btnShowData.UseVisualStyleBackColor = true;
            this.btnShowData.Click += new EventHandler(this.btnShowData_Click);
            // 
            // cbShowAll
            // 
            this.cbShowAll.AutoSize = true;
            this.cbShowAll.Location = new Point(447, 28);
            this.cbShowAll.Name = "cbShowAll";
            this.cbShowAll.Size = new Size(163, 17);
            this.cbShowAll.TabIndex = 127;
            this.cbShowAll.Text = "Show fields with zero records";
            this.cbShowAll.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // cmbSitesList
            // 
            this.cmbSitesList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSitesList.FormattingEnabled = true;
            this.cmbSitesList.Location = new Point(887, 8);
            this.cmbSitesList.Name = "cmbSitesList";
            this.cmbSitesList.Size = new Size(218, 21);
            this.cmbSitesList.Sorted = true;
            this.cmbSitesList.TabIndex = 144;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new Point(1134, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(16, 13);
            this.label2.TabIndex = 142;
            this.label2.Text = "to";
            // 
            // btnTagHistoricalRecords
            // 
            this.btnTagHistoricalRecords.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnTagHistoricalRecords.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTagHistoricalRecords.Image = ((Image)(resources.GetObject("btnTagHistoricalRecords.Image")));
            this.btnTagHistoricalRecords.Location = new Point(836, 6);
            this.btnTagHistoricalRecords.Name = "btnTagHistoricalRecords";
            this.btnTagHistoricalRecords.Size = new Size(45, 45);
            this.btnTagHistoricalRecords.TabIndex = 143;
            this.btnTagHistoricalRecords.UseVisualStyleBackColor = true;
            this.btnTagHistoricalRecords.Click += new EventHandler(this.btnTagHistoricalRecords_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new Point(1120, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 13);
            this.label1.TabIndex = 141;
            this.label1.Text = "From";
            // 
            // dtEndTime
            // 
            this.dtEndTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtEndTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtEndTime.Format = DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new Point(1156, 32);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new Size(143, 20);
            this.dtEndTime.TabIndex = 140;
            // 
            // dtStartTime
            // 
            this.dtStartTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtStartTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtStartTime.Format = DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new Point(1156, 6);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new Size(143, 20);
            this.dtStartTime.TabIndex = 139;
            // 
            // rbCalibration
            // 
            this.rbCalibration.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rbCalibration.AutoSize = true;
            this.rbCalibration.Location = new Point(1031, 36);
            this.rbCalibration.Name = "rbCalibration";
            this.rbCalibration.Size = new Size(74, 17);
            this.rbCalibration.TabIndex = 138;
            this.rbCalibration.TabStop = true;
            this.rbCalibration.Text = "Calibration";
            this.rbCalibration.UseVisualStyleBackColor = true;
            // 
            // rbMaintenence
            // 
            this.rbMaintenence.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rbMaintenence.AutoSize = true;
            this.rbMaintenence.Location = new Point(887, 35);
            this.rbMaintenence.Name = "rbMaintenence";
            this.rbMaintenence.Size = new Size(87, 17);
            this.rbMaintenence.TabIndex = 137;
            this.rbMaintenence.TabStop = true;
            this.rbMaintenence.Text = "Maintenance";
            this.rbMaintenence.UseVisualStyleBackColor = true;
            // 
            // dgDelta
            // 
            this.dgDelta.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDelta.Columns.AddRange(new DataGridViewColumn[] {
            this.clmName,
            this.clmDelat,
            this.clmDeltaTotalCL});
            this.dgDelta.Location = new Point(1039, 59);
            this.dgDelta.Name = "dgDelta";
            this.dgDelta.RowHeadersVisible = false;
            this.dgDelta.Size = new Size(260, 658);
            this.dgDelta.TabIndex = 145;
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.HeaderText = "Model (CL change)";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmDelat
            // 
            this.clmDelat.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDelat.FillWeight = 80F;
            this.clmDelat.HeaderText = "Delta";
            this.clmDelat.Name = "clmDelat";
            this.clmDelat.ReadOnly = true;
            this.clmDelat.Width = 57;
            // 
            // clmDeltaTotalCL
            // 
            this.clmDeltaTotalCL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDeltaTotalCL.FillWeight = 80F;
            this.clmDeltaTotalCL.HeaderText = "STD";
            this.clmDeltaTotalCL.Name = "clmDeltaTotalCL";
            this.clmDeltaTotalCL.ReadOnly = true;
            this.clmDeltaTotalCL.Width = 54;
            // 
            // frmAllMeasurements
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1307, 729);
            this.Controls.Add(this.dgDelta);
            this.Controls.Add(this.cmbSitesList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnTagHistoricalRecords);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtEndTime);
            this.Controls.Add(this.dtStartTime);
            this.Controls.Add(this.rbCalibration);
            this.Controls.Add(this.rbMaintenence);
            this.Controls.Add(this.cbShowAll);
            this.Controls.Add(this.btnShowData);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.cbUpdateTable);
            this.Controls.Add(this.dgData);
            this.Controls.Add(this.btnImportFromExcel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmAllMeasurements";
            this.ShowIcon = false;
            this.Text = "All Measurements Page";
            this.Load += new EventHandler(this.frmAllMeasurements_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDelta)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
