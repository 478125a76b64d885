/*
 * Builds three kinds of chart from rows of the ModelData table and shows the result in theChart: a
 * histogram of how long a value stays unchanged, a scatter plot of two variables against each
 * other, and a box plot of percentiles. Each method follows the same path. It sets the wait cursor
 * and reads variable names from clbVars. It then builds a SELECT ordered by TimeStamp, borrows a
 * connection index from owner.myDBManager.GetFreeDBConn and streams rows through a data reader
 * into arrays. Finally it builds an XYChart, assigns it to theChart, and releases the connection
 * with FreeDBConn. The stopReport field is checked once per row; when it is true the loop clears
 * it and stops reading, keeping the rows already gathered. Any exception is logged through
 * owner.myLogManager, the connection index is freed and lblLoadingMsg shows "Error.".
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DetectorThinClient;
using System.Data.SqlClient;
using System.Threading;
using ChartDirector;

namespace DralaLia.Panels
{
    /// <summary>
    /// Form to create various charts from Historical data base on parameters passed
    /// </summary>
    public partial class ChartsViewer : UserControl
    {
        /// <summary>
        /// Method: use to display histogram chart for specified variable
        /// </summary>
        /// <param name="makePDF"></param>
        /// Description:
        /// Chart takes into acctount valid time only. Only one varible can be selected in this chart
        private void displayBarDistributionChartFixTime(bool makePDF, bool yaslog)
        {
            // Holds the last checked item of clbVars once the selection loop ends; staying empty
            // means nothing was checked.
            string varname = "";
            int rows = 0;
            int DBConnIndex = -1;
            string sqlstr;
            SqlDataReader rowReader = null;
            bool OK = false;
            DateTime LastTimeStamp = new DateTime();
            DateTime StartDateTime = new DateTime();

            // Length of the current run of repeated values: it is 0 on a row that differs from the
            // one before, and grows by one on each further row equal to it.
            int counter_samecase = 0;
            double prevdat = 0;
            // Histogram indexed by run position: slot k counts rows that were the k-th repeat in a
            // run, so slot 0 is never incremented. Trace with values 5,5,5,7: the second 5 adds to
            // slot 1, the third 5 adds to slot 2, and 7 resets the run. A run of L equal rows
            // therefore adds one to each slot from 1 to L-1.
            double[] NoneZerotimeData = new double[1440];
            double userhigh = 0;
            double userlow = 0;
            double curdat = 0;
            int key = 0;
            // Runs before the try block, so the text of cmbChartType must contain a '-'; the part
            // after the first '-' starts the title.
            string title = cmbChartType.Text.Split('-')[1] + " ";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE"); // for the production version

                // The loop does not stop at the first checked item, so when several are checked
                // the last one wins and only that variable is charted.
                for (int i = 0; i < clbVars.Items.Count; i++)
                {
                    if (clbVars.GetItemCheckState(i) == CheckState.Checked)
                    {
                        varname = clbVars.Items[i].ToString();
                    }
                }


                // Returns before any connection is taken, so nothing has to be freed on this path.
                if (varname.Equals(""))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Please select a variable");
                    lblLoadingMsg.Text = "Ready.";
                    return;
                }

                // Finds the model variable whose trimmed name matches, takes its user range, and
                // appends the name and its units to the title.
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelindex].Variables[i].Name != null && varname != null)
                    {
                        if (varname.Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[i].Name.Trim()))
                        {
                            userlow = owner.myDataRepository.Models[modelindex].Variables[i].UserLow;
                            userhigh = owner.myDataRepository.Models[modelindex].Variables[i].UserHigh;
                            title = title + " " + varname + " [" + owner.myDataRepository.getvarUnits(modelindex, varname) + "] ";
                        }
                    }
                }

                // GetFreeDBConn gives -1 when no connection is free; any other index must later be
                // handed back through FreeDBConn.
                DBConnIndex = owner.myDBManager.GetFreeDBConn("displayBarDistributionChart", modelname);

                if (DBConnIndex == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                // The variable name is placed directly into the column list, so it must match a
                // ModelData column. The with(nolock) table hint lets SQL Server read without
                // taking shared locks.
                sqlstr = "Select TimeStamp, " + varname + " from ModelData with(nolock)";
                // When cbHistogramALData is checked, no WHERE clause is added and the whole table
                // is read.
                if (!cbHistogramALData.Checked) // we don't want all records
                {
                    if (rbOnLineChart.Checked) // user wants to use last X
                    {
                        // The window ends at the model's last record time and reaches back
                        // LastXDays days plus LastXHoures hours. For example, 1 day and 6 hours
                        // gives a start 30 hours before the last record.
                        LastTimeStamp = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        StartDateTime = LastTimeStamp.AddDays(0 - (double)LastXDays.Value);
                        StartDateTime = StartDateTime.AddHours(0 - (double)LastXHoures.Value);
                        // Both bounds are inclusive and are written as text literals in yyyy/MM/dd
                        // HH:mm:ss form.
                        sqlstr += " where TimeStamp >='" + StartDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlstr += " and TimeStamp <='" + LastTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                    else // user wants to use beetwen dates
                    {
                        sqlstr += " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlstr += " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                }

                // All records
                sqlstr += " order by TimeStamp";

                lblLoadingMsg.Text = "Going to database...";
                // Lets the form repaint the status label before the query blocks the UI thread.
                Application.DoEvents();

                // GetDataReader fills rowReader through the ref argument and returns whether the
                // read could be opened.
                OK = owner.myDBManager.GetDataReader(sqlstr, DBConnIndex, ref rowReader);

                if (!OK)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    this.Cursor = Cursors.Default;
                }
                rows = 0;
                while (rowReader.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }

                    // When the column is NULL, curdat keeps the value of the row before, so a NULL
                    // row continues the current run.
                    if (rowReader[varname] != System.DBNull.Value)
                    {
                        curdat = (double)rowReader[varname];
                    }
                    // Because prevdat starts at 0, a first row whose value is 0 counts as the
                    // first repeat of a run.
                    if (curdat == prevdat)
                    {
                        counter_samecase++;// starting form the zero index, if 10h the number of processed records is 11
                        // The counter keeps climbing during a long run, but only positions 1 to
                        // 1439 are recorded.
                        if (counter_samecase < 1440) // only when value < 24 H each bin represents 1 Min
                        {
                            NoneZerotimeData[counter_samecase]++;
                        }
                    }
                    else
                    {
                        counter_samecase = 0;
                    }
                    prevdat = curdat;

                    // Counts every row read, including NULL rows, and is the denominator for the
                    // percentages below.
                    rows++;
                }

                // I need the % of the data not total time
                for (int i = 0; i < NoneZerotimeData.Length; i++)
                {
                    // Converts each slot into a percentage of all rows read. For example, 50 of
                    // 1000 rows gives 5.0. With yaslog set this becomes ln(5.0 + 1), about 1.79;
                    // empty slots stay 0. When no rows were read, every slot stays 0.
                    if (rows > 0)
                    {
                        NoneZerotimeData[i] = 100 * (NoneZerotimeData[i] / rows);
                        if (yaslog)
                        {
                            if (NoneZerotimeData[i] > 0)
                            {
                                NoneZerotimeData[i] = System.Math.Log(NoneZerotimeData[i] + 1);
                            }
                        }

                    }

                }
                // X is every 1 Minutes

                string[] HistogramLabels = new string[1440];

                // Every label starts blank, so the x axis shows text only at the five positions
                // set next.
                for (int i = 0; i < 1440; i++)
                {
                    HistogramLabels[i] = "";
                }
                HistogramLabels[1] = "1";
                HistogramLabels[360] = "6 Hr";
                HistogramLabels[720] = "12 Hr";
                HistogramLabels[1080] = "18 Hr";
                HistogramLabels[1439] = "24 Hr";

                // For each labelled position that fits inside HistogramBins, stores that position
                // in HistogramBins.
                for (int i = 0; i < HistogramLabels.Length; i++)
                {
                    if (!HistogramLabels[i].Equals(""))
                    {
                        if (i < HistogramBins.Length)
                        {
                            HistogramBins[i] = i;
                        }
                    }
                }


                // Chart size is 600 by 580 pixels, which leaves room for the 540 by 500 plot area
                // set next.
                XYChart c = new XYChart(600, 580);
                // Set the plotarea at (45, 30) and of size 540 x 500 pixels.
                c.setPlotArea(45, 30, 540, 500);
                c.addTitle("Distribution of time for fixed value for Var:" + varname);

                // Add a title to the y axis
                c.yAxis().setTitle("%", "Arial Bold Italic", 8);

                // Add a title to the x axis
                c.xAxis().setTitle("Value", "Arial Bold Italic", 8);

                // Add a bar chart layer using the given data
                c.addBarLayer(NoneZerotimeData, 0x00ff00);

                // Add labels
                c.xAxis().setLabels(HistogramLabels);

                // Output the chart
                theChart.Chart = c;


                // The image map gives each bar a tooltip made of its x label and its value.
                theChart.ImageMap = c.getHTMLImageMap("clickable", "",
                        "title='{xLabel}: {value}'");

                // The connection is freed once the chart is shown, before the save dialog, so the
                // connection is not held while the dialog is open.
                owner.myDBManager.FreeDBConn(DBConnIndex);
                lblLoadingMsg.Text = "Ready.";
                this.Cursor = Cursors.Default;
                // Despite the flag's name, this offers a bitmap file filter and writes the chart
                // to the chosen file with makeChart.
                if (makePDF)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // DBConnIndex is still -1 here if the exception happened before a connection was
                // taken; it is passed to FreeDBConn either way. The log entry records the message,
                // class name, method name, level 4 and thread name.
                this.Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(DBConnIndex);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }

        }

        /// <summary>
        /// Method: use to display Correlation raw chart for selected two variables
        /// </summary>
        /// Description:
        /// It checks valid time only. if user checks show ValidTimeOnly Checkbox
        /// Only two varible can be selected in this chart
        private void displayCorrRawDataCharts(bool makePDF)
        {
            int DBConnIndex = -1;
            int rows = 0;
            string varnames = "";
            string sqlstr;
            int selectedVarCount = 0;
            SqlDataReader rowReader = null;
            bool OK = false;
            DateTime LastTimeStamp = new DateTime();
            DateTime StartDateTime = new DateTime();
            // Room for one million points is set aside up front. The arrays grow only if more rows
            // arrive, and are trimmed to the real row count after the loop.
            double[] xData = new double[1000000];
            double[] yData = new double[1000000];
            // Holds the first two checked names in list order; slot 0 becomes the x axis and slot
            // 1 the y axis.
            string[] varNames = new string[2];
            double[] Userhigh = new double[2];
            double[] Userlow = new double[2];
            // Runs before the try block, so the chart type text must contain a '-'.
            string title = cmbChartType.Text.Split('-')[1] + " ";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE"); // for the production version

                for (int i = 0; i < clbVars.Items.Count; i++)
                {
                    // Builds two things from the same selection: varnames as a comma list such as
                    // "A,B" for the SELECT, and varNames for reading columns by name. The loop
                    // breaks as soon as two names are taken.
                    if (clbVars.GetItemCheckState(i) == CheckState.Checked && selectedVarCount < 4)
                    {
                        if (!varnames.Equals("")) varnames += ",";
                        varnames += clbVars.Items[i].ToString();
                        varNames[selectedVarCount] = clbVars.Items[i].ToString();
                        selectedVarCount++;
                        if (selectedVarCount == 2)
                        {
                            break;
                        }
                    }
                }

                // we need exactly two variable for this
                if (varNames[0] == null || varNames[1] == null)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Please select two variables");
                    lblLoadingMsg.Text = "Ready.";
                    return;
                }

                // For each selected name, looks up the UserLow and UserHigh range used by the
                // valid-only filter and adds the name and its units to the title.
                for (int varBeingChecked = 0; varBeingChecked < 2; varBeingChecked++)
                {
                    if (varNames[varBeingChecked] != null)
                    {
                        for (int i = 0; i < owner.myDataRepository.Models[modelindex].Variables.Length; i++)
                        {
                            if (owner.myDataRepository.Models[modelindex].Variables[i].Name != null && varNames[varBeingChecked] != null)
                            {
                                if (varNames[varBeingChecked].Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[i].Name.Trim()))
                                {
                                    Userlow[varBeingChecked] = owner.myDataRepository.Models[modelindex].Variables[i].UserLow;
                                    Userhigh[varBeingChecked] = owner.myDataRepository.Models[modelindex].Variables[i].UserHigh;
                                    title = title + " " + varNames[varBeingChecked] + " [" + owner.myDataRepository.getvarUnits(modelindex, varNames[varBeingChecked]) + "] ";
                                }
                            }
                        }
                    }
                }

                // Reads the timestamp and the two chosen columns over the same time window rules
                // as the histogram.
                sqlstr = "Select TimeStamp, " + varnames + " from ModelData with(nolock)";
                if (!cbHistogramALData.Checked) // we don't want all records
                {
                    if (rbOnLineChart.Checked) // user wants to use last X
                    {
                        LastTimeStamp = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        StartDateTime = LastTimeStamp.AddDays(0 - (double)LastXDays.Value);
                        StartDateTime = StartDateTime.AddHours(0 - (double)LastXHoures.Value);
                        sqlstr += " where TimeStamp >='" + StartDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlstr += " and TimeStamp <='" + LastTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                    else // user wants to use beetwen dates
                    {
                        sqlstr += " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sqlstr += " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                }

                // All records
                sqlstr += " order by TimeStamp";

                // The connection is requested only after the query text is complete, so the
                // selection checks never hold one.
                DBConnIndex = owner.myDBManager.GetFreeDBConn("displayCorrRawDataCharts", modelname);
                if (DBConnIndex == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                lblLoadingMsg.Text = "Going to database...";
                System.Windows.Forms.Application.DoEvents();

                OK = owner.myDBManager.GetDataReader(sqlstr, DBConnIndex, ref rowReader);
                if (!OK)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    this.Cursor = Cursors.Default;
                }

                // Each row becomes one point, kept at index rows - 1 in both arrays so the x and y
                // values stay paired.
                while (rowReader.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }
                    rows++;
                    // Past one million rows the arrays grow by exactly one element for each extra
                    // row. For example, row 1,000,001 makes them 1,000,001 long.
                    if (xData.Length < rows) // We need to check if it is out of bound so that database changes will be refflicted back to the arrays.
                    {
                        Array.Resize(ref xData, rows);
                        Array.Resize(ref yData, rows);
                    }
                    // With cbShowValidOnly unchecked, only NULL becomes NaN. Otherwise any value
                    // outside the inclusive UserLow to UserHigh range also becomes NaN; for
                    // example, with a range of 0 to 100, a reading of 120 is stored as NaN.
                    if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                    {
                        xData[rows - 1] = rowReader[varNames[0]] == System.DBNull.Value ? Double.NaN : (double)rowReader[varNames[0]];
                    }
                    else
                    {
                        if (rowReader[varNames[0]] != System.DBNull.Value && (double)rowReader[varNames[0]] <= Userhigh[0] && (double)rowReader[varNames[0]] >= Userlow[0])
                        {
                            xData[rows - 1] = (double)rowReader[varNames[0]];
                        }
                        else
                        {
                            xData[rows - 1] = Double.NaN;
                        }
                    }

                    // The y value is filtered on its own range, separately from x, so a row may
                    // keep a real y while its x is NaN.
                    if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                    {
                        yData[rows - 1] = rowReader[varNames[1]] == System.DBNull.Value ? Double.NaN : (double)rowReader[varNames[1]];
                    }
                    else
                    {
                        if (rowReader[varNames[1]] != System.DBNull.Value && (double)rowReader[varNames[1]] <= Userhigh[1] && (double)rowReader[varNames[1]] >= Userlow[1])
                        {
                            yData[rows - 1] = (double)rowReader[varNames[1]];
                        }
                        else
                        {
                            yData[rows - 1] = Double.NaN;
                        }
                    }
                }

                // Trims the arrays to the rows actually read, so the chart gets no zero-filled
                // points; zero rows gives empty arrays.
                Array.Resize(ref xData, rows);  // It is much faster to resize outside the loop
                Array.Resize(ref yData, rows);

                lblLoadingMsg.Text = "Charting....";
                XYChart c = new XYChart(600, 500);
                c.setPlotArea(75, 40, 500, 400, -1, -1, -1, c.dashLineColor(unchecked((int)0x80000000), Chart.DotLine), -1);

                // Add a title to the x axis
                c.xAxis().setTitle(varNames[0], "Arial Bold Italic", 12);

                // Add a title to the y axis
                c.yAxis().setTitle(varNames[1], "Arial Bold Italic", 12);

                // Set axis labels to use Arial Bold font
                c.xAxis().setLabelStyle("Arial Bold");
                c.yAxis().setLabelStyle("Arial Bold");

                c.yAxis().setTickDensity(40);
                c.xAxis().setTickDensity(40);
                // Set axis colors to transparent
                c.xAxis().setColors(Chart.Transparent);
                c.yAxis().setColors(Chart.Transparent);

                // Add a scatter plot, with orange (0xff9933) data points of 13 pixels
                c.addScatterLayer(xData, yData, "", 2, 13, 0xff9933);

                // Output the chart
                c.addTitle(title);

                theChart.Chart = c;

                // As in the histogram, the connection is freed before any save dialog opens.
                owner.myDBManager.FreeDBConn(DBConnIndex);
                lblLoadingMsg.Text = "Ready.";
                this.Cursor = Cursors.Default;
                if (makePDF)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Error.";
                owner.myDBManager.FreeDBConn(DBConnIndex);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Method: use to display plot Box Chart
        /// </summary>
        /// Description:
        /// It does not take into account valid time only. to add this feature user needs to check all varibels,
        /// and calculate the number of minutes that none of variables are invilde
        /// one has to be selected at least in this chart
        private void displayPlotBoxCharts()
        {
            // First counts the names copied from clbVars, then is fixed at 2. After that it sets
            // how many variables are summarized and boxed.
            int iter = 0;
            int rows = 0;
            int DBConnIndex = -1;
            string sqlstr;
            SqlDataReader rowReader = null;
            bool OK = false;
            int DataIndex = 0;
            int index;
            // One array per data column, filled in column order starting at reader column 6;
            // unfilled entries stay 0.
            double[] xData = new double[1000000];
            double[] yData = new double[1000000];
            double[] a3Data = new double[1000000];
            double[] a4Data = new double[1000000];
            double[] a5Data = new double[1000000];
            double[] a6Data = new double[1000000];
            double[] d0Data = new double[1000000];
            double[] zData = new double[1000000]; //Density
            double[] taixyData = new double[1000000];
            double[] taiyzData = new double[1000000];
            // Holds up to ten names from clbVars; it is cut to the first two before being used as
            // x axis labels.
            string[] plotVars = new string[10];
            // The five box arrays hold, for each variable, the minimum, the 5th percentile, the
            // median, the 95th percentile and the maximum, in that order.
            double[] box1 = new double[1];
            double[] box2 = new double[1];
            double[] box3 = new double[1];
            double[] box4 = new double[1];
            double[] box5 = new double[1];
            string title = cmbChartType.Text.Split('-')[1] + " ";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE"); // for the production version

                // Copies the first items of clbVars whatever their check state, stopping at ten.
                for (int i = 0; i < clbVars.Items.Count && iter < plotVars.Length; i++)
                {
                    plotVars[iter] = clbVars.Items[i].ToString();
                    iter++;

                }
                // Limits every later loop to i = 0 and 1, so only xData and yData are sorted and
                // plotted, under the first two list names.
                iter = 2; // two fixed vars

                box1 = new double[iter];
                box2 = new double[iter];
                box3 = new double[iter];
                box4 = new double[iter];
                box5 = new double[iter];
                Array.Resize(ref plotVars, iter);
                // Reads every column and uses only the date pickers for the range; the last-X and
                // all-data options are not consulted here.
                sqlstr = "Select * from ModelData with(nolock)";
                sqlstr += " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlstr += " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                // All records
                sqlstr += " order by TimeStamp";

                // The connection is requested under a fixed name rather than modelname.
                DBConnIndex = owner.myDBManager.GetFreeDBConn("displayPlotBoxCharts", "MindsetDetectorSystem");
                if (DBConnIndex == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }


                lblLoadingMsg.Text = "Going to database...";
                System.Windows.Forms.Application.DoEvents();

                OK = owner.myDBManager.GetDataReader(sqlstr, DBConnIndex, ref rowReader);
                if (!OK)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    this.Cursor = Cursors.Default;
                }



                // Columns 0 to 5 are skipped. Ordinals 6 to 15 map in order to the ten arrays, and
                // columns past 15 match no case and are dropped.
                while (rowReader.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }
                    rows++;
                    if (xData.Length < rows) // We need to check if it is out of bound so that database changes will be refflicted back to the arrays.
                    {
                        Array.Resize(ref xData, rows);
                        Array.Resize(ref yData, rows);
                        Array.Resize(ref a3Data, rows);
                        Array.Resize(ref a4Data, rows);
                        Array.Resize(ref a5Data, rows);
                        Array.Resize(ref a6Data, rows);
                        Array.Resize(ref d0Data, rows);
                        Array.Resize(ref zData, rows);
                        Array.Resize(ref taixyData, rows);
                        Array.Resize(ref taiyzData, rows);
                    }

                    for (int j = 6; j < rowReader.FieldCount; j++)
                    {
                        // A NULL cell is skipped, so that slot keeps its default 0 and takes part
                        // in the percentiles as a zero.
                        if (rowReader[j] == System.DBNull.Value) continue;
                        index = j - 6;
                        switch (index)
                        {
                            case 0:
                                // The cast needs the column to hold a double; any other type
                                // throws and lands in the catch block.
                                xData[rows - 1] = (double)rowReader[j];
                                break;
                            case 1:
                                yData[rows - 1] = (double)rowReader[j];
                                break;
                            case 2:
                                a3Data[rows - 1] = (double)rowReader[j];
                                break;
                            case 3:
                                a4Data[rows - 1] = (double)rowReader[j];
                                break;
                            case 4:
                                a5Data[rows - 1] = (double)rowReader[j];
                                break;
                            case 5:
                                a6Data[rows - 1] = (double)rowReader[j];
                                break;
                            case 6:
                                d0Data[rows - 1] = (double)rowReader[j];
                                break;
                            case 7:
                                zData[rows - 1] = (double)rowReader[j];
                                break;
                            case 8:
                                taixyData[rows - 1] = (double)rowReader[j];
                                break;
                            case 9:
                                taiyzData[rows - 1] = (double)rowReader[j];
                                break;

                        }
                    }


                }

                // Trims each array to the rows read, so the unused preallocated zeros do not reach
                // the sort.
                Array.Resize(ref xData, rows);  // It is much faster to resize outside the loop
                Array.Resize(ref yData, rows);
                Array.Resize(ref a3Data, rows);
                Array.Resize(ref a4Data, rows);
                Array.Resize(ref a5Data, rows);
                Array.Resize(ref a6Data, rows);
                Array.Resize(ref d0Data, rows);
                Array.Resize(ref zData, rows);
                Array.Resize(ref taixyData, rows);
                Array.Resize(ref taiyzData, rows);

                // Sorting the arrays, so that percentiles can be calculated
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            Array.Sort(xData);
                            break;
                        case 1:
                            Array.Sort(yData);
                            break;
                        case 2:
                            Array.Sort(a3Data);
                            break;
                        case 3:
                            Array.Sort(a4Data);
                            break;
                        case 4:
                            Array.Sort(a5Data);
                            break;
                        case 5:
                            Array.Sort(a6Data);
                            break;
                        case 6:
                            Array.Sort(d0Data);
                            break;
                        case 7:
                            Array.Sort(zData);
                            break;
                        case 8:
                            Array.Sort(taixyData);
                            break;
                        case 9:
                            Array.Sort(taiyzData);
                            break;
                    }
                }


                // Takes index 0, the minimum. With zero rows the arrays are empty, this indexing
                // throws, and the catch block handles it.
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            box1[i] = xData[0];
                            break;
                        case 1:
                            box1[i] = yData[0];
                            break;
                        case 2:
                            box1[i] = a3Data[0];
                            break;
                        case 3:
                            box1[i] = a4Data[0];
                            break;
                        case 4:
                            box1[i] = a5Data[0];
                            break;
                        case 5:
                            box1[i] = a6Data[0];
                            break;
                        case 6:
                            box1[i] = d0Data[0];
                            break;
                        case 7:
                            box1[i] = zData[0];
                            break;
                        case 8:
                            box1[i] = taixyData[0];
                            break;
                        case 9:
                            box1[i] = taiyzData[0];
                            break;
                    }
                }

                // bottom 5%
                DataIndex = (int)(xData.Length * 0.05);
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            box2[i] = xData[DataIndex];
                            break;
                        case 1:
                            box2[i] = yData[DataIndex];
                            break;
                        case 2:
                            box2[i] = a3Data[DataIndex];
                            break;
                        case 3:
                            box2[i] = a4Data[DataIndex];
                            break;
                        case 4:
                            box2[i] = a5Data[DataIndex];
                            break;
                        case 5:
                            box2[i] = a6Data[DataIndex];
                            break;
                        case 6:
                            box2[i] = d0Data[DataIndex];
                            break;
                        case 7:
                            box2[i] = zData[DataIndex];
                            break;
                        case 8:
                            box2[i] = taixyData[DataIndex];
                            break;
                        case 9:
                            box2[i] = taiyzData[DataIndex];
                            break;
                    }
                }

                // Index at the halfway point of the sorted data, used as the median.
                DataIndex = (int)(xData.Length * 0.5);
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            box3[i] = xData[DataIndex];
                            break;
                        case 1:
                            box3[i] = yData[DataIndex];
                            break;
                        case 2:
                            box3[i] = a3Data[DataIndex];
                            break;
                        case 3:
                            box3[i] = a4Data[DataIndex];
                            break;
                        case 4:
                            box3[i] = a5Data[DataIndex];
                            break;
                        case 5:
                            box3[i] = a6Data[DataIndex];
                            break;
                        case 6:
                            box3[i] = d0Data[DataIndex];
                            break;
                        case 7:
                            box3[i] = zData[DataIndex];
                            break;
                        case 8:
                            box3[i] = taixyData[DataIndex];
                            break;
                        case 9:
                            box3[i] = taiyzData[DataIndex];
                            break;
                    }
                }

                // top 95%
                DataIndex = (int)(xData.Length * 0.95);
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            box4[i] = xData[DataIndex];
                            break;
                        case 1:
                            box4[i] = yData[DataIndex];
                            break;
                        case 2:
                            box4[i] = a3Data[DataIndex];
                            break;
                        case 3:
                            box4[i] = a4Data[DataIndex];
                            break;
                        case 4:
                            box4[i] = a5Data[DataIndex];
                            break;
                        case 5:
                            box4[i] = a6Data[DataIndex];
                            break;
                        case 6:
                            box4[i] = d0Data[DataIndex];
                            break;
                        case 7:
                            box4[i] = zData[DataIndex];
                            break;
                        case 8:
                            box4[i] = taixyData[DataIndex];
                            break;
                        case 9:
                            box4[i] = taiyzData[DataIndex];
                            break;
                    }
                }

                // The last index of the sorted data, which holds the maximum.
                DataIndex = xData.Length - 1;
                for (int i = 0; i < iter; i++)
                {
                    switch (i)
                    {
                        case 0:
                            box5[i] = xData[DataIndex];
                            break;
                        case 1:
                            box5[i] = yData[DataIndex];
                            break;
                        case 2:
                            box5[i] = a3Data[DataIndex];
                            break;
                        case 3:
                            box5[i] = a4Data[DataIndex];
                            break;
                        case 4:
                            box5[i] = a5Data[DataIndex];
                            break;
                        case 5:
                            box5[i] = a6Data[DataIndex];
                            break;
                        case 6:
                            box5[i] = d0Data[DataIndex];
                            break;
                        case 7:
                            box5[i] = zData[DataIndex];
                            break;
                        case 8:
                            box5[i] = taixyData[DataIndex];
                            break;
                        case 9:
                            box5[i] = taiyzData[DataIndex];
                            break;
                    }
                }

                // Create a XYChart object of size 450 x 400 pixels
                XYChart c = new XYChart(450, 400);

                // Set plot area at (50, 30) and of size 380 x 340 pixels, with transparent
                // background and grey (0xcccccc) horizontal grid lines.
                c.setPlotArea(50, 30, 380, 340, Chart.Transparent, -1, Chart.Transparent, 0xcccccc);

                // Add a title to the axes
                ChartDirector.TextBox titlebox = c.addTitle("  Model variables Box Plot ", "Arial", 18, 0x555555);

                // Set axis and tick colors to transparent
                c.xAxis().setColors(Chart.Transparent);
                c.yAxis().setColors(Chart.Transparent);

                // Draws the x axis with the variable names along the top of the plot area.
                c.setXAxisOnTop();

                c.xAxis().setLabelStyle("Arial", 12);
                c.yAxis().setLabelStyle("Arial", 12);
                c.xAxis().setLabels(plotVars);
                c.yAxis().setTickDensity(30);

                // Four stacked boxes span consecutive percentile pairs, each given top first and
                // then bottom. Together they cover minimum to maximum for each variable.
                c.addBoxLayer(box5, box4, 0x00FF00, "95% Top");
                c.addBoxLayer(box4, box3, 0x9999ff, "50% - 95%");
                c.addBoxLayer(box3, box2, 0xffff00, "5% - 50%");
                c.addBoxLayer(box2, box1, 0xff0000, "Bottom 5%");

                // Get the legend
                LegendBox b = c.addLegend(275, 22, false, "Arial Bold", 6);

                b.setAlignment(Chart.TopCenter);
                b.setBackground(Chart.Transparent);

                // Expand the plot area size to cover the whole chart leaving a 10
                // pixels margin on the sides and bottom, and room for the title at the top.
                c.packPlotArea(10, titlebox.getHeight(), c.getWidth() - 10, c.getHeight() - 10);

                // Adds the title built from the chart type as a second title, after the fixed box
                // plot heading.
                c.addTitle(title);
                theChart.Chart = c;

                // include tool tip for the chart
                theChart.ImageMap = c.getHTMLImageMap("clickable", "",
                                                                "title='{xLabel} ({dataSetName}): {bottom} to {top} points'");

                // This chart has no save option, so the connection is freed right after display.
                owner.myDBManager.FreeDBConn(DBConnIndex);
                lblLoadingMsg.Text = "Ready.";
                this.Cursor = Cursors.Default;

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // DBConnIndex is still -1 here if the failure happened before a connection was
                // taken, as in the other two catch blocks.
                owner.myDBManager.FreeDBConn(DBConnIndex);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }

        }

    }
}
