/*
 * Builds ChartDirector line and bar charts of model results read from the ModelMulti table and
 * shows them in the `theChart` viewer. Each display method follows the same path: it builds a SQL
 * string from the chosen time range and combination and borrows a connection from
 * `owner.myDBManager`. It then streams rows into preallocated arrays, trims them to the row count,
 * configures the chart and image map, and returns the connection. The read loops share the
 * `stopReport` flag and pump UI messages with `Application.DoEvents` while reading. Time-series
 * charts match their minute-precision labels against `EventToMarkDate` to draw event marks. The
 * histogram writes its label positions into `HistogramBins`.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DetectorThinClient;
using ChartDirector;
using System.Linq;

namespace DralaLia.Panels
{
    public partial class ChartsViewer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Draws similarity over time, with optional topology and distance lines, for the selected
        /// combination. When `makePDF` is true it also offers to save the image.
        /// </summary>
        private void displayDensityChart(Boolean makePDF)
        {
            int cnt = 0;
            int conKey = -1;
            string sql;
            SqlDataReader rdr = null;
            bool succ;
            
            // Takes the text after the first '-' in the chart type, plus a trailing space, as the
            // chart title; "3-Density" gives "Density ". The text must contain a '-'. This line
            // runs before the try, so an exception here reaches the caller.
            string testType = cmbChartType.Text.Split('-')[1] + " ";
            // The four arrays are parallel: index k holds row k's label and values. One million
            // slots are allocated up front so that typical reads never resize.
            string[] timeStamps = new string[1000000];
            double[] sims = new double[1000000];
            double[] tops = new double[1000000];
            double[] dist = new double[1000000];

            int cntr = 0;

            try
            {
                Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

                // Unchecked reads the RelativeSimilarity column, checked reads the Similarity
                // column. The read loop below must test the same checkbox so that it asks the
                // reader for the column that was selected.
                if (cbShowAbsolutCases.Checked == false)
                    sql = "Select TimeStamp,RelativeSimilarity,Topology,Distance,BADDistance from ModelMulti with(nolock)";
                else
                    sql = "Select TimeStamp,Similarity,Topology,Distance,BADDistance from ModelMulti with(nolock)";

                // When the all-data option is checked, the time window is skipped and only the
                // combination filters rows. ChartStartDate and ChartEndDate then keep their
                // previous values.
                if (cbHistogramALData.Checked == false)
                {
                    if (rbOnLineChart.Checked)
                    {
                        // The online window ends at the model's last record time and reaches back
                        // LastXDays days plus LastXHoures hours. With end E, 2 days and 3 hours,
                        // the rows run from E minus 51 hours to E, both ends inclusive.
                        DateTime endDate = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        DateTime startDate = endDate.AddDays(-1 * (double)LastXDays.Value);
                        startDate = startDate.AddHours(-1 * (double)LastXHoures.Value);

                        sql = sql + " where TimeStamp >='" + startDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sql = sql + " and TimeStamp <='" + endDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        // Rebuilding from Ticks gives a value with the same instant and
                        // DateTimeKind Unspecified, stored for other parts of the control to use.
                        ChartStartDate = new DateTime(startDate.Ticks);
                        ChartEndDate = new DateTime(endDate.Ticks);
                    }
                    else
                    {
                        // History mode takes both ends of the range directly from the two date
                        // pickers, in the same text format as the online branch.
                        sql = sql + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sql = sql + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        ChartStartDate = new DateTime(dtStartTime.Value.Ticks);
                        ChartEndDate = new DateTime(dtEnddate.Value.Ticks);
                    }

                    // Doubling each single quote keeps the combination name a valid SQL string
                    // literal. With nothing selected, the query filters on the literal '*'.
                    if (cmbCombinations.SelectedItem != null)
                        sql = sql + " and Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                    else
                        sql += " and Combination = '*'";

                }
                else
                {
                    // This branch has no time filter, so the combination test has to open the
                    // WHERE clause itself instead of extending it with "and".
                    if (cmbCombinations.SelectedItem != null)
                        sql = sql + " where Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                    else
                        sql += " where Combination = '*'";
                }

                // Rows must arrive in time order, because array index becomes the x position and
                // labels are assigned by index.
                sql += " order by TimeStamp";

                // A result of -1 means no connection could be borrowed. The method then returns
                // before reading anything, and the chart stays as it was.
                conKey = owner.myDBManager.GetFreeDBConn("displayDensityChart", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                // On success, `rdr` is filled through the ref parameter and is read on the
                // connection identified by conKey. That connection is freed after charting or in
                // the catch.
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    owner.myDBManager.FreeDBConn(conKey);
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                }

                // Each row fills slot cnt-1 of every array, so after the loop cnt equals the
                // number of rows taken.
                while (rdr.Read())
                {
                    // Stopping clears the flag before leaving, so the next chart starts with a
                    // fresh read. The rows read so far are still charted.
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }

                    cnt++;
                    // Past the preallocated million rows, each extra row grows all four arrays by
                    // one slot, which keeps them the same length.
                    if (timeStamps.Length < cnt)
                    {
                        Array.Resize(ref timeStamps, cnt);
                        Array.Resize(ref sims, cnt);
                        Array.Resize(ref tops, cnt);
                        Array.Resize(ref dist, cnt);
                    }
                    // The label has minute precision ("yyyy/MM/dd HH:mm"). That is also the key
                    // format the event-mark loop looks up in EventToMarkDate.
                    timeStamps[cnt - 1] = ((DateTime)rdr["TimeStamp"]).ToString("yyyy/MM/dd HH:mm");
                    if (cbShowAbsolutCases.Checked == false)
                    {
                        // A null value leaves the slot at its default of 0, so missing readings
                        // plot as zero rather than as gaps.
                        if (rdr["RelativeSimilarity"] != DBNull.Value)
                        {
                            sims[cnt - 1] = (double)rdr["RelativeSimilarity"];
                        }
                    }
                    else
                    {
                        if (rdr["Similarity"] != DBNull.Value)
                        {
                            // Unboxing with (int) only works if the column holds an int. Any other
                            // stored type throws InvalidCastException, which the catch logs.
                            sims[cnt - 1] = (int)rdr["Similarity"];
                        }
                    }

                    if (rdr["Topology"] != DBNull.Value)
                    {
                        tops[cnt - 1] = (double)rdr["Topology"];
                    }
                    if (rdr["Distance"] != DBNull.Value)
                    {
                        dist[cnt - 1] = (double)rdr["Distance"];
                    }

                    // The remainder is 0 on rows 1000, 2000 and so on. The status label and
                    // message pump therefore run once per thousand rows instead of once per row.
                    Math.DivRem(cnt, 1000, out cntr);
                    if (cntr == 0)
                    {
                        lblLoadingMsg.Text = "Reading.." + timeStamps[cnt - 1];
                        Application.DoEvents();
                    }
                }

                // Trimming to cnt drops the unused preallocated tail, so the chart gets exactly
                // the rows read; with 2,500 rows each array ends at length 2,500.
                Array.Resize(ref timeStamps, cnt);
                Array.Resize(ref sims, cnt);
                Array.Resize(ref tops, cnt);
                Array.Resize(ref dist, cnt);

                // The chart width follows the control's current Width, and the plot area leaves
                // 130 pixels on the left for the primary and extra axes.
                XYChart c = new XYChart(Width - 10, 250, 0xeeeeff, 0, 1);
                c.setRoundedFrame();
                c.setPlotArea(130, 40, Width - 220, 170, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                c.xAxis().setTitle("Dates", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);

                ChartDirector.LineLayer layer1 = c.addLineLayer();
                // The primary y axis and its red line carry the similarity series, whichever
                // similarity column was read.
                double[] dataSet1 = sims;

                // Set the y-axis and data set
                c.yAxis().setTitle("R-Similarity").setAlignment(Chart.TopLeft2);
                c.yAxis().setColors(0xcc0000, 0xcc0000, 0xcc0000);

                layer1.addDataSet(dataSet1, 0xcc0000, "R-Similarity");

                // Create topology axis and data set here ...
                if (cbShowTopolog.CheckState == CheckState.Checked)
                {
                    // Topology is plotted against the secondary right axis, with its own green
                    // title and colors.
                    c.yAxis2().setTitle("Topology").setAlignment(Chart.TopRight2);
                    c.yAxis2().setColors(0x008000, 0x008000, 0x008000);
                    ChartDirector.LineLayer layer2 = c.addLineLayer2();
                    double[] dataSet2 = tops;
                    layer2.addDataSet(dataSet2, 0x008000, "Topology");
                    layer2.setUseYAxis2();
                }

                // Create distance axis and data set  here ...
                if (cbShowDistancetoCluster.CheckState == CheckState.Checked)
                {
                    // Distance gets an extra left axis set 70 pixels out from the plot area, so
                    // its scale does not overlap the similarity axis. `setUseYAxis` binds the blue
                    // layer to that axis.
                    ChartDirector.Axis leftAxis = c.addAxis(ChartDirector.Chart.Left, 70);
                    leftAxis.setTitle("Distance").setAlignment(ChartDirector.Chart.TopLeft2);
                    leftAxis.setColors(0x0000cc, 0x0000cc, 0x0000cc);
                    ChartDirector.LineLayer layer3 = c.addLineLayer();
                    double[] dataSet3 = dist;
                    layer3.addDataSet(dataSet3, 0x0000cc, "Distance");
                    layer3.setUseYAxis(leftAxis);

                }

                // Manual mode parses the two text boxes. Text that does not parse throws
                // FormatException, which the catch logs, and the status shows "Error.".
                if (cbManualY.Checked == false)
                    c.yAxis().setAutoScale();
                else
                    c.yAxis().setLinearScale(Double.Parse(txtLowM.Text), Double.Parse(txtHighM.Text));

                // Labels are applied by index, so label k sits under data point k on every layer.
                c.xAxis().setLabels(timeStamps);
                this.txtRecords.Text = timeStamps.Length.ToString("###,###");
                // The step shows every Nth label, about five in total; 2,500 rows give a step of
                // 500.
                c.xAxis().setLabelStep(timeStamps.Length / 5);

                c.setRoundedFrame();

                // Any point whose minute label is a key in EventToMarkDate gets a vertical mark at
                // its index, with text "ID:" followed by the stored value. 16711680 is the same
                // number as 0xff0000.
                for (int i = 0; i < timeStamps.Length; i++)
                {
                    if (EventToMarkDate.ContainsKey(timeStamps[i].ToString().Trim()) == true)
                    {
                        String temp;
                        EventToMarkDate.TryGetValue(timeStamps[i].ToString().Trim(), out temp);
                        ChartDirector.TextBox textBoxObj = c.xAxis().addMark(i, 16711680, "ID:" + temp);
                        textBoxObj.setAlignment(ChartDirector.Chart.Left);
                        textBoxObj.setFontAngle(90);
                    }
                }

                // The title comes from the chart-type text split before the try.
                c.addTitle(testType);
                theChart.Chart = c;

                lblLoadingMsg.Text = "Charting....";
                Application.DoEvents();
                // The image map gives each point a hover title built from its x label and value.
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                // The connection is returned only after all data has been read and the chart
                // assigned.
                owner.myDBManager.FreeDBConn(conKey);
                Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Ready.";
                // The save dialog is limited to .bmp, and `makeChart` writes the finished chart to
                // the chosen path.
                if (makePDF == true)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception err)
            {
                // Any exception after the try starts frees the current conKey. The error is logged
                // with the class name, method name, level 4 and thread name, and the status shows
                // "Error.".
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(conKey);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }

        }


        /// <summary>
        /// Runs the given query with an extra condition from selectMarkByRule and turns each
        /// matching timestamp into a two-minute span. Keys are one minute before the timestamp and
        /// values one minute after, both formatted "yyyy/MM/dd HH:mm:ss".
        /// </summary>
        private Dictionary<String, String> MarkbyRule(String _sql)
        {
            Dictionary<String, String> lst = new Dictionary<String, String>();
            bool succ;
            SqlDataReader rdr = null;
            string sql;
            int conKey;
            String nextTimeStamp = "";
            DateTime date;
            try
            {
                // The whole query is lowercased, then the selected rule is inserted before "order
                // by". For example, "... where x order by timestamp" becomes "... where x and
                // <rule> order by timestamp". The input must already contain a WHERE clause and an
                // ORDER BY clause.
                sql = _sql.ToLower().Replace("order by", "and " + selectMarkByRule.SelectedItem.ToString() + " order by ");
                // conKey is not checked for -1 here. A failed borrow surfaces through
                // GetDataReader's result or through the catch.
                conKey = owner.myDBManager.GetFreeDBConn("getAreasOfRuleColoring", modelname);
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == true)
                {
                    if (rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            // The timestamp is read as text and parsed again with
                            // Convert.ToDateTime, which uses the current culture's date format.
                            nextTimeStamp = rdr["Timestamp"].ToString();
                            date = Convert.ToDateTime(nextTimeStamp);
                            // A row at 10:15:00 adds the key 10:14:00 with the value 10:16:00. A
                            // second row with the same minute and second throws on Add, and the
                            // catch then returns the spans gathered so far.
                            lst.Add(date.AddMinutes(-1).ToString("yyyy/MM/dd HH:mm:ss"), date.AddMinutes(1).ToString("yyyy/MM/dd HH:mm:ss"));           // this is a deffiniion for this area
                        }
                        rdr.Close();
                    }
                }
                // The connection is freed whether or not rows were found, and an empty dictionary
                // is returned when there are none.
                owner.myDBManager.FreeDBConn(conKey);
                return lst;
            }
            catch (Exception ex)
            {
                // The catch logs the message at level 4 and returns whatever spans were added
                // before the failure.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return lst;
            }
        }


        /// <summary>
        /// Draws the dynamic noise series against a constant limit line, with an optional
        /// operational series on separate right-hand axes. It uses two borrowed connections in
        /// sequence, one for the limit and one for the data.
        /// </summary>
        private void displayDynamicChart(Boolean makePDF)
        {
            int cnt = 0;
            int conKey = -1;
            string sql;
            SqlDataReader rdr = null;
            bool succ;
            // 0.1 is the fallback limit when the policy query returns no row or a null value.
            double limit = 0.1;

            string testType = cmbChartType.Text.Split('-')[1] + " ";
            string[] timeStamps = new string[1000000];
            double[] BMs = new double[1000000];
            double[] BMLimit = new double[1000000];
            double[] PRs = new double[1000000];

            int cntr = 0;

            try
            {
                Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                conKey = owner.myDBManager.GetFreeDBConn("displayDynamicChart", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                // Only the first row of the alert policy with AlarmTypeKey 256 is used. Its P1
                // value becomes the limit drawn across every point.
                sql = "Select P1 as 'BMLimit' from ModelAlertPolicy with(nolock) where AlarmTypeKey = 256";
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    owner.myDBManager.FreeDBConn(conKey);
                    Cursor = Cursors.Default;
                }

                // `(double)` unboxing requires P1 to be stored as a double. Any other type throws
                // into the catch.
                if (rdr.Read() && rdr["BMLimit"] != DBNull.Value)
                {
                    limit = (double)rdr["BMLimit"];
                }
                // The policy reader is closed and its connection freed before a new connection is
                // borrowed for the data query.
                rdr.Close();
                owner.myDBManager.FreeDBConn(conKey);

                // The window and combination filters are built exactly as in the density chart.
                // There is no all-data option here.
                sql = "Select TimeStamp,BM,PR from ModelMulti with(nolock)";
                if (rbOnLineChart.Checked)
                {
                    DateTime endDate = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                    DateTime startDate = endDate.AddDays(-1 * (double)LastXDays.Value);
                    startDate = startDate.AddHours(-1 * (double)LastXHoures.Value);

                    sql = sql + " where TimeStamp >='" + startDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql = sql + " and TimeStamp <='" + endDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    ChartStartDate = new DateTime(startDate.Ticks);
                    ChartEndDate = new DateTime(endDate.Ticks);
                }
                else
                {
                    sql = sql + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql = sql + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    ChartStartDate = new DateTime(dtStartTime.Value.Ticks);
                    ChartEndDate = new DateTime(dtEnddate.Value.Ticks);
                }

                if (cmbCombinations.SelectedItem != null)
                    sql = sql + " and Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                else
                    sql += " and Combination = '*'";

                sql += " order by TimeStamp";

                // conKey now holds the second connection, so both the normal exit and the catch
                // free that one.
                conKey = owner.myDBManager.GetFreeDBConn("displayDynamicCharts", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    owner.myDBManager.FreeDBConn(conKey);
                    return;
                }
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    owner.myDBManager.FreeDBConn(conKey);
                    Cursor = Cursors.Default;
                }

                while (rdr.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }
                    cnt++;
                    if (timeStamps.Length < cnt)
                    {
                        Array.Resize(ref timeStamps, cnt);
                        Array.Resize(ref BMs, cnt);
                        Array.Resize(ref BMLimit, cnt);
                        Array.Resize(ref PRs, cnt);
                    }
                    // Minute-precision labels match EventToMarkDate keys, as in the density chart.
                    timeStamps[cnt - 1] = ((DateTime)rdr["TimeStamp"]).ToString("yyyy/MM/dd HH:mm");
                    if (rdr["BM"] != DBNull.Value)
                    {
                        BMs[cnt - 1] = (double)rdr["BM"];
                    }
                    // Every row gets the same limit value, which draws the limit as a flat line
                    // spanning the whole time range.
                    BMLimit[cnt - 1] = limit;
                    if (rdr["PR"] != DBNull.Value)
                    {
                        PRs[cnt - 1] = (double)rdr["PR"];
                    }

                    // Progress is reported once every 1000 rows.
                    Math.DivRem(cnt, 1000, out cntr);
                    if (cntr == 0)
                    {
                        lblLoadingMsg.Text = "Reading.." + timeStamps[cnt - 1];
                        Application.DoEvents();
                    }
                }

                // The three value arrays are trimmed to the row count along with the labels, so
                // every layer has exactly cnt points.
                Array.Resize(ref timeStamps, cnt);
                Array.Resize(ref BMs, cnt);
                Array.Resize(ref BMLimit, cnt);
                Array.Resize(ref PRs, cnt);

                XYChart c = new XYChart(Width - 10, 250, 0xeeeeff, 0, 1);
                c.setRoundedFrame();
                c.setPlotArea(130, 40, Width - 220, 170, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                c.xAxis().setTitle("Dates", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);

                ChartDirector.LineLayer layer1 = c.addLineLayer();


                // Layers 1 and 3 use the primary axis. Layer 4 is created with addLineLayer2, so
                // it starts on the secondary axis even if it gets no data.
                ChartDirector.LineLayer layer3 = c.addLineLayer();
                ChartDirector.LineLayer layer4 = c.addLineLayer2();
                // Set the y-axis and data set
                c.yAxis().setTitle("Dynamic Noise").setAlignment(Chart.TopLeft2);
                c.yAxis().setColors(0xcc0000, 0xcc0000, 0xcc0000);
                c.yAxis().setTickColor(0x000000);

                // 0xff is blue in ChartDirector's RGB integers. The noise line is blue, and the
                // limit line is red like its axis.
                layer1.addDataSet(BMs, 0xff, "Dynamic Noise");               
                layer3.addDataSet(BMLimit, 0xcc0000, "Limit");

                // The operational series is added to layer4, and `setUseYAxis` then moves that
                // layer from yAxis2 to a new axis placed 50 pixels out on the right. yAxis2 keeps
                // its green title and colors.
                if (cbShowOperational.Checked == true)
                {
                    c.yAxis2().setTitle("Operational").setAlignment(Chart.TopRight2);
                    c.yAxis2().setColors(0x22b14c, 0x22b14c, 0x22b14c);
                    layer4.addDataSet(PRs, 0x22b14c, "Operational");
                    ChartDirector.Axis leftAxis = c.addAxis(ChartDirector.Chart.Right, 50);
                    layer4.setUseYAxis(leftAxis);
                    leftAxis.setColors(0x22b14c, 0x22b14c, 0x22b14c);
                }

                c.xAxis().setLabels(timeStamps);
                this.txtRecords.Text = timeStamps.Length.ToString("###,###");
                c.xAxis().setLabelStep(timeStamps.Length / 5);

                c.setRoundedFrame();

                if (cbManualY.Checked == false)
                    c.yAxis().setAutoScale();
                else
                    c.yAxis().setLinearScale(Double.Parse(txtLowM.Text), Double.Parse(txtHighM.Text));

                // Only the primary axis follows the manual scale setting. The secondary axis
                // always autoscales.
                c.yAxis2().setAutoScale();
                // Event marks use the same minute-label lookup as the density chart.
                for (int i = 0; i < timeStamps.Length; i++)
                {
                    if (EventToMarkDate.ContainsKey(timeStamps[i].ToString().Trim()) == true)
                    {
                        String temp; 
                        EventToMarkDate.TryGetValue(timeStamps[i].ToString().Trim(), out temp);
                        ChartDirector.TextBox textBoxObj = c.xAxis().addMark(i, 16711680, "ID:" + temp);
                        textBoxObj.setAlignment(ChartDirector.Chart.Left);
                        textBoxObj.setFontAngle(90);
                    }
                }

                c.addTitle(testType);
                theChart.Chart = c;
                lblLoadingMsg.Text = "Charting....";
                Application.DoEvents();

                // The hover title shows each point's x label and value.
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                owner.myDBManager.FreeDBConn(conKey);
                this.Cursor = System.Windows.Forms.Cursors.Default;
                owner.myDBManager.FreeDBConn(conKey);
                lblLoadingMsg.Text = "Ready.";

                if (makePDF == true)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception err)
            {
                // The catch frees the most recently borrowed conKey, which is the data connection
                // if the failure came after it was acquired.
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(conKey);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }

        }

        /// <summary>
        /// Draws the time-to-BAD series, a constant limit line and the LH severity series, all on
        /// one y axis, for the selected window and combination.
        /// </summary>
        private void displayDistanceToBadChart(Boolean makePDF)
        {
            int cnt = 0;
            int conKey = -1;
            string sql;
            SqlDataReader rdr = null;
            string testType = cmbChartType.Text.Split('-')[1] + " ";
            bool succ;
            DateTime endDate;
            DateTime startDate;
            // 30 is the fallback limit when no policy row or a null P1 is returned.
            double BADDistanceLimit = 30;

            string[] timeStamps = new string[1000000];
            double[] data = new double[1000000];
            double[] limit = new double[1000000];
            double[] lh = new double[1000000];

            try
            {
                Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

                conKey = owner.myDBManager.GetFreeDBConn("displayDistanceToBadChart", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                // Only the first row of the alert policy with AlarmTypeKey 128 is read, and its P1
                // becomes the limit.
                sql = "Select P1 as 'BADDistance' from ModelAlertPolicy with(nolock) where AlarmTypeKey = 128";
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                }

                // The value must be stored as a double for the unboxing cast to succeed.
                if (rdr.Read() && rdr["BADDistance"] != DBNull.Value)
                {
                    BADDistanceLimit = (double)rdr["BADDistance"];
                }
                rdr.Close();
                owner.myDBManager.FreeDBConn(conKey);

                // The rows come from the same table and filters as the other time charts, but
                // ChartStartDate and ChartEndDate are not updated here.
                sql = "Select TimeStamp,BM,BADDistance, LH from ModelMulti  with(nolock) ";
                if (rbOnLineChart.Checked)
                {
                    endDate = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                    startDate = endDate.AddDays(-1 * (double)LastXDays.Value);
                    startDate = startDate.AddHours(-1 * (double)LastXHoures.Value);

                    sql = sql + " where TimeStamp >='" + startDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql = sql + " and TimeStamp <='" + endDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }
                else
                {
                    sql = sql + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql = sql + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }


                if (cmbCombinations.SelectedItem != null)
                    sql = sql + " and Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                else
                    sql += " and Combination = '*'";

                sql += " order by TimeStamp";

                // A second connection is borrowed for the data after the policy connection has
                // been freed.
                conKey = owner.myDBManager.GetFreeDBConn("displayDistanceToBadChart", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                }

                while (rdr.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }
                    cnt++;
                    if (timeStamps.Length < cnt)
                    {
                        Array.Resize(ref timeStamps, cnt);
                        Array.Resize(ref data, cnt);
                        Array.Resize(ref limit, cnt);
                        Array.Resize(ref lh, cnt);
                    }
                    // These labels include seconds, so they do not take the minute-precision
                    // format used as EventToMarkDate keys. No event marks are drawn on this chart.
                    timeStamps[cnt - 1] = ((DateTime)rdr["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    if (rdr["BADDistance"] != DBNull.Value)
                    {
                        data[cnt - 1] = (double)rdr["BADDistance"];
                    }
                    // The policy limit is copied into every slot so that it draws as a flat line.
                    limit[cnt - 1] = BADDistanceLimit;
                    if (rdr["LH"] != DBNull.Value)
                    {
                        lh[cnt - 1] = (double)rdr["LH"];
                    }
                    // The status label is updated and UI messages are pumped on every row, not
                    // every thousandth row.
                    lblLoadingMsg.Text = "Reading.." + timeStamps[cnt - 1];
                    Application.DoEvents();
                }

                Array.Resize(ref timeStamps, cnt);
                Array.Resize(ref data, cnt);
                Array.Resize(ref limit, cnt);
                Array.Resize(ref lh, cnt);

                XYChart c = new XYChart(Width - 10, 250, 0xeeeeff, 0, 1);
                c.setRoundedFrame();
                c.setPlotArea(130, 40, Width - 220, 170, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                c.xAxis().setTitle("Dates", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);

                // The three layers share the primary y axis, so all three series are drawn on one
                // scale.
                ChartDirector.LineLayer layer1 = c.addLineLayer();
                ChartDirector.LineLayer layer2 = c.addLineLayer();
                ChartDirector.LineLayer layer3 = c.addLineLayer();

                // Set the y-axis and data set
                c.yAxis().setTitle("Time to BAD (Min)").setAlignment(Chart.TopLeft2);
                c.yAxis().setColors(0xcc0000, 0xcc0000, 0xcc0000);

                layer1.addDataSet(data, 0xff, "TimetoBAD");
                layer2.addDataSet(limit, 0xcc0000, "Limit");
                // 0x00ff00 makes the severity line green, next to the blue time-to-BAD line and
                // the red limit line.
                layer3.addDataSet(lh, 0x00ff00, "Severity");

                c.xAxis().setLabels(timeStamps);
                // The label step is the count divided by five; 1,000 rows show every 200th label.
                c.xAxis().setLabelStep(timeStamps.Length / 5);
                c.setRoundedFrame();

                c.addTitle(testType);
                theChart.Chart = c;
                lblLoadingMsg.Text = "Charting....";
                Application.DoEvents();
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                owner.myDBManager.FreeDBConn(conKey);
                Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Ready.";
                if (makePDF == true)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception err)
            {
                // The catch frees the last borrowed conKey, logs at level 4 and sets the status to
                // "Error.".
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(conKey);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        /// <summary>
        /// Builds a bar histogram of relative similarity over 102 bins and can show log-scaled
        /// heights. It also records the x values of its labelled bins in HistogramBins.
        /// </summary>
        private void displayBarDistributionDensityChart(Boolean makePDF, Boolean yaslog)
        {
            int cnt = 0;
            int conKey = -1;
            string sql;
            SqlDataReader rdr = null;
            bool succ;

            // Bins 1 to 100 cover the range min to max. Bin 0 counts values below min, and bin 101
            // counts values above max.
            double[] data = new double[102];
            // The fixed range 0 to 1 defines the scale, so each in-range bin is about 0.01 wide.
            double min = 0;
            double max = 1;
            int ind = 0;
            double sim = 0.0;
            string testType = cmbChartType.Text.Split('-')[1] + " ";

            try
            {
                Cursor = Cursors.WaitCursor;
                ChartDirector.Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

                conKey = owner.myDBManager.GetFreeDBConn("displayBarDistributionSimilarityChart", modelname);
                if (conKey == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                // The column name is written in lower case here and read as "RelativeSimilarity"
                // below. The lookup succeeds because SqlDataReader falls back to a
                // case-insensitive name match.
                sql = "Select TimeStamp,relativeSimilarity from ModelMulti with(nolock)";
                if (cbHistogramALData.Checked == false)
                {
                    // In history mode the window and combination are both added. In online mode
                    // with all-data unchecked, no WHERE clause is added at all. The combination
                    // line assumes an item is selected.
                    if (rbHistoryChart.Checked)
                    {
                        sql = sql + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sql = sql + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sql = sql + " and Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                    }
                }
                else
                {
                    // The all-data option filters by combination only, using '*' when nothing is
                    // selected.
                    if (cmbCombinations.SelectedItem != null)
                        sql = sql + " where Combination = '" + cmbCombinations.SelectedItem.ToString().Trim().Replace("'", "''") + "'";
                    else
                        sql += " where Combination = '*'";
                }


                sql += " order by TimeStamp";

                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                succ = owner.myDBManager.GetDataReader(sql, conKey, ref rdr);
                if (succ == false)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                }

                // cnt counts only values that land in bins 1 to 100. It becomes the divisor that
                // turns counts into fractions.
                cnt = 0;
                while (rdr.Read())
                {
                    if (stopReport == true)
                    {
                        stopReport = false;
                        break;
                    }
                    if (rdr["RelativeSimilarity"] != DBNull.Value)
                    {
                        sim = (double)rdr["RelativeSimilarity"];
                        // Out-of-range values are tallied in the edge bins but not added to cnt.
                        if (sim > max) data[101]++;
                        if (sim < min) data[0]++;
                        if ((sim >= min) && (sim <= max))
                        {
                            // With min 0 and max 1, a value of 0.374 gives 37.4, which rounds to
                            // bin 37. A value under about 0.005 rounds to 0 and is neither binned
                            // nor counted. Math.Round rounds exact halves to the even integer.
                            ind = (int)Math.Round(100 * ((sim - min) / (max - min)));
                            if ((ind >= 1) && (ind <= 100))
                            {
                                data[ind]++;
                                cnt++;
                            }
                        }
                    }
                }

                // Every bin, including both edge bins, is divided by cnt. With 200 counted values,
                // a bin holding 10 becomes 0.05.
                for (int i = 0; i < 102; i++)
                {
                    data[i] = data[i] / cnt;
                    if (yaslog == true)
                    {
                        if (data[i] > 0)
                        {
                            // Log mode takes the natural log of the fraction plus one, so 0.05
                            // becomes about 0.0488. Empty bins stay at 0.
                            data[i] = Math.Log(data[i] + 1);
                        }
                    }
                }

                // Labels start empty so that only five bars carry text under the x axis.
                string[] labels = new string[102];
                for (int i = 0; i < 102; i++)
                {
                    labels[i] = "";
                }
                // With min 0 and max 1, the labels read "00.00" at bin 1, "00.25" at 26, "00.50"
                // at 53, "00.75" at 79 and "01.00" at 100.
                labels[1] = min.ToString("00.00");
                labels[100] = max.ToString("00.00");
                labels[53] = (min + (max - min) / 2).ToString("00.00");
                labels[26] = (min + (max - min) / 4).ToString("00.00");
                labels[79] = (min + (3 * (max - min) / 4)).ToString("00.00");


                // Each non-empty label is parsed back into HistogramBins at the same index, so
                // that array needs at least 101 slots.
                for (int i = 0; i < labels.Length; i++)
                {
                    if (!labels[i].Equals(""))
                    {
                        HistogramBins[i] = double.Parse(labels[i]);
                    }
                }

                // Create a XYChart object of size 600 x 580 pixels 
                XYChart c = new XYChart(600, 580);

                // Set the plotarea at (45, 30) with width 540 pixels and height 500 pixels 
                c.setPlotArea(45, 30, 540, 500);

                // Set y-axis title a font size 8
                c.yAxis().setTitle("%", "Arial Bold Italic", 8);
                // Set x-axis title with font size 8 
                c.xAxis().setTitle("Value", "Arial Bold Italic", 8);

                // Add a bar layer to the XYChart object using the supplied data
                c.addBarLayer(data, 0x00ff00);

                // The label array has one entry per bar, 102 in total, so labels align with bins
                // by index.
                c.xAxis().setLabels(labels);

                c.addTitle(testType + " Similarity");
                theChart.Chart = c;
                // The hover title shows the bin label and its normalized (or log-scaled) height.
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='{xLabel}:{value}'");
                owner.myDBManager.FreeDBConn(conKey);
                lblLoadingMsg.Text = "Ready.";
                Cursor = Cursors.Default;
                if (makePDF == true)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception err)
            {
                // Errors free conKey, log at level 4 and set the status to "Error.", as in the
                // other charts.
                Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(conKey);
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

    }
}
