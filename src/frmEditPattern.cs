/*
 * Runs the pattern edit dialog: the user sets a pattern's shape, model, measurement, status, type,
 * description and event time span, views a chart of the raw measurement data for a chosen time
 * window, and enters per-window threshold rules in a grid. The constructor fills the combo boxes
 * and the grid. The Load handler draws the chart through showChartProcedure, which asks
 * PatternsManager to load the raw data and then passes it to displayPatternRawDataChart. Moving
 * the mouse over the chart draws a tracking line and stores the nearest time label in
 * lastDatePointed. A later click copies that label into the event start or end picker when the
 * matching selection button is armed. On OK the inputs are validated, the grid is serialized into
 * PatternProperties and IsOK is set before the form closes, so the caller reads the results from
 * the public fields afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace DetectorThinClient
{
    /// <summary>
    /// Callers fill txtId and the other public controls and set IsEditMode before showing the form,
    /// because the Load handler reads them to draw the chart and lock fields; IsOK and
    /// PatternProperties carry the outcome back.
    /// </summary>
    public class frmEditPattern : Form
    {

        //----------------------------------------------------------------------------------
        private Program owner;
        /// <summary>
        /// Every data-related handler here delegates to this manager: pattern lookup, the raw data
        /// buffer, and the load, save, import and export operations.
        /// </summary>
        private PatternsManager myPatternsManager;
        /// <summary>
        /// Set to true only by btnSelect_Click after validation passes; the Cancel button sets it
        /// to false, so the caller checks it once the form has closed.
        /// </summary>
        public bool IsOK = false;
        /// <summary>
        /// Configured in initToolTipText with texts for the main toolbar buttons.
        /// </summary>
        ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Read only in the Load handler, where true disables the shape, model and measurement
        /// combos, so it must be set before the form is shown to have any effect.
        /// </summary>
        public bool IsEditMode = false;

        //-----------
        // chart
        private ChartDirector.XYChart chartEDS1;
        /// <summary>
        /// X-axis time labels, one per raw sample and formatted to the minute;
        /// displayPatternRawDataChart replaces this array with one sized to the loaded data, and
        /// trackLineAxis reads it to find the pointed sample.
        /// </summary>
        string[] labels = new string[1000000];
        /// <summary>
        /// Sample values plotted as the line series, kept index-aligned with labels and replaced on
        /// every redraw.
        /// </summary>
        double[] data1 = new double[1000000];
        /// <summary>
        /// Last time label under the mouse, written by trackLineAxis on mouse move and parsed by
        /// chartEDS_MouseClick; it stays null until the mouse has moved over a drawn chart.
        /// </summary>
        private string lastDatePointed;

        //-----------
        //----------------------------------------------------------------------------------
        public string PatternProperties = "";
        //---
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cmbModel;
        public System.Windows.Forms.ComboBox cmbMeasurement;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.ComboBox cmbShapeType;
        private System.Windows.Forms.Label startDate;
        public System.Windows.Forms.DateTimePicker dtChartStartTimeStamp;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.DateTimePicker dtChartEndTimeStamp;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.GroupBox groupBox1;
        private ChartDirector.WinChartViewer chartEDS;
        private System.Windows.Forms.Button btnShowChart;
        private System.Windows.Forms.Label lblLoadingMsg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDateForward;
        private System.Windows.Forms.Button btnDateBack;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.DateTimePicker EventStartTimeStamp;
        public System.Windows.Forms.DateTimePicker EventEndTimeStamp;
        private System.Windows.Forms.Button btnCopyToDates;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Day step for the back and forward buttons; the designer limits it to 1 through 60 with a
        /// default of 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ndDaysStep;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cbShowDailyChart;
        private System.Windows.Forms.Button btnSavePatterntoDatabase;
        private System.Windows.Forms.Button btnCreatePDF;
        private System.Windows.Forms.Button btnImportFromFile;
        private System.Windows.Forms.Button btnCopyFromDates;
        private System.Windows.Forms.CheckBox cbShowEventWithLines;
        /// <summary>
        /// The item index selects the y-axis scale: 0 validation limits, 1 user limits, 2
        /// statistical limits, 3 free auto scale, 4 manual values from txtManualMin and
        /// txtManualMax.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbYAxisScaleMethod;
        public System.Windows.Forms.TextBox txtManualMax;
        public System.Windows.Forms.TextBox txtManualMin;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnSelectEnd;
        private System.Windows.Forms.Button btnSelectStart;
        private System.Windows.Forms.Button btnExportoFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem test1ToolStripMenuItem;
        /// <summary>
        /// Threshold grid: column 0 holds the read-only window names added by initdgProperties, and
        /// columns 1 onward hold per-window rule text that updateProperties serializes and
        /// setProperties restores.
        /// </summary>
        private System.Windows.Forms.DataGridView dgProperties;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmWindow;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAVG;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSTD;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMedian;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmHighNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLowNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAreaRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFirstDerivative;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSecondDer;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmP2ND;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmN2PD;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPosDer;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNegDer;

        //-----------------------------------------------------------------------------------------------

        public frmEditPattern(Program obj, PatternsManager obj1)
        {
            // InitializeComponent must run first so the controls exist, and owner must be assigned
            // before setCmbFields, which reads the model list from owner.myDataRepository; if a
            // step throws, the steps after it are skipped and the form is left partly filled.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                //-----------
                owner = obj;
                //-----------
                myPatternsManager = obj1;
                //-----------
                setCmbFields();
                //-----------
                initToolTipText();
                //-----------
                loadPatternClass();
                //-----------
                initdgProperties();
                //-----------
            }
            catch (Exception exc)
            {
                // Errors are logged with the class and method name instead of being rethrown, so
                // the constructor still returns a form object after a failure.
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Load pattern class
        //-----------------------------------------------
        private void loadPatternClass()
        {
            try
            {
                // Enum.GetNames returns the Definitions.PatternClass names in order of their
                // underlying values, so the combo follows the enum order rather than alphabetical
                // order.
                string[] shapes = Enum.GetNames(typeof(Definitions.PatternClass));
                // Clearing first discards the shape list added in InitializeComponent, so the enum
                // becomes the only source of the shape names shown.
                cmbShapeType.Items.Clear();
                for (int patternIndex = 0; patternIndex < shapes.Length; patternIndex++)
                {
                    cmbShapeType.Items.Add(shapes[patternIndex]);
                }
                //---
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);                
            }
        }
        //-----------------------------------------------
        //-----------------------------------------------
        private void initdgProperties()
        {
            try
            {
                // Adds the four fixed rows, whose indexes 0 to 3 are the row numbers written by
                // updateProperties and expected by setProperties; setProperties can therefore only
                // fill cells after the constructor has added these rows.
                dgProperties.Rows.Add("Window - 0 [L0 - L3]");
                dgProperties.Rows.Add("Window - 1 [L0 - L1]");
                dgProperties.Rows.Add("Window - 2 [L1 - L2]");
                dgProperties.Rows.Add("Window - 3 [L2 - L3]");

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // init tips message
        //-----------------------------------------------
        private void initToolTipText()
        {
            try
            {
                // Balloon style, and ShowAlways makes the tips appear even while the form is not
                // the active window.
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;

                toolTip1.SetToolTip(btnSelect, "Update selected pattern in database.");
                toolTip1.SetToolTip(btnCancel, "Exit without save.");
                toolTip1.SetToolTip(btnCreatePDF, "Create PDF file from the chart.");
                toolTip1.SetToolTip(btnImportFromFile, "Import pattern data from CSV file.");
                toolTip1.SetToolTip(btnSavePatterntoDatabase, "Save current pattern to EDS Pattern database.");
                toolTip1.SetToolTip(btnShowChart, "Refresh chart.");
                toolTip1.SetToolTip(btnCopyFromDates, "Copy chart dates to event dates.");
                toolTip1.SetToolTip(btnCopyToDates, "Copy event dates to chart dates.");
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
            //-----
        }
        //-----------------------------------------------
        //-----------------------------------------------
        private void frmEditPattern_Load(object sender, EventArgs e)
        {
            // showChartProcedure runs first and draws the chart from txtId and the picker values,
            // so the caller must fill those before showing the form; that method catches its own
            // errors, so the field locks below are applied even when the chart fails to load.
            try
            {
                //-----
                showChartProcedure();
                //-----
                if (IsEditMode)
                {
                    // In edit mode the shape, model and measurement cannot be changed, while
                    // description, status, type, dates and the grid stay editable.
                    cmbShapeType.Enabled = false;
                    cmbModel.Enabled = false;
                    cmbMeasurement.Enabled = false;
                }
                else
                {
                    cmbShapeType.Enabled = true;
                    cmbModel.Enabled = true;
                    cmbMeasurement.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Set grid with pattern properties
        //-----------------------------------------------
        public void setProperties(string properties)
        {
            // Parses the string produced by updateProperties: consecutive triples of row index,
            // column index and cell text, separated by semicolons.
            string[] items;
            int i = 0;
            int rowIndex = 0;
            int columnIndex = 0;
            try
            {
                items = properties.Split(';');
                // The i + 2 bound stops at the last complete triple, so the empty entry after the
                // final semicolon is ignored; for "2;3;>5;" the split gives four entries, one
                // triple is applied at i = 0, and i = 3 ends the loop.
                while (i + 2 < items.Length)
                {
                    // A non-numeric index, or a row or column outside the grid, throws; the
                    // exception is logged and later triples are not applied, while cells set by
                    // earlier triples keep their values.
                    rowIndex = int.Parse(items[i]);
                    columnIndex = int.Parse(items[i + 1]);
                    dgProperties[columnIndex, rowIndex].Value = items[i + 2];
                    //-----
                    i = i + 3;
                }
                //------
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // fill combo box with available models,...
        //-----------------------------------------------
        private void setCmbFields()
        {
            try
            {

                //---------
                cmbStatus.Items.Clear();
                // The status and type combos hold the enum values themselves rather than strings,
                // so SelectedItem on them yields a Definitions enum value.
                cmbStatus.Items.Add(Definitions.PatternStatus.Edit);
                cmbStatus.Items.Add(Definitions.PatternStatus.Error);
                cmbStatus.Items.Add(Definitions.PatternStatus.Pause);
                cmbStatus.Items.Add(Definitions.PatternStatus.Run);
                //---------
                cmbType.Items.Clear();
                cmbType.Items.Add(Definitions.PatternType.Bad);
                cmbType.Items.Add(Definitions.PatternType.Info);
                cmbType.Items.Add(Definitions.PatternType.Good);

                //---------
                cmbModel.Items.Clear();
                // Only models with a non-null, non-empty Name are listed, so combo indexes need
                // not match indexes in Models, and a model has to be selected by name.
                for (int modelIndex = 0; modelIndex < owner.myDataRepository.Models.Length; modelIndex++)
                {
                    if (owner.myDataRepository.Models[modelIndex].Name != null)
                    {
                        if (owner.myDataRepository.Models[modelIndex].Name != null)
                        {
                            if (!owner.myDataRepository.Models[modelIndex].Name.Equals(""))
                            {
                                cmbModel.Items.Add(owner.myDataRepository.Models[modelIndex].Name);
                            }
                        }
                    }
                }
                //---
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
            //-----
        }
        //-----------------------------------------------
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills the measurement list for the newly selected model, which also clears any
                // measurement selection, so code restoring a pattern must select the model before
                // the measurement.
                loadSiteParameters();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Load model parameters from source database
        //-----------------------------------------------
        private void loadSiteParameters()
        {
            string modelName = "";
            System.Collections.Generic.List<string> measurements = new System.Collections.Generic.List<string>();
            //----
            try
            {
                // SelectedItem is null when the selection is cleared, and ToString then throws;
                // the exception is logged before the measurement list is touched, so the list
                // keeps its old items.
                modelName = cmbModel.SelectedItem.ToString();
                cmbMeasurement.Items.Clear();
                // The external source returns the measurement names for the model; the combo is
                // sorted in the designer, so the display order follows the text, not the order of
                // the returned list.
                measurements = myPatternsManager.myPatterns_External_Source.loadSiteParameters(modelName);
                //------
                for (int measurmementIndex = 0; measurmementIndex < measurements.Count; measurmementIndex++)
                {
                    cmbMeasurement.Items.Add(measurements[measurmementIndex].ToString());
                }

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // On a validation failure the dialog stays open with IsOK unchanged, so the user
                // can correct the input and press OK again.
                if (!setupOK())
                {
                    return;
                }
                //-----
                updateProperties();
                //-----
                IsOK = true;
                // PatternProperties and IsOK are already set at this point, so the caller can read
                // both once the form has closed.
                this.Close();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Update patern properties
        //-----------------------------------------------
        private bool updateProperties()
        {
            // Builds PatternProperties as row;column;value; triples, the format that setProperties
            // reads back.
            string _propreties = "";
            //---
            try
            {
                // Column 0 is skipped because it holds the window names, and the outer loop runs
                // over columns, so the triples come out column by column; cells at (row 1, column
                // 2) and (row 0, column 3) give "1;2;...;0;3;...;".
                for (int c = 1; c < dgProperties.Columns.Count; c++)
                {
                    for (int r = 0; r < dgProperties.Rows.Count; r++)
                    {
                        if (dgProperties[c, r].Value != null)
                        {
                            if (!dgProperties[c, r].Value.ToString().Equals(""))
                            {
                                // Only cells whose first character is <, > or = are kept, and
                                // other text is dropped without notice; the check runs before
                                // Trim, so " >5" is discarded while ">5 " is saved as ">5".
                                if (dgProperties[c, r].Value.ToString().Substring(0, 1) == "<" ||
                                    dgProperties[c, r].Value.ToString().Substring(0, 1) == ">" ||
                                    dgProperties[c, r].Value.ToString().Substring(0, 1) == "=")
                                {
                                    _propreties = _propreties + r.ToString() + ";" + c.ToString() + ";" + dgProperties[c, r].Value.ToString().Trim() + ";";
                                }
                            }
                        }
                    }
                }
                // PatternProperties is replaced only after the whole grid has been read; if
                // reading throws, the previous value is kept and false is returned.
                PatternProperties = _propreties;
                //------
                return true;
                //------
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
        //-----------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // PatternProperties is left as it was, so the caller has to use IsOK, not that
                // string, to tell a cancel from a save.
                IsOK = false;
                this.Close();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Setup valid control
        //-----------------------------------------------
        private bool setupOK()
        {
            try
            {
                // The checks run in a fixed order and only the first missing field is reported;
                // the shape combo is checked by its text and the others by SelectedIndex, where -1
                // means nothing is selected.
                if (cmbShapeType.Text.Equals(""))
                {
                    MessageBox.Show("Tag name is missing");
                    return false;
                }
                if (txtDescription.Text.Equals(""))
                {
                    MessageBox.Show("Desciption name is missing");
                    return false;
                }
                if (cmbModel.SelectedIndex == -1)
                {
                    MessageBox.Show("Model name is missing");
                    return false;
                }
                if (cmbMeasurement.SelectedIndex == -1)
                {
                    MessageBox.Show("Measurement name is missing");
                    return false;
                }
                if (cmbStatus.SelectedIndex == -1)
                {
                    MessageBox.Show("Status name is missing");
                    return false;
                }
                if (cmbType.SelectedIndex == -1)
                {
                    MessageBox.Show("Pattern type is missing");
                    return false;
                }
                return true;
                //------
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }
        //-----------------------------------------------
        // Load raw data for selected time span
        //-----------------------------------------------
        private void showChartProcedure()
        {
            bool procedureOK = false;
            int patternIndex = 0;
            DateTime _dtChartStartTimeStamp = new DateTime();
            DateTime _dtChartEndTimeStamp = new DateTime();
            try
            {
                // txtId must hold an integer: an empty or non-numeric id throws and is logged with
                // no message box, while a well-formed id the manager cannot find shows a message
                // and returns.
                patternIndex = myPatternsManager.GetPatternById(int.Parse(txtId.Text.Trim()));
                if (patternIndex == -1)
                {
                    MessageBox.Show("Unable to load pattern with selected Id");
                    return;
                }
                //-------
                if (!cbShowDailyChart.Checked)
                {
                    //------
                    procedureOK = myPatternsManager.LoadPatternBaseDataFromSource(patternIndex, dtChartStartTimeStamp.Value, dtChartEndTimeStamp.Value, cmbMeasurement.Text);
                    //------
                }
                else
                {
                    // In daily mode the window is widened to whole days: the start is cut back to
                    // midnight and the end moves to midnight after its day, so 14:30 on one day to
                    // 09:15 the next covers both full days; otherwise the exact picker values are
                    // used.
                    _dtChartStartTimeStamp = new DateTime(dtChartStartTimeStamp.Value.Year, dtChartStartTimeStamp.Value.Month, dtChartStartTimeStamp.Value.Day);
                    _dtChartEndTimeStamp = new DateTime(dtChartEndTimeStamp.Value.Year, dtChartEndTimeStamp.Value.Month, dtChartEndTimeStamp.Value.Day).AddDays(1);
                    //------
                    procedureOK = myPatternsManager.LoadPatternBaseDataFromSource(patternIndex, _dtChartStartTimeStamp, _dtChartEndTimeStamp, cmbMeasurement.Text);
                }

                // displayPatternRawDataChart reads the manager's PatternRawData and PatternsList,
                // so it runs only after the load reports success; on failure the previous chart
                // stays on screen.
                if (!procedureOK)
                {
                    MessageBox.Show("Unable to load pattern raw data");
                    return;
                }
                //------
                displayPatternRawDataChart(patternIndex);
                //-------
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------------------------------------------
        // Display pattern raw data in chart
        //-----------------------------------------------
        private void displayPatternRawDataChart(int patternIndex)
        {
            string color = "";
            int _color;
            double scaleVal = 0;
            //-----
            try
            {
                this.Cursor = Cursors.WaitCursor;
                //-----
                labels = new string[myPatternsManager.PatternRawData.Length];
                // Both arrays are recreated at the loaded length, so label i and value i describe
                // the same sample and no leftover entries from the initial million-element arrays
                // reach the chart.
                data1 = new double[myPatternsManager.PatternRawData.Length];
                //-----
                for (int i = 0; i < myPatternsManager.PatternRawData.Length; i++)
                {
                    // Labels keep the minute but drop the seconds; the event marks below and the
                    // click handler both depend on this exact format.
                    labels[i] = myPatternsManager.PatternRawData[i].TimeStamp.ToString("yyyy/MM/dd HH:mm");
                    data1[i] = myPatternsManager.PatternRawData[i].VarVal;
                }
                //------
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                //-------
                chartEDS1 = new ChartDirector.XYChart(Width - 10, 300, 0xeeeeff, 0, 1);
                //-----
                chartEDS1.setRoundedFrame();
                //-------
                chartEDS1.setPlotArea(50, 40, Width - 120, 230, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                //---
                chartEDS1.xAxis().setTitle("Dates", "Arial Bold", 10);
                chartEDS1.xAxis().setLabelStyle("Arial Bold", 10);
                //---
                if (cmbYAxisScaleMethod.SelectedIndex == 3)
                {
                    // Index 3 is free scale, and the library picks the axis range from the data.
                    chartEDS1.yAxis().setAutoScale();
                }
                else
                {
                    // Each preset range is used only when its high is greater than its low;
                    // otherwise the chain falls through to the final auto scale. ValidLow 0 and
                    // ValidHigh 100 give a fixed 0 to 100 axis, while both left at 0, or no
                    // selection at all (-1), give auto scale.
                    if (cmbYAxisScaleMethod.SelectedIndex == 0 &&
                        myPatternsManager.PatternsList[patternIndex].ValidHigh > myPatternsManager.PatternsList[patternIndex].ValidLow)
                    {
                        chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].ValidLow,
                            myPatternsManager.PatternsList[patternIndex].ValidHigh);
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 1 &&
                        myPatternsManager.PatternsList[patternIndex].UserHigh > myPatternsManager.PatternsList[patternIndex].UserLow)
                    {
                        chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].UserLow,
                            myPatternsManager.PatternsList[patternIndex].UserHigh);
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 2 &&
                        myPatternsManager.PatternsList[patternIndex].StatHigh > myPatternsManager.PatternsList[patternIndex].StatLow)
                    {
                        chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].StatLow,
                            myPatternsManager.PatternsList[patternIndex].StatHigh);
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 4)
                    {
                        // Manual scale needs both boxes to parse as numbers, and if either fails
                        // the axis falls back to auto scale; TryParse only gates the branch, and
                        // the values are parsed again for the call.
                        if (Double.TryParse(txtManualMin.Text, out scaleVal))
                        {
                            if (Double.TryParse(txtManualMax.Text, out scaleVal))
                            {
                                chartEDS1.yAxis().setLinearScale(Double.Parse(txtManualMin.Text),
                                    Double.Parse(txtManualMax.Text));
                            }
                            else
                            {
                                chartEDS1.yAxis().setAutoScale();
                            }
                        }
                        else
                        {
                            chartEDS1.yAxis().setAutoScale();
                        }
                    }
                    else
                    {
                        chartEDS1.yAxis().setAutoScale();
                    }
                }
                //---
                color = HexConverter(System.Drawing.Color.FromArgb(255, 0, 0, 255));
                // HexConverter yields "0x0000ff" for opaque blue, and Convert.ToInt32 with base 16
                // accepts the 0x prefix, giving 255, the integer RGB form the chart library takes
                // for colors.
                _color = Convert.ToInt32(color, 16);

                //----
                ChartDirector.LineLayer barlayer1 = chartEDS1.addLineLayer();

                // The axis line, labels and title use the series color so the axis matches the
                // single line it scales.
                chartEDS1.yAxis().setColors(_color, _color, _color);
                // The measurement name becomes the legend entry for the series.
                barlayer1.addDataSet(data1, _color, cmbMeasurement.Text);
                //---
                chartEDS1.xAxis().setLabels(labels);
                //---
                chartEDS1.addLegend(10, 2, false, "Arial Bold", 9).setBackground(ChartDirector.Chart.Transparent);
                //---
                chartEDS1.xAxis().setLabelStep(labels.Length / 5);
                //---
                chartEDS1.setRoundedFrame();
                //-----
                //---
                if (cbShowEventWithLines.Checked)
                {
                    // Event marks are found by comparing each label with the event time in the
                    // same format, so a mark appears only where a sample falls in the same minute
                    // as the event; if none does no mark is drawn, and several samples in that
                    // minute give several marks.
                    for (int dateIndex = 0; dateIndex < labels.Length; dateIndex++)
                    {
                        if (labels[dateIndex].ToString().Trim().Equals(EventStartTimeStamp.Value.ToString("yyyy/MM/dd HH:mm")))                        
                        {
                            // The mark sits at dateIndex, the same index that the matching label
                            // and value hold in their arrays.
                            ChartDirector.Mark t = chartEDS1.xAxis().addMark(dateIndex, 0xff0000, "Event start");
                            t.setAlignment(ChartDirector.Chart.Left);
                            // Rotates the mark text so it runs along the vertical line.
                            t.setFontAngle(90);
                        }
                    }
                    // x-axis label
                    for (int dateIndex = 0; dateIndex < labels.Length; dateIndex++)
                    {
                        // Same search for the event end; the two loops are independent, so an end
                        // mark can be drawn without a start mark.
                        if (labels[dateIndex].ToString().Trim().Equals(EventEndTimeStamp.Value.ToString("yyyy/MM/dd HH:mm")))
                            {
                            ChartDirector.Mark t = chartEDS1.xAxis().addMark(dateIndex, 0xff0000, "Event end");
                            t.setAlignment(ChartDirector.Chart.Left);
                            t.setFontAngle(90);
                        }
                    }
                }
                //-----

                chartEDS.Chart = chartEDS1;
                // The status text is set before DoEvents so the label repaints while the image map
                // below is built.
                lblLoadingMsg.Text = "Charting....";
                System.Windows.Forms.Application.DoEvents();

                // The image map gives each data point a hover tooltip showing its time label and
                // value.
                chartEDS.ImageMap = chartEDS1.getHTMLImageMap("clickable", "",
                    "title='Time {xLabel}: Value {value} '");

                //------
                this.Cursor = Cursors.Default;
                //------
                lblLoadingMsg.Text = "Ready.";
                //------

            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //-----------------------------------------------
        //-----------------------------------------------
        private string HexConverter(System.Drawing.Color c)
        {
            string str = string.Empty;
            try
            {
                // Builds a lowercase, 0x-prefixed RRGGBB string and ignores alpha; R 255, G 128, B
                // 0 gives "0xff8000". On failure string.Empty is returned.
                str = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
            return str;
        }
        //-----------------------------------------------
        //-----------------------------------------------
        private void btnShowChart_Click(object sender, EventArgs e)
        {
            try
            {
                // Redraws with the current picker, scale and event-line settings; changing those
                // controls does not redraw the chart on its own.
                showChartProcedure();
                //-----
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------
        //-----------
        private void btnDateBack_Click(object sender, EventArgs e)
        {
            try
            {
                // ndDaysStep is limited to 1 through 60, so the cast to int gives the whole number
                // of days shown.
                int days = (int)this.ndDaysStep.Value;
                //-------
                dtChartStartTimeStamp.Value = dtChartStartTimeStamp.Value.AddDays(days * -1);
                // Both ends move by the same amount, so the window length is kept; with a step of
                // 7, a window from Monday 08:00 to Tuesday 08:00 becomes the previous week's
                // Monday to Tuesday.
                dtChartEndTimeStamp.Value = dtChartEndTimeStamp.Value.AddDays(days * -1);
                //-------
                showChartProcedure();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------
        private void btnDateForward_Click(object sender, EventArgs e)
        {
            try
            {
                int days = (int)this.ndDaysStep.Value;
                //-------
                dtChartStartTimeStamp.Value = dtChartStartTimeStamp.Value.AddDays(days);
                // Moves both ends forward and reloads, and in daily mode the reload again widens
                // the window to whole days.
                dtChartEndTimeStamp.Value = dtChartEndTimeStamp.Value.AddDays(days);
                //-------
                showChartProcedure();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------
        // Track on line axis
        //-----------
        private void chartEDS_MouseMove(object sender, MouseEventArgs e)
        {

            try
            {

                //-----
                ChartDirector.WinChartViewer viewer = (ChartDirector.WinChartViewer)sender;
                //-----
                if (viewer.Chart != null)
                {
                    //----
                    trackLineAxis((ChartDirector.XYChart)viewer.Chart, viewer.PlotAreaMouseX);
                    //-----
                    viewer.updateDisplay();
                    // Nothing is drawn until a chart has been assigned. The track line lives on
                    // the viewer's dynamic layer, so updateDisplay shows it without rebuilding the
                    // chart, and removeDynamicLayer with "MouseLeavePlotArea" makes the viewer
                    // clear it once the mouse leaves the plot area.
                    viewer.removeDynamicLayer("MouseLeavePlotArea");
                }
                //-----
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //-----------
        //-----------
        private void trackLineAxis(ChartDirector.XYChart c, int mouseX)
        {
            // Draws a vertical tracking line at the data point nearest the mouse, an x label under
            // it, and a dot with a value label for each visible series. The first pass over the
            // layers finds the highest point among the series at that x so the line starts there,
            // and the second pass draws the dots and labels. It also stores the pointed label in
            // lastDatePointed, using the nearest x value as an index into labels.
            try
            {
                //------
                // Clear the current dynamic layer and get the DrawArea object to draw on it.

                ChartDirector.DrawArea d = c.initDynamicLayer();
                //------
                // The plot area object
                ChartDirector.PlotArea plotArea = c.getPlotArea();

                //------
                // Get the data x-value that is nearest to the mouse
                double xValue = c.getNearestXValue(mouseX);

                //------
                // Get the x-coordinate of the data point nearest the mouse
                int xCoor = c.getXCoor(xValue);

                //------
                // The y coordinate of the top end of the axis label (bottom of plot area)
                int yMax = plotArea.getBottomY();

                //------
                // The tracking line data goes from the top axis to the bottom of the plot area

                //-----
                // Iterate through all layers on the chart.
                for (int i = 0; i < c.getLayerCount(); ++i)
                {

                    // Get the layer
                    ChartDirector.Layer layer = c.getLayerByZ(i);
                    //-------
                    // The data array index of the x-value
                    int xIndex = layer.getXIndexOf(xValue);

                    // Iterate through all the data sets in the layer
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {

                        // Get the data set
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);

                        //---------------
                        // There is a data point only if there is at least a dash line color assigned to the data
                        // point
                        double d1 = dataSet.getPosition(xIndex);
                        //--------------
                        if (d1 != ChartDirector.Chart.NoValue && dataSet.getDataColor() != ChartDirector.Chart.Transparent)
                        {
                            //----------
                            // For a line layer, the tracking line connects all the data points in the line
                            // layer. The track line y-coordiante is the min y-coordinate for such a tracking
                            // line.
                            yMax = Math.Min(yMax, c.getYCoor(d1, dataSet.getUseYAxis()));
                        }
                        //---
                    }

                }
                //-----
                // Draw a vertical track line and the item label as a post-JPEG/PNG user drawn layer. Post-JPEG
                // dynamic layers are preserved when users save the image using the builtin SaveAs menu.

                // Draw the vertical tracking line
                d.vline(Math.Max(yMax, plotArea.getTopY()), plotArea.getBottomY() + 6, xCoor, d.dashLineColor(
                    0x0, 0x101));
                //-----------
                if (labels.Length > 0)
                    lastDatePointed = labels[(int)Math.Round(xValue)];
                // Draw the x-axis label
                d.text("<*font,bgColor=000000*> " + c.xAxis().getFormattedLabel(xValue, "mmm dd, yyyy") +
                    " <*/font*>", "Arial Bold", 8).draw(xCoor, plotArea.getBottomY() + 6, 0xffffff, ChartDirector.
                    Chart.Top);
                //----------
                // Iterate through all layers to draw the data labels
                for (int i = 0; i < c.getLayerCount(); ++i)
                {

                    // Get the layer
                    ChartDirector.Layer layer = c.getLayerByZ(i);
                    //------
                    // The data array index of the x-value
                    int xIndex = layer.getXIndexOf(xValue);

                    // Iterate through all the data sets in the layer
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        // Get the data set
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);
                        //-------
                        double d1 = dataSet.getPosition(xIndex);

                        //-------
                        //--------
                        // The axis the data set binds to
                        ChartDirector.Axis yAxis = dataSet.getUseYAxis();
                        //---------------
                        // Draw a track dot and label for the data point on the track line if it is not hidden.
                        int yCoor = c.getYCoor(d1, yAxis);
                        // The color is read per data set so each dot and label uses its own series
                        // color; Transparent marks a hidden series, which gets no marker.
                        int color = dataSet.getDataColor();
                        // Points outside the plot area, which can occur when a fixed y scale is
                        // narrower than the data, get no dot or label.
                        if (d1 != ChartDirector.Chart.NoValue && color != ChartDirector.Chart.Transparent
                        && yCoor >= plotArea.getTopY() && yCoor <= plotArea.getBottomY())
                        {

                            // Labels sit 4 pixels outside the y axis, to the left of a
                            // left-aligned axis and to the right otherwise, and the text is
                            // aligned away from the axis to match.
                            int yAxisCoor = yAxis.getX() + (yAxis.getAlignment() == ChartDirector.Chart.Left ? -
                                4 : 4);

                            // Draw the track dot
                            d.hline(xCoor, yAxisCoor, yCoor, d.dashLineColor(color, 0x000101));
                            // Draws a dot of radius 4 at the value's position.
                            d.circle(xCoor, yCoor, 4, 4, color, color);

                            //------------
                            // Draw the data label beside the dot. Just like the x-axis label, the
                            // label has a dynamic background filled with the data series color.
                            d.text("<*font,bgColor=" + color.ToString("x") + "*> " + c.formatValue(d1, "{value|P4}") +
                                " <*/font*>", "Arial Bold", 8).draw(yAxisCoor, yCoor, 0xffffff,
                                yAxis.getAlignment() == ChartDirector.Chart.Left ? ChartDirector.Chart.Right : ChartDirector.Chart.Left);
                            //----------
                        }
                        //------
                    }
                    //---------
                }
                //-------

            }
            catch (Exception exc)
            {
                // Unlike the methods above, failures here are shown in a message box rather than
                // logged.
                MessageBox.Show(exc.Message);
            }
        }
        //------------------------
        //------------------------
        private void chartEDS_Click(object sender, EventArgs e)
        {
        }
        //-----------
        //-----------
        //-----------
        //-----------
        private void btnCopyDates_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the event span into the display span so the chart can be loaded around
                // the event; the chart is not redrawn until Show Chart or a step button is used.
                dtChartStartTimeStamp.Value = EventStartTimeStamp.Value;
                dtChartEndTimeStamp.Value = EventEndTimeStamp.Value;

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //-----------
        //-----------
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the display span into the event span as is, seconds included, although
                // event marks only match to the minute.
                EventStartTimeStamp.Value = dtChartStartTimeStamp.Value;
                EventEndTimeStamp.Value = dtChartEndTimeStamp.Value;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //-----------
        private void btnSavePatterntoDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                bool procedureOK;
                // A non-numeric id throws and its message is shown; only the parsed id is passed
                // to SavePatternToDB, and its bool result picks the info or the warning box.
                int patternId = int.Parse(txtId.Text);
                //------
                procedureOK = myPatternsManager.SavePatternToDB(patternId);
                //-------
                if (procedureOK)
                {
                    MessageBox.Show("Pattern has been saved to database", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //----------
        //----------
        private void cbStartDateSelection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only switches to the hand cursor; no selection state is stored here.
                this.Cursor = Cursors.Hand;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-------
        //-------
        private void cbEndDateSelection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same cursor change as the start checkbox handler.
                this.Cursor = Cursors.Hand;
                //----------------
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //-----------
        private void cmbYAxisScaleMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //----
                if (cmbYAxisScaleMethod.SelectedIndex == 4)
                {
                    // The manual min and max boxes are enabled only for the User Defined item
                    // (index 4), the only branch of displayPatternRawDataChart that reads them;
                    // the new choice takes effect on the next redraw.
                    txtManualMin.Enabled = true;
                    txtManualMax.Enabled = true;
                }
                else
                {
                    txtManualMin.Enabled = false;
                    txtManualMax.Enabled = false;
                }
                //----
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //----------
        //----------
        private void btnCreatePDF_Click(object sender, EventArgs e)
        {
            try
            {
                //-------
                // Make sure the c:\eds_patterns\ directory is there.
                if (!Directory.Exists(@"c:\eds_patterns\"))
                {
                    // Creates the default export folder so the dialog's InitialDirectory exists;
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(@"c:\eds_patterns\");
                }
                //------
                saveFileDialog1.InitialDirectory = @"C:\eds_patterns\";
                // The dialog offers only .bmp files, and makeChart writes the current chart image
                // to the chosen path.
                saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                //-------
                saveFileDialog1.FileName = "Pattern_" + cmbShapeType.Text + "_Id_" + txtId.Text.Trim();
                // Cancelling writes no file; the suggested name joins the shape text and the id,
                // for example Pattern_POSITIVE_SPIKE_Id_12.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                //------
                if (saveFileDialog1.FileName != null)
                {
                    // chartEDS1 is the last chart built by displayPatternRawDataChart, so the
                    // image reflects the settings of the last redraw, not any control changes made
                    // since.
                    chartEDS1.makeChart(saveFileDialog1.FileName);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-------
        //-------
        private void btnSelectStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The yellow back color is the armed flag that chartEDS_MouseClick tests; the next
                // left click on the chart copies the pointed time into EventStartTimeStamp and
                // disarms it.
                this.Cursor = Cursors.Hand;
                btnSelectStart.BackColor = Color.Yellow;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-------
        //-------
        private void btnSelectEnd_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Hand;
                // Arms end selection the same way; start and end can be armed together, and one
                // click then sets both to the same time.
                btnSelectEnd.BackColor = Color.Yellow;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //---------
        //---------
        private void btnImportFromFile_Click(object sender, EventArgs e)
        {
            bool procedureOK;
            int patternId;
            string CPDFile = "";
            try
            {
                // No filter is set on openFileDialog1 here, so any file can be picked and the
                // manager receives the raw path.
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                //---------
                CPDFile = openFileDialog1.FileName;
                // The import runs at once for the pattern id in txtId, and the chart is not
                // reloaded afterwards.
                patternId = int.Parse(txtId.Text);
                //--------
                procedureOK = myPatternsManager.ImportFromFile(patternId, CPDFile);
                //--------
                if (procedureOK)
                {
                    MessageBox.Show("Pattern has been imported to database", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                //--------

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //---------
        //---------
        private void btnExportoFile_Click(object sender, EventArgs e)
        {
            bool procedureOK;
            int patternId;
            string CPDFile = "";
            try
            {
                // Uses the same saveFileDialog1 as the image export, so once an image has been
                // saved from this form, its .bmp filter and folder are still in effect here.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                //---------
                CPDFile = saveFileDialog1.FileName;
                // SavePattern2CSV receives the id and the chosen path, and its bool result picks
                // the message shown.
                patternId = int.Parse(txtId.Text);
                //--------
                procedureOK = myPatternsManager.SavePattern2CSV(patternId, CPDFile);
                //--------
                if (procedureOK)
                {
                    MessageBox.Show("Pattern has been exported to CSV filee", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                //--------

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //-----------

        //-----------
        //-----------
        private void chartEDS_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only left clicks act; other buttons are left to the chart's context menu.
                if (e.Button == MouseButtons.Left)
                {
                    if (btnSelectStart.BackColor == Color.Yellow)
                    {
                        // lastDatePointed holds a label in yyyy/MM/dd HH:mm form, so the event
                        // time is set to the minute with zero seconds; if the mouse never moved
                        // over a chart it is null, Parse throws, and the error is shown in a
                        // message box.
                        EventStartTimeStamp.Value = DateTime.Parse(lastDatePointed);
                        // Resetting to LightGray disarms selection, so later clicks do not move
                        // the event start.
                        btnSelectStart.BackColor = Color.LightGray;
                        this.Cursor = Cursors.Default;
                    }
                    //-----
                    if (btnSelectEnd.BackColor == Color.Yellow)
                    {
                        EventEndTimeStamp.Value = DateTime.Parse(lastDatePointed);
                        btnSelectEnd.BackColor = Color.LightGray;
                        this.Cursor = Cursors.Default;
                    }
                    //----
                }
                //----
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        //-----------
        //-----------
        private void dgProperties_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        ////-------
        ////-------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the pieces created with the container, the two context menus; the
            // other child controls are released by the base Form disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: creates and places the controls, fills the shape and y-scale item
        /// lists, and wires the click, mouse and selection events to the handlers above; it runs
        /// once, from the constructor, before any other setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditPattern));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.cmbMeasurement = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.cmbShapeType = new System.Windows.Forms.ComboBox();
            this.startDate = new System.Windows.Forms.Label();
            this.dtChartStartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dtChartEndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chartEDS = new ChartDirector.WinChartViewer();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.test1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnShowChart = new System.Windows.Forms.Button();
            this.lblLoadingMsg = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbYAxisScaleMethod = new System.Windows.Forms.ComboBox();
            this.txtManualMax = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ndDaysStep = new System.Windows.Forms.NumericUpDown();
            this.txtManualMin = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbShowDailyChart = new System.Windows.Forms.CheckBox();
            this.btnDateBack = new System.Windows.Forms.Button();
            this.btnDateForward = new System.Windows.Forms.Button();
            this.EventStartTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.EventEndTimeStamp = new System.Windows.Forms.DateTimePicker();
            this.btnCopyToDates = new System.Windows.Forms.Button();
            this.btnSavePatterntoDatabase = new System.Windows.Forms.Button();
            this.btnCreatePDF = new System.Windows.Forms.Button();
            this.btnImportFromFile = new System.Windows.Forms.Button();
            this.btnCopyFromDates = new System.Windows.Forms.Button();
            this.cbShowEventWithLines = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectEnd = new System.Windows.Forms.Button();
            this.btnSelectStart = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnExportoFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dgProperties = new System.Windows.Forms.DataGridView();
            this.clmWindow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAVG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSTD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMedian = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHighNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLowNormal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAreaRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFirstDerivative = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSecondDer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmP2ND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmN2PD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPosDer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNegDer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndDaysStep)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tag";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(98, 139);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(239, 217);
            this.txtDescription.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Model";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(98, 80);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(239, 21);
            this.cmbModel.TabIndex = 5;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // cmbMeasurement
            // 
            this.cmbMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurement.FormattingEnabled = true;
            this.cmbMeasurement.Location = new System.Drawing.Point(98, 107);
            this.cmbMeasurement.Name = "cmbMeasurement";
            this.cmbMeasurement.Size = new System.Drawing.Size(239, 21);
            this.cmbMeasurement.Sorted = true;
            this.cmbMeasurement.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Measurement";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(98, 386);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(107, 21);
            this.cmbStatus.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 389);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Status";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(98, 413);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(107, 21);
            this.cmbType.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 416);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(7, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(45, 45);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
            this.btnSelect.Location = new System.Drawing.Point(7, 14);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(45, 45);
            this.btnSelect.TabIndex = 40;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // cmbShapeType
            // 
            this.cmbShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShapeType.FormattingEnabled = true;
            this.cmbShapeType.Items.AddRange(new object[] {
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
            this.cmbShapeType.Location = new System.Drawing.Point(98, 53);
            this.cmbShapeType.Name = "cmbShapeType";
            this.cmbShapeType.Size = new System.Drawing.Size(239, 21);
            this.cmbShapeType.TabIndex = 42;
            // 
            // startDate
            // 
            this.startDate.AutoSize = true;
            this.startDate.Location = new System.Drawing.Point(6, 21);
            this.startDate.Name = "startDate";
            this.startDate.Size = new System.Drawing.Size(125, 13);
            this.startDate.TabIndex = 48;
            this.startDate.Text = "Display Start Time Stamp";
            // 
            // dtChartStartTimeStamp
            // 
            this.dtChartStartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtChartStartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtChartStartTimeStamp.Location = new System.Drawing.Point(191, 16);
            this.dtChartStartTimeStamp.Name = "dtChartStartTimeStamp";
            this.dtChartStartTimeStamp.Size = new System.Drawing.Size(146, 20);
            this.dtChartStartTimeStamp.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 50;
            this.label8.Text = "Display End Time Stamp";
            // 
            // dtChartEndTimeStamp
            // 
            this.dtChartEndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtChartEndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtChartEndTimeStamp.Location = new System.Drawing.Point(191, 42);
            this.dtChartEndTimeStamp.Name = "dtChartEndTimeStamp";
            this.dtChartEndTimeStamp.Size = new System.Drawing.Size(146, 20);
            this.dtChartEndTimeStamp.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 54;
            this.label10.Text = "Id";
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(98, 28);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(72, 20);
            this.txtId.TabIndex = 55;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.chartEDS);
            this.groupBox1.Location = new System.Drawing.Point(421, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(898, 426);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Chart";
            // 
            // chartEDS
            // 
            this.chartEDS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chartEDS.AutoPopDelay = 5000;
            this.chartEDS.BackColor = System.Drawing.Color.Silver;
            this.chartEDS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.chartEDS.ChartSizeMode = ChartDirector.WinChartSizeMode.StretchChart;
            this.chartEDS.ContextMenuStrip = this.contextMenuStrip2;
            this.chartEDS.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.chartEDS.InitialDelay = 500;
            this.chartEDS.Location = new System.Drawing.Point(7, 20);
            this.chartEDS.Margin = new System.Windows.Forms.Padding(4);
            this.chartEDS.Name = "chartEDS";
            this.chartEDS.ReshowDelay = 10;
            this.chartEDS.Size = new System.Drawing.Size(884, 399);
            this.chartEDS.TabIndex = 142;
            this.chartEDS.TabStop = false;
            this.chartEDS.Click += new System.EventHandler(this.chartEDS_Click);
            this.chartEDS.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chartEDS_MouseClick);
            this.chartEDS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartEDS_MouseMove);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.test1ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(101, 26);
            // 
            // test1ToolStripMenuItem
            // 
            this.test1ToolStripMenuItem.Name = "test1ToolStripMenuItem";
            this.test1ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.test1ToolStripMenuItem.Text = "Test1";
            // 
            // btnShowChart
            // 
            this.btnShowChart.Image = ((System.Drawing.Image)(resources.GetObject("btnShowChart.Image")));
            this.btnShowChart.Location = new System.Drawing.Point(7, 268);
            this.btnShowChart.Name = "btnShowChart";
            this.btnShowChart.Size = new System.Drawing.Size(45, 45);
            this.btnShowChart.TabIndex = 69;
            this.btnShowChart.UseVisualStyleBackColor = true;
            this.btnShowChart.Click += new System.EventHandler(this.btnShowChart_Click);
            // 
            // lblLoadingMsg
            // 
            this.lblLoadingMsg.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblLoadingMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLoadingMsg.Location = new System.Drawing.Point(421, 539);
            this.lblLoadingMsg.Name = "lblLoadingMsg";
            this.lblLoadingMsg.Size = new System.Drawing.Size(891, 33);
            this.lblLoadingMsg.TabIndex = 122;
            this.lblLoadingMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.cmbYAxisScaleMethod);
            this.groupBox3.Controls.Add(this.txtManualMax);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.ndDaysStep);
            this.groupBox3.Controls.Add(this.txtManualMin);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.dtChartStartTimeStamp);
            this.groupBox3.Controls.Add(this.startDate);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.dtChartEndTimeStamp);
            this.groupBox3.Controls.Add(this.cbShowDailyChart);
            this.groupBox3.Controls.Add(this.btnDateBack);
            this.groupBox3.Controls.Add(this.btnDateForward);
            this.groupBox3.Location = new System.Drawing.Point(421, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(898, 90);
            this.groupBox3.TabIndex = 124;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Chart Properties";
            // 
            // cmbYAxisScaleMethod
            // 
            this.cmbYAxisScaleMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYAxisScaleMethod.FormattingEnabled = true;
            this.cmbYAxisScaleMethod.Items.AddRange(new object[] {
            "Validation Limits",
            "User Limits",
            "Statistical Limits",
            "Free Scale",
            "User Defined"});
            this.cmbYAxisScaleMethod.Location = new System.Drawing.Point(626, 18);
            this.cmbYAxisScaleMethod.Name = "cmbYAxisScaleMethod";
            this.cmbYAxisScaleMethod.Size = new System.Drawing.Size(261, 21);
            this.cmbYAxisScaleMethod.TabIndex = 160;
            this.cmbYAxisScaleMethod.SelectedIndexChanged += new System.EventHandler(this.cmbYAxisScaleMethod_SelectedIndexChanged);
            // 
            // txtManualMax
            // 
            this.txtManualMax.Enabled = false;
            this.txtManualMax.Location = new System.Drawing.Point(834, 44);
            this.txtManualMax.Name = "txtManualMax";
            this.txtManualMax.Size = new System.Drawing.Size(53, 20);
            this.txtManualMax.TabIndex = 157;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(793, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 156;
            this.label14.Text = "Max";
            // 
            // ndDaysStep
            // 
            this.ndDaysStep.Location = new System.Drawing.Point(458, 20);
            this.ndDaysStep.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.ndDaysStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ndDaysStep.Name = "ndDaysStep";
            this.ndDaysStep.Size = new System.Drawing.Size(52, 20);
            this.ndDaysStep.TabIndex = 159;
            this.ndDaysStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ndDaysStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txtManualMin
            // 
            this.txtManualMin.Enabled = false;
            this.txtManualMin.Location = new System.Drawing.Point(653, 43);
            this.txtManualMin.Name = "txtManualMin";
            this.txtManualMin.Size = new System.Drawing.Size(53, 20);
            this.txtManualMin.TabIndex = 155;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(623, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(24, 13);
            this.label13.TabIndex = 154;
            this.label13.Text = "Min";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(378, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 13);
            this.label15.TabIndex = 158;
            this.label15.Text = "Days per step";
            // 
            // cbShowDailyChart
            // 
            this.cbShowDailyChart.AutoSize = true;
            this.cbShowDailyChart.Checked = true;
            this.cbShowDailyChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowDailyChart.Location = new System.Drawing.Point(381, 47);
            this.cbShowDailyChart.Name = "cbShowDailyChart";
            this.cbShowDailyChart.Size = new System.Drawing.Size(127, 17);
            this.cbShowDailyChart.TabIndex = 125;
            this.cbShowDailyChart.Text = "Show ALL DAY chart";
            this.cbShowDailyChart.UseVisualStyleBackColor = true;
            // 
            // btnDateBack
            // 
            this.btnDateBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDateBack.Location = new System.Drawing.Point(153, 18);
            this.btnDateBack.Name = "btnDateBack";
            this.btnDateBack.Size = new System.Drawing.Size(32, 44);
            this.btnDateBack.TabIndex = 36;
            this.btnDateBack.Text = "<";
            this.btnDateBack.UseVisualStyleBackColor = true;
            this.btnDateBack.Click += new System.EventHandler(this.btnDateBack_Click);
            // 
            // btnDateForward
            // 
            this.btnDateForward.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDateForward.Location = new System.Drawing.Point(343, 18);
            this.btnDateForward.Name = "btnDateForward";
            this.btnDateForward.Size = new System.Drawing.Size(32, 44);
            this.btnDateForward.TabIndex = 37;
            this.btnDateForward.Text = ">";
            this.btnDateForward.UseVisualStyleBackColor = true;
            this.btnDateForward.Click += new System.EventHandler(this.btnDateForward_Click);
            // 
            // EventStartTimeStamp
            // 
            this.EventStartTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventStartTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventStartTimeStamp.Location = new System.Drawing.Point(62, 466);
            this.EventStartTimeStamp.Name = "EventStartTimeStamp";
            this.EventStartTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventStartTimeStamp.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(15, 467);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 20);
            this.label11.TabIndex = 30;
            this.label11.Text = "From";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(15, 490);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 20);
            this.label12.TabIndex = 31;
            this.label12.Text = "To ";
            // 
            // EventEndTimeStamp
            // 
            this.EventEndTimeStamp.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.EventEndTimeStamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EventEndTimeStamp.Location = new System.Drawing.Point(62, 493);
            this.EventEndTimeStamp.Name = "EventEndTimeStamp";
            this.EventEndTimeStamp.Size = new System.Drawing.Size(151, 20);
            this.EventEndTimeStamp.TabIndex = 33;
            // 
            // btnCopyToDates
            // 
            this.btnCopyToDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyToDates.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyToDates.Image")));
            this.btnCopyToDates.Location = new System.Drawing.Point(7, 319);
            this.btnCopyToDates.Name = "btnCopyToDates";
            this.btnCopyToDates.Size = new System.Drawing.Size(45, 45);
            this.btnCopyToDates.TabIndex = 152;
            this.btnCopyToDates.UseVisualStyleBackColor = true;
            this.btnCopyToDates.Click += new System.EventHandler(this.btnCopyDates_Click);
            // 
            // btnSavePatterntoDatabase
            // 
            this.btnSavePatterntoDatabase.Image = ((System.Drawing.Image)(resources.GetObject("btnSavePatterntoDatabase.Image")));
            this.btnSavePatterntoDatabase.Location = new System.Drawing.Point(7, 217);
            this.btnSavePatterntoDatabase.Name = "btnSavePatterntoDatabase";
            this.btnSavePatterntoDatabase.Size = new System.Drawing.Size(45, 45);
            this.btnSavePatterntoDatabase.TabIndex = 126;
            this.btnSavePatterntoDatabase.UseVisualStyleBackColor = true;
            this.btnSavePatterntoDatabase.Click += new System.EventHandler(this.btnSavePatterntoDatabase_Click);
            // 
            // btnCreatePDF
            // 
            this.btnCreatePDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreatePDF.Image = ((System.Drawing.Image)(resources.GetObject("btnCreatePDF.Image")));
            this.btnCreatePDF.Location = new System.Drawing.Point(7, 115);
            this.btnCreatePDF.Name = "btnCreatePDF";
            this.btnCreatePDF.Size = new System.Drawing.Size(45, 45);
            this.btnCreatePDF.TabIndex = 127;
            this.btnCreatePDF.Text = "IMG";
            this.btnCreatePDF.UseVisualStyleBackColor = true;
            this.btnCreatePDF.Click += new System.EventHandler(this.btnCreatePDF_Click);
            // 
            // btnImportFromFile
            // 
            this.btnImportFromFile.Image = ((System.Drawing.Image)(resources.GetObject("btnImportFromFile.Image")));
            this.btnImportFromFile.Location = new System.Drawing.Point(7, 166);
            this.btnImportFromFile.Name = "btnImportFromFile";
            this.btnImportFromFile.Size = new System.Drawing.Size(45, 45);
            this.btnImportFromFile.TabIndex = 134;
            this.btnImportFromFile.UseVisualStyleBackColor = true;
            this.btnImportFromFile.Click += new System.EventHandler(this.btnImportFromFile_Click);
            // 
            // btnCopyFromDates
            // 
            this.btnCopyFromDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopyFromDates.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyFromDates.Image")));
            this.btnCopyFromDates.Location = new System.Drawing.Point(7, 370);
            this.btnCopyFromDates.Name = "btnCopyFromDates";
            this.btnCopyFromDates.Size = new System.Drawing.Size(45, 45);
            this.btnCopyFromDates.TabIndex = 153;
            this.btnCopyFromDates.UseVisualStyleBackColor = true;
            this.btnCopyFromDates.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // cbShowEventWithLines
            // 
            this.cbShowEventWithLines.AutoSize = true;
            this.cbShowEventWithLines.Checked = true;
            this.cbShowEventWithLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowEventWithLines.Location = new System.Drawing.Point(19, 519);
            this.cbShowEventWithLines.Name = "cbShowEventWithLines";
            this.cbShowEventWithLines.Size = new System.Drawing.Size(166, 17);
            this.cbShowEventWithLines.TabIndex = 154;
            this.cbShowEventWithLines.Text = "Show event with vertical lines";
            this.cbShowEventWithLines.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.btnSelectEnd);
            this.groupBox2.Controls.Add(this.btnSelectStart);
            this.groupBox2.Controls.Add(this.cbShowEventWithLines);
            this.groupBox2.Controls.Add(this.EventEndTimeStamp);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.EventStartTimeStamp);
            this.groupBox2.Controls.Add(this.txtId);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmbShapeType);
            this.groupBox2.Controls.Add(this.cmbType);
            this.groupBox2.Controls.Add(this.txtDescription);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbModel);
            this.groupBox2.Controls.Add(this.cmbStatus);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbMeasurement);
            this.groupBox2.Location = new System.Drawing.Point(58, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 564);
            this.groupBox2.TabIndex = 162;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Event Properties";
            // 
            // btnSelectEnd
            // 
            this.btnSelectEnd.Location = new System.Drawing.Point(229, 492);
            this.btnSelectEnd.Name = "btnSelectEnd";
            this.btnSelectEnd.Size = new System.Drawing.Size(98, 23);
            this.btnSelectEnd.TabIndex = 156;
            this.btnSelectEnd.Text = "Select End";
            this.btnSelectEnd.UseVisualStyleBackColor = true;
            this.btnSelectEnd.Click += new System.EventHandler(this.btnSelectEnd_Click);
            // 
            // btnSelectStart
            // 
            this.btnSelectStart.Location = new System.Drawing.Point(229, 463);
            this.btnSelectStart.Name = "btnSelectStart";
            this.btnSelectStart.Size = new System.Drawing.Size(98, 23);
            this.btnSelectStart.TabIndex = 155;
            this.btnSelectStart.Text = "Select Start";
            this.btnSelectStart.UseVisualStyleBackColor = true;
            this.btnSelectStart.Click += new System.EventHandler(this.btnSelectStart_Click);
            // 
            // btnExportoFile
            // 
            this.btnExportoFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportoFile.Image = ((System.Drawing.Image)(resources.GetObject("btnExportoFile.Image")));
            this.btnExportoFile.Location = new System.Drawing.Point(7, 421);
            this.btnExportoFile.Name = "btnExportoFile";
            this.btnExportoFile.Size = new System.Drawing.Size(45, 45);
            this.btnExportoFile.TabIndex = 163;
            this.btnExportoFile.UseVisualStyleBackColor = true;
            this.btnExportoFile.Click += new System.EventHandler(this.btnExportoFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // dgProperties
            // 
            this.dgProperties.AllowUserToAddRows = false;
            this.dgProperties.AllowUserToDeleteRows = false;
            this.dgProperties.AllowUserToResizeColumns = false;
            this.dgProperties.AllowUserToResizeRows = false;
            this.dgProperties.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProperties.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmWindow,
            this.clmAVG,
            this.clmSTD,
            this.clmMax,
            this.clmMin,
            this.clmMedian,
            this.clmHighNormal,
            this.clmLowNormal,
            this.clmAreaRatio,
            this.clmFirstDerivative,
            this.clmSecondDer,
            this.clmP2ND,
            this.clmN2PD,
            this.clmPosDer,
            this.clmNegDer});
            this.dgProperties.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgProperties.Location = new System.Drawing.Point(58, 578);
            this.dgProperties.Name = "dgProperties";
            this.dgProperties.RowHeadersVisible = false;
            this.dgProperties.Size = new System.Drawing.Size(1254, 136);
            this.dgProperties.TabIndex = 164;
            this.dgProperties.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgProperties_CellMouseClick);
            // 
            // clmWindow
            // 
            this.clmWindow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmWindow.HeaderText = "Window";
            this.clmWindow.Name = "clmWindow";
            this.clmWindow.ReadOnly = true;
            // 
            // clmAVG
            // 
            this.clmAVG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAVG.HeaderText = "AVG";
            this.clmAVG.Name = "clmAVG";
            this.clmAVG.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmAVG.ToolTipText = "Average of values in window";
            this.clmAVG.Width = 54;
            // 
            // clmSTD
            // 
            this.clmSTD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmSTD.HeaderText = "STD";
            this.clmSTD.Name = "clmSTD";
            this.clmSTD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmSTD.ToolTipText = "STD of values in window";
            this.clmSTD.Width = 54;
            // 
            // clmMax
            // 
            this.clmMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmMax.HeaderText = "Max";
            this.clmMax.Name = "clmMax";
            this.clmMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmMax.ToolTipText = "Max of values in window";
            this.clmMax.Width = 52;
            // 
            // clmMin
            // 
            this.clmMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmMin.HeaderText = "Min";
            this.clmMin.Name = "clmMin";
            this.clmMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmMin.ToolTipText = "Min of values in window";
            this.clmMin.Width = 49;
            // 
            // clmMedian
            // 
            this.clmMedian.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmMedian.HeaderText = "Median";
            this.clmMedian.Name = "clmMedian";
            this.clmMedian.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmMedian.ToolTipText = "Median of values in window";
            this.clmMedian.Width = 67;
            // 
            // clmHighNormal
            // 
            this.clmHighNormal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmHighNormal.HeaderText = "High_Normal";
            this.clmHighNormal.Name = "clmHighNormal";
            this.clmHighNormal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmHighNormal.ToolTipText = "High normal of values in window";
            this.clmHighNormal.Width = 93;
            // 
            // clmLowNormal
            // 
            this.clmLowNormal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmLowNormal.HeaderText = "Low_Normal";
            this.clmLowNormal.Name = "clmLowNormal";
            this.clmLowNormal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmLowNormal.ToolTipText = "Low normalof values in window";
            this.clmLowNormal.Width = 91;
            // 
            // clmAreaRatio
            // 
            this.clmAreaRatio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAreaRatio.HeaderText = "Area Ratio";
            this.clmAreaRatio.Name = "clmAreaRatio";
            this.clmAreaRatio.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmAreaRatio.ToolTipText = "Ratio between area avove line and below line of data";
            this.clmAreaRatio.Width = 82;
            // 
            // clmFirstDerivative
            // 
            this.clmFirstDerivative.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmFirstDerivative.HeaderText = "First Der";
            this.clmFirstDerivative.Name = "clmFirstDerivative";
            this.clmFirstDerivative.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmFirstDerivative.ToolTipText = "First derivative";
            this.clmFirstDerivative.Width = 71;
            // 
            // clmSecondDer
            // 
            this.clmSecondDer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmSecondDer.HeaderText = "Second Der";
            this.clmSecondDer.Name = "clmSecondDer";
            this.clmSecondDer.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmSecondDer.ToolTipText = "SEcond derivative";
            this.clmSecondDer.Width = 89;
            // 
            // clmP2ND
            // 
            this.clmP2ND.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmP2ND.HeaderText = "Pos-Neg Der";
            this.clmP2ND.Name = "clmP2ND";
            this.clmP2ND.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmP2ND.ToolTipText = "Positive and than negative derivative";
            this.clmP2ND.Width = 93;
            // 
            // clmN2PD
            // 
            this.clmN2PD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmN2PD.HeaderText = "Neg-Pos Der";
            this.clmN2PD.Name = "clmN2PD";
            this.clmN2PD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmN2PD.ToolTipText = "Negative and than positive derivative";
            this.clmN2PD.Width = 93;
            // 
            // clmPosDer
            // 
            this.clmPosDer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPosDer.HeaderText = "Pos-Der";
            this.clmPosDer.Name = "clmPosDer";
            this.clmPosDer.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmPosDer.ToolTipText = "Positive derivative only";
            this.clmPosDer.Width = 70;
            // 
            // clmNegDer
            // 
            this.clmNegDer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNegDer.HeaderText = "Neg-Der";
            this.clmNegDer.Name = "clmNegDer";
            this.clmNegDer.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNegDer.ToolTipText = "Negative derivative only";
            this.clmNegDer.Width = 72;
            // 
            // frmEditPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1320, 721);
            this.Controls.Add(this.dgProperties);
            this.Controls.Add(this.btnExportoFile);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCopyFromDates);
            this.Controls.Add(this.btnImportFromFile);
            this.Controls.Add(this.btnCreatePDF);
            this.Controls.Add(this.btnSavePatterntoDatabase);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblLoadingMsg);
            this.Controls.Add(this.btnShowChart);
            this.Controls.Add(this.btnCopyToDates);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditPattern";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit Pattern";
            this.Load += new System.EventHandler(this.frmEditPattern_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartEDS)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ndDaysStep)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgProperties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
