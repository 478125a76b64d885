/*
 * Builds and shows server-side reports for the models the user ticks. When the form loads it fills
 * the model list and sets a default date window. The run button checks its inputs, picks a CSV
 * path and sends the combo index to one doReportN method. Each of these methods creates a new
 * report object, gives it the checked model names and the dates, runs it and binds its Results to
 * the grid. The report objects stay in fields, so the export button can write the Results of the
 * one that matches the current combo index. Only an earlier run fills the field that an export
 * reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DetectorThinClient.Reports;

namespace DetectorThinClient
{
    public partial class frmServerReports : Form
    {
        /// <summary>
        /// Passed in by the constructor. It supplies the model repository, the CSV export helper
        /// and the log manager that every catch block in this form writes to.
        /// </summary>
        Program owner;
        /// <summary>
        /// Reports 1, 2, 3 and 5 (combo indexes 0, 1, 2 and 4) all use this one field, so it holds
        /// whichever of those ran last. The export button reads its Results for all four indexes.
        /// </summary>
        ReportEventsPerMonth repm;
        /// <summary>
        /// Set only by doReport4 (combo index 3). The export button reads it when index 3 is
        /// selected.
        /// </summary>
        ReportEventPerWeek repw;
        /// <summary>
        /// This field and the ones after it follow the combo indexes 5 to 16 in declaration order,
        /// from tepspd for index 5 to u2scr for index 16. Each one stays null until its report
        /// runs.
        /// </summary>
        TotalEventsPerSirePerDetector tepspd;
        TotalEventsPerSitePerSubGroups tepspg;
        ProcessDelayTime pdt;
        EventsCloseNoTrigger ecnt;
        ModelsIndicators mein;
        GroupClassificationReport gcr;
        DetailedEventsperModel depm;
        SelectedDetectorsCountbyEvent sdcbe;
        ModelsConf mconf;
        User2SystemClass u2sc;
        User2SystemClassDEtails u2scd;
        User2SystemClassRatio u2scr;
      

        /// <summary>
        /// Builds the designer controls first, then keeps the Program instance that supplies data
        /// and logging for every later call.
        /// </summary>
        public frmServerReports(Program obj)
        {
            try
            {
                InitializeComponent();
                owner = obj;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Runs when the form first shows. The model list must be filled here, before the user runs
        /// anything, because every doReportN reads its model names only from cblModels.
        /// </summary>
        private void frmServerReports_Load(object sender, EventArgs e)
        {
            try
            {
                loadModelsList();
                // The default window runs from this moment one year ago up to now. For example, if
                // the form opens at noon, the range starts at noon on the same calendar day a year
                // earlier.
                dtFromDate.Value = System.DateTime.Now.AddYears(-1);
                dtToDate.Value = System.DateTime.Now;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Rebuilds the checked list from the repository's Models array. Clearing it first means a
        /// second call does not add every name twice.
        /// </summary>
        void loadModelsList()
        {
            try
            {
                cblModels.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    // Entries with a null Name are skipped. Because cblModels has Sorted set, the
                    // list shows names alphabetically and not in repository order. This does no
                    // harm, since the report methods pass on names, not indexes.
                    if (owner.myDataRepository.Models[i].Name != null)
                        cblModels.Items.Add(owner.myDataRepository.Models[i].Name);
                }
            }

            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Ticks every model in the list. The handler does not read rbSelectAll.Checked, so it runs
        /// its loop on either change of state. Clicking a radio button that is already checked
        /// raises no event, so after hand edits the user must pick the other radio first.
        /// </summary>
        private void rbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < cblModels.Items.Count; i++)
                    cblModels.SetItemChecked(i, true);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Unticks every model. It works like the select-all handler and does not look at which way
        /// the radio button changed.
        /// </summary>
        private void rbClearAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < cblModels.Items.Count; i++)
                    cblModels.SetItemChecked(i, false);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void btnRunReport_Click(object sender, EventArgs e)
        {
            try
            {

                
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo indexes 0 and 1, which share ReportEventsPerMonth and GetData and differ
        /// only in the PerMonth flag. A new report object is built on every run, so no models from
        /// an earlier run carry over.
        /// </summary>
        void doReport1()
        {
            try
            {
                repm = new ReportEventsPerMonth(owner);

                // Only items in CheckState.Checked are added. If none are checked, AddModel is
                // never called and the report gets an empty model set.
                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        repm.AddModel(cblModels.Items[i].ToString());
                }



                repm.FromDate = dtFromDate.Value;
                repm.ToDate = dtToDate.Value;


                // These flags tell the report whether to apply each bound. The run button only
                // gets here when both boxes are checked.
                repm.FilterFromDate = cbFromDate.Checked;
                repm.FilterToDate = cbToDate.Checked;

                // Index 0 gives one count per model, so PerMonth is false. Index 1 sets it to true
                // to split the counts by month.
                if (cmbReportsList.SelectedIndex == 0)
                    repm.PerMonth = false;
                if (cmbReportsList.SelectedIndex == 1)
                    repm.PerMonth = true;



                repm.GetData();
                dgReport.DataSource = repm.Results;
                // The grid is sorted ascending by its first column after binding. If the results
                // have no columns, Columns[0] throws and the catch logs it, after the grid is
                // already bound.
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                // AllCells sizes each column to fit its header and every cell. On large results
                // this means measuring every row.
                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 2. It takes the same inputs as doReport1 but fills Results through
        /// GetData4Report2. The index here is 2, so neither PerMonth assignment below runs and the
        /// new object keeps its own default.
        /// </summary>
        void doReport2()
        {
            try
            {
                repm = new ReportEventsPerMonth(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        repm.AddModel(cblModels.Items[i].ToString());
                }



                repm.FromDate = dtFromDate.Value;
                repm.ToDate = dtToDate.Value;


                repm.FilterFromDate = cbFromDate.Checked;
                repm.FilterToDate = cbToDate.Checked;

                if (cmbReportsList.SelectedIndex == 0)
                    repm.PerMonth = false;
                if (cmbReportsList.SelectedIndex == 1)
                    repm.PerMonth = true;



                repm.GetData4Report2();
                dgReport.DataSource = repm.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Checks the inputs, sets the title and the output path, then sends the selected combo
        /// index to its doReportN method. Each of those methods catches and logs its own errors, so
        /// the cursor reset after each call runs even when the report fails.
        /// </summary>
        private void btnRunAllModels_Click(object sender, EventArgs e)
        {
            try
            {

                // Cleared on every run, so text is left in the comments box only when doReport15
                // writes its agreement summary.
                commentstxt.Text = "";
                // Both date boxes must be checked, so every report started from here gets a range
                // with both ends set.
                if  (!(cbFromDate.Checked && cbToDate.Checked))
                {
                    MessageBox.Show("Please set start and end date for the reports");
                    return;
                }

                // An index of -1 means nothing is selected in the drop-down list. The code stops
                // here, before SelectedItem is read below, where it would be null.
                if (cmbReportsList.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select a report");
                    return;
                }

                // The item text already starts with the number. For example, index 3 gives "Report
                // number: 4 - Minutes count per detector per week above delay time".
                lblReportTitle.Text = "Report number:" + cmbReportsList.SelectedItem.ToString();


                // CreateDirectory makes the fixed report folder when it is missing. The Exists
                // check skips the call when the folder is already there.
                if (!System.IO.Directory.Exists("c:\\EDSReports\\"))
                    System.IO.Directory.CreateDirectory("c:\\EDSReports\\");

                // The file name is the report number (index plus one) followed directly by a
                // year_month_day_hour_minute_second stamp, with no separator, for example
                // ServerReportNumber_4 plus the stamp. The path is fixed here, before the export,
                // so a new run gets a new file name unless two runs fall in the same second.
                txtOutputFolder.Text = "c:\\EDSReports\\ServerReportNumber_" + (cmbReportsList.SelectedIndex + 1).ToString() + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
                // Indexes 0 and 1 share doReport1 and index 2 uses doReport2. From index 3 on,
                // index n calls doReport(n+1), which is why no doReport3 exists.
                if (cmbReportsList.SelectedIndex == 0 || cmbReportsList.SelectedIndex == 1)
                {

                    // The report runs on the UI thread, so the wait cursor is the only feedback
                    // while it works.
                    this.Cursor = Cursors.WaitCursor;
                    doReport1();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 2)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport2();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 3)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport4();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 4)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport5();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 5)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport6();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 6)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport7();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 7)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport8();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 8)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport9();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 9)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport10();
                    this.Cursor = Cursors.Default;
                }

                if (cmbReportsList.SelectedIndex == 10)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport11();
                    this.Cursor = Cursors.Default;
                }

                if (cmbReportsList.SelectedIndex == 11)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport12();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 12)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport13();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 13)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport14();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 14)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport15();
                    this.Cursor = Cursors.Default;
                }

                if (cmbReportsList.SelectedIndex == 15)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport16();
                    this.Cursor = Cursors.Default;
                }
                if (cmbReportsList.SelectedIndex == 16)
                {
                    this.Cursor = Cursors.WaitCursor;
                    doReport17();
                    this.Cursor = Cursors.Default;
                }


            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

       
        /// <summary>
        /// Serves combo index 16. It is the only report that takes the percentage and user-limits
        /// checkboxes, and it takes them through its constructor. It passes no date-filter flags
        /// and does not sort the grid, so columns and rows stay in the order the report produced.
        /// </summary>
        void doReport17()
        {
            try
            {
                
                // Both checkbox states are read once, when the object is built. Changing a box
                // afterwards has no effect until the report runs again.
                u2scr = new User2SystemClassRatio(owner,percent_ckb.Checked, userlimits_ckb.Checked);
                {
                  
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            u2scr.AddModel(cblModels.Items[i].ToString());
                    }
                    u2scr.FromDate = dtFromDate.Value;
                   u2scr.ToDate = dtToDate.Value;

                   
                    u2scr.GetData();
                    
                    dgReport.DataSource = u2scr.Results;
                    
                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Serves combo index 15. It passes models and dates only and leaves the rows in the order
        /// the report returned them.
        /// </summary>
        void doReport16()
        {
            try
            {
                u2scd = new User2SystemClassDEtails(owner);
                {
                 
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            u2scd.AddModel(cblModels.Items[i].ToString());
                    }
                    u2scd.FromDate = dtFromDate.Value;
                    u2scd.ToDate = dtToDate.Value;
                    
                    u2scd.GetData();

                    dgReport.DataSource = u2scd.Results;

                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Serves combo index 14. After binding the grid it writes a summary to the comments box
        /// that compares the diagonal count with the total count.
        /// </summary>
        void doReport15()
        {
            try
            {
                 u2sc = new User2SystemClass(owner);
                {
                  

                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            u2sc.AddModel(cblModels.Items[i].ToString());
                    }
                    u2sc.FromDate = dtFromDate.Value;
                    u2sc.ToDate = dtToDate.Value;
                   

                    u2sc.GetData();
                    dgReport.DataSource = u2sc.Results;  

                    
                   double per = Convert.ToDouble(u2sc.diagonalsum) * 100 / Convert.ToDouble(u2sc.totalsum);
                    // The format "00.00#" pads to two whole digits and at least two decimals. For
                    // example, 75 shows as "75.00" and 7.5 as "07.50".
                    commentstxt.Text = u2sc.diagonalsum.ToString() + " events out of " + u2sc.totalsum.ToString() + " were equally classified by the user and the system (" + per.ToString("00.00#") + "%).";

                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }



        /// <summary>
        /// Serves combo index 13. It hands the form itself to ModelsConf and passes no dates at
        /// all, only the checked model names.
        /// </summary>
        public void doReport14()
        {
            try
            {
                mconf = new ModelsConf(owner, this);
                {
                    
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            mconf.AddModel(cblModels.Items[i].ToString()); 
                    }


                    mconf.GetData();
            

                    dgReport.DataSource = mconf.Results;

                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Serves combo index 12. Model names go straight into the report's Models collection, and
        /// the run goes through RunReport, not GetData.
        /// </summary>
        public void doReport13()
        {
            try
            {
                sdcbe = new SelectedDetectorsCountbyEvent(owner, this);
                {
                    
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            sdcbe.Models.Add(cblModels.Items[i].ToString()); 
                    }
                    sdcbe.FromDate = dtFromDate.Value;
                    sdcbe.ToDate = dtToDate.Value;

                    sdcbe.FilterFromDate = cbFromDate.Checked;
                    sdcbe.FilterToDate = cbToDate.Checked;

                    sdcbe.RunReport();

                    dgReport.DataSource = sdcbe.Results;

                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }



        /// <summary>
        /// Serves combo index 11. The form passes itself to the report. The text-filter controls
        /// are public fields, and the combo handler enables them only for this index.
        /// </summary>
        public void doReport12()
        {
            try
            {
                depm = new DetailedEventsperModel(owner, this);
                {
                    
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            depm.Models.Add(cblModels.Items[i].ToString()); 
                    }
                    depm.FromDate = dtFromDate.Value;
                    depm.ToDate = dtToDate.Value;

                    depm.FilterFromDate = cbFromDate.Checked;
                    depm.FilterToDate = cbToDate.Checked;

                    depm.RunReport();

                    dgReport.DataSource = depm.Results;

                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 10. Like the other Models-collection reports it uses RunReport, but
        /// it also sorts the grid by its first column.
        /// </summary>
        void doReport11()
        {
            try
            {
                gcr = new GroupClassificationReport(owner);
                {
                   
                    for (int i = 0; i < cblModels.Items.Count; i++)
                    {
                        if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                            gcr.Models.Add(cblModels.Items[i].ToString()); 
                    }
                    gcr.FromDate = dtFromDate.Value;
                    gcr.ToDate = dtToDate.Value;

                    gcr.FilterFromDate = cbFromDate.Checked;
                    gcr.FilterToDate = cbToDate.Checked;

                    gcr.RunReport();

                    dgReport.DataSource = gcr.Results;
                    dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);
                    for (int i = 0; i < dgReport.ColumnCount; i++)
                    {
                        dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Writes the Results of the field that matches the current combo index to the path in
        /// txtOutputFolder. An export must follow a run of the same selection: the field is null
        /// until that report has run. If the user changes the selection after a run, the path still
        /// comes from that last run.
        /// </summary>
        private void btnExport4Excel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Indexes 0, 1, 2 and 4 all built repm. Index 3 is left out because its results
                // are in repw.
                if (cmbReportsList.SelectedIndex >= 0 && cmbReportsList.SelectedIndex <= 4 && cmbReportsList.SelectedIndex != 3)
                    owner.myGenerslLib.Export2CSV(repm.Results, txtOutputFolder.Text);
                if (cmbReportsList.SelectedIndex == 3)
                    owner.myGenerslLib.Export2CSV(repw.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 5)
                    owner.myGenerslLib.Export2CSV(tepspd.Results, txtOutputFolder.Text);
                if (cmbReportsList.SelectedIndex == 6)
                    owner.myGenerslLib.Export2CSV(tepspg.Results, txtOutputFolder.Text);
                if (cmbReportsList.SelectedIndex == 7)
                    owner.myGenerslLib.Export2CSV(pdt.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 8)
                    owner.myGenerslLib.Export2CSV(ecnt.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 9)
                    owner.myGenerslLib.Export2CSV(mein.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 10)
                    owner.myGenerslLib.Export2CSV(gcr.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 11)
                    owner.myGenerslLib.Export2CSV(depm.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 12)
                    owner.myGenerslLib.Export2CSV(sdcbe.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 13)
                    owner.myGenerslLib.Export2CSV(mconf.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 14)
                    owner.myGenerslLib.Export2CSV(u2sc.Results, txtOutputFolder.Text);

                if (cmbReportsList.SelectedIndex == 15)
                    owner.myGenerslLib.Export2CSV(u2scd.Results, txtOutputFolder.Text);
                if (cmbReportsList.SelectedIndex == 16)
                    owner.myGenerslLib.Export2CSV(u2scr.Results, txtOutputFolder.Text);

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The reset in the try block is skipped when an export throws, so the cursor is
                // restored here as well.
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Changes which input controls are active for the chosen report. Nothing here disables the
        /// date pickers or percent_ckb, so once enabled they stay enabled for the life of the form.
        /// </summary>
        private void cmbReportsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The text filter is enabled only for index 11, the detailed-events report, and
                // disabled for every other selection.
                if (cmbReportsList.SelectedIndex == 11)
                {
                   cbtextfilter.Enabled = true;
                   txtfilterbytext.Enabled = true;
                }
                else
                {
                    cbtextfilter.Enabled = false;
                    txtfilterbytext.Enabled = false;
                }

                // The message shows each time index 2 is chosen, before the date pickers are
                // enabled below.
                if (cmbReportsList.SelectedIndex == 2)
                    MessageBox.Show("Detectors efficiency Learning dates can be set only from the EDS server's system.");
                
                if (cmbReportsList.SelectedIndex <=2 || cmbReportsList.SelectedIndex ==5)
                {
                    dtFromDate.Enabled = true;
                    dtToDate.Enabled = true;
                    
                }

                if (cmbReportsList.SelectedIndex == 16)
                {
                    percent_ckb.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 3. After binding the weekly counts it shades the current week's
        /// column grey and colours the outlier cells through paintSTD.
        /// </summary>
        void doReport4()
        {
            try
            {
                repw = new ReportEventPerWeek(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        repw.AddModel(cblModels.Items[i].ToString());
                }



                repw.FromDate = dtFromDate.Value;
                repw.ToDate = dtToDate.Value;

                repw.GetData();

                dgReport.DataSource = repw.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.Columns.Count; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                // The code treats columns 0 to 2 as fixed columns and column 3 as week 0, in line
                // with paintSTD. Integer division turns day-of-year 45 into week 6, which is
                // column 9. If the grid has fewer columns than that, the indexer throws, paintSTD
                // is skipped and the catch logs the error.
                int curweek = 3 + (DateTime.Now.DayOfYear / 7);
                dgReport.Columns[curweek].DefaultCellStyle.BackColor = Color.LightGray;
                paintSTD();
                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Marks each row's unusual weekly values. For every grid row it takes the mean and
        /// population standard deviation of the non-empty cells from column 3 on. Cells more than
        /// one deviation from the mean turn yellow, more than two orange and more than three red.
        /// For example, 10, 10, 10 and 30 give a mean of 15 and a deviation of about 8.66, so only
        /// 30 turns yellow.
        /// </summary>
        void paintSTD()
        {
            double sum = 0, avg = 0, sqrsum = 0;
            int count = 0;
            double value = 0;
            try
            {
                // A trailing new-entry row, if the grid shows one, has null cells and the
                // non-empty checks skip it.
                for (int r = 0; r < dgReport.Rows.Count; r++)
                {
                    sum = 0;
                    avg = 0;
                    sqrsum = 0;
                    count = 0;

                    for (int c = 3; c < dgReport.Columns.Count; c++)
                    {
                        if (dgReport[c, r].Value != null && !(dgReport[c, r].Value.ToString().Equals("")))
                        {
                            // int.Parse throws on text that is not an integer. The catch at the
                            // end of the method then stops the colouring for this row and every
                            // row after it.
                            sum += int.Parse(dgReport[c, r].Value.ToString());
                            count = count + 1;
                        }
                    }

                    // sum is a double, so this division is floating-point. A row with no values
                    // gives a count of zero and a NaN mean, but such a row has no cells to colour.
                    avg = sum / count;

                    sum = 0;
                    for (int c = 3; c < dgReport.Columns.Count; c++)
                    {
                        if (dgReport[c, r].Value != null && !(dgReport[c, r].Value.ToString().Equals("")))
                        {
                            sum += Math.Pow(avg - int.Parse(dgReport[c, r].Value.ToString()), 2);
                        }
                    }

                    // This divides by count, not count minus one, so the result is the population
                    // deviation. For the example, 300 divided by 4 is 75, and its square root is
                    // about 8.66.
                    sqrsum = Math.Pow(sum / count, 0.5);

                    for (int c = 3; c < dgReport.Columns.Count; c++)
                    {
                        if (dgReport[c, r].Value != null && !(dgReport[c, r].Value.ToString().Equals("")))
                        {
                            // This read uses double.Parse, while the two passes above use
                            // int.Parse. Any text that got past int.Parse also parses here.
                            value = double.Parse(dgReport[c, r].Value.ToString());

                            // The three checks run in order and each later one overwrites the
                            // colour, so a cell keeps the strongest band it exceeds.
                            if (value > avg + sqrsum || value < avg - sqrsum)
                                dgReport[c, r].Style.BackColor = Color.Yellow;
                            if (value > avg + 2 * sqrsum || value < avg - 2 * sqrsum)
                                dgReport[c, r].Style.BackColor = Color.Orange;
                            if (value > avg + 3 * sqrsum || value < avg - 3 * sqrsum)
                                dgReport[c, r].Style.BackColor = Color.Red;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                   System.Reflection.MethodBase.GetCurrentMethod().Name,
                   4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Serves combo index 4. It reuses repm with GetData_Next. The index is 4, so neither
        /// PerMonth assignment runs.
        /// </summary>
        void doReport5()
        {
            try
            {
                repm = new ReportEventsPerMonth(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        repm.AddModel(cblModels.Items[i].ToString());
                }



                repm.FromDate = dtFromDate.Value;
                repm.ToDate = dtToDate.Value;

                if (cmbReportsList.SelectedIndex == 0)
                    repm.PerMonth = false;
                if (cmbReportsList.SelectedIndex == 1)
                    repm.PerMonth = true;
                repm.FilterFromDate = cbFromDate.Checked;
                repm.FilterToDate = cbToDate.Checked;


                repm.GetData_Next();
                dgReport.DataSource = repm.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 5. The flow is the same as the monthly reports, except that the
        /// results come from GetData4Report6.
        /// </summary>
        void doReport6()
        {
            try
            {
                tepspd = new TotalEventsPerSirePerDetector(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        tepspd.AddModel(cblModels.Items[i].ToString());
                }

                tepspd.FromDate = dtFromDate.Value;
                tepspd.ToDate = dtToDate.Value;
                tepspd.FilterFromDate = cbFromDate.Checked;
                tepspd.FilterToDate = cbToDate.Checked;

                tepspd.GetData4Report6();
                dgReport.DataSource = tepspd.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 6. This report takes no filter flags. When a date box is unchecked,
        /// the code sends a wide fixed bound for that end.
        /// </summary>
        void doReport7()
        {
            try
            {
                tepspg = new TotalEventsPerSitePerSubGroups(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        tepspg.AddModel(cblModels.Items[i].ToString());
                }



                if (cbFromDate.Checked == true)
                    tepspg.FromDate = dtFromDate.Value;
                else
                    tepspg.FromDate = new DateTime(2000, 1, 1);

                if (cbToDate.Checked == true)
                    tepspg.ToDate = dtToDate.Value;
                else tepspg.ToDate = new DateTime(2100, 1, 1);


                tepspg.GetData4Report7();
                dgReport.DataSource = tepspg.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    // The first pass names each column after the enum value equal to its index.
                    // Enum.GetName returns null when no value matches, which leaves that column
                    // without a tooltip.
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i);
                }

                // The second pass overwrites the tooltips from column 2 on, shifting by two.
                // Column 2 gets enum value 0 and column 4 gets value 2. Columns 0 and 1 keep their
                // names from the first pass.
                for (int i = 2; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i - 2);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 7. It follows the same pattern as doReport7: fixed wide bounds stand
        /// in for an unchecked date box, and the two tooltip passes run after binding.
        /// </summary>
        void doReport8()
        {
            try
            {
                pdt = new ProcessDelayTime(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        pdt.AddModel(cblModels.Items[i].ToString());
                }



                if (cbFromDate.Checked == true)
                    pdt.FromDate = dtFromDate.Value;
                else
                    pdt.FromDate = new DateTime(2000, 1, 1);

                if (cbToDate.Checked == true)
                    pdt.ToDate = dtToDate.Value;
                else pdt.ToDate = new DateTime(2100, 1, 1);


                pdt.GetData();

                dgReport.DataSource = pdt.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i);
                }

                for (int i = 2; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i - 2);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }



        /// <summary>
        /// Serves combo index 8. It takes the same date handling and tooltip passes as doReport7,
        /// with results from EventsCloseNoTrigger.
        /// </summary>
        void doReport9()
        {
            try
            {
                ecnt = new EventsCloseNoTrigger(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        ecnt.AddModel(cblModels.Items[i].ToString());
                }



                if (cbFromDate.Checked == true)
                    ecnt.FromDate = dtFromDate.Value;
                else
                    ecnt.FromDate = new DateTime(2000, 1, 1);

                if (cbToDate.Checked == true)
                    ecnt.ToDate = dtToDate.Value;
                else ecnt.ToDate = new DateTime(2100, 1, 1);


                ecnt.GetData();

                dgReport.DataSource = ecnt.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i);
                }

                for (int i = 2; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i - 2);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Serves combo index 9. It passes only the checked models, with no dates, then sorts the
        /// grid and runs the same two tooltip passes as the reports above.
        /// </summary>
        void doReport10()
        {
            try
            {
                mein = new ModelsIndicators(owner);

                for (int i = 0; i < cblModels.Items.Count; i++)
                {
                    if (cblModels.GetItemCheckState(i) == CheckState.Checked)
                        mein.AddModel(cblModels.Items[i].ToString());
                }


                mein.GetData();

                dgReport.DataSource = mein.Results;
                dgReport.Sort(dgReport.Columns[0], ListSortDirection.Ascending);

                for (int i = 0; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i);
                }

                for (int i = 2; i < dgReport.ColumnCount; i++)
                {
                    dgReport.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgReport.Columns[i].ToolTipText = System.Enum.GetName(typeof(Definitions.EventGroupClassification), i - 2);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }
    }
}
