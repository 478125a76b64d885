/*
 * A report-launching panel for one model: the constructor fills the variable, detector and
 * classification-group lists, and choosing a report type enables only the inputs that report
 * reads. The print button builds a timestamped HTML path in the selected folder and rebuilds the
 * filter list from the on-screen filters list. It then calls one doReport method chosen by the
 * combo index. Each doReport method turns checkbox and picker state into a date range and optional
 * filter strings, then hands them to a report object's RunReport together with the shared Program
 * object, output path, model name and model index.
 */
using DetectorThinClient.GUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    public partial class ReportsViewer : UserControl
    {
        /// <summary>
        /// Shared Program object that every report receives, and the source of the variable names
        /// read through myDataRepository.Models[ModelIndex].Variables. It must be assigned before
        /// loadVarNames runs.
        /// </summary>
        Program myMDModelManager;
        /// <summary>
        /// One tooltip provider for all five buttons, configured in initToolTipText.
        /// </summary>
        ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// ModelName and ModelIndex are assigned first because the loaders and reports index the
        /// model with them. Any exception anywhere in this sequence is swallowed, leaving the
        /// control partly filled.
        /// </summary>
        public ReportsViewer(Program obj,string Mname,int MIndex)
        {
            try
            {
                ModelName = Mname;
                ModelIndex = MIndex;
                InitializeComponent();
                this.myMDModelManager = obj;
                // Needs myMDModelManager, so it must stay after the assignment above.
                loadVarNames();
                loadDetectors();
                loadSubGroups();
                initToolTipText();
                // Setting index 0 raises cmbReportType_SelectedIndexChanged, because
                // InitializeComponent has already wired that handler. This disables every filter
                // input for the configuration report.
                cmbReportType.SelectedIndex = 0;
                // The default range is the last year ending now, but the pickers only matter once
                // their checkboxes are ticked; otherwise the doReport methods substitute their own
                // bounds.
                dtMinitoredToDate.Value = DateTime.Now;
                dtMinitoredFromDate.Value = DateTime.Now.AddYears(-1);
            }
            catch { }
        }
        /// <summary>
        /// Balloon tooltips with ShowAlways set, so they also appear when the control's form is not
        /// active.
        /// </summary>
        private void initToolTipText()
        {
            try
            {
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;
                toolTip1.SetToolTip(this.btnPrint, "Print report using selected parameters");
                toolTip1.SetToolTip(this.btnSelectForlder, "Select folder for report file location");
                toolTip1.SetToolTip(this.btnAddFilter, "Add filter based on Var and Detectors");
                toolTip1.SetToolTip(this.btnDeleteFilter, "Delete selected filter");
                toolTip1.SetToolTip(this.btnCancelFilters, "Clear filters list");
            }
            catch { }
        }
        /// <summary>
        /// Filter entries in "variable|detector" form with no spaces, passed to reports 3, 4 and 6.
        /// updateFilters rebuilds it from clbFilters on each print, so the on-screen list is what
        /// counts.
        /// </summary>
        List<string> FiltersList = new List<string>();
        /// <summary>
        /// Variable names chosen for report 5. btnPrint_Click replaces it with an empty list before
        /// each run, so selections from an earlier print do not accumulate.
        /// </summary>
        List<string> FiltersVarsList = new List<string>();
        List<string> FiltersDetectorsList = new List<string>();
        string[] keyList = new string[1];
        /// <summary>
        /// Folder prefix for generated report files, ending in a backslash. btnSelectForlder_Click
        /// replaces it; btnPrint_Click only creates this default folder, not a chosen one.
        /// </summary>
        string selectedFolder = @"c:\EDSReports\";
        /// <summary>
        /// Index 0 is the "*" entry, so variable v appears at list index v+1. If the repository
        /// lookup throws, the error goes to the console and the list keeps whatever was added so
        /// far.
        /// </summary>
        private void loadVarNames()
        {
            try
            {
                clbVars.Items.Add("*");
                // Reads the model's variable array on every pass, so the loop adds one name per
                // variable in array order.
                for (int v=0; v< myMDModelManager.myDataRepository.Models[this.ModelIndex].Variables.Length; v++)
                {
                    clbVars.Items.Add(myMDModelManager.myDataRepository.Models[this.ModelIndex].Variables[v].Name);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// The list starts with "*" and is followed by each AlarmType enum name in declaration
        /// order. The display text is what btnAddFilter_Click and doReport2 pass on, so renaming an
        /// enum member changes the filter strings.
        /// </summary>
        private void loadDetectors()
        {
            try
            {
                clbAlarmTypes.Items.Add("*");
                string[] names = Enum.GetNames(typeof(Definitions.AlarmType));
                for (int v =0; v < names.Length; v++)
                {
                    clbAlarmTypes.Items.Add(names[v]);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Fills the groups list with enum values 1 through 18, so list index i holds value i+1.
        /// doReport3, 4 and 6 rely on that when they send i+1 as the group number.
        /// </summary>
        private void loadSubGroups()
        {
            try
            {
                for (int v = 1; v <= 18; v++)
                {
                    // Example: v = 3 gives "[03]  " followed by the enum name for 3. If no member
                    // has that value, GetName returns null and string concatenation treats it as
                    // empty, leaving just "[03]  ".
                    clbGroups.Items.Add("["+ v.ToString("00") + "]  " + Enum.GetName(typeof(Definitions.EventGroupClassification), v));

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Runs the report chosen in the combo box. Filters and the output path are refreshed first
        /// because every doReport method reads them. Each doReport method catches its own errors
        /// and shows them in a message box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the fixed default folder is created here, whether or not selectedFolder
                // points elsewhere.
                if (!System.IO.Directory.Exists(@"c:\EDSReports\")) System.IO.Directory.CreateDirectory(@"c:\EDSReports\");
                // The combo index is shifted to the 1-based report number. Example: index 3 with
                // model "M1" gives selectedFolder + "ModelReportNumber_4_M1_" + the current time
                // as yyyy_MM_dd_HH_mm_ss + ".html". The seconds-level timestamp keeps repeated
                // prints from overwriting each other unless they fall within one second.
                this.txtOutputFolder.Text = selectedFolder + "ModelReportNumber_" + (this.cmbReportType.SelectedIndex + 1) + "_" + this.ModelName + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")+ ".html";

                // Cleared here because doReport5 appends to it rather than replacing it.
                FiltersVarsList = new List<string>();
                // Must run before dispatch so FiltersList matches the current contents of
                // clbFilters, including deletions made with btnDeleteFilter_Click.
                updateFilters();


                this.Cursor = Cursors.WaitCursor;
                // The combo holds a single index, so at most one of these branches runs; index k
                // calls doReport(k+1).
                if (this.cmbReportType.SelectedIndex == 0)
                {
                    this.doReport1();
                }
                if (this.cmbReportType.SelectedIndex == 1)
                {
                    this.doReport2();
                }
                if (this.cmbReportType.SelectedIndex == 2)
                {
                    this.doReport3();
                }
                if (this.cmbReportType.SelectedIndex == 3)
                {
                    this.doReport4();
                }
                if (this.cmbReportType.SelectedIndex == 4)
                {
                    this.doReport5();
                }
                if (this.cmbReportType.SelectedIndex == 5)
                {
                    this.doReport6();
                }
                if (this.cmbReportType.SelectedIndex == 6)
                {
                    this.doReport7();
                }
                if (this.cmbReportType.SelectedIndex == 7)
                {
                    this.doReport8();
                }
                if (this.cmbReportType.SelectedIndex == 8)
                {
                    this.doReport9();
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


        }

        /// <summary>
        /// The model configuration report takes no dates or filters, only the shared object, output
        /// path and model identity.
        /// </summary>
        private void doReport1()
        {
            try
            {
                ConfigurationSetupModel myReport = new ConfigurationSetupModel(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                myReport.RunReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// The detection efficiency report receives a date range and the single detector selected
        /// in clbAlarmTypes.
        /// </summary>
        private void doReport2()
        {
            try
            {
                DetectorsPerformence myReport = new DetectorsPerformence(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                DateTime ToDate = new DateTime();
                DateTime FromDate = new DateTime();
                // An unticked From filter falls back to a fixed early date, so in effect there is
                // no lower bound. Every doReport method below uses the same rule.
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                // An unticked To filter uses the current moment as the upper bound.
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;
                // Convert.ToString returns an empty string for a null object, so with no detector
                // selected the list holds one empty string rather than being empty. The "*" entry
                // is passed through as text.
                myReport.RunReport(FromDate, ToDate, new List<string> { Convert.ToString(clbAlarmTypes.SelectedItem) }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// The delay-time distribution report receives the date range, the variable/detector filter
        /// pairs and optional classification and group lists.
        /// </summary>
        private void doReport3()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            // These stay empty when their filter checkbox is off, which is how RunReport receives
            // "no filter"; a ticked filter always yields at least "()".
            string categories = "";
            string groups = "";
            try
            {
                EventsDElayTimeDistribution myReport = new EventsDElayTimeDistribution(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;


                // cmbReportType_SelectedIndexChanged disables this checkbox for this report type,
                // so its state here is whatever was left while another report type was selected.
                if (cbFilterByStatus.Checked)
                {
                    for (int i = 0; i < this.clbUserClassification.Items.Count; i++)
                    {
                        if (clbUserClassification.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!categories.Equals("")) categories += ",";
                            // Classification numbers are 1-based list positions. Example: ticking
                            // "False" (index 0) and "Other" (index 2) builds "1,3", wrapped below
                            // as "(1,3)".
                            categories += (i + 1).ToString();
                        }
                    }
                    // With the filter active but nothing ticked, this produces "()".
                    categories = "(" + categories + ")";
                }
                if (cbFilterByGroup.Checked)
                {
                    for (int i = 0; i < this.clbGroups.Items.Count; i++)
                    {
                        if (clbGroups.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!groups.Equals("")) groups += ",";
                            // Group numbers are list index + 1, which matches the enum value
                            // loaded in loadSubGroups. Example: ticking [02] and [05] gives
                            // "(2,5)".
                            groups += (i + 1).ToString();
                        }
                    }
                    groups = "(" + groups + ")";
                }

                // FiltersList was rebuilt by updateFilters in btnPrint_Click just before this
                // call.
                myReport.RunReport(FromDate, ToDate, FiltersList, categories, groups);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// The events history report takes the same inputs as report 3 plus duration limits. It is
        /// the report type that enables the duration limits and classification filters in the UI.
        /// </summary>
        private void doReport4()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            string categories = "";
            string groups = "";
            try
            {
                EventsHistory myReport = new EventsHistory(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;


                // The NumericUpDown maximum is 100000, so a ticked limit lies within 0..100000.
                // Unticked, the wide bounds of -1000000 and 1000000 keep every duration in range.
                if (cbIgnorEventsWithTimeLess.Checked)
                    myReport.LowLimitTime = (int)this.LowLimitTime4Ignore.Value;
                else
                    myReport.LowLimitTime = -1000000;
                if (cbIgnorEventsWithTimeMore.Checked)
                    myReport.UpperLimitTime = (int)this.UpperLimit4Ignotr.Value;
                else
                    myReport.UpperLimitTime = 1000000;
                // Builds the same "(n,m)" classification list as doReport3, using 1-based list
                // positions.
                if (cbFilterByStatus.Checked)
                {
                    for (int i = 0; i < this.clbUserClassification.Items.Count; i++)
                    {
                        if (clbUserClassification.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!categories.Equals("")) categories += ",";
                            categories += (i + 1).ToString();
                        }
                    }
                    categories = "(" + categories + ")";
                }
                // Builds the same "(n,m)" group list, where each number equals the group enum
                // value.
                if (cbFilterByGroup.Checked)
                {
                    for (int i = 0; i < this.clbGroups.Items.Count; i++)
                    {
                        if (clbGroups.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!groups.Equals("")) groups += ",";
                            groups += (i + 1).ToString();
                        }
                    }
                    groups = "(" + groups + ")";
                }
                myReport.RunReport(FromDate, ToDate, FiltersList, categories, groups);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// The variable statistics report needs at least one selected variable; it stops with a
        /// message before creating the report if none is selected.
        /// </summary>
        private void doReport5()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            bool anyChecked = false;
            try
            {
                // clbVars allows multiple selections, so every selected row is collected,
                // including "*". Example: selecting rows 0 and 2 adds "*" and the second variable.
                for (int i = 0; i < this.clbVars.Items.Count; i++)
                {
                    // SelectedIndex is -1 only when nothing is selected, so this test skips the
                    // per-row check in that case.
                    if (clbVars.SelectedIndex != -1 && clbVars.GetSelected(i))
                    {
                        FiltersVarsList.Add(clbVars.Items[i].ToString());
                        anyChecked = true;
                    }
                }

                // Returning here skips report creation entirely; no file is written.
                if (anyChecked == false)
                {
                    MessageBox.Show("Please select variable(s)");
                    return;
                }
                VarPropertiesReport myReport = new VarPropertiesReport(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;
                // FiltersVarsList was emptied in btnPrint_Click and holds only this run's
                // selections.
                myReport.RunReport(FromDate, ToDate, FiltersVarsList);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The events count by day and hour report uses the same inputs as doReport4. The only
        /// difference is the lower duration bound when that filter is unticked.
        /// </summary>
        private void doReport6()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            string categories = "";
            string groups = "";
            try
            {
                EventsByDayHour myReport = new EventsByDayHour(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;


                // Unticked, the lower bound is 0 here rather than the negative bound doReport4
                // uses.
                if (cbIgnorEventsWithTimeLess.Checked)
                    myReport.LowLimitTime = (int)this.LowLimitTime4Ignore.Value;
                else
                    myReport.LowLimitTime = 0;
                if (cbIgnorEventsWithTimeMore.Checked)
                    myReport.UpperLimitTime = (int)this.UpperLimit4Ignotr.Value;
                else
                    myReport.UpperLimitTime = 1000000;
                // Builds the same 1-based "(n,m)" classification and group strings as doReports 3
                // and 4.
                if (cbFilterByStatus.Checked)
                {
                    for (int i = 0; i < this.clbUserClassification.Items.Count; i++)
                    {
                        if (clbUserClassification.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!categories.Equals("")) categories += ",";
                            categories += (i + 1).ToString();
                        }
                    }
                    categories = "(" + categories + ")";
                }
                if (cbFilterByGroup.Checked)
                {
                    for (int i = 0; i < this.clbGroups.Items.Count; i++)
                    {
                        if (clbGroups.GetItemCheckState(i) == CheckState.Checked)
                        {
                            if (!groups.Equals("")) groups += ",";
                            groups += (i + 1).ToString();
                        }
                    }
                    groups = "(" + groups + ")";
                }
                myReport.RunReport(FromDate, ToDate, FiltersList, categories, groups);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The statistical limits report receives only the date range. The report object is created
        /// before the try, so a constructor exception is not shown in a message box here and
        /// instead reaches btnPrint_Click's handler.
        /// </summary>
        private void doReport7()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            StatisticalLimitsByTime myReport = new StatisticalLimitsByTime(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
            try
            {
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;
                myReport.RunReport(FromDate, ToDate);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The multi-parameter stability report takes only the date range and follows the same
        /// pattern as doReport7.
        /// </summary>
        private void doReport8()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            MultiParametersStability myReport = new MultiParametersStability(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
            try
            {
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;
                myReport.RunReport(FromDate, ToDate);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The variables-changes report takes only the date range and follows the same pattern as
        /// doReport7.
        /// </summary>
        private void doReport9()
        {
            DateTime ToDate = new DateTime();
            DateTime FromDate = new DateTime();
            VariablesHistoricalSetup myReport = new VariablesHistoricalSetup(myMDModelManager, txtOutputFolder.Text, ModelName, this.ModelIndex);
            try
            {
                if (cbFromDateMonitorFilter.Checked)
                    FromDate = dtMinitoredFromDate.Value;
                else
                    FromDate = new DateTime(1900, 1, 1);
                if (cbToDateMonitoredData.Checked)
                    ToDate = dtMinitoredToDate.Value;
                else
                    ToDate = DateTime.Now;
                myReport.RunReport(FromDate, ToDate);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Set by the constructor before InitializeComponent. Used in output file names and passed
        /// to every report.
        /// </summary>
        string ModelName = "";
        /// <summary>
        /// Index into myDataRepository.Models for the variable list, and passed to every report.
        /// </summary>
        int ModelIndex = 0;
        /// <summary>
        /// Switches which inputs are usable for the chosen report type. Enabled lists get a white
        /// background and disabled ones light gray. The filter add, delete and clear buttons are
        /// never disabled here.
        /// </summary>
        private void cmbReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The configuration report reads no inputs, so dates, lists, duration limits and
                // classification filters are all switched off.
                if (this.cmbReportType.SelectedIndex == 0)
                {
                    cbFromDateMonitorFilter.Enabled = false;
                    dtMinitoredFromDate.Enabled = false;
                    cbToDateMonitoredData.Enabled = false;
                    dtMinitoredToDate.Enabled = false;
                    clbAlarmTypes.Enabled = false;
                    clbVars.Enabled = false;
                    clbAlarmTypes.BackColor = Color.LightGray;
                    clbVars.BackColor = Color.LightGray;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
                // Detection efficiency enables the date range and the detector list, since
                // doReport2 reads clbAlarmTypes.SelectedItem directly.
                if (this.cmbReportType.SelectedIndex == 1)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = true;
                    clbVars.Enabled = false;
                    clbAlarmTypes.BackColor = Color.White;
                    clbVars.BackColor = Color.LightGray;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
                // The delay-time distribution enables only the dates. The filter pairs in
                // clbFilters still reach doReport3 through FiltersList.
                if (this.cmbReportType.SelectedIndex == 2)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = false;
                    clbVars.Enabled = false;
                    clbAlarmTypes.BackColor = Color.LightGray;
                    clbVars.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
                // Events history enables every input. This is also the only branch that enables
                // both lists needed to add a variable/detector pair with btnAddFilter_Click.
                if (this.cmbReportType.SelectedIndex == 3)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = true;
                    clbVars.Enabled = true;
                    clbAlarmTypes.BackColor = Color.White;
                    clbVars.BackColor = Color.White;
                    clbUserClassification.BackColor = Color.White;
                    clbGroups.BackColor = Color.White;
                    cbIgnorEventsWithTimeLess.Enabled = true;
                    cbIgnorEventsWithTimeMore.Enabled = true;
                    LowLimitTime4Ignore.Enabled = true;
                    UpperLimit4Ignotr.Enabled = true;
                    cbFilterByStatus.Enabled = true;
                    cbFilterByGroup.Enabled = true;
                    clbUserClassification.Enabled = true;
                    clbGroups.Enabled = true;
                }
                // Variable statistics enables the dates and the variable list that doReport5
                // reads.
                if (this.cmbReportType.SelectedIndex == 4)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = false;
                    clbVars.Enabled = true;
                    clbAlarmTypes.BackColor = Color.LightGray;
                    clbVars.BackColor = Color.White;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
                if (this.cmbReportType.SelectedIndex == 5)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = false;
                    clbVars.Enabled = false;
                    clbAlarmTypes.BackColor = Color.LightGray;
                    clbVars.BackColor = Color.LightGray;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
                // Reports 7 to 9 use only the date range. clbVars is left enabled but grayed, and
                // the doReport methods for these types do not read it.
                if (this.cmbReportType.SelectedIndex == 6 || this.cmbReportType.SelectedIndex == 7 || this.cmbReportType.SelectedIndex == 8)
                {
                    cbFromDateMonitorFilter.Enabled = true;
                    dtMinitoredFromDate.Enabled = true;
                    cbToDateMonitoredData.Enabled = true;
                    dtMinitoredToDate.Enabled = true;
                    clbAlarmTypes.Enabled = false;
                    clbVars.Enabled = true;
                    clbAlarmTypes.BackColor = Color.LightGray;
                    clbVars.BackColor = Color.LightGray;
                    clbUserClassification.BackColor = Color.LightGray;
                    clbGroups.BackColor = Color.LightGray;
                    cbIgnorEventsWithTimeLess.Enabled = false;
                    cbIgnorEventsWithTimeMore.Enabled = false;
                    LowLimitTime4Ignore.Enabled = false;
                    UpperLimit4Ignotr.Enabled = false;
                    cbFilterByStatus.Enabled = false;
                    cbFilterByGroup.Enabled = false;
                    clbUserClassification.Enabled = false;
                    clbGroups.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Sets both the visible path and selectedFolder with a trailing backslash. The text box is
        /// overwritten with a full file name at print time anyway. The dialog result is not
        /// checked, so an earlier SelectedPath still applies if the dialog is cancelled.
        /// </summary>
        private void btnSelectForlder_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1.ShowDialog();
                if (folderBrowserDialog1.SelectedPath != "")
                {
                    txtOutputFolder.Text = folderBrowserDialog1.SelectedPath + "\\";
                    selectedFolder = folderBrowserDialog1.SelectedPath + "\\";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Clears the stored and displayed filters together. btnPrint_Click would rebuild
        /// FiltersList from the displayed list anyway.
        /// </summary>
        private void btnCancelFilters_Click(object sender, EventArgs e)
        {
            try
            {
                FiltersList.Clear();
                clbFilters.Items.Clear();
            }
            catch { }
        }
        /// <summary>
        /// Removes only the displayed entry. FiltersList is brought back in line when updateFilters
        /// runs at print time.
        /// </summary>
        private void btnDeleteFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (clbFilters.SelectedItem != null)
                    clbFilters.Items.RemoveAt(clbFilters.SelectedIndex);
            }
            catch { }
        }
        /// <summary>
        /// Adds one "variable | detector" pair from the current selections. For multi-select
        /// clbVars, SelectedItem is the first selected row. If either list has no selection,
        /// ToString throws on null, the empty catch swallows it, and nothing is added.
        /// </summary>
        private void btnAddFilter_Click(object sender, EventArgs e)
        {
            string varName = "";
            string detectorName = "";
            try
            {
                varName = clbVars.SelectedItem.ToString();
                detectorName = clbAlarmTypes.SelectedItem.ToString();
                for (int i = 0; i < clbFilters.Items.Count; i++)
                {
                    // Duplicates are checked against the spaced display form. Example: "*" and "*"
                    // make "* | *"; if that entry already exists, nothing is added.
                    if (clbFilters.Items[i].ToString().Equals(varName + " | " + detectorName)) return;
                }
                // The stored form has no spaces around the bar, matching what updateFilters
                // produces from the display text.
                FiltersList.Add(varName + "|" + detectorName);
                clbFilters.Items.Add(varName + " | " + detectorName);
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds FiltersList from the displayed entries by removing every space. Example: "Flow
        /// Rate | *" becomes "FlowRate|*", so spaces inside names are removed too. An empty display
        /// list yields an empty FiltersList.
        /// </summary>
        private void updateFilters()
        {
            try
            {
                FiltersList = new List<string>();
                string filter;
                for (int i = 0; i < clbFilters.Items.Count; i++)
                {
                    filter = clbFilters.Items[i].ToString();
                    filter = filter.Replace(" ", "");
                    FiltersList.Add(filter);
                }
            }
            catch { }
        }
    }
}
