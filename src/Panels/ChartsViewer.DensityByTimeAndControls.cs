/*
 * Builds two density charts from database rows with ChartDirector contour layers, and handles the
 * panel controls around them. The first chart takes one checked variable from ModelData and counts
 * how much it changes over time offsets of 1 to 29 rows. The second takes BM from ModelMulti and
 * counts how long runs at each BM level last. Both charts read only the rows the time pickers
 * allow when rbHistoryChart is checked. They take a connection slot from owner.myDBManager, return
 * it after reading, and stop early when stopReport is set. The other handlers set which options
 * each chart type enables, move or reset the time window and then call doShowChart, and fill four
 * variable slots from the checked list.
 */
using DetectorThinClient;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartDirector;
using System.Data.SqlClient;
using System.Threading;
using System.Data.SqlTypes;
using System.Reflection;

namespace DralaLia.Panels
{
    public partial class ChartsViewer : UserControl
    {
        // 2-Roc by time density chart
        private void display3DensityROCbyTimeChart(bool makePDF)
        {
            // Reads the series in timestamp order and clamps it to the variable's user range. It
            // then finds the range of every difference vals[i+j] - vals[i] for j from 1 to 29,
            // bins each difference into 40 bins per offset, and draws the counts as a contour.
            // scon stays -1 until a slot is taken, and the catch block hands it back to FreeDBConn
            // either way.
            int scon = -1;
            int cnt = 0;
            string s_selectedVar = "";
            string s1 = "";
            SqlDataReader sdr = null;
            bool ok;
            double newval;
            int i_val;
            double newVal;
            // Room for ten million readings is set aside up front. Readings past that grow the
            // array one element at a time, and it is trimmed to the real count once reading ends.
            double[] vals = new double[10000000];

            double[] vAxis = new double[40];
            double[] hAxis = new double[40];
            // Indexed [time offset, change bin]. Only offsets 1 to 29 are ever filled, so rows 0
            // and 30 to 39 stay zero.
            double[,] final = new double[40, 40];
            double minvarvalue = 0;
            double maxvarvalue = 0;

            // The bounds start at opposite extremes, so the first difference seen sets both of
            // them.
            double zmin = double.MaxValue;
            double zmax = double.MinValue;

            // The 40 by 40 grid flattened into 1600 contour points, one for each offset and bin
            // pair.
            double[] xData = new double[40 * 40];
            double[] yData = new double[40 * 40];
            double[] zData = new double[40 * 40];

            // Takes the text after the first '-' of the chart type. For example, "4-Density"
            // becomes "Density ".
            string chartTitle = cmbChartType.Text.Split('-')[1] + " ";
            try
            {
                Cursor = Cursors.WaitCursor;
                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

                // The loop keeps overwriting s_selectedVar, so if several items are checked the
                // last checked one is used.
                for (int i = 0; i < clbVars.Items.Count; i++)
                {
                    if (clbVars.GetItemCheckState(i) == CheckState.Checked)
                    {
                        s_selectedVar = clbVars.Items[i].ToString();
                    }
                }
                if (s_selectedVar.Equals(""))
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show("Please select variable");
                    lblLoadingMsg.Text = "Ready.";
                    return;
                }
                // Matches the model variable by trimmed name to get the clamp range
                // UserLow..UserHigh and the units for the title. If several variables match, the
                // last one sets the range and each match adds to the title.
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].Variables.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelindex].Variables[i].Name != null && s_selectedVar != null)
                    {
                        if (s_selectedVar.Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[i].Name.Trim()))
                        {
                            minvarvalue = owner.myDataRepository.Models[modelindex].Variables[i].UserLow;
                            maxvarvalue = owner.myDataRepository.Models[modelindex].Variables[i].UserHigh;
                            chartTitle += " " + s_selectedVar + " [" + owner.myDataRepository.getvarUnits(modelindex, s_selectedVar) + "] ";
                        }
                    }
                }

                // Brackets the column name and doubles any ']' so the name stays one SQL
                // identifier. For example, a]b becomes [a]]b].
                string quotedVar = "[" + s_selectedVar.Replace("]", "]]") + "]";
                // Without history mode the whole table is read. History mode adds inclusive bounds
                // from the two pickers, written into the SQL text as formatted date strings.
                if (rbHistoryChart.Checked == false)
                {
                    s1 = "Select TimeStamp," + quotedVar + " from ModelData with(nolock) order by TimeStamp ";
                }
                if (rbHistoryChart.Checked)
                {
                    s1 = "Select TimeStamp," + quotedVar + " from ModelData with(nolock)";
                    s1 = s1 + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    s1 = s1 + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    s1 += "  order by TimeStamp ";
                }
                // Returns a connection slot index, or -1 when none is free.
                scon = owner.myDBManager.GetFreeDBConn("display2ROCbyTimeDensityChart", modelname);
                if (scon == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                lblLoadingMsg.Text = "Going to database...";
                // Lets the label repaint before the query blocks the UI thread.
                Application.DoEvents();

                // On failure the slot is handed back before returning, because the catch block is
                // not reached on this path.
                ok = owner.myDBManager.GetDataReader(s1, scon, ref sdr);
                if (!ok)
                {
                    owner.myDBManager.FreeDBConn(scon);
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                    return;
                }

                while (sdr.Read())
                {
                    // The flag is cleared as the loop exits, so the next chart starts with it
                    // unset. Rows read so far are still charted.
                    if (stopReport)
                    {
                        stopReport = false;
                        break;
                    }
                    // Null readings are skipped and not counted, so vals holds only real readings
                    // in timestamp order.
                    if (sdr[s_selectedVar] == DBNull.Value)
                        continue;
                    cnt++;
                    if (vals.Length < cnt)
                    {
                        Array.Resize<double>(ref vals, cnt);
                    }
                    // The reading is unboxed as double, so a column of any other type throws
                    // InvalidCastException and ends in the catch block. Out-of-range readings are
                    // clamped: with a range of 0..100, a reading of 130 is stored as 100 and -5 as
                    // 0.
                    if ((double)sdr[s_selectedVar] >= minvarvalue && (double)sdr[s_selectedVar] <= maxvarvalue && sdr[s_selectedVar] != DBNull.Value)
                    {
                        vals[cnt - 1] = (double)sdr[s_selectedVar];
                    }
                    else
                    {
                        if ((double)sdr[s_selectedVar] < minvarvalue)
                        { 
                            vals[cnt - 1] = minvarvalue;
                        }
                        if ((double)sdr[s_selectedVar] > maxvarvalue)
                        { 
                            vals[cnt - 1] = maxvarvalue; 
                        }
                    }
                }
                // Hands the slot back as soon as reading ends; the rest of the work uses only
                // vals.
                owner.myDBManager.FreeDBConn(scon);
                
                Array.Resize<double>(ref vals, cnt);
                // i stops 30 before the end so that i + j, with j up to 29, stays inside vals.
                // With 30 or fewer readings this loop and the binning loop do not run.
                for (int i = 0; i < vals.Length - 30; i++) // analize each point in a windown size
                {
                    for (int j = 1; j < 30; j++) // point - time - 1, i-j
                    {
                        newval = vals[i + j] - vals[i]; // size of the change in a window
                        if (zmin > newval)
                        {
                            zmin = newval;
                        }
                        if (zmax < newval)
                        {
                            zmax = newval;
                        }
                    }
                }
                // Just to make sure range is ok
                double userdefv1;
                // A non-empty value that parses as double replaces the computed low bound. Empty
                // or unparsable text keeps the value found from the data.
                if (txtLowM.Text.Equals("") == false)
                {
                    if (double.TryParse(txtLowM.Text, out userdefv1))
                    {
                        zmin = userdefv1;
                    }
                }

                if (txtHighM.Text.Equals("") == false)
                {
                    if (double.TryParse(txtHighM.Text, out userdefv1))
                    {
                        zmax = userdefv1;
                    }
                }

                // Second pass over the same differences. Each one is clamped to the final bounds,
                // which may be user-set, and counted in its bin.
                for (int i = 0; i < vals.Length - 30; i++)
                {
                    for (int j = 1; j < 30; j++)
                    {
                        newVal = vals[i + j] - vals[i];
                        if (newVal > zmax)
                            newVal = zmax;
                        if (newVal < zmin)
                            newVal = zmin;
                        // Maps the difference onto 0..40. For example, with zmin -2 and zmax 2, a
                        // change of 0.5 gives (2.5 / 4) * 40 = 10 * ... = 25, so bin 25. A change
                        // equal to zmax gives 40, which the range check below drops.
                        i_val = (int)Math.Round((newVal - zmin) / (zmax - zmin) * 40, 0);
                        if (i_val >= 0 && i_val <= 39)
                        {
                            // Row j is the time offset and column i_val is the change bin. Each
                            // cell counts how many start points saw that change after j rows.
                            final[j, i_val]++;
                        }
                    }
                }

                // Flattens the grid for the contour layer. x is the time offset, y is the lower
                // edge of the change bin (zmin plus j fortieths of the range), and z is the count.
                for (int i = 0; i < 40; i++)
                {
                    for (int j = 0; j < 40; j++)
                    {
                        xData[i + 40 * j] = i;
                        yData[i + 40 * j] = zmin + j * (zmax - zmin) / 40;
                        zData[i + 40 * j] = final[i, j];
                    }
                }

                // Counts are cut at 200. The color axis below is scaled 0 to 250, so colors above
                // 200 on that axis are never used.
                for (int i = 0; i < zData.Length; i++)
                {
                    if (zData[i] > 200)
                    {
                        zData[i] = 200;
                    }
                }

                lblLoadingMsg.Text = "Charting....";
                // 600 by 500 canvas with a 400 by 400 plot area at (75, 40). The color axis starts
                // at x 505, to the right of the plot edge at 475.
                XYChart c = new XYChart(600, 500);
                c.setPlotArea(75, 40, 400, 400, -1, -1, -1, c.dashLineColor(unchecked((int)0x80000000), Chart.DotLine), -1);
                c.yAxis().setTitle("Change in variable", "Arial Bold Italic", 12);
                c.xAxis().setTitle("Time window", "Arial Bold Italic", 12);
                c.xAxis().setWidth(3);
                c.yAxis().setWidth(3);
                // Add a contour layer using the given data
                ContourLayer layer = c.addContourLayer(xData, yData, zData);
                // Draws the grid lines over the contour fill instead of under it.
                c.getPlotArea().moveGridBefore(layer);
                ColorAxis cAxis = layer.setColorAxis(505, 40, Chart.TopLeft, 400, Chart.Right);
                layer.colorAxis().setColorGradient(true);
                layer.colorAxis().setLinearScale(0, 250);
                c.addTitle(chartTitle);
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='[{dataSetName}] Range = {x} miles, Capacity = {value} tons, Length = {z} meters'");
                theChart.Chart = c;
                lblLoadingMsg.Text = "Ready.";
                Cursor = Cursors.Default;

                // Saves the chart shown on screen. ChartDirector's makeChart picks the image
                // format from the file extension, and the filter here offers .bmp.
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
                // Restores the cursor, hands back the slot (which may still be -1 if the failure
                // came before one was taken) and logs the message.
                Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Error.";
                owner.myDBManager.FreeDBConn(scon);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
            }
        }
        // 3-Density DC by time chart
        private void display3DensityDCbyTimeChart(bool makePDF)
        {
            // Counts, for each BM level, how many consecutive rows stayed at or above it, and
            // records each run length. The result is drawn as a contour of run length against
            // level. The scale radio buttons set the grid size.
            int scon = -1;
            string s1;
            SqlDataReader sdr = null;
            bool ok;
            double BM;
            int iBM = 0;
            int blockIndex = 0;
            // Default scale: 10 levels (b), run lengths 0 to 59, and a flattened size of 61 * 11 =
            // 671 points. The larger scales keep size equal to xsize * ysize and eff_y equal to
            // actual_size - 1.
            int xsize = 61;
            int ysize = 11;
            int size = 671;
            int b = 10;
            // The highest level index a reading can reach, always b - 1, so xblocks[b] is never
            // raised.
            int i10_61_zero_bk = 9;
            int eff_y = 59;
            int actual_size = 60;
            double scale = 1;
            
            string chartTitle = cmbChartType.Text.Split('-')[1] + " ";
            if (rbScale2.Checked)
            {
                xsize = 181;
                ysize = 21;
                size = 3801;
                b = 20;
                i10_61_zero_bk = 19;
                eff_y = 179;
                actual_size = 180;
                scale = 2;
            }
            if (rbScale3.Checked)
            {
                xsize = 301;
                ysize = 31;
                size = 9331;
                b = 30;
                i10_61_zero_bk = 29;
                eff_y = 299;
                actual_size = 300;
                scale = 3;
            }

            // Indexed [run length, level].
            double[,] final = new double[xsize, ysize];
            // xblocks[i] counts the current run of consecutive rows whose rounded BM*10 was above
            // i. It has b + 1 slots, so the last slot stays zero and ends the level search.
            int[] xblocks = new int[ysize];
            double[] xData = new double[size];
            double[] yData = new double[size];
            double[] zData = new double[size];
            try
            {
                Cursor = Cursors.WaitCursor;
                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                // The BM > 0 condition leaves out rows where BM is zero, negative or null.
                s1 = "Select TimeStamp,BM from ModelMulti with(nolock) where BM >0 ";

                if (rbHistoryChart.Checked)
                {
                    // History mode adds the inclusive picker bounds after the BM filter, written
                    // into the SQL text as formatted date strings.
                    s1 = s1 + " and TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    s1 = s1 + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }
                s1 += " order by TimeStamp";
                // Takes a connection slot; -1 means none was free and nothing else has been done
                // yet.
                scon = owner.myDBManager.GetFreeDBConn("display2ROCbyTimeDensityChart", modelname);
                if (scon == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }

                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();

                // On a failed read the slot is handed back here, because the catch block is not
                // reached on this path.
                ok = owner.myDBManager.GetDataReader(s1, scon, ref sdr);
                if (!ok)
                {
                    owner.myDBManager.FreeDBConn(scon);
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    Cursor = Cursors.Default;
                    return;
                }

                while (sdr.Read())
                {
                    // Clears the flag as it stops, so rows counted so far are still charted.
                    if (stopReport)
                    {
                        stopReport = false;
                        break;
                    }
                    if (sdr["BM"] != DBNull.Value)
                    {
                        BM = (double)sdr["BM"];
                        // Turns BM into a level count and caps it at b - 1. For example, BM 0.34
                        // gives 3, and BM 2.0 gives 20, which is capped to 9 at the default scale.
                        iBM = (int)Math.Round(BM * 10, 0);
                        if (iBM > i10_61_zero_bk)
                            iBM = i10_61_zero_bk;
                        // Each level below the reading extends its run. Every level from the
                        // reading up is reset, so a run ends as soon as BM drops under its level.
                        for (int i = 0; i < iBM; i++)
                        {
                            xblocks[i]++;
                        }
                        for (int i = iBM; i < b; i++)
                        {
                            xblocks[i] = 0;
                        }
                    }
                    else  // if block mess is null -- reset all
                    {
                        // A null reading ends every run.
                        for (int i = 0; i < b; i++)
                        {
                            if (i < b)
                            {
                                xblocks[i] = 0;
                            }
                        }
                    }
                    // Finds the highest level whose next level is zero and records that level's
                    // current run length. For example, three rows with level 3 raise xblocks[2] to
                    // 1, 2 and 3, adding one each to final[1,2], final[2,2] and final[3,2]. A
                    // level-0 reading adds one to final[0,0].
                    for (int i = 0; i < b; i++)
                    {
                        if (xblocks[i + 1] == 0) // next block is zero
                        {
                            blockIndex = xblocks[i];
                            // Runs longer than the grid are counted in its last row.
                            if (blockIndex > eff_y)
                            {
                                blockIndex = eff_y;
                            }
                            final[blockIndex, i]++;
                            break;
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(scon);

                // Flattens row-major with index b * i + j. x is the run length, and y is scale * j
                // / b, which equals j / 10 at every scale, so y is the BM level.
                for (int i = 0; i < actual_size; i++)
                {
                    for (int j = 0; j < b; j++)
                    {
                        xData[b * i + j] = i;
                        yData[b * i + j] = (scale * j) / b;
                        // Empty cells become 1 in both final and zData. Other counts are cut at
                        // 300.
                        if (final[i, j] < 1)
                        {
                            final[i, j] = 1;
                            zData[b * i + j] = final[i, j];
                        }
                        else
                        {
                            if (final[i, j] < 300)
                                zData[b * i + j] = final[i, j];
                            else
                                zData[b * i + j] = 300;
                        }
                    }
                }
                // Makes sure every point has a z of at least 1, including any left unset by the
                // loop above.
                for (int i = 0; i < zData.Length; i++)
                {
                    if (zData[i] < 1)
                    {
                        zData[i] = 1;
                    }
                }

                lblLoadingMsg.Text = "Charting....";
                XYChart c = new XYChart(600, 500);
                c.setPlotArea(75, 40, 400, 400, -1, -1, -1, c.dashLineColor(unchecked((int)0x80000000), Chart.DotLine), -1);
                c.addTitle("Dynamic change by time window", "Times New Roman Bold Italic", 18);
                c.yAxis().setTitle("Dynamic change value", "Arial Bold Italic", 12);
                c.xAxis().setTitle("Time window", "Arial Bold Italic", 12);
                c.xAxis().setWidth(3);
                c.yAxis().setWidth(3);
                // Add a contour layer using the given data
                ContourLayer layer = c.addContourLayer(xData, yData, zData);
                c.getPlotArea().moveGridBefore(layer);
                // The color axis sits right of the plot area, as in the change chart, but is
                // scaled 0 to 100.
                ColorAxis cAxis = layer.setColorAxis(505, 40, Chart.TopLeft, 400, Chart.Right);
                layer.colorAxis().setColorGradient(true);
                layer.colorAxis().setLinearScale(0, 100);
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='[{dataSetName}] Range = {x} min = {value} tons, Length = {z} meters'");
                theChart.Chart = c;
                lblLoadingMsg.Text = "Ready.";
                Cursor = Cursors.Default;
                
                // Saves the chart as an image, with the format taken from the file extension.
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
                // Restores the cursor, hands back the slot and logs the exception message.
                Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Error.";
                owner.myDBManager.FreeDBConn(scon);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Redraws the selected chart without saving an image.
        /// </summary>
        private void btnRefershChart_Click(object sender, EventArgs e)
        {
            doShowChart(false);
        }
        /// <summary>
        /// Copies the chart type into the group title and enables the options that type uses. An
        /// index outside 0 to 18 leaves the enabled states as they were.
        /// </summary>
        private void cmbChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                grpBox.Text = cmbChartType.Text;
                // Each mask character turns one option group on ('1') or off, in the order set by
                // setEnableDisable. For example, "0000110" enables only cbShowAvgLimit5s and the
                // variable list.
                switch (cmbChartType.SelectedIndex)
                {
                    case 0:
                        setEnableDisable("0000110");
                        break;
                    case 1:
                        setEnableDisable("1110001");
                        break;
                    case 2:
                        setEnableDisable("0000001");
                        break;
                    case 3:
                        setEnableDisable("0000000");
                        break;
                    case 4:
                        setEnableDisable("0000000");
                        break;
                    case 5:
                        setEnableDisable("0001010");
                        break;
                    case 6:
                        setEnableDisable("0000000");
                        break;
                    case 7:
                        setEnableDisable("0001010");
                        break;
                    case 8:
                        setEnableDisable("0001000");
                        break;
                    case 9:
                        setEnableDisable("0001000");
                        break;
                    case 10:
                        setEnableDisable("0001000");
                        break;
                    case 11:
                        setEnableDisable("0001000");
                        break;
                    case 12:
                        setEnableDisable("0000010");
                        break;
                    case 13:
                        setEnableDisable("0000110");
                        break;
                    case 14:
                        setEnableDisable("0000110");
                        break;
                    case 15:
                        setEnableDisable("0000010");
                        break;
                    case 16:
                        setEnableDisable("0000011");
                        break;
                    case 17:
                        setEnableDisable("0000010");
                        break;
                    case 18:
                        setEnableDisable("0000000");
                        break;
                }
                // The scale choice is shown only for chart type 17.
                if (cmbChartType.SelectedIndex == 17)
                {
                    dcScale.Visible = true;
                }
                else
                {
                    dcScale.Visible = false;
                }
                // Marking by rule is available only for chart type 0.
                if (cmbChartType.SelectedIndex == 0)
                {
                    selectMarkByRule.Enabled = true;
                }
                else
                {
                    selectMarkByRule.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Reads a seven-character mask in which only the character '1' enables a control.
        /// Positions 1 to 6 map to one control each, and position 7 maps to the manual Y range
        /// checkbox and its two text boxes together.
        /// </summary>
        private void setEnableDisable(string bitmask)
        {
            try
            {
                // The first six controls are turned off first. If the mask is too short, Substring
                // throws, the error is logged, and the controls after the last readable position
                // stay off.
                cbShowTopolog.Enabled = false;
                cbShowDistancetoCluster.Enabled = false;
                cbShowAbsolutCases.Enabled = false;
                cbHistogramALData.Enabled = false;
                cbShowAvgLimit5s.Enabled = false;
                clbVars.Enabled = false;
                //1
                if (bitmask.Substring(0, 1).Equals("1"))
                {
                    cbShowTopolog.Enabled = true;
                }
                else
                {
                    cbShowTopolog.Enabled = false;
                }
                //2
                if (bitmask.Substring(1, 1).Equals("1"))
                {
                    cbShowDistancetoCluster.Enabled = true;
                }
                else
                {
                    cbShowDistancetoCluster.Enabled = false;
                }
                //3
                if (bitmask.Substring(2, 1).Equals("1"))
                {
                    cbShowAbsolutCases.Enabled = true;
                }
                else
                {
                    cbShowAbsolutCases.Enabled = false;
                }
                //4
                if (bitmask.Substring(3, 1).Equals("1"))
                {
                    cbHistogramALData.Enabled = true;
                }
                else
                {
                    cbHistogramALData.Enabled = false;
                }
                //5
                if (bitmask.Substring(4, 1).Equals("1"))
                {
                    cbShowAvgLimit5s.Enabled = true;
                }
                else
                {
                    cbShowAvgLimit5s.Enabled = false;
                }
                //6
                if (bitmask.Substring(5, 1).Equals("1"))
                {
                    clbVars.Enabled = true;
                }
                else
                {
                    clbVars.Enabled = false;
                }
                //7
                if (bitmask.Substring(6, 1).Equals("1"))
                {
                    // The manual Y range check box and both of its text boxes are enabled or
                    // disabled together.
                    cbManualY.Enabled = true;
                    txtHighM.Enabled = true;
                    txtLowM.Enabled = true;
                }
                else
                {
                    cbManualY.Enabled = false;
                    txtHighM.Enabled = false;
                    txtLowM.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Fills the first ten entries of colors with 0xRRGGBB values. If the array is shorter, the
        /// exception is swallowed after the entries that fit are set.
        /// </summary>
        private void setColorArray()
        {
            try
            {
                colors[0] = 0xffffff; //white
                colors[1] = 0xfafd80; // light yellow
                colors[2] = 0xff8000; // dark orange
                colors[3] = 0xff80ff; // pink
                colors[4] = 0x00ff00; // pure green
                colors[5] = 0x008000; // dark green
                colors[6] = 0x804000; // brown
                colors[7] = 0x0000ff; //blue
                colors[8] = 0xc0c0c0; // Light Gray
                colors[9] = 0x000000; // black
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the window forward by its own length and redraws in history mode. For example,
        /// 08:00 to 10:00 becomes 10:00 to 12:00. Errors are swallowed.
        /// </summary>
        private void btnShiftWindowNext_Click(object sender, EventArgs e)
        {
            try
            {
                TimeSpan ts = dtEnddate.Value - dtStartTime.Value;
                dtStartTime.Value = dtStartTime.Value.Add(ts);
                dtEnddate.Value = dtEnddate.Value.Add(ts);
                rbHistoryChart.Checked = true;
                doShowChart(false);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the window back by its own length, for example from 08:00 to 10:00 to 06:00 to
        /// 08:00, then redraws in history mode.
        /// </summary>
        private void btnShiftWindowPriv_Click(object sender, EventArgs e)
        {
            try
            {
                TimeSpan ts = dtEnddate.Value - dtStartTime.Value;
                dtStartTime.Value = dtStartTime.Value.Add(-ts);
                dtEnddate.Value = dtEnddate.Value.Add(-ts);
                rbHistoryChart.Checked = true;
                doShowChart(false);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the window to start at the earliest ModelData timestamp, keeps its length, and
        /// redraws in history mode.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string s1;
            int scon = -1;
            SqlDataReader sdr = null;
            try
            {
                TimeSpan ts = dtEnddate.Value - dtStartTime.Value;

                // A window shorter than an hour is replaced by 24 hours. For example, a 30-minute
                // window becomes a full day from the new start.
                if (ts.TotalMinutes < 60)
                {
                    ts = dtStartTime.Value.AddHours(24) - dtStartTime.Value;
                }
                s1 = "Select min(TimeStamp) from ModelData";
                scon = owner.myDBManager.GetFreeDBConn("button2_Click", modelname);
                if (scon == -1)
                {
                    owner.myLogManager.AddLine2LogFile("Unable to get free DB connection", this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
                    return;
                }
                // The success flag is not read. A null reader or empty result leaves the pickers
                // unchanged, and the chart is still redrawn.
                owner.myDBManager.GetDataReader(s1, scon, ref sdr);
                if (sdr != null)
                {
                    if (sdr.HasRows)
                    {
                        sdr.Read();
                        if (sdr[0] != DBNull.Value)
                        {
                            // Unboxes the value as DateTime; the end picker is then set from the
                            // new start.
                            dtStartTime.Value = (DateTime)sdr[0];
                            dtEnddate.Value = dtStartTime.Value.Add(ts);
                            rbHistoryChart.Checked = true;
                        }
                    }
                }
                // Hands the slot back before redrawing, because doShowChart may take connections
                // of its own.
                owner.myDBManager.FreeDBConn(scon);
                doShowChart(false);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the window to end at the latest ModelData timestamp, keeps its length (or 24 hours
        /// if under an hour), and redraws in history mode.
        /// </summary>
        private void btnGetLastDate_Click(object sender, EventArgs e)
        {
            string s1;
            int scon = -1;
            SqlDataReader sdr = null;
            try
            {
                TimeSpan ts = dtEnddate.Value - dtStartTime.Value;

                if (ts.TotalMinutes < 60)
                {
                    ts = dtStartTime.Value.AddHours(24) - dtStartTime.Value;
                }
                s1 = "Select max(TimeStamp) from ModelData with(nolock)";
                scon = owner.myDBManager.GetFreeDBConn("button2_Click", modelname);
                if (scon == -1)
                {
                    owner.myLogManager.AddLine2LogFile("Unable to get free DB connection", this.GetType().Name, MethodBase.GetCurrentMethod().Name, (int)LogMessageEnum.Exception, Thread.CurrentThread.Name);
                    return;
                }
                owner.myDBManager.GetDataReader(s1, scon, ref sdr);
                if (sdr != null)
                {                    
                    if (sdr.HasRows)
                    {
                        sdr.Read();
                        if (sdr[0] != DBNull.Value)
                        {
                            dtEnddate.Value = (DateTime)sdr[0];
                            // The start is set from the new end, so the window keeps its length.
                            dtStartTime.Value = dtEnddate.Value.Add(-ts);
                            rbHistoryChart.Checked = true;
                        }
                    }
                }
                owner.myDBManager.FreeDBConn(scon);
                doShowChart(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The read loops of the density charts check this flag once per row and clear it when they
        /// stop.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            stopReport = true;
        }
        /// <summary>
        /// Refreshes the variable slots after each mouse release on the list. Errors are swallowed.
        /// </summary>
        private void clbVars_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                updateColorBox();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the first four checked variables, in list order, in slots 1 to 4. Each slot gets
        /// the variable's autoscale setting, color, low/high range and statistics text.
        /// </summary>
        public void updateColorBox()
        {
            // Number of the next free slot. It reaches 5 after the fourth checked item, so any
            // further checked items match no block.
            int i = 1;
            Color c = Color.Black;
            double v1 = 0;
            double v2 = 0;
            bool ok = false;
            try
            {
                // All four titles and messages are cleared first, so slots without a checked item
                // come out blank.
                grpVar1.Text = "";
                grpVar2.Text = "";
                grpVar3.Text = "";
                grpVar4.Text = "";
                lblVarMessage1.Text = "";
                lblVarMessage2.Text = "";
                lblVarMessage3.Text = "";
                lblVarMessage4.Text = "";
                for (int j = 0; j < clbVars.Items.Count; j++)
                {
                    if (clbVars.GetItemCheckState(j) == CheckState.Checked)
                    {
                        // The slot blocks are tested from 4 down to 1. Each block raises i, so
                        // testing in descending order keeps one item from also filling the next
                        // slot in the same pass.
                        if (i == 4)
                        {
                            i++;
                            grpVar4.Text = clbVars.Items[j].ToString();
                            for (int k = 0; k < owner.myDataRepository.Models[modelindex].Variables.Length; k++)
                            {
                                // Compares the model name with the trimmed item text using
                                // ordinal, case-sensitive Equals.
                                if (owner.myDataRepository.Models[modelindex].Variables[k].Name.Equals(grpVar4.Text.Trim()))
                                {
                                    cbAutoScale4.Checked = owner.myDataRepository.Models[modelindex].Variables[k].Chart_autoscale;
                                    btnColorVar4.BackColor = owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color;
                                    // This stored color counts as no color set, so the slot color
                                    // comes from getColor, using the variable's semantic name and
                                    // the slot number.
                                    if (owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color == Color.FromArgb(255, 0, 255, 128)) // if not setup
                                    {
                                        btnColorVar4.BackColor = getColor(owner.myDataRepository.getVarScemanticName(modelindex, owner.myDataRepository.Models[modelindex].Variables[k].Name), 4);
                                    }
                                    // A color registered for the name in SetColor overrides both
                                    // the stored and the fallback color.
                                    if (SetColor.NameHasColor(grpVar4.Text.Trim()))
                                    {
                                        btnColorVar4.BackColor = SetColor.GetColor4Name(grpVar4.Text.Trim());
                                    }
                                    // The valid range is shown first and is replaced by the
                                    // color-scale bounds when getColorScale succeeds.
                                    txtLow4.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidLow.ToString();
                                    txtHigh4.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidHigh.ToString();
                                    ok = myColorScaleManager.getColorScale(modelindex, grpVar4.Text.Trim(), ref c, ref v1, ref v2);
                                    if (ok)// write Color window
                                    {
                                        txtLow4.Text = v1.ToString();
                                        txtHigh4.Text = v2.ToString();
                                        // "00.00" pads to two integer digits, so 3.456 shows as
                                        // "03.46".
                                        lblVarMessage4.Text = "Avg:" + owner.myDataRepository.Models[modelindex].Variables[k].Average.ToString("00.00");
                                        lblVarMessage4.Text = lblVarMessage4.Text + " STD:" + owner.myDataRepository.Models[modelindex].Variables[k].STD.ToString("00.00");
                                        if (owner.myDataRepository.Models[modelindex].Variables[k].VarRole == (int)varRole_Enum.Disable)
                                        {
                                            lblVarMessage4.Text = lblVarMessage4.Text + " Dis";
                                        }
                                        // Leaves the variable scan only after a successful
                                        // color-scale lookup. Otherwise later variables with the
                                        // same name are tried and can overwrite the slot.
                                        break; 
                                    }
                                }
                            }
                        }
                        if (i == 3)
                        {
                            i++;
                            grpVar3.Text = clbVars.Items[j].ToString();
                            for (int k = 0; k < owner.myDataRepository.Models[modelindex].Variables.Length; k++)
                            {
                                if (owner.myDataRepository.Models[modelindex].Variables[k].Name.Equals(grpVar3.Text.Trim()))
                                {
                                    cbAutoScale3.Checked = owner.myDataRepository.Models[modelindex].Variables[k].Chart_autoscale;
                                    btnColorVar3.BackColor = owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color;
                                    if (owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color == Color.FromArgb(255, 0, 255, 128))
                                    {
                                        btnColorVar3.BackColor = getColor(owner.myDataRepository.getVarScemanticName(modelindex, owner.myDataRepository.Models[modelindex].Variables[k].Name), 3);
                                    }
                                    if (SetColor.NameHasColor(grpVar3.Text.Trim()))
                                    {
                                        btnColorVar3.BackColor = SetColor.GetColor4Name(grpVar3.Text.Trim());
                                    }
                                    txtLow3.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidLow.ToString();
                                    txtHigh3.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidHigh.ToString();
                                    ok = myColorScaleManager.getColorScale(modelindex, grpVar3.Text.Trim(), ref c, ref v1, ref v2);
                                    if (ok)// write Color window
                                    {
                                        txtLow3.Text = v1.ToString();
                                        txtHigh3.Text = v2.ToString();
                                        lblVarMessage3.Text = "Avg:" + owner.myDataRepository.Models[modelindex].Variables[k].Average.ToString("00.00");
                                        lblVarMessage3.Text = lblVarMessage3.Text + " STD:" + owner.myDataRepository.Models[modelindex].Variables[k].STD.ToString("00.00");
                                        if (owner.myDataRepository.Models[modelindex].Variables[k].VarRole == (int)varRole_Enum.Disable)
                                        {
                                            lblVarMessage3.Text = lblVarMessage3.Text + " Dis";
                                        }
                                        break; 
                                    }
                                }
                            }
                        }
                        if (i == 2)
                        {
                            i++;
                            grpVar2.Text = clbVars.Items[j].ToString();
                            for (int k = 0; k < owner.myDataRepository.Models[modelindex].Variables.Length; k++)
                            {
                                if (owner.myDataRepository.Models[modelindex].Variables[k].Name.Equals(grpVar2.Text.Trim()))
                                {
                                    cbAutoScale2.Checked = owner.myDataRepository.Models[modelindex].Variables[k].Chart_autoscale;
                                    btnColorVar2.BackColor = owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color;
                                    if (owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color == Color.FromArgb(255, 0, 255, 128))
                                    {
                                        btnColorVar2.BackColor = getColor(owner.myDataRepository.getVarScemanticName(modelindex, owner.myDataRepository.Models[modelindex].Variables[k].Name), 2);
                                    }
                                    if (SetColor.NameHasColor(grpVar2.Text.Trim()))
                                    {
                                        btnColorVar2.BackColor = SetColor.GetColor4Name(grpVar2.Text.Trim());
                                    }
                                    txtLow2.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidLow.ToString();
                                    txtHigh2.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidHigh.ToString();
                                    ok = myColorScaleManager.getColorScale(modelindex, grpVar2.Text.Trim(), ref c, ref v1, ref v2);
                                    if (ok)// write Color window
                                    {
                                        txtLow2.Text = v1.ToString();
                                        txtHigh2.Text = v2.ToString();
                                        lblVarMessage2.Text = "Avg:" + owner.myDataRepository.Models[modelindex].Variables[k].Average.ToString("00.00");
                                        lblVarMessage2.Text = lblVarMessage2.Text + " STD:" + owner.myDataRepository.Models[modelindex].Variables[k].STD.ToString("00.00");
                                        if (owner.myDataRepository.Models[modelindex].Variables[k].VarRole == (int)varRole_Enum.Disable)
                                        {
                                            lblVarMessage2.Text = lblVarMessage2.Text + " Dis";
                                        }
                                        break; 
                                    }
                                }
                            }
                        }
                        if (i == 1)
                        {
                            i++;
                            grpVar1.Text = clbVars.Items[j].ToString();
                            for (int k = 0; k < owner.myDataRepository.Models[modelindex].Variables.Length; k++)
                            {
                                if (owner.myDataRepository.Models[modelindex].Variables[k].Name.Equals(grpVar1.Text.Trim()))
                                {
                                    cbAutoScale1.Checked = owner.myDataRepository.Models[modelindex].Variables[k].Chart_autoscale;
                                    btnColorVar1.BackColor = owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color;
                                    if (owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color == Color.FromArgb(255, 0, 255, 128))
                                    {
                                        btnColorVar1.BackColor = getColor(owner.myDataRepository.getVarScemanticName(modelindex, owner.myDataRepository.Models[modelindex].Variables[k].Name), 1);
                                    }
                                    if (SetColor.NameHasColor(grpVar1.Text.Trim()))
                                    {
                                        btnColorVar1.BackColor = SetColor.GetColor4Name(grpVar1.Text.Trim());
                                    }
                                    txtLow1.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidLow.ToString();
                                    txtHigh1.Text = owner.myDataRepository.Models[modelindex].Variables[k].ValidHigh.ToString();
                                    ok = myColorScaleManager.getColorScale(modelindex, grpVar1.Text.Trim(), ref c, ref v1, ref v2);
                                    if (ok)// write Color window
                                    {
                                        txtLow1.Text = v1.ToString();
                                        txtHigh1.Text = v2.ToString();
                                        // Only slot 1 also updates the statistics limits held in
                                        // varLowStatLimit and varHighStatLimit.
                                        varLowStatLimit = owner.myDataRepository.Models[modelindex].Variables[k].StatisticsLow;
                                        varHighStatLimit = owner.myDataRepository.Models[modelindex].Variables[k].StatisticsHigh;
                                        lblVarMessage1.Text = "Avg:" + owner.myDataRepository.Models[modelindex].Variables[k].Average.ToString("00.00");
                                        lblVarMessage1.Text = lblVarMessage1.Text + " STD:" + owner.myDataRepository.Models[modelindex].Variables[k].STD.ToString("00.00");
                                        if (owner.myDataRepository.Models[modelindex].Variables[k].VarRole == (int)varRole_Enum.Disable)
                                        {
                                            lblVarMessage1.Text = lblVarMessage1.Text + " Dis";
                                        }
                                        break; 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors go only to the console. Slots filled before the failure keep their
                // values.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
