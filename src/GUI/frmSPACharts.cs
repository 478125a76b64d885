/*
 * Windows form that charts one spatial link's prediction table for a chosen model variable: actual
 * and predicted values over time with limit lines, a scatter of actual against predicted, a
 * histogram of relative prediction error, and histograms of how long limit violations lasted. The
 * constructor copies the caller's ids and texts and fills the limit and axis boxes from the
 * owner's model repository, loading a model's variables from the database on first use. It then
 * sets a seven-day date range ending at the last timestamp and draws the default chart. Afterwards
 * the Generate button runs a fetch method that fills the shared labels and data1–data8 arrays,
 * then a display method that turns those arrays into a ChartDirector chart, so a display method
 * must run after the fetch that fills what it reads. Every method catches its own exceptions and
 * logs them through the owner's log manager.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Definitions;
using System.Reflection;
using System.Linq;
using ChartDirector;

namespace DetectorThinClient.GUI
{
    public partial class frmSPACharts : Form
    {
        /// <summary>
        /// Supplies the model repository, the database manager and the log manager; every catch
        /// block logs through owner.myLogManager.
        /// </summary>
        private Program owner;
        /// <summary>
        /// ObjectLinkid and ObjectIndex keep the id and index passed to the constructor;
        /// ObjectNumber receives the same id and is the field that picks the prediction table.
        /// </summary>
        public int ObjectLinkid = -1;
        public int ObjectIndex = -1;
        /// <summary>
        /// ModelName and VariableName are compared exactly, with string.Equals, against the
        /// repository's model and variable names to find the limits and axis range shown on the
        /// form.
        /// </summary>
        public string ModelName = "";
        public string VariableName = "";
        /// <summary>
        /// Y-axis bounds. They start as the variable's Chart_Min and Chart_Max; the line chart
        /// reparses them from the Left Y boxes and the actual-vs-predicted chart from the Max/Min
        /// AvP boxes, so the raw-data and learning-set charts use whichever values were parsed
        /// last.
        /// </summary>
        public double LowLimit;
        public double HighLimit;

        /// <summary>
        /// Constant user and statistical limits, parsed from the limit text boxes only while their
        /// radio button is checked; otherwise they keep their previous value, which is 0 until
        /// first parsed. Each fetched row copies them into data5–data8.
        /// </summary>
        public double UserLowLimit;
        public double UserHighLimit;
        public double StatLowLimit;
        public double StatHighLimit;

        public string description;
        public string measurment;
        /// <summary>
        /// Parsed from the constructor's last_time_stamp string; init uses it as the end of the
        /// default date range.
        /// </summary>
        private DateTime Last_TimeStamp;

        private string Units;
        /// <summary>
        /// Same value as the link id; formatted to five digits it names the table every query
        /// reads, e.g. 42 gives Predictions_00042.
        /// </summary>
        private int ObjectNumber = 0;

        // arrays for chart data
        private string[] labels = new string[1000000];
        /// <summary>
        /// Shared chart buffers starting at one million entries. For the time-series fetch labels
        /// holds timestamps, data1 actual, data2 predicted, data3 and data4 the row's low and high
        /// limits, data5/data6 user high/low and data7/data8 stat high/low. The histogram fetches
        /// reuse labels and data1 for bar labels and counts, fetches grow and trim the arrays to
        /// the row count, and the scatter charts overwrite data3 and data4 with the 45 degree line.
        /// </summary>
        private double[] data1 = new double[1000000];
        private double[] data2 = new double[1000000];
        private double[] data3 = new double[1000000];
        private double[] data4 = new double[1000000];
        private double[] data5 = new double[1000000];
        private double[] data6 = new double[1000000];
        private double[] data7 = new double[1000000];
        private double[] data8 = new double[1000000];

        /// <summary>
        /// Balloon tooltip shared by the form's controls; initToolTipText assigns its texts.
        /// </summary>
        private ToolTip toolTip1 = new ToolTip();

        public frmSPACharts(Program obj, int id, int index, string Model, string variable, string _description, string _measurment, string last_time_stamp, string _units)
        {
            try
            {
                InitializeComponent();
                owner = obj;                             // pointer to Program
                this.ObjectLinkid = id;                   // current link id
                this.ObjectIndex = index;               // current object index

                initToolTipText();

                this.description = _description;
                this.measurment = _measurment;

                this.ModelName = Model;
                this.VariableName = variable;
                this.ObjectNumber = id;
                this.txtModel.Text = Model;
                this.txtVariable.Text = variable;
                // Convert.ToDateTime throws on a string it cannot parse; the catch below then logs
                // it and every later step is skipped, so the form opens with empty limit boxes, no
                // date range and no chart.
                this.Last_TimeStamp = Convert.ToDateTime(last_time_stamp);
                ToolTip myToolTip = new ToolTip();
                this.Units = _units;
                // Order matters: displayLimits fills the user and stat boxes that
                // getSPALimitsDataFromModel parses, init sets the date pickers the query filters
                // on, and getMinMaxScale fills the Left Y boxes that displaySPALimitsCharts parses
                // for its axis range.
                displayLinkDetails();
                displayLimits();

                // Registers the ChartDirector licence before any chart is built; each display
                // method registers it again before drawing.
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");

                init();
                this.getMinMaxScale();
                displaySPALimitsDataChart();
            }
            catch (Exception e)
            {
                // A failure anywhere in construction is logged and swallowed, so the form is still
                // created and shown by its caller.
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void initToolTipText()
        {
            try
            {
                // ShowAlways lets the tips appear even when the form is not the active window.
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;

                toolTip1.SetToolTip(this.btnGenerateCharts, "Display chart.");
                toolTip1.SetToolTip(this.dtStartTime, "Start date of data for selected chart");
                toolTip1.SetToolTip(this.dtEnddate, "Start date of data for selected chart");
                toolTip1.SetToolTip(this.LeftYAutoscaleScale, "Force Y axis scale according to fields below");
                toolTip1.SetToolTip(this.txtLeftYMax, "Force Y max for line chart");
                toolTip1.SetToolTip(this.txtLeftYMin, "Force X max for line chart");
                toolTip1.SetToolTip(this.rbShowUserLimits, "Show user limits on chart");
                toolTip1.SetToolTip(this.rbShowStatLimits, "Show stat limits on chart");
                toolTip1.SetToolTip(this.cbShowMarkers, "Show data markers on chart");
                toolTip1.SetToolTip(this.cbForcePredicted_GT_StateHigh, "Shows only point where actual was out of statistical limits high");
                toolTip1.SetToolTip(this.cbForcePredicted_LT_StateLow, "Shows only point where actual was out of statistical limits low");
                toolTip1.SetToolTip(this.cbForceLimits, "Force limits for simulation of violation");
                toolTip1.SetToolTip(this.SPALimitsChange, "Change request of limit by percentages. Negative means smaller limits");
                toolTip1.SetToolTip(this.DelayTime, "Delay time in Minutes");
                // SetToolTip on a control that already has a tip replaces it, so these two texts,
                // not the ones assigned to the same check boxes above, are what the filter boxes
                // show.
                toolTip1.SetToolTip(this.cbForcePredicted_GT_StateHigh, "Filter only events that violates the high state limits");
                toolTip1.SetToolTip(this.cbForcePredicted_LT_StateLow, "Filter only events that violates the low state limits");

                toolTip1.SetToolTip(this.cbScaleAcvsPr, "Force X and Y axis scale");
                toolTip1.SetToolTip(this.cbShow45Line, "Show 45 degree line");
                toolTip1.SetToolTip(this.txtMaxAvP, "Max scale for axis");
                toolTip1.SetToolTip(this.txtMinAvP, "Min scale for axis");
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Scans the repository for the model named ModelName, loading its variables on first use,
        /// and copies the matching variable's Chart_Min and Chart_Max into LowLimit/HighLimit and
        /// the Left Y boxes. If several variables match, the last one wins; if none match, the
        /// boxes keep whatever they held.
        /// </summary>
        private void getMinMaxScale()
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    // Empty repository slots have a null Name and are skipped before Equals is
                    // called on it.
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[i].Name.Equals(ModelName))
                        {
                            // lazy load models variables
                            if (owner.myDataRepository.Models[i].Variables == null)
                            {
                                // Variables load only while still null; loadmodelvariables assigns
                                // the array before querying, so a model is loaded at most once
                                // even when the load fails.
                                this.loadmodelvariables(i, owner.myDataRepository.Models[i].Name);
                            }

                            for (int k = 0; k < owner.myDataRepository.Models[i].Variables.Length; k++)
                            {
                                if (owner.myDataRepository.Models[i].Variables[k].Name != null)
                                {
                                    if (owner.myDataRepository.Models[i].Variables[k].Name.Equals(VariableName))
                                    {
                                        LowLimit = owner.myDataRepository.Models[i].Variables[k].Chart_Min;
                                        HighLimit = owner.myDataRepository.Models[i].Variables[k].Chart_Max;
                                        // LowLimit/HighLimit are later overwritten by parsing
                                        // these boxes, so editing them is how the user changes the
                                        // line chart's range.
                                        txtLeftYMin.Text = LowLimit.ToString();
                                        txtLeftYMax.Text = HighLimit.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Fetches the newest model XML and lets the repository parse it into the variables of slot
        /// ModelIndex. The query itself names no model; it takes the top row of ModelVersions by
        /// descending Id over the connection GetFreeDBConn returns for modelName. Errors are logged
        /// at Exclamation level and also shown in a message box, unlike the silent logging
        /// elsewhere.
        /// </summary>
        public void loadmodelvariables(int ModelIndex, string modelName)
        {
            bool parseResult;
            System.Xml.XmlDocument _XMLdocument = new System.Xml.XmlDocument();
            int dbConnID = -1;
            string sqlString = "";
            SqlDataReader managerSqlReader = null;
            bool success = false;

            try
            {
                // Shows the wait cursor during the query; the finally block restores it and
                // returns the connection.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                if (owner.myDataRepository.Models[ModelIndex].Variables == null)
                {
                    // Assigned before any database call, so even a failed load leaves Variables
                    // non-null and the callers' null checks will not retry it.
                    owner.myDataRepository.Models[ModelIndex].Variables = new Variable[32];
                    dbConnID = owner.myDBManager.GetFreeDBConn("GetCurrentModelVariables-SPA", modelName);
                    if (dbConnID == -1) { owner.DBIsOpen = false; }
                    owner.DBIsOpen = true;
                    // with(nolock) reads without taking shared locks, so a row still being written
                    // can be read uncommitted.
                    sqlString = "SELECT top 1 ModelXML from ModelVersions with(nolock) order by Id desc ";
                    success = owner.myDBManager.GetDataReader(sqlString, dbConnID, ref managerSqlReader);
                    // Each row replaces the document's content, so with TOP 1 the document holds
                    // that single row's XML; with no rows it stays empty.
                    while (managerSqlReader.Read())
                    {
                        string xml = managerSqlReader[0].ToString();
                        _XMLdocument.LoadXml(xml);
                    }
                    parseResult = owner.myDataRepository.parseXML(_XMLdocument, ModelIndex);
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Exclamation, System.Threading.Thread.CurrentThread.Name);
                MessageBox.Show(e.Message);
            }
            finally
            {
                owner.myDBManager.FreeDBConn(dbConnID);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The default range is the seven days ending at the last timestamp, e.g. a last stamp at
        /// 10:00 gives a start at 10:00 seven days earlier; chart type 0 is the limits line chart.
        /// </summary>
        private void init()
        {
            try
            {
                dtEnddate.Value = Last_TimeStamp;
                dtStartTime.Value = Last_TimeStamp.AddDays(-7);
                cmbChartType.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void displayLinkDetails()
        {
            try
            {
                // txtUnits.Text set here is reused in every axis title and legend caption.
                this.txtLinkDetails.Text = description;
                this.txtUnits.Text = Units;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Shows the matched variable's statistical and user limits to three decimals, e.g. 12.5
        /// becomes "12.500"; getSPALimitsDataFromModel parses these boxes back, so the rounded
        /// values are what reach the chart. Unlike getMinMaxScale, the lazy load runs before the
        /// name check, so every named model whose variables are still null is loaded, not only
        /// ModelName.
        /// </summary>
        private void displayLimits()
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[i].Variables == null)
                        {
                            this.loadmodelvariables(i, owner.myDataRepository.Models[i].Name);
                        }
                        if (owner.myDataRepository.Models[i].Name.Equals(ModelName))
                        {
                            for (int k = 0; k < owner.myDataRepository.Models[i].Variables.Length; k++)
                            {
                                if (owner.myDataRepository.Models[i].Variables[k].Name != null)
                                {
                                    if (owner.myDataRepository.Models[i].Variables[k].Name.Equals(VariableName))
                                    {
                                        this.txtStatHigh.Text = owner.myDataRepository.Models[i].Variables[k].StatisticsHigh.ToString("0.000");
                                        this.txtStatLow.Text = owner.myDataRepository.Models[i].Variables[k].StatisticsLow.ToString("0.000");
                                        this.txtUserHigh.Text = owner.myDataRepository.Models[i].Variables[k].UserHigh.ToString("0.000");
                                        this.txtUserLow.Text = owner.myDataRepository.Models[i].Variables[k].UserLow.ToString("0.000");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Fetch then draw: the line chart reads the arrays that getSPALimitsDataFromModel has just
        /// filled for the current date range.
        /// </summary>
        private void displaySPALimitsDataChart()
        {
            try
            {
                this.getSPALimitsDataFromModel();
                this.displaySPALimitsCharts();
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Draws the time series of actual and predicted values with the per-row limit lines and,
        /// if chosen, constant user or stat limit lines. It reads labels and data1–data8, so it
        /// must follow getSPALimitsDataFromModel.
        /// </summary>
        private void displaySPALimitsCharts()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                string szColor;
                int lColor;
                // The chart is 10 pixels narrower than the form and the plot area 220 pixels
                // narrower, e.g. a 1000-pixel form gives a 990-pixel chart with a 780-pixel plot
                // starting at x = 100; the background is 0xeeeeff with a black 1-pixel raised
                // edge.
                ChartDirector.XYChart c = new ChartDirector.XYChart(this.Width - 10, 450, 0xeeeeff, 0x000000, 1);
                c.setRoundedFrame();
                // Set the plotarea at (100, 40). Use white (ffffff) background.
                // Enable both horizontal and vertical grids by setting their colors to grey (cccccc).
                c.setPlotArea(100, 40, this.Width - 220, 380, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                // Add a title to the x axis
                c.xAxis().setTitle("Dates", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);
                c.yAxis().setAutoScale();
                // Add a title to the y axis
                c.yAxis().setTitle(txtUnits.Text);

                // Add a line layer to the left axis
                szColor = HexConverter(Color.Blue);
                // HexConverter gives "0x0000ff" for Color.Blue and Convert.ToInt32 with base 16
                // accepts the 0x prefix, giving 255, the 0xRRGGBB integer form ChartDirector uses
                // for colours.
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L1 = c.addLineLayer();
                // Colours the left axis in the same blue as the actual series.
                c.yAxis().setColors(lColor, lColor, lColor);
                // With markers checked each point also gets a 3-pixel circle; the option applies
                // to the actual and predicted series only, not to the limit lines.
                if (cbShowMarkers.Checked)
                {
                    L1.addDataSet(this.data1, lColor, "Actual (" + txtUnits.Text + ")").setDataSymbol(ChartDirector.Chart.CircleSymbol, 3);
                }
                else
                {
                    L1.addDataSet(this.data1, lColor, "Actual (" + txtUnits.Text + ")");
                }

                // Add autoscaling to the right axis
                c.yAxis2().setAutoScale();

                // Add a line layer on the right axis
                szColor = HexConverter(Color.Green);
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L21 = c.addLineLayer2();
                if (cbShowMarkers.Checked)
                {
                    L21.addDataSet(data2, lColor, "Predicted (" + txtUnits.Text + ")").setDataSymbol(ChartDirector.Chart.CircleSymbol, 3);
                }
                else
                {
                    L21.addDataSet(data2, lColor, "Predicted (" + txtUnits.Text + ")");
                }

                // add data set lows limit
                szColor = HexConverter(Color.Gray);
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L3 = c.addLineLayer();
                // data3 and data4 hold each row's own LowLimit and HighLimit columns, so these
                // grey lines can vary along the time axis, unlike the constant user and stat
                // lines.
                L3.addDataSet(this.data3, lColor, "Low Limit (" + txtUnits.Text + ")");

                // add data set high limit 
                szColor = HexConverter(Color.Gray);
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L4 = c.addLineLayer();
                L3.addDataSet(this.data4, lColor, "High Limit (" + txtUnits.Text + ")");

                // optionally add user limits
                if (rbShowUserLimits.Checked)
                {
                    // data 5  high user limit
                    szColor = HexConverter(Color.Red);
                    lColor = Convert.ToInt32(szColor, 16);
                    ChartDirector.LineLayer L5 = c.addLineLayer();
                    // data5 and data6 repeat one value in every row, so each draws as a flat red
                    // line; they hold whatever UserHighLimit/UserLowLimit were when the data was
                    // fetched, 0 if never parsed.
                    L5.addDataSet(this.data5, lColor, "User High Limit (" + txtUnits.Text + ")");

                    // data 6  low user limit
                    szColor = HexConverter(Color.Red);
                    lColor = Convert.ToInt32(szColor, 16);
                    ChartDirector.LineLayer L6 = c.addLineLayer();
                    L5.addDataSet(this.data6, lColor, "User Low Limit (" + txtUnits.Text + ")");
                }

                // optionally add stat limits
                if (rbShowStatLimits.Checked)
                {
                    // data 7  high stat limit
                    szColor = HexConverter(Color.Orange);
                    lColor = Convert.ToInt32(szColor, 16);
                    ChartDirector.LineLayer L7 = c.addLineLayer();
                    // Same idea for the statistical limits in data7 and data8, drawn in orange.
                    L7.addDataSet(this.data7, lColor, "Stat High Limit (" + txtUnits.Text + ")");

                    // data 8   low stat limit
                    szColor = HexConverter(Color.Orange);
                    lColor = Convert.ToInt32(szColor, 16);
                    ChartDirector.LineLayer L8 = c.addLineLayer();
                    L8.addDataSet(this.data8, lColor, "Stat Low Limit (" + txtUnits.Text + ")");
                }

                // adjust chart axis scale depending on user input
                Double.TryParse(this.txtLeftYMax.Text, out HighLimit);
                Double.TryParse(this.txtLeftYMin.Text, out LowLimit);
                // LeftYAutoscaleScale checked means force the typed range on both Y axes;
                // unchecked means ChartDirector autoscales them.
                if (!LeftYAutoscaleScale.Checked)
                {
                    c.yAxis().setAutoScale();
                    c.yAxis2().setAutoScale();
                }
                else
                {
                    if (HighLimit > LowLimit)
                    {
                        c.yAxis().setLinearScale(LowLimit, HighLimit);
                        c.yAxis2().setLinearScale(LowLimit, HighLimit);
                    }
                    else
                    {
                        c.yAxis().setAutoScale();
                        c.yAxis2().setAutoScale();
                    }
                }

                // labels holds one timestamp per row and matches data1–data8 index for index once
                // the fetch has trimmed them all to the row count.
                c.xAxis().setLabels(labels);
                // Legend at (80, 5), laid out horizontally, with a transparent background.
                c.addLegend(80, 5, false, "Arial Bold", 9).setBackground(Chart.Transparent);
                // set x axis labels
                c.xAxis().setLabelStep(labels.Length / 5);
                c.setRoundedFrame();
                // show chart 
                theChart.Chart = c;
                this.lblLoadingMsg.Text = "Charting....";
                // DoEvents lets the status label and chart repaint before the image map is built;
                // it also processes any pending input, such as further clicks, at this point.
                System.Windows.Forms.Application.DoEvents();
                // provide clickable chart area
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                this.Cursor = Cursors.Default;
                this.lblLoadingMsg.Text = "Ready.";
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Draws data1 and data2 against record order, captioned as source and target stations,
        /// without limit lines. It does not reparse the Left Y boxes, so a forced scale uses
        /// whatever LowLimit/HighLimit were last set by getMinMaxScale or another chart.
        /// </summary>
        private void displayRawDataCharts()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                string szColor;
                int lColor;
                ChartDirector.XYChart c = new ChartDirector.XYChart(this.Width - 10, 450, 0xeeeeff, 0x000000, 1);
                c.setRoundedFrame();
                // Set the plotarea at (100, 40). Use white (ffffff) background.
                // Enable both horizontal and vertical grids by setting their colors to grey (cccccc).
                c.setPlotArea(100, 40, this.Width - 220, 380, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                // Add a title to the x axis
                c.xAxis().setTitle("Records (order by Dates)", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);
                c.yAxis().setAutoScale();

                // Add a line layer to the left axis
                szColor = HexConverter(Color.Blue);
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L1 = c.addLineLayer();
                c.yAxis().setColors(lColor, lColor, lColor);
                L1.addDataSet(this.data1, lColor, "Source station");

                // Add autoscaling to the right axis
                c.yAxis2().setAutoScale();

                // Add a line layer on the right axis
                szColor = HexConverter(Color.Green);
                lColor = Convert.ToInt32(szColor, 16);
                ChartDirector.LineLayer L21 = c.addLineLayer2();
                L21.addDataSet(this.data2, lColor, "Target station");

                // adjust chart axis scale depending on user input
                if (!LeftYAutoscaleScale.Checked)
                {
                    c.yAxis().setAutoScale();
                    c.yAxis2().setAutoScale();
                }
                else
                {
                    if (HighLimit > LowLimit)
                    {
                        c.yAxis().setLinearScale(LowLimit, HighLimit);
                        c.yAxis2().setLinearScale(LowLimit, HighLimit);
                    }
                    else
                    {
                        c.yAxis().setAutoScale();
                        c.yAxis2().setAutoScale();
                    }
                }

                // set x axis labels
                c.xAxis().setLabelStep(labels.Length / 5);
                c.xAxis().setLabels(labels);

                // add legend 
                c.addLegend(80, 5, false, "Arial Bold", 9).setBackground(Chart.Transparent);
                c.setRoundedFrame();

                // show chart 
                theChart.Chart = c;
                this.lblLoadingMsg.Text = "Charting....";
                System.Windows.Forms.Application.DoEvents();

                // provide clickable chart area
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                this.Cursor = Cursors.Default;
                this.lblLoadingMsg.Text = "Ready.";
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Scatter of each row's actual value (x) against its predicted value (y) from data1 and
        /// data2, so points on the 45 degree line are exact predictions. The optional reference
        /// line and the forced scale both read txtMaxAvP/txtMinAvP, not the Left Y boxes.
        /// </summary>
        private void displayActualvsPredictedCharts()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                double max, min;
                ChartDirector.XYChart c = new ChartDirector.XYChart(this.Width - 10, 450, 0xeeeeff, 0x000000, 1);
                c.setRoundedFrame();
                // Set the plotarea at (100, 40). Use white (ffffff) background.
                // Enable both horizontal and vertical grids by setting their colors to grey (cccccc).
                c.setPlotArea(100, 40, this.Width - 220, 360, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                // Add a title to the x axis
                c.xAxis().setTitle("Actual (" + txtUnits.Text + ")", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);
                // Add a title to the y axis
                c.yAxis().setTitle("Predicted (" + txtUnits.Text + ")", "Arial Bold", 10);
                c.yAxis().setLabelStyle("Arial Bold", 10);
                // Add a title to the chart
                c.addTitle("Actual (x)  vs Predicted (y) for Spatial Link");

                // Add a scatter layer using 13 pixels diamond symbols in orange (ff9933)
                c.addScatterLayer(this.data1, this.data2, "", Chart.DiamondSymbol, 13, 0xff9933);

                // show/hide 45 degree line
                if (this.cbShow45Line.Checked)
                {
                    // Resizing reuses data3 and data4, which held the row limits, for the
                    // reference line; their limit values are lost, which is why the Generate
                    // button refetches before every limits chart.
                    Array.Resize<double>(ref data3, data1.Length);
                    Array.Resize<double>(ref data4, data1.Length);
                    double.TryParse(this.txtMaxAvP.Text, out max);
                    double.TryParse(this.txtMinAvP.Text, out min);
                    if (max > min)
                    {
                        for (int i = 0; i < data3.Length; i++)
                        {
                            // Evenly spaced points from min toward max with equal x and y: min 0,
                            // max 100 and 4 rows give 0, 25, 50 and 75, so the line stops one step
                            // short of max. If max is not above min no line is drawn.
                            data3[i] = min + (i * (max - min)) / data3.Length;
                            data4[i] = data3[i];
                        }
                        // Add the 45 degree line as small black circles
                        c.addScatterLayer(data3, data4, "", Chart.CircleSymbol, 3, 0x000000);
                    }
                }
                // adjust chart axis scale depending on user input
                if (!this.cbScaleAcvsPr.Checked)
                {
                    c.yAxis().setAutoScale();
                    c.yAxis2().setAutoScale();
                    c.xAxis().setAutoScale();
                }
                else
                {
                    // These parses overwrite HighLimit/LowLimit, so a later raw-data or
                    // learning-set chart with a forced scale uses this AvP range.
                    Double.TryParse(this.txtMaxAvP.Text, out HighLimit);
                    Double.TryParse(this.txtMinAvP.Text, out LowLimit);
                    if (HighLimit > LowLimit)
                    {
                        c.yAxis().setLinearScale(LowLimit, HighLimit);
                        c.yAxis2().setLinearScale(LowLimit, HighLimit);
                        // x gets the same range as both y axes so actual and predicted share one
                        // scale.
                        c.xAxis().setLinearScale(LowLimit, HighLimit);
                    }
                    else
                    {
                        c.yAxis().setAutoScale();
                        c.yAxis2().setAutoScale();
                        c.xAxis().setAutoScale();
                    }
                }
                c.setRoundedFrame();

                // show chart 
                theChart.Chart = c;
                // provide clickable chart area
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Actual {value}: Predicted {value} '");
                this.lblLoadingMsg.Text = "Charting....";
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.Default;
                this.lblLoadingMsg.Text = "Ready.";
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Histogram of relative prediction error (predicted − actual) / actual over the fetched
        /// rows, in 62 bars: bar 0 counts errors below −0.30, bar 61 errors above +0.30, and bars
        /// 1–60 cover the range between in steps of 0.01. Rows where either value is exactly 0 are
        /// skipped, which also avoids dividing by a zero actual.
        /// </summary>
        private void displayErrorDistributionChart()
        {
            double[] data = new double[62];
            // Bounds of the individually binned range; 0.30 means a prediction 30 % away from the
            // actual.
            double leftE = -0.30;
            double rightE = 0.30;
            double[] dataVoilations = new double[62];
            double error = 0.0;
            int k = 0;
            int n = 0;
            double average = 0;
            double std = 0;
            double error_std = 0;
            // fromm and too start outside the 1–60 bin range so the first binned record sets both.
            int fromm = 100;
            int too = -100;
            double fromm_sample = 0;
            double too_sample = 0;

            double error2d = 0;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");

                dataVoilations = new double[62];
                std = 0.0;

                string[] labels;

                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != 0 && data2[i] != 0)
                    {
                        // Example: actual 50 and predicted 55 give (55 − 50) / 50 = 0.10.
                        error = (data2[i] - data1[i]) / data1[i];
                        std = std + error;
                        if (error > rightE) { dataVoilations[61]++; }
                        if (error < leftE) { dataVoilations[0]++; }
                        if (error >= leftE && error <= rightE)
                        {
                            // Maps −0.30…+0.30 onto 0…60 and rounds: 0.10 gives round(60 × 0.40 /
                            // 0.60) = 40 and 0 gives 30. Errors from −0.30 up to about −0.2917
                            // round to 0 and fail the 1–60 test, so they land in no bar and are
                            // not counted in n.
                            k = (int)Math.Round((60 * ((error - leftE) / (rightE - leftE))));
                            if (k >= 1 && k <= 60)
                            {
                                dataVoilations[k]++;
                                n++;
                                // fromm and too track the lowest and highest bin reached; the
                                // samples keep the engineering-unit difference (predicted −
                                // actual) of the first record that reached each.
                                if (k < fromm)
                                {
                                    fromm = k;
                                    fromm_sample = data2[i] - data1[i];
                                }
                                if (k > too)
                                {
                                    too = k;
                                    too_sample = data2[i] - data1[i];
                                }
                            }
                        }
                    }
                }
                if (n > 0)
                {
                    for (int i = 0; i < 62; i++)
                    {
                        // Converts counts to percent of n, e.g. 30 records in bar 40 with n = 600
                        // gives 5 %. The outlier bars 0 and 61 are divided by the same n although
                        // n does not include them.
                        dataVoilations[i] = 100.0 * dataVoilations[i] / n;
                        data[k] = data[k] / n;
                    }
                }



                // Approximates engineering units per bin by spreading the sample difference
                // between the extreme bins over their distance: samples −3 and +6 at bins 10 and
                // 40 give 9 / 30 = 0.3 per bin.
                error2d = (too_sample - fromm_sample) / (too - fromm);


                // average is the mean relative error and error_std the square root of the mean
                // squared deviation from it, both summed over nonzero pairs and divided by n.
                if (n > 0)
                {
                    average = std / n;

                    std = 0.00;
                    for (int i = 0; i < data1.Length; i++)
                    {
                        if (data1[i] != 0 && data2[i] != 0)
                        {
                            error = (data2[i] - data1[i]) / data1[i];
                            std = std + (average - error) * (average - error);
                        }
                    }
                    error_std = Math.Sqrt(std / n);
                }

                // Only bars 1, 15, 31, 45 and 60 get text; the bracketed figure is error2d times
                // 30 at the ends and times 15 at the quarter marks, an engineering-unit scale
                // beside the relative error.
                labels = new string[62];

                for (int i = 0; i < 62; i++)
                {
                    labels[i] = "";
                }

                labels[1] = leftE.ToString("-0.00") + "% [-" + ((error2d) * 30).ToString("0.00") + "]";
                labels[60] = rightE.ToString("+0.00") + "% [+" + ((error2d) * 30).ToString("0.00") + "]";

                labels[31] = (leftE + (rightE - leftE) / 2).ToString("00.00") + "% [0]";
                labels[15] = (leftE + (rightE - leftE) / 4).ToString("-00.00") + "% [-" + ((error2d) * 15).ToString("0.00") + "]";
                labels[45] = (leftE + 3 * (rightE - leftE) / 4).ToString("+00.00") + "% [+" + ((error2d) * 15).ToString("0.00") + "]";


                // Fixed 600 × 580 chart, not tied to the form's width like the line and scatter
                // charts.
                ChartDirector.XYChart c = new ChartDirector.XYChart(600, 580);
                c.setPlotArea(45, 30, 540, 500);
                c.addTitle("Prediction Error Distribution (% of records) [Eng Units]");
                c.yAxis().setTitle("%", "Arial Bold Italic", 8);
                c.xAxis().setTitle("Value", "Arial Bold Italic", 8);
                // One green bar per bin, heights in percent.
                c.addBarLayer(dataVoilations, 0x00ff00);
                c.xAxis().setLabels(labels);


                theChart.Chart = c;
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='{xLabel}: {value}'");
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bar chart of data1 over labels as filled by one of the two violation histogram fetches,
        /// with a text label on every fifth bar.
        /// </summary>
        private void displaSPALimitsViolationChart()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                ChartDirector.XYChart c = new ChartDirector.XYChart(600, 580);
                c.setPlotArea(45, 30, 540, 500);
                c.addTitle("Frequency and Length of Violation of Spatial Limits");
                c.yAxis().setTitle("Number of times event occured", "Arial Bold Italic", 8);
                c.xAxis().setTitle("Length of Event (Minutes)", "Arial Bold Italic", 8);
                c.addBarLayer(data1, 0x00ff00);
                c.xAxis().setLabels(labels);
                c.xAxis().setLabelStep(5);
                theChart.Chart = c;
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='{xLabel}: {value}'");
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Scatter of data1 (x, source) against data2 (y, target) as they currently stand, with the
        /// same optional reference line as the actual-vs-predicted chart. Its forced scale is
        /// switched by LeftYAutoscaleScale but takes LowLimit/HighLimit as last parsed, without
        /// reading any box.
        /// </summary>
        private void displayAdjusredLearningSet()
        {
            double max = 0.0;
            double min = 0.0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
                ChartDirector.XYChart c = new ChartDirector.XYChart(this.Width - 10, 450, 0xeeeeff, 0x000000, 1);
                c.setRoundedFrame();
                // Set the plotarea at (100, 40). Use white (ffffff) background.
                // Enable both horizontal and vertical grids by setting their colors to grey (cccccc).
                c.setPlotArea(100, 40, this.Width - 220, 360, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                // Add a title to the x axis
                c.xAxis().setTitle("Source (" + txtUnits.Text + ")", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);
                // Add a title to the y axis
                c.yAxis().setTitle("Target (" + txtUnits.Text + ")", "Arial Bold", 10);
                c.yAxis().setLabelStyle("Arial Bold", 10);
                // Add a title to the chart
                c.addTitle("Adjusted learning set of source (x axis) vs Target (y axis)");

                // Add a scatter layer using 13 pixels diamond symbols in orange (ff9933)
                c.addScatterLayer(this.data1, this.data2, "", Chart.DiamondSymbol, 13, 0xff9933);

                // show/hide 45 degree line
                if (this.cbShow45Line.Checked)
                {
                    Array.Resize<double>(ref data3, data1.Length);
                    Array.Resize<double>(ref data4, data1.Length);
                    double.TryParse(this.txtMaxAvP.Text, out max);
                    double.TryParse(this.txtMinAvP.Text, out min);
                    if (max > min)
                    {
                        for (int i = 0; i < data3.Length; i++)
                        {
                            // Same spacing as the actual-vs-predicted line: min 0 and max 100 over
                            // 4 rows give 0, 25, 50 and 75.
                            data3[i] = (double)(min + (i * (max - min)) / data3.Length);
                            data4[i] = data3[i];
                        }
                        // Add the 45 degree line as small black circles
                        c.addScatterLayer(data3, data4, "", Chart.CircleSymbol, 3, 0x000000);
                    }
                }

                // adjust chart axis scale depending on user input
                if (!this.LeftYAutoscaleScale.Checked)
                {
                    c.yAxis().setAutoScale();
                    c.yAxis2().setAutoScale();
                    c.xAxis().setAutoScale();
                }
                else
                {
                    if (HighLimit > LowLimit)
                    {
                        c.yAxis().setLinearScale(LowLimit, HighLimit);
                        c.yAxis2().setLinearScale(LowLimit, HighLimit);
                        c.xAxis().setLinearScale(LowLimit, HighLimit);
                    }
                    else
                    {
                        c.yAxis().setAutoScale();
                        c.yAxis2().setAutoScale();
                        c.xAxis().setAutoScale();
                    }
                }

                c.setRoundedFrame();
                c.xAxis().setLabelStep(5);

                // show chart 
                theChart.Chart = c;
                // provide clickable chart area
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Actual {value}: Predicted {value} '");
                this.lblLoadingMsg.Text = "Charting....";
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.Default;
                this.lblLoadingMsg.Text = "Ready.";
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        #region helper methods

        /// <summary>
        /// Formats a colour's RGB bytes as lowercase two-digit hex after "0x", dropping alpha:
        /// Color.Orange (255, 165, 0) gives "0xffa500" and Color.Gray gives "0x808080". Callers
        /// parse the result with base 16.
        /// </summary>
        private string HexConverter(System.Drawing.Color c)
        {
            string hex = string.Empty;
            try
            {
                hex = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
            return hex;
        }

        /// <summary>
        /// Reads every row of the link's prediction table between the two date pickers, inclusive
        /// and in timestamp order, into labels and data1–data8, one index per row. It opens its own
        /// SqlConnection to the SpatialModels database from the database manager's server and
        /// credentials instead of going through GetFreeDBConn. On success all nine arrays end
        /// exactly k long, so zero rows leave them empty.
        /// </summary>
        private void getSPALimitsDataFromModel()
        {
            string strSql = "";
            SqlDataReader mySqlReader = null;
            SqlConnection myConnection;
            SqlCommand myCommand;
            string ConnectionString;
            int k = 0;
            try
            {
                // The table name is concatenated because SQL cannot take a table name as a
                // parameter; only the times travel as @StartTime/@EndTime.
                string TableName = "Predictions_" + this.ObjectNumber.ToString("00000");
                strSql = "Select * from " + TableName + " WITH(NOLOCK) ";
                strSql = strSql + " where TimeStamp >=@StartTime";
                strSql = strSql + " and TimeStamp <=@EndTime";
                strSql = strSql + " order by TimeStamp";
                ConnectionString = "Server = " + owner.myDBManager.ServerName.Trim();
                ConnectionString += "; Initial Catalog = SpatialModels ";
                // Connection Timeout=900 lets opening the connection wait up to 900 seconds; it
                // does not limit how long the query runs.
                ConnectionString += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                myConnection = new SqlConnection(ConnectionString);
                this.lblLoadingMsg.Text = "Going to database...";
                myConnection.Open();
                myCommand = new SqlCommand(strSql, myConnection);
                myCommand.Parameters.AddWithValue("@StartTime", dtStartTime.Value);
                myCommand.Parameters.AddWithValue("@EndTime", dtEnddate.Value);
                mySqlReader = myCommand.ExecuteReader();
                System.Windows.Forms.Application.DoEvents();
                // Limits are parsed only for the type whose radio button is checked; the other
                // pair keeps its last parsed value.
                if (rbShowUserLimits.Checked)
                {
                    double.TryParse(this.txtUserHigh.Text, out UserHighLimit);
                    double.TryParse(this.txtUserLow.Text, out UserLowLimit);
                }
                if (rbShowStatLimits.Checked)
                {
                    Double.TryParse(this.txtStatHigh.Text, out StatHighLimit);
                    Double.TryParse(this.txtStatLow.Text, out StatLowLimit);
                }


                while (mySqlReader.Read())
                {
                    k++;
                    // The first block grows labels together with data1–data4 once k passes labels'
                    // length; the checks after it grow data2–data8 one by one, because the
                    // histogram fetches trim only labels and data1, leaving the others longer or
                    // shorter.
                    if (labels.Length < k)
                    {
                        Array.Resize<string>(ref labels, k);
                        Array.Resize<double>(ref data1, k);
                        Array.Resize<double>(ref data2, k);
                        Array.Resize<double>(ref data3, k);
                        Array.Resize<double>(ref data4, k);
                    }
                    if (data2.Length < k) Array.Resize<double>(ref data2, k);
                    if (data3.Length < k) Array.Resize<double>(ref data3, k);
                    if (data4.Length < k) Array.Resize<double>(ref data4, k);
                    if (data5.Length < k) Array.Resize<double>(ref data5, k);
                    if (data6.Length < k) Array.Resize<double>(ref data6, k);
                    if (data7.Length < k) Array.Resize<double>(ref data7, k);
                    if (data8.Length < k) Array.Resize<double>(ref data8, k);
                    // The casts unbox column values directly, so TimeStamp must be a SQL datetime
                    // and the three value columns SQL float; any other type or a NULL throws
                    // InvalidCastException, which the catch logs, leaving the arrays partly filled
                    // and untrimmed.
                    labels[k - 1] = ((DateTime)mySqlReader["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    data1[k - 1] = (double)mySqlReader["ActualValue"];
                    data2[k - 1] = (double)mySqlReader["PredictedValue"];
                    data3[k - 1] = (double)mySqlReader["LowLimit"];
                    data4[k - 1] = (double)mySqlReader["HighLimit"];
                    // set user and stat limits 
                    data5[k - 1] = UserHighLimit;
                    data6[k - 1] = UserLowLimit;
                    data7[k - 1] = StatHighLimit;
                    data8[k - 1] = StatLowLimit;

                    // Updating the label and calling DoEvents per row keeps the form repainting
                    // during long reads, at the cost of one message-loop pass per row.
                    lblLoadingMsg.Text = "Reading.." + labels[k - 1];
                    System.Windows.Forms.Application.DoEvents();
                }
                // Trimming makes every array exactly as long as the result, which the display
                // methods rely on for series length and label step.
                Array.Resize<string>(ref labels, k);
                Array.Resize<double>(ref data1, k);
                Array.Resize<double>(ref data2, k);
                Array.Resize<double>(ref data3, k);
                Array.Resize<double>(ref data4, k);
                Array.Resize<double>(ref data5, k);
                Array.Resize<double>(ref data6, k);
                Array.Resize<double>(ref data7, k);
                Array.Resize<double>(ref data8, k);
                myConnection.Close();
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        /// <summary>
        /// Counts rows per AlarmAgeMinutes value above 0 in the date range, putting ages in labels
        /// and counts in data1, one bar per distinct age in ascending order; ages with no rows get
        /// no bar, so the axis is not evenly spaced in minutes. The optional filters keep rows
        /// whose predicted value is above the stat high or below the stat low box; with both
        /// checked, both conditions must hold.
        /// </summary>
        private void getSPALimitsViolationHistogramData()
        {
            string strSql = "";
            SqlDataReader mySqlReader = null;
            SqlConnection myConnection;
            SqlCommand myCommand;
            string ConnectionString;
            int k = 0;
            double statHigh;
            double statLow;
            try
            {
                string TableName = "Predictions_" + this.ObjectNumber.ToString("00000");
                // AGE and NN are unboxed as int, so AlarmAgeMinutes must be an int column;
                // COUNT(*) already returns int.
                strSql = "select Count(*) as NN,AlarmAgeMinutes as AGE from " + TableName + " WITH(NOLOCK) where AlarmAgeMinutes>0 ";
                strSql = strSql + " and TimeStamp >=@StartTime";
                strSql = strSql + " and TimeStamp <=@EndTime";

                if (cbForcePredicted_GT_StateHigh.Checked)
                {
                    strSql = strSql + " and PredictedValue >@StatHigh";
                }

                if (cbForcePredicted_LT_StateLow.Checked)
                {
                    strSql = strSql + " and PredictedValue <@StatLow";
                }

                strSql = strSql + " group by AlarmAgeMinutes order by AlarmAgeMinutes ";
                ConnectionString = "Server = " + owner.myDBManager.ServerName.Trim();
                ConnectionString += "; Initial Catalog = SpatialModels ";
                ConnectionString += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                myConnection = new SqlConnection(ConnectionString);
                this.lblLoadingMsg.Text = "Going to database...";
                myConnection.Open();
                myCommand = new SqlCommand(strSql, myConnection);
                myCommand.Parameters.AddWithValue("@StartTime", dtStartTime.Value);
                myCommand.Parameters.AddWithValue("@EndTime", dtEnddate.Value);
                // Each parameter is added only when its clause was appended, so the command never
                // carries a placeholder without a value; an unparsable box sends 0.
                if (cbForcePredicted_GT_StateHigh.Checked)
                {
                    double.TryParse(txtStatHigh.Text, out statHigh);
                    myCommand.Parameters.AddWithValue("@StatHigh", statHigh);
                }
                if (cbForcePredicted_LT_StateLow.Checked)
                {
                    double.TryParse(txtStatLow.Text, out statLow);
                    myCommand.Parameters.AddWithValue("@StatLow", statLow);
                }
                mySqlReader = myCommand.ExecuteReader();
                System.Windows.Forms.Application.DoEvents();
                while (mySqlReader.Read())
                {
                    k++;
                    if (labels.Length < k)
                    {
                        Array.Resize<string>(ref labels, k);
                        Array.Resize<double>(ref data1, k);
                        Array.Resize<double>(ref data2, k);
                        Array.Resize<double>(ref data3, k);
                        Array.Resize<double>(ref data4, k);
                    }
                    labels[k - 1] = ((int)mySqlReader["AGE"]).ToString();
                    data1[k - 1] = ((int)mySqlReader["NN"]);
                    lblLoadingMsg.Text = "Reading.." + labels[k - 1];
                    System.Windows.Forms.Application.DoEvents();
                }
                // Only labels and data1 are trimmed; data2–data8 keep their earlier lengths and
                // contents.
                Array.Resize<string>(ref labels, k);
                Array.Resize<double>(ref data1, k);
                myConnection.Close();
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        /// <summary>
        /// Simulates limit violations with every row's limits widened or narrowed by
        /// SPALimitsChange percent, and builds a histogram of out-of-limit run lengths, counted in
        /// rows, after a delay of DelayTime rows. The x labels are the slot numbers "0" to max_k.
        /// </summary>
        private void getForcedSPALimitsViolationHistogramData()
        {
            string strSql = "";
            SqlDataReader mySqlReader = null;
            SqlConnection myConnection;
            SqlCommand myCommand;
            string ConnectionString;
            int k = 0;
            string TableName;
            double LowL;
            double HighL;
            double ActualVal;
            double MinLowLimt;
            double MaxHighLimit;
            // Allocated before the try, so if the query fails the chart gets these new 1440-slot
            // arrays as far as they were filled, not the previous data.
            labels = new string[60 * 24];
            data1 = new double[60 * 24];
            int actual_k = 0;
            int max_k = 0;
            try
            {
                TableName = "Predictions_" + this.ObjectNumber.ToString("00000");
                strSql = "select * from " + TableName + " WITH(NOLOCK) ";
                strSql = strSql + " where TimeStamp >=@StartTime";
                strSql = strSql + " and TimeStamp <=@EndTime";
                strSql = strSql + " order by TimeStamp asc ";
                ConnectionString = "Server = " + owner.myDBManager.ServerName.Trim();
                ConnectionString += "; Initial Catalog = SpatialModels ";
                ConnectionString += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                myConnection = new SqlConnection(ConnectionString);
                this.lblLoadingMsg.Text = "Going to database...";
                myConnection.Open();
                myCommand = new SqlCommand(strSql, myConnection);
                myCommand.Parameters.AddWithValue("@StartTime", dtStartTime.Value);
                myCommand.Parameters.AddWithValue("@EndTime", dtEnddate.Value);
                mySqlReader = myCommand.ExecuteReader();
                System.Windows.Forms.Application.DoEvents();
                while (mySqlReader.Read())
                {
                    k++;
                    LowL = (double)mySqlReader["LowLimit"];
                    HighL = (double)mySqlReader["HighLimit"];
                    ActualVal = (double)mySqlReader["ActualValue"];
                    // Positive percentages widen and negative ones narrow: LowLimit 10 and
                    // HighLimit 20 at +10 give 9 and 22, at −10 give 11 and 18. For negative
                    // limits the scaling runs the other way, e.g. LowLimit −10 at +10 gives −9.
                    MinLowLimt = LowL - (LowL * 0.01 * ((double)this.SPALimitsChange.Value));
                    MaxHighLimit = HighL + (HighL * 0.01 * ((double)this.SPALimitsChange.Value));

                    // actual_k counts the current unbroken run of out-of-limit rows and resets to
                    // 0 on the first row back inside the limits.
                    if (ActualVal > MaxHighLimit || ActualVal < MinLowLimt)
                    {
                        actual_k++;
                        if (actual_k > DelayTime.Value)
                        {
                            // A run of L rows adds one to each slot from 1 to L − DelayTime, so
                            // slot m counts runs lasting at least DelayTime + m rows: with
                            // DelayTime 2, a run of 5 adds to slots 1, 2 and 3. Slot 0 is never
                            // incremented, and a slot of 1440 or more throws
                            // IndexOutOfRangeException, caught below.
                            data1[actual_k - (int)this.DelayTime.Value]++;
                        }
                    }
                    else
                    {
                        actual_k = 0;
                    }
                    // max_k keeps the highest slot reached so the trimmed arrays cover every
                    // filled slot; it stays 0 when no run passes the delay, leaving one empty
                    // slot.
                    if (max_k < actual_k - (int)this.DelayTime.Value)
                    {
                        max_k = actual_k - (int)this.DelayTime.Value;
                    }
                    lblLoadingMsg.Text = "Reading.." + k.ToString();
                    System.Windows.Forms.Application.DoEvents();
                }
                myConnection.Close();
                Array.Resize<string>(ref labels, max_k + 1);
                Array.Resize<double>(ref data1, max_k + 1);
                for (int i = 0; i <= max_k; i++)
                {
                    labels[i] = i.ToString();
                }
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        private void getAdjustedLearningSet()
        {
            try
            {
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        #endregion

        /// <summary>
        /// 
        /// GenerateCharts button click
        /// generate relevant chart
        /// depending upon chart type selected
        /// 
        /// </summary>

        #region GenerateChar button click

        private void btnGenerateCharts_Click(object sender, EventArgs e)
        {
            // Each chart type fetches fresh data before drawing, because fetches and charts share
            // and overwrite the same arrays. Types 0 to 2 use the same time-series fetch, type 3
            // chooses between stored alarm ages and simulated limits, and type 4 draws the
            // learning-set scatter. theChart is re-enabled here after a chart-type change disabled
            // it.
            try
            {
                theChart.Enabled = true;
                this.saveChartSetUp();
                this.Cursor = Cursors.WaitCursor;
                // Only one of these tests can match; an index of −1 or above 4 draws nothing.
                if (cmbChartType.SelectedIndex == 0)
                {
                    this.getSPALimitsDataFromModel();
                    this.displaySPALimitsCharts();
                }
                if (cmbChartType.SelectedIndex == 1)
                {
                    this.getSPALimitsDataFromModel();
                    this.displayActualvsPredictedCharts();
                }
                if (cmbChartType.SelectedIndex == 2)
                {
                    this.getSPALimitsDataFromModel();
                    this.displayErrorDistributionChart();
                }
                if (cmbChartType.SelectedIndex == 3)
                {
                    // cbForceLimits switches to the simulated histogram that applies
                    // SPALimitsChange and DelayTime.
                    if (!cbForceLimits.Checked)
                    {
                        this.getSPALimitsViolationHistogramData();
                    }
                    else
                    {
                        this.getForcedSPALimitsViolationHistogramData();
                    }
                    this.displaSPALimitsViolationChart();
                }
                if (cmbChartType.SelectedIndex == 4)
                {
                    this.getAdjustedLearningSet();
                    this.displayAdjusredLearningSet();
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        private void saveChartSetUp()
        {
            try
            {
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        #endregion

        private void btnExportEvebtsToFile_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Shows the options tab for the chosen chart type: types 0, 1, 2, 3 and 4 open tabs 0, 1,
        /// 3, 2 and 1, so the learning-set chart opens the same tab as actual-vs-predicted. The
        /// chart stays disabled until Generate redraws it for the new type.
        /// </summary>
        private void cmbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbChartType.SelectedIndex == 0)
                {
                    tbSwitches.SelectedIndex = 0;
                }
                if (cmbChartType.SelectedIndex == 1)
                {
                    tbSwitches.SelectedIndex = 1;
                }
                if (cmbChartType.SelectedIndex == 2)
                {
                    tbSwitches.SelectedIndex = 3;
                }
                if (cmbChartType.SelectedIndex == 3)
                {
                    tbSwitches.SelectedIndex = 2;
                }
                if (cmbChartType.SelectedIndex == 4)
                {
                    tbSwitches.SelectedIndex = 1;
                }
                theChart.Enabled = false;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)LOG_LEVEL.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }
    }
}
