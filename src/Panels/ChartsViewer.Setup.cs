/*
 * Sets up a chart viewer control for one model of the owner's data repository and turns the user's
 * choices into a chart request. The constructor stores the owner, model name and index, then
 * builds the color array and the button tooltips. On load, the variable list, the combination list
 * and the rule list are filled from `owner.myDataRepository.Models[modelindex]`. Then either a
 * chart requested by the owner is drawn around its alarm time, or default variables and a
 * three-day window are preselected. `doShowChart` reads `cmbChartType.SelectedIndex`, checks how
 * many variables are ticked and how long the date span is, and calls the matching display routine,
 * passing `makePDF` through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using ChartDirector;
using DetectorThinClient;
using System.Threading;
using System.Reflection;

namespace DralaLia.Panels
{
    public partial class ChartsViewer : UserControl
    {
        /// <summary>
        /// Source of the data repository, log manager and chart request state that every method
        /// here reads.
        /// </summary>
        Program owner;
        XYChart c;
        /// <summary>
        /// Created before `InitializeComponent` and given both the owner and this control.
        /// </summary>
        public ColorScaleManager myColorScaleManager;

        private string modelname;
        private int modelindex;

        /// <summary>
        /// Ten slots, filled by `setColorArray` during construction.
        /// </summary>
        int[] colors = new int[10];
        /// <summary>
        /// Shared by the button tooltips and by every event marker that `initEventsTimeLine` adds
        /// to the timeline panel.
        /// </summary>
        ToolTip toolTip1 = new ToolTip();

        bool stopReport = false;
        double varLowStatLimit = 0;
        double varHighStatLimit = 0;


        DateTime ChartStartDate = new DateTime();
        DateTime ChartEndDate = new DateTime();
        SortedList<String, String> EventToMarkDate = new SortedList<string, string>();
        SortedList<String, String> SamplesToMarkDate = new SortedList<string, string>();

        /// <summary>
        /// Fixed at 1440 elements when the control is created.
        /// </summary>
        double[] HistogramBins = new double[1440];

        bool first = true;


        public ChartsViewer(DetectorThinClient.Program obj, string m_name, int idx)
        {
            
            // `InitializeComponent` must run before `owner` and the tooltips are set, because the
            // designer creates the buttons that `initToolTipText` refers to; calling it earlier
            // would pass null controls to `SetToolTip`.
            myColorScaleManager = new ColorScaleManager(obj, this);

            InitializeComponent();
            owner = obj;
            modelname = m_name;
            modelindex = idx;
            setColorArray();
            initToolTipText();
        }
        private void initToolTipText()
        {
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.btnRefershChart, "Redraw chart.");
            toolTip1.SetToolTip(this.btnStop, "Stop processing chart.");
            toolTip1.SetToolTip(this.btnTagHistoricalRecords, "Tag historical records.");
        }

        /// <summary>
        /// Any exception from the loaders is logged with level 5. It stops the remaining steps,
        /// including the reset to the default cursor.
        /// </summary>
        private void ChartsViewer_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                loadVarNames();
                // The lists are filled before the branch below, because both branches tick items
                // in `clbVars` by position or by name.
                loadCombinations();
                loadRulesToSwitch();
                if (owner.RequestForChart == true)
                {
                    displayRequestedChart();
                }
                else
                {
                    // `FindString` matches the first item that starts with the prefix, ignoring
                    // case. A variable named "PH2" would therefore be ticked if it is listed
                    // before "PH". Prefixes with no match are skipped.
                    if (clbVars.FindString("PH") != -1)
                    { clbVars.SetItemChecked(clbVars.FindString("PH"), true); }
                    if (clbVars.FindString("CL") != -1)
                    { clbVars.SetItemChecked(clbVars.FindString("CL"), true); }
                    if (clbVars.FindString("CO") != -1)
                    { clbVars.SetItemChecked(clbVars.FindString("CO"), true); }
                    if (clbVars.FindString("TU") != -1)
                    { clbVars.SetItemChecked(clbVars.FindString("TU"), true); }
                    cmbChartType.SelectedIndex = 0;
                    // A timestamp in 1950 or earlier, such as the default `DateTime` with year 1,
                    // counts as having no last record. In that case the window ends at the current
                    // time instead.
                    if (owner.myDataRepository.Models[modelindex].LastRecordTimeStamp.Year > 1950)
                    {
                        dtEnddate.Value = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        dtStartTime.Value = dtEnddate.Value.AddDays(-3);
                    }
                    else
                    {
                        dtEnddate.Value = DateTime.Now;
                        dtStartTime.Value = dtEnddate.Value.AddDays(-3);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Fills `selectMarkByRule` with each rule's `Logic` text in array order. If `Rules` is
        /// empty, indexing `Rules[0]` throws; the exception is logged and the list stays cleared.
        /// </summary>
        private void loadRulesToSwitch()
        {
            try
            {
                selectMarkByRule.Items.Clear();
                // When the first rule has no `Tag`, the repository's `getVarScemanticName` is
                // called with an empty name before the rules are read.
                if (owner.myDataRepository.Models[modelindex].Rules[0].Tag == null)
                {
                    owner.myDataRepository.getVarScemanticName(modelindex, "");
                }
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].Rules.Length; i++)
                {
                    selectMarkByRule.Items.Add(owner.myDataRepository.Models[modelindex].Rules[i].Logic);
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Draws a 24-hour raw-data chart centred on the owner's requested time. For example, a
        /// request at 10:00 gives a window from 22:00 the previous day to 22:00 that day.
        /// </summary>
        private void displayRequestedChart()
        {
            int numVarChecked = 0;
            try
            {
                rbHistoryChart.Checked = true;
                dtStartTime.Value = owner.RequestForChartDateTime.AddHours(-12);
                dtEnddate.Value = owner.RequestForChartDateTime.AddHours(12);
                // Clearing the flag here means a later load of the control takes the default
                // branch instead of repeating this request.
                owner.RequestForChart = false;

                // Auto-scaling is switched off for all four scale slots before the chart is drawn.
                cbAutoScale1.Checked = false;
                cbAutoScale2.Checked = false;
                cbAutoScale3.Checked = false;
                cbAutoScale4.Checked = false;

                for (int i = 0; i < clbVars.Items.Count; i++)
                {
                    // At most four variables are ticked, in list order. Once four are ticked, the
                    // remaining items are still looped over but left unchanged.
                    if (numVarChecked < 4)
                    {
                        // When `AlarmingVars` contains "*", the first four listed variables are
                        // ticked whatever their names are.
                        if (owner.AlarmingVars.Contains("*"))
                        {
                            clbVars.SetItemChecked(i, true);
                            numVarChecked += 1;
                        }
                        else
                            if (owner.AlarmingVars.Contains(clbVars.Items[i].ToString()))
                        {
                            clbVars.SetItemChecked(i, true);
                            numVarChecked += 1;
                        }
                    }
                }
                updateColorBox();
                // Index 0 sends `doShowChart` to the raw-data branch. Any exception in this method
                // is swallowed without being logged.
                cmbChartType.SelectedIndex = 0;
                doShowChart(false);
            }
            catch { }
        }

        /// <summary>
        /// When the model's `Status` equals 5, disables the four color buttons, the auto-scale
        /// boxes and the low/high text boxes. Any other status leaves their current enabled state
        /// unchanged.
        /// </summary>
        private void checkScaleEnable()
        {
            try
            {
                if(owner.myDataRepository.Models[modelindex].Status == 5)
                {
                    this.btnColorVar1.Enabled = false;
                    this.btnColorVar2.Enabled = false;
                    this.btnColorVar3.Enabled = false;
                    this.btnColorVar4.Enabled = false;
                    this.cbAutoScale1.Enabled = false;
                    this.cbAutoScale2.Enabled = false;
                    this.cbAutoScale3.Enabled = false;
                    this.cbAutoScale4.Enabled = false;
                    this.txtLow1.Enabled = false;
                    this.txtLow2.Enabled = false;
                    this.txtLow3.Enabled = false;
                    this.txtLow4.Enabled = false;
                    this.txtHigh1.Enabled = false;
                    this.txtHigh2.Enabled = false;
                    this.txtHigh3.Enabled = false;
                    this.txtHigh4.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns an HTML page with a bordered table holding only its header row of seven column
        /// titles. On an exception, it logs at level 2 and returns an empty string.
        /// </summary>
        public string reportCurrentEvents()
        {
            string localHtml = "";
            string daHtml = "";
            try
            {
                //build table

                localHtml = "<html>";
                localHtml += "<header>";

                localHtml += "</header>";
                localHtml += "<body>";

                localHtml += "<table border = 1>";

                localHtml += "<tr>";
                localHtml += "<th>Model</th>";
                localHtml += "<th>StartTime</th>";
                localHtml += "<th>TriggerTime</th>";
                localHtml += "<th>AlarmType</th>";
                localHtml += "<th>AlarmKey</th>";
                localHtml += "<th>Severity</th>";
                localHtml += "<th>Description</th>";
                localHtml += "</tr>";

                localHtml += "</table>";
                localHtml += "</body>";
                localHtml += "</html>";
                return localHtml;
            }
            catch (Exception exce)
            {
                owner.myLogManager.AddLine2LogFile("Heart beat is not configured correctly." + exce.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 2, Thread.CurrentThread.Name);

                return "";
            }
        }
        /// <summary>
        /// Adds one 10×10 button to `pnlEventsTimeLine` for an event. `location` is a fraction of
        /// the panel width; for example, 0.25 on a 400-pixel panel gives a left edge of 100.
        /// </summary>
        private void initEventsTimeLine(double location, DateTime triggerTimeStamp, int severity, string alarmtext, int eventId, int status, bool dcIncluded)
        {
            try
            {
                System.Windows.Forms.Button b = new System.Windows.Forms.Button();
                b.Width = 10;
                b.Height = 10;
                b.BackColor = System.Drawing.Color.Red;
                b.Left = (int)Math.Round(pnlEventsTimeLine.Width * location, 0);
                // Severities 0–3 map to gray, yellow, orange and red. Any other value keeps the
                // red set above.
                switch (severity)
                {
                    case 0: { b.BackColor = System.Drawing.Color.Gray; break; }
                    case 1: { b.BackColor = System.Drawing.Color.Yellow; break; }
                    case 2: { b.BackColor = System.Drawing.Color.Orange; break; }
                    case 3: { b.BackColor = System.Drawing.Color.Red; break; }
                };
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;
                // A tooltip is set only for statuses 2, 5, 6 and 7. Markers with other statuses
                // get none.
                if (status == 2)
                {
                    toolTip1.SetToolTip(b, "Trigger time:" + triggerTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + " EventId:" + eventId.ToString() + " Status:Triggered ");
                }
                if (status == 5)
                {
                    toolTip1.SetToolTip(b, "Trigger time:" + triggerTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + " EventId:" + eventId.ToString() + " Status:Closed ");
                }
                if (status == 6)
                {
                    toolTip1.SetToolTip(b, "Trigger time:" + triggerTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + " EventId:" + eventId.ToString() + " Status:Closed by System ");
                }
                if (status == 7)
                {
                    toolTip1.SetToolTip(b, "Trigger time:" + triggerTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + " EventId:" + eventId.ToString() + " Status:Closed by Operator ");
                }
                // Events with status 6 or 7 are drawn shorter (6 pixels high). Events with
                // `dcIncluded` set are drawn wider (15 pixels). Both changes can apply to the same
                // marker.
                if (status == 6 || status == 7)
                {
                    b.Height = 6;
                }
                if (dcIncluded)
                {
                    b.Width = 15;
                }
                // Markers are only added here, so repeated calls add more buttons to the panel.
                pnlEventsTimeLine.Controls.Add(b);
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Has no try/catch of its own; an exception here reaches the catch in `ChartsViewer_Load`.
        /// An empty `Variables` array throws at the `[0]` index.
        /// </summary>
        private void loadVarNames()
        {
            bool displayMessage = false;
            clbVars.Items.Clear();

            // Names are requested from the repository only when the first variable has no name
            // yet.
            if (owner.myDataRepository.Models[modelindex].Variables[0].Name == null)
            {
                owner.myDataRepository.getVarScemanticName(modelindex, " ");
            }

            for (int i = 0; i < owner.myDataRepository.Models[modelindex].Variables.Length; i++)
            {
                if (owner.myDataRepository.Models[modelindex].Variables[i].Name != null)
                {
                    if (!owner.myDataRepository.Models[modelindex].Variables[i].Name.Equals(""))
                    {
                        // Only variables with a non-null, non-empty name and a `VarRole` other
                        // than 0 are listed.
                        if (owner.myDataRepository.Models[modelindex].Variables[i].VarRole != 0)
                        {
                            // The label is set to "No Semantic Names!" when any listed variable
                            // gets an empty semantic name from the repository.
                            if (owner.myDataRepository.getVarScemanticName(modelindex, owner.myDataRepository.Models[modelindex].Variables[i].Name).Equals("") && displayMessage == false)
                            {
                                lblLoadingMsg.Text = "No Semantic Names!";
                            }
                            clbVars.Items.Add(owner.myDataRepository.Models[modelindex].Variables[i].Name);
                        }
                    }

                }
            }
        }
        private void loadCombinations()
        {
            // The only combination offered is "*", and it is selected.
            string[] list = new string[1];
            cmbCombinations.Items.Clear();
            cmbCombinations.Items.Add("*");
            cmbCombinations.SelectedIndex = 0;
        }

        /// <summary>
        /// Each chart type index is tested by its own `if`, and the tests match different values,
        /// so at most one branch runs. Indexes 4, 6, 13 and 16, and any index above 18, draw
        /// nothing. Exceptions from any display routine are logged at level 5.
        /// </summary>
        private void doShowChart(bool makePDF)
        {
            try
            {
                if (cmbChartType.SelectedIndex == 0)
                {
                    if (clbVars.CheckedItems.Count == 0)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose at least one variable.");
                    }
                    else
                    {
                        // The mark and sample lists are updated before the raw chart is drawn.
                        // Scale formats are saved and the events bar is drawn after it, with
                        // manual samples added last if the checkbox is ticked.
                        updateMarksList();
                        updateSamplesList();
                        displayRawDataCharts(makePDF);
                        saveVarsScaleFormat();
                        displayEventsBar();
                        if (cbShowManualSamples.Checked)
                        {
                            getManualSamples();
                        }
                    }
                }
                // Density (1) and dynamic (2) charts fetch manual samples and marks first and
                // always draw the events bar. They do not check how many variables are ticked.
                if (cmbChartType.SelectedIndex == 1)
                {
                    getManualSamples();
                    updateMarksList();
                    displayDensityChart(makePDF);
                    displayEventsBar();
                }
                if (cmbChartType.SelectedIndex == 2)
                {
                    getManualSamples();
                    updateMarksList();
                    displayDynamicChart(makePDF);
                    displayEventsBar();
                }
                if (cmbChartType.SelectedIndex == 3)
                {
                    displayDistanceToBadChart(makePDF);
                }
                // Correlation (5) needs exactly two ticked variables; with any other count it
                // shows a message and draws nothing.
                if (cmbChartType.SelectedIndex == 5)
                {
                    if (clbVars.CheckedItems.Count != 2)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose two variables.");
                    }
                    else
                    {
                        displayCorrRawDataCharts(makePDF);
                    }
                }
                // Histogram types 7 to 11 draw only when the span from start to end is 28 days or
                // more. For example, 27.5 days shows the message, and `cbYasLog` is passed on as
                // the log-axis choice.
                if (cmbChartType.SelectedIndex == 7)
                {
                    DateTime startTime = dtStartTime.Value;
                    if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                    {
                        MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                    }
                    else
                    {
                        displayBarDistributionChart(makePDF, cbYasLog.Checked);
                    }
                }
                if (cmbChartType.SelectedIndex == 8)
                {
                    DateTime startTime = dtStartTime.Value;
                    if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                    {
                        MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                    }
                    else
                    {
                        displayBarDistributionDensityChart(makePDF, cbYasLog.Checked);
                    }
                }
                if (cmbChartType.SelectedIndex == 9)
                {
                    DateTime startTime = dtStartTime.Value;
                    if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                    {
                        MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                    }
                    else
                    {
                        displayBarDistributionTopologyChart(makePDF, cbYasLog.Checked);
                    }
                }
                if (cmbChartType.SelectedIndex == 10)
                {
                    DateTime startTime = dtStartTime.Value;
                    if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                    {
                        MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                    }
                    else
                    {
                        displayBarDistributionDistanceChart(makePDF, cbYasLog.Checked);
                    }
                }
                if (cmbChartType.SelectedIndex == 11)
                {
                    DateTime startTime = dtStartTime.Value;
                    if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                    {
                        MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                    }
                    else
                    {
                        displayBarDistributionDynamicsChart(makePDF, cbYasLog.Checked);
                    }
                }
                // Type 12 first checks for exactly one ticked variable and only then checks the
                // 28-day span, so a wrong count shows only the count message.
                if (cmbChartType.SelectedIndex == 12)
                {
                    if (clbVars.CheckedItems.Count != 1)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose one variable");
                    }
                    else
                    {
                        DateTime startTime = dtStartTime.Value;
                        if ((dtEnddate.Value.Subtract(startTime).TotalDays) < 28)
                        {
                            MessageBox.Show("To display histogram, please choose time frame of 30 days minimum.");
                        }
                        else
                        {
                            displayBarDistributionChartFixTime(makePDF, cbYasLog.Checked);
                        }
                    }
                }
                // Types 14 and 15 need exactly two ticked variables, and type 17 needs exactly
                // one.
                if (cmbChartType.SelectedIndex == 14)
                {
                    if (clbVars.CheckedItems.Count != 2)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose two variables");
                    }
                    else
                    {
                        display2DensityChart(makePDF);
                    }
                }
                if (cmbChartType.SelectedIndex == 15)
                {
                    if (clbVars.CheckedItems.Count != 2)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose two variable");
                    }
                    else
                    {
                        display3DensityChart(makePDF);
                    }
                }
                if (cmbChartType.SelectedIndex == 17)
                {
                    if (clbVars.CheckedItems.Count != 1)
                    {
                        MessageBox.Show("Wrong number of parameters chosen. Please choose one variable");
                    }
                    else
                    {
                        display3DensityROCbyTimeChart(makePDF);
                    }
                }

                // Type 18 is drawn without any check on ticked variables or on the date span.
                if (cmbChartType.SelectedIndex == 18)
                {
                    display3DensityDCbyTimeChart(makePDF);
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }

    }
}
