/*
 * Builds two ChartDirector charts for this panel from rows of the ModelData table. One is a
 * time-series line chart of up to four checked variables. The other is a 102-bin distribution bar
 * chart of a single variable. Both read the same controls to choose a TimeStamp range: a window
 * ending at the model's last record, a picked start and end, or every row. Both take a connection
 * index from owner.myDBManager, stream rows through a SqlDataReader, stop early when the
 * stopReport field is set, and put the result into theChart. The line chart also inserts blank
 * points at large time gaps, can thin points through mustDisplay, and overlays event, daily-count
 * and rule marks before an optional save to a file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Timers;
using System.Threading;
using ChartDirector;
using System.Reflection;



namespace DralaLia.Panels
{
    public partial class ChartsViewer : UserControl
    {
        /// <summary>
        /// Loads the rows into parallel arrays, one index per point, and optionally makes a thinned
        /// copy in the N-prefixed arrays. It then draws one line layer per selected variable, each
        /// on its own axis. When makePDF is true, a save dialog opens after the chart is shown and
        /// makeChart writes the chart to the chosen file.
        /// </summary>
        private void displayRawDataCharts(bool makePDF)
        {
           
            Cursor.Current = Cursors.WaitCursor;
            string columnNames = "";
            int varCount = 0;
            int counter = 0;
            int dbconn = -1;
            string sSQL;
            SqlDataReader myReader = null;
            bool rc = false;
            DateTime LastXDaysDate = new DateTime();
            DateTime LastXHourDate = new DateTime();
            // The raw arrays start at 1,000,000 slots. They are grown when counter passes their
            // length and trimmed to counter after the read loop. The N arrays are filled by the
            // thinning pass and trimmed to missingData.
            string[] xLabels = new string[1000000];
            double[] p1data = new double[1000000];
            double[] p2data = new double[1000000];
            double[] p3data = new double[1000000];
            double[] p4data = new double[1000000];
            double[] UpperLimit = new double[1000000];
            double[] LowerLimit = new double[1000000];
            string[] xNLabels = new string[1000000];
            double[] p1Ndata = new double[1000000];
            double[] p2Ndata = new double[1000000];
            double[] p3Ndata = new double[1000000];
            double[] p4Ndata = new double[1000000];
            double[] NUpperLimit = new double[1000000];
            double[] NLowerLimit = new double[1000000];
            // Counts the points copied into the N arrays during thinning. It is also their final
            // length.
            int missingData = 0;
            // Holds up to four checked variable names in list order. Slots past varCount stay
            // null. userLow, userHigh, ValidLow and ValidHigh use the same slot numbering.
            string[] clbselect = new string[4];
            double[] userLow = new double[4];
            double[] userHigh = new double[4];
            double[] ValidLow = new double[4];
            double[] ValidHigh = new double[4];
            double tmphigh = 0.0;
            double tmplow = 0.0;
            int i;
            TimeSpan diffTime2Compare = TimeSpan.Zero;
            DateTime prevDate = new DateTime();
            double avgGapTime = 0.0;
            double accGapTime = 0.0;
            int displayPoints = 0;
            int remainder = 0;
            int samplePoints = 0;
            int samplePoint = 0;
            bool mustdisp = true;
            double percentOfDelay = 0.0;
            string tempdate = "";
            string previousTempdate = "";
            string markText = "";
            double tempValue = 0.0;
            Dictionary<string, string> markList;
            int currentIndex, previousIndex;
            string currentDate, previousDate;

            string sampleChartTitle = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                // Only the first four checked items are taken. Any further checked items are
                // ignored by the break.
                for (i = 0; i < this.clbVars.Items.Count; i++)
                {
                    if (clbVars.GetItemCheckState((int)i) == CheckState.Checked)
                    {
                        if (varCount >= 4)
                            break;

                        if (!columnNames.Equals(""))
                            columnNames += ",";
                        columnNames += clbVars.Items[i].ToString();
                        clbselect[varCount] = clbVars.Items[i].ToString();
                        varCount++;
                    }
                }

                // With nothing checked, the first list item is checked in the UI. varCount stays 0
                // for this run.
                if(clbselect[0] == null)
                {
                    clbVars.SetItemChecked(0, true);
                }

                // For each selected name, copies the limits of the model variable whose trimmed
                // Name equals it. If several variables match, the last one wins. A name with no
                // match keeps 0 for all four limits.
                for (int selectedIndex = 0; selectedIndex < 4; selectedIndex++)
                {
                    if (clbselect[selectedIndex] != null)
                    {
                        for (int variableIndex = 0; variableIndex < owner.myDataRepository.Models[modelindex].Variables.Length; variableIndex++)
                        {
                            if (owner.myDataRepository.Models[modelindex].Variables[variableIndex].Name != null && clbselect[selectedIndex] != null)
                            {
                                if (clbselect[selectedIndex].ToString().Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[variableIndex].Name.Trim()))
                                {
                                    userLow[selectedIndex] = owner.myDataRepository.Models[modelindex].Variables[variableIndex].UserLow;
                                    userHigh[selectedIndex] = owner.myDataRepository.Models[modelindex].Variables[variableIndex].UserHigh;
                                    ValidLow[selectedIndex] = owner.myDataRepository.Models[modelindex].Variables[variableIndex].ValidLow;
                                    ValidHigh[selectedIndex] = owner.myDataRepository.Models[modelindex].Variables[variableIndex].ValidHigh;
                                }
                            }
                        }
                    }
                }
                
                // The query returns every column, so any selected variable can be read by name
                // from the reader.
                sSQL = "Select * from ModelData with(nolock)";
                // With cbHistogramALData checked, no WHERE clause is added and the whole table is
                // read.
                if (!cbHistogramALData.Checked)
                {
                    if (rbOnLineChart.Checked)
                    {
                        // The window ends at the model's LastRecordTimeStamp and reaches back by
                        // both spinners. For example, LastXDays 2 and LastXHoures 6 give a window
                        // starting 54 hours earlier.
                        LastXDaysDate = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        LastXHourDate = LastXDaysDate.AddDays(-1 * (double)LastXDays.Value);
                        LastXHourDate = LastXHourDate.AddHours(-1 * (double)LastXHoures.Value);
                        // Both bounds are sent as yyyy/MM/dd HH:mm:ss string literals inside the
                        // SQL text.
                        sSQL = sSQL + " where TimeStamp >='" + LastXHourDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sSQL = sSQL + " and TimeStamp <='" + LastXDaysDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                    else
                    {
                        sSQL = sSQL + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sSQL = sSQL + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                    }
                }
                // Ascending order is required. Gap detection, daily mark de-duplication and the
                // ordinal label search for rule zones all assume it.
                sSQL += " order by TimeStamp";

                // The thinning step comes from the ChartEndDate and ChartStartDate fields, not
                // from the query range. Up to 7 days gives 0, which keeps every point. Over 7 and
                // up to 14 days gives 10, and over 14 days gives 60. For example, a 10-day span
                // gives 10.
                if (cbSampleData.Checked)
                {
                    diffTime2Compare = ChartEndDate - ChartStartDate;
                    if (diffTime2Compare.TotalDays <= 7)
                        samplePoints = 0;

                    if (diffTime2Compare.TotalDays > 7 && diffTime2Compare.TotalDays <= 14)
                        samplePoints = 10;
                    if (diffTime2Compare.TotalDays > 14)
                        samplePoints = 60;
                }
                else
                {
                    samplePoints = 0;
                }


                // A result of -1 means no connection is free. The method then returns before
                // running any query.
                dbconn = owner.myDBManager.GetFreeDBConn("displayRawDataCharts", modelname);
                if (dbconn == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                rc = owner.myDBManager.GetDataReader(sSQL, dbconn, ref myReader);
                if (!rc)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    this.Cursor = Cursors.Default;
                }
                // Each row becomes the point at index counter-1. When stopReport is set, the loop
                // ends and the flag is cleared, so the next run is not cancelled.
                while (myReader.Read())
                {
                    if (stopReport)
                    {
                        stopReport = false;
                        break;
                    }
                    counter++;
                    // Gap tracking starts at the third row. At counter 3, the difference is row 3
                    // minus row 2, and avgGapTime is accGapTime divided by 1. The divisor counts
                    // only real row-to-row differences because displayPoints excludes inserted
                    // blanks.
                    if (counter >= 3)
                    {
                        if (myReader["TimeStamp"] != System.DBNull.Value)
                        {
                            diffTime2Compare = (DateTime)myReader["TimeStamp"] - prevDate;
                        }
                        // A row counts as delayed when LastProcessTime is 60 or more minutes after
                        // its TimeStamp. percentOfDelay holds a count here and becomes a fraction
                        // only in the final status text.
                        if (myReader["LastProcessTime"] != System.DBNull.Value)
                        {
                            TimeSpan dispDelayTest = (DateTime)myReader["LastProcessTime"] - (DateTime)myReader["TimeStamp"];
                            if (dispDelayTest.TotalMinutes >= 60)
                            {
                                percentOfDelay++;
                            }
                        }

                        // When a gap is more than ten times the running average, 50 blank points
                        // are inserted ahead of this row. Each has an empty label and
                        // Chart.NoValue in every series. For example, with a 1-minute average, a
                        // 15-minute gap triggers the insert. counter moves past the blanks, so the
                        // row's own values land after them.
                        if (diffTime2Compare.TotalMinutes > (avgGapTime * 10) && avgGapTime > 0)
                        {
                            for (int k = 0; k < 50; k++)
                            {

                                // Resizing to counter also cuts the preallocated arrays down. From
                                // the first gap on, the length check below grows them by one
                                // element per row.
                                Array.Resize(ref xLabels, counter);
                                Array.Resize(ref p1data, counter);
                                Array.Resize(ref p2data, counter);
                                Array.Resize(ref p3data, counter);
                                Array.Resize(ref p4data, counter);
                                Array.Resize(ref UpperLimit, counter);
                                Array.Resize(ref LowerLimit, counter);
                                xLabels[counter - 1] = "";
                                p1data[counter - 1] = Chart.NoValue;
                                p2data[counter - 1] = Chart.NoValue;
                                p3data[counter - 1] = Chart.NoValue;
                                p4data[counter - 1] = Chart.NoValue;
                                UpperLimit[counter - 1] = Chart.NoValue;
                                LowerLimit[counter - 1] = Chart.NoValue;
                                counter++;
                                displayPoints++;
                            }
                        }
                        accGapTime = accGapTime + diffTime2Compare.TotalMinutes;
                        avgGapTime = accGapTime / (counter - 2 - displayPoints);

                    }
                    // Grows the arrays when inserted blanks or more than 1,000,000 rows push
                    // counter past their length.
                    if (xLabels.Length < counter)
                    {
                        Array.Resize(ref xLabels, counter);
                        Array.Resize(ref p1data, counter);
                        Array.Resize(ref p2data, counter);
                        Array.Resize(ref p3data, counter);
                        Array.Resize(ref p4data, counter);
                        Array.Resize(ref UpperLimit, counter);
                        Array.Resize(ref LowerLimit, counter);
                    }
                    // Updated on every row, including the first two, so the next row always has a
                    // previous timestamp to subtract.
                    prevDate = (DateTime)myReader["TimeStamp"];
                    // Labels have minute precision. The same text later serves as the key into
                    // EventToMarkDate and, through its first 10 characters, into
                    // SamplesToMarkDate.
                    xLabels[counter - 1] = ((DateTime)myReader["TimeStamp"]).ToString("yyyy/MM/dd HH:mm");

                    if (varCount >= 1)
                    {
                        // The statistical zone lines take the varLowStatLimit and varHighStatLimit
                        // fields. Every point gets the same value.
                        LowerLimit[counter - 1] = varLowStatLimit;
                        UpperLimit[counter - 1] = varHighStatLimit;

                        // When not filtering, a NULL leaves the slot unchanged, which is 0 for a
                        // fresh element. When filtering, a NULL or a value outside
                        // ValidLow..ValidHigh becomes NaN.
                        if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                        {
                            if (myReader[clbselect[0]] != System.DBNull.Value)
                                p1data[counter - 1] = (double)myReader[clbselect[0]];
                        }
                        else
                        {
                            // The (double) casts require the column to hold a double. Any other
                            // type throws, and the catch block takes over.
                            if (myReader[clbselect[0]] != System.DBNull.Value && (double)myReader[clbselect[0]] <= ValidHigh[0] && (double)myReader[clbselect[0]] >= ValidLow[0])
                            {
                                p1data[counter - 1] = (double)myReader[clbselect[0]];
                            }
                            else
                            {
                                p1data[counter - 1] = double.NaN;
                            }
                        }
                    }
                    if (varCount >= 2)
                    {
                        if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                        {
                            if (myReader[clbselect[1]] != System.DBNull.Value)
                                p2data[counter - 1] = (double)myReader[clbselect[1]];
                        }
                        else
                        {
                            if (myReader[clbselect[1]] != System.DBNull.Value && (double)myReader[clbselect[1]] <= ValidHigh[1] && (double)myReader[clbselect[1]] >= ValidLow[1])
                            {
                                p2data[counter - 1] = (double)myReader[clbselect[1]];
                            }
                            else
                            {
                                p2data[counter - 1] = double.NaN;
                            }
                        }
                    }
                    if (varCount >= 3)
                    {
                        if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                        {
                            if (myReader[clbselect[2]] != System.DBNull.Value)
                            {
                                // Unlike the other series, this unfiltered path converts through
                                // the value's string form. It therefore also accepts non-double
                                // numeric columns that parse in the current culture.
                                p3data[counter - 1] = Convert.ToDouble(myReader[clbselect[2]].ToString());
                            }
                        }
                        else
                        {
                            if (myReader[clbselect[2]] != System.DBNull.Value && (double)myReader[clbselect[2]] <= ValidHigh[2] && (double)myReader[clbselect[2]] >= ValidLow[2])
                            {
                                p3data[counter - 1] = (double)myReader[clbselect[2]];
                            }
                            else
                            {
                                p3data[counter - 1] = double.NaN;
                            }
                        }
                    }
                    if (varCount >= 4)
                    {
                        if (cbShowValidOnly.CheckState == CheckState.Unchecked)
                        {
                            if (myReader[clbselect[3]] != System.DBNull.Value)
                                p4data[counter - 1] = (double)myReader[clbselect[3]];
                        }
                        else
                        {
                            if (myReader[clbselect[3]] != System.DBNull.Value && (double)myReader[clbselect[3]] <= ValidHigh[3] && (double)myReader[clbselect[3]] >= ValidLow[3])
                            {
                                p4data[counter - 1] = (double)myReader[clbselect[3]];
                            }
                            else
                            {
                                p4data[counter - 1] = double.NaN;
                            }
                        }
                    }
                    // Every 1000th counter value, the status label shows the current timestamp.
                    // Application.DoEvents then lets pending UI messages run during the long read.
                    Math.DivRem(counter, 1000, out remainder);
                    if (remainder == 0)
                    {
                        lblLoadingMsg.Text = "Reading.." + xLabels[counter - 1];
                        Application.DoEvents();
                    }
                }
                // Trims all raw arrays to the number of points actually filled, blanks included.
                Array.Resize(ref xLabels, counter);
                Array.Resize(ref p1data, counter);
                Array.Resize(ref p2data, counter);
                Array.Resize(ref p3data, counter);
                Array.Resize(ref p4data, counter);
                Array.Resize(ref UpperLimit, counter);
                Array.Resize(ref LowerLimit, counter);

                missingData = 0;
                // Thinning keeps a point when any of the four series changes enough to pass
                // mustDisplay, or when more than samplePoints points have passed since the last
                // kept one. With samplePoints 10, at most 10 consecutive points are dropped. With
                // 0, every point is kept. Unused series are all zeros, and 0/0 is NaN, so they
                // never force a point.
                for (int dixon = 0; dixon < xLabels.Length; dixon++)
                {
                    if ( mustDisplay(dixon,p1data) || mustDisplay(dixon,p2data) || mustDisplay(dixon,p3data) || mustDisplay(dixon,p4data))
                    {
                        mustdisp = true;
                    }
                    else
                    {
                        mustdisp = false;
                    }
                    // samplePoint is reset to 0 on a keep and then incremented. The next forced
                    // keep therefore comes samplePoints+1 points later.
                    if (samplePoint > samplePoints || mustdisp)
                    {
                        xNLabels[missingData] = xLabels[dixon];
                        NUpperLimit[missingData]=UpperLimit[dixon];
                        NLowerLimit[missingData]=LowerLimit[dixon];
                        p1Ndata[missingData] = p1data[dixon];
                        p2Ndata[missingData] = p2data[dixon];
                        p3Ndata[missingData] = p3data[dixon];
                        p4Ndata[missingData] = p4data[dixon];
                        missingData++;
                        samplePoint = 0;
                    }
                    samplePoint++;
                }
                Array.Resize(ref xNLabels, missingData);
                Array.Resize(ref p1Ndata, missingData);
                Array.Resize(ref p2Ndata, missingData);
                Array.Resize(ref p3Ndata, missingData);
                Array.Resize(ref p4Ndata, missingData);
                Array.Resize(ref NUpperLimit, missingData);
                Array.Resize(ref NLowerLimit, missingData);


                // The chart width follows the control's width. The plot area is 220 pixels
                // narrower, which leaves room for the added side axes. The chart is stored in the
                // field c.
                c = new XYChart(this.Width-10, 250, 0xeeeeff, 0, 1);
                c.setRoundedFrame();
                c.setPlotArea(100, 40, this.Width-220, 170, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);
                c.xAxis().setTitle("Dates", "Arial Bold", 10);
                c.xAxis().setLabelStyle("Arial Bold", 10);
                // The title begins with the cmbChartType text after its first '-'. Text without a
                // '-' throws here and ends in the catch block.
                sampleChartTitle = cmbChartType.Text.Split('-')[1] + " ";
                sampleChartTitle = sampleChartTitle + " " + clbselect[0] + " [" + owner.myDataRepository.getvarUnits(modelindex, clbselect[0]) + "] ";
                // A manual scale is used only when both boxes parse and high is greater than low.
                // For example, low 10 and high 5 fall back to autoscale, as does any unparsable
                // text.
                if (cbAutoScale1.Checked)
                {
                    c.yAxis().setAutoScale();
                }
                else
                {
                    if (Double.TryParse(txtLow1.Text, out tmplow))
                    {
                        if (Double.TryParse(txtHigh1.Text, out tmphigh))
                        {
                            if (tmphigh > tmplow)
                            {
                                c.yAxis().setLinearScale(tmplow, tmphigh);
                            }
                            else
                            {
                                c.yAxis().setAutoScale();
                            }
                        }
                        else
                        {
                            c.yAxis().setAutoScale();
                        }
                    }
                    else
                    {
                        c.yAxis().setAutoScale();
                    }
                }
                Color TempColor = btnColorVar1.BackColor;
                // The string returned by HexConverter is parsed as base 16 into the integer color
                // that ChartDirector's calls take.
                string HexValue = HexConverter(TempColor);

                Int32 newColor = System.Convert.ToInt32(HexValue, 16);

                LineLayer tempLayer = c.addLineLayer();
                c.yAxis().setTitle(clbselect[0]).setAlignment(Chart.TopLeft2);

                c.yAxis().setColors(newColor, newColor, newColor);

                // Checking cbSampleData plots the thinned arrays. The axis labels are picked the
                // same way further down, so series indices and label indices stay aligned.
                if (cbSampleData.Checked)
                {
                    tempLayer.addDataSet(p1Ndata, newColor, clbselect[0]);
                }
                else
                {
                    tempLayer.addDataSet(p1data, newColor, clbselect[0]);
                }
                // Line segments that bridge Chart.NoValue points, such as the inserted gap blanks,
                // are drawn as a dashed line instead of being left open.
                tempLayer.setGapColor(c.dashLineColor(0xC3C3C3));

                // Both limit series go into the first layer, so they share the first variable's
                // y-axis. Only the upper series gets a legend name.
                if (cbShowAvgLimit5s.Checked)
                {
                    tempLayer.addDataSet(cbSampleData.Checked ? NUpperLimit : UpperLimit, 0x0, "Statistical Zone");
                    tempLayer.addDataSet(cbSampleData.Checked ? NLowerLimit : LowerLimit, 0x0);
                }
                c.yAxis().setTickDensity(10);

                // The second variable is drawn on the right-hand yAxis2 through setUseYAxis2, with
                // its own scale rules.
                if (varCount >= 2)
                {
                    sampleChartTitle = sampleChartTitle + " " + clbselect[1] + " [" + owner.myDataRepository.getvarUnits(modelindex, clbselect[1]) + "] ";

                    if (cbAutoScale2.Checked)
                    {
                        c.yAxis2().setAutoScale();
                    }
                    else
                    {
                        if (Double.TryParse(txtLow2.Text, out tmplow))
                        {
                            if (Double.TryParse(txtHigh2.Text, out tmphigh))
                            {
                                if (tmphigh > tmplow)
                                {
                                    c.yAxis2().setLinearScale(tmplow, tmphigh);
                                }
                                else
                                {
                                    c.yAxis2().setAutoScale();
                                }
                            }
                            else
                            {
                                c.yAxis2().setAutoScale();
                            }
                        }
                        else
                        {
                            c.yAxis2().setAutoScale();
                        }
                    }
                    TempColor = btnColorVar2.BackColor;
                    HexValue = HexConverter(TempColor);
                    newColor = System.Convert.ToInt32(HexValue, 16);

                    LineLayer tempLayer2 = c.addLineLayer2();
                    c.yAxis2().setTitle(clbselect[1]).setAlignment(Chart.TopRight2);
                    c.yAxis2().setColors(newColor, newColor, newColor);
                    tempLayer2.setGapColor(c.dashLineColor(0xC3C3C3));
                    if (cbSampleData.Checked)
                    {
                        tempLayer2.addDataSet(p2Ndata, newColor, clbselect[1]);
                    }
                    else
                    {
                        tempLayer2.addDataSet(p2data, newColor, clbselect[1]);
                    }
                    tempLayer2.setUseYAxis2();
                    c.yAxis2().setTickDensity(10);

                }

                if (varCount >= 3)
                {
                    sampleChartTitle = sampleChartTitle + " " + clbselect[2] + " [" + owner.myDataRepository.getvarUnits(modelindex, clbselect[2]) + "] ";

                    // The third and fourth variables get extra axes placed 50 pixels out on the
                    // left and right, so four differently scaled series can share one plot.
                    Axis A1 = c.addAxis(Chart.Left,50);
                    A1.setTitle(clbselect[2]).setAlignment(Chart.TopLeft2);

                    if (cbAutoScale3.Checked)
                    {
                        A1.setAutoScale();
                    }
                    else
                    {
                        if (Double.TryParse(txtLow3.Text, out tmplow))
                        {
                            if (Double.TryParse(txtHigh3.Text, out tmphigh))
                            {
                                if (tmphigh > tmplow)
                                {
                                    A1.setLinearScale(tmplow, tmphigh);
                                }
                                else
                                {
                                    A1.setAutoScale();
                                }
                            }
                            else
                            {
                                A1.setAutoScale();
                            }
                        }
                        else
                        {
                            A1.setAutoScale();
                        }
                    }
                    TempColor = btnColorVar3.BackColor;
                    HexValue = HexConverter(TempColor);
                    newColor = System.Convert.ToInt32(HexValue, 16);
                    A1.setColors(newColor, newColor, newColor);
                    LineLayer tempLayer3 = c.addLineLayer();
                    tempLayer3.setGapColor(c.dashLineColor(0xC3C3C3));
                    if (cbSampleData.Checked)
                    {
                        tempLayer3.addDataSet(p3Ndata, newColor, clbselect[2]);
                    }
                    else
                    {
                        tempLayer3.addDataSet(p3data, newColor, clbselect[2]);
                    }
                    
                    tempLayer3.setUseYAxis(A1);
                    A1.setTickDensity(10);
                }
                if (varCount >= 4)
                {
                    sampleChartTitle = sampleChartTitle +  " " + clbselect[3] + " [" + owner.myDataRepository.getvarUnits(modelindex, clbselect[3]) + "] ";

                    Axis A2 = c.addAxis(Chart.Right,50);
                    A2.setTitle(clbselect[3]).setAlignment(Chart.TopRight2);
                    if (cbAutoScale4.Checked)
                    {
                        A2.setAutoScale();
                    }
                    else
                    {
                        if (Double.TryParse(txtLow4.Text, out tmplow))
                        {
                            if (Double.TryParse(txtHigh4.Text, out tmphigh))
                            {
                                if (tmphigh > tmplow)
                                {
                                    A2.setLinearScale(tmplow, tmphigh);
                                }
                                else
                                {
                                    A2.setAutoScale();
                                }
                            }
                            else
                            {
                                A2.setAutoScale();
                            }
                        }
                        else
                        {
                            A2.setAutoScale();
                        }
                    }
                    TempColor = btnColorVar4.BackColor;
                    HexValue = HexConverter(TempColor);
                    newColor = System.Convert.ToInt32(HexValue, 16);
                    A2.setColors(newColor, newColor, newColor);
                    LineLayer tempLayer4 = c.addLineLayer();
                    tempLayer4.setGapColor(c.dashLineColor(0xC3C3C3));
                    if (cbSampleData.Checked)
                    {
                        tempLayer4.addDataSet(p4Ndata, newColor, clbselect[3]);
                    }
                    else
                    {
                        tempLayer4.addDataSet(p4data, newColor, clbselect[3]);
                    }
                    A2.setTickDensity(10);
                    tempLayer4.setUseYAxis(A2);
                }

                //days data
                if (cbSampleData.Checked)
                {
                    c.xAxis().setLabels(xNLabels);
                    txtRecords.Text = xNLabels.Length.ToString("###,###");
                }
                else
                {
                    c.xAxis().setLabels(xLabels);
                    txtRecords.Text = xLabels.Length.ToString("###,###");
                }
                // The label step is one fifth of the full label count, even when the thinned
                // labels are shown. For example, 5,000 rows give a step of 1,000.
                c.xAxis().setLabelStep(xLabels.Length / 5);
                c.setRoundedFrame();
                string[] axisLabels = cbSampleData.Checked ? xNLabels : xLabels;
                // A label whose trimmed text exactly equals a key in EventToMarkDate gets a
                // vertical mark at that point's index. The mark shows the mapped text after "ID:".
                for (i = 0; i < axisLabels.Length; i++)
                {
                    if (EventToMarkDate.ContainsKey(axisLabels[i].ToString().Trim()))
                    {

                        EventToMarkDate.TryGetValue(axisLabels[i].ToString().Trim(), out markText);

                        Mark eventTime = c.xAxis().addMark((double)(i), 0xFF0000, "ID:" + markText);
                        eventTime.setAlignment(Chart.Left);
                        eventTime.setFontAngle(90);

                    }
                }


                // Daily count marks match on the first 10 characters, the yyyy/MM/dd part. Blank
                // gap labels fail the length check. Because labels are sorted, comparing with
                // previousTempdate puts at most one mark on each day, at its first point.
                for (i = 0; i < axisLabels.Length; i++)
                {
                    if (axisLabels[i].ToString().Length < 10)
                        continue;

                    tempdate = axisLabels[i].ToString().Substring(0, 10);

                    if (SamplesToMarkDate.ContainsKey(tempdate) && !tempdate.Equals(previousTempdate))
                    {
                        previousTempdate = tempdate;
                        SamplesToMarkDate.TryGetValue(tempdate, out markText);
                        tempValue = 0.0;
                        // The count text picks the mark color from three bands: up to 100, over
                        // 100 up to 500, and over 500. For example, "250" falls in the middle
                        // band. Text that does not parse becomes 0 and falls in the first band.
                        Double.TryParse(markText, out tempValue);

                        if (tempValue <= 100)
                        {
                            Mark countMark = c.xAxis().addMark((double)(i), 0x0000FF, "Count:  " + markText);
                            countMark.setAlignment(Chart.Left);
                            countMark.setFontAngle(90);
                        }
                        if (tempValue > 100 && tempValue <= 500)
                        {
                            Mark countMark = c.xAxis().addMark((double)(i), 0xFF8040, "Count:  " + markText);
                            countMark.setAlignment(Chart.Left);
                            countMark.setFontAngle(90);
                        }
                        if (tempValue > 500)
                        {
                            Mark countMark = c.xAxis().addMark((double)(i), 0xFF0000, "Count:  " + markText);
                            countMark.setAlignment(Chart.Left);
                            countMark.setFontAngle(90);
                        }
                    }
                }

                // MarkbyRule receives the same query text. Each returned pair becomes a shaded
                // x-axis zone.
                if (selectMarkByRule.SelectedIndex != -1)
                {
                    markList = MarkbyRule(sSQL);
                    if (markList.Count > 0)
                    {
                        foreach (KeyValuePair<String, String> kvp in markList)
                        {
                            currentDate = Convert.ToDateTime(kvp.Key).ToString("yyyy/MM/dd HH:mm");
                            previousDate = Convert.ToDateTime(kvp.Value).ToString("yyyy/MM/dd HH:mm");

                            // Labels in yyyy/MM/dd HH:mm form sort the same way as the times, so
                            // an ordinal comparison finds positions. The zone runs from the last
                            // label at or before the key to the first label at or after the value.
                            // Empty gap labels are skipped. When no label is late enough, the zone
                            // runs to the end of the axis.
                            previousIndex = Array.FindLastIndex(axisLabels, label => !string.IsNullOrEmpty(label) && string.CompareOrdinal(label, currentDate) <= 0);
                            currentIndex = Array.FindIndex(axisLabels, label => !string.IsNullOrEmpty(label) && string.CompareOrdinal(label, previousDate) >= 0);
                            if (currentIndex == -1) currentIndex = axisLabels.Length;
                            c.xAxis().addZone(previousIndex, currentIndex, 0xA8A8A8);
                        }
                    }
                }

                c.addTitle(sampleChartTitle);
                theChart.Chart = c;
                lblLoadingMsg.Text = "Charting....";
                Application.DoEvents();
                // Output an HTML image map for the chart
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");
                owner.myDBManager.FreeDBConn(dbconn);
                this.Cursor = Cursors.Default;
                // The status shows "missing data" when gap blanks were inserted, and "sample" when
                // the thinning step is above 1. Thinning is active only with cbSampleData checked
                // and a span over 7 days.
                if (displayPoints == 0)
                {
                    if(samplePoints > 1)
                    {
                        lblLoadingMsg.Text = "Ready (sample).";
                    }
                    else
                    {
                        lblLoadingMsg.Text = "Ready.";
                    }
                }
                else
                {
                    if (samplePoints > 1)
                    {
                        lblLoadingMsg.Text = "Ready (missing data + sample) ";
                    }
                    else
                    {
                        lblLoadingMsg.Text = "Ready (missing data)";
                    }
                }
                if (percentOfDelay > 0)
                {
                    // The delayed share divides the delayed-row count by all points, blanks
                    // included. For example, 30 delayed rows out of 1,200 points show as 02.50%.
                    tempValue = percentOfDelay / (double)xLabels.Length;
                    lblLoadingMsg.Text = lblLoadingMsg.Text + "    [" + tempValue.ToString("00.00%") + " delayed ] ";
                }
                if (makePDF)
                {
                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        c.makeChart(saveFileDialog1.FileName);
                    }
                }
                // The first flag is cleared only after a chart has been drawn without error.
                first = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad cast, a missing column or a chart error, resets the
                // cursor, returns the connection index and logs the message at level 4. The status
                // then shows "Error.".
                this.Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(dbconn);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }

        /// <summary>
        /// Decides whether point pointer differs enough from the point before it. Index 0 always
        /// counts. A drop to 0 from a non-zero value counts. So does a ratio above 1.05 or below
        /// 0.95. For example, 100 to 104 is false, while 100 to 106 and 100 to 94 are true. A
        /// previous value of 0 with a non-zero current value gives an infinite ratio and returns
        /// true. Two zeros give NaN and return false.
        /// </summary>
        private bool mustDisplay(int pointer, double[] data)
        {
            try
            {
                if (pointer == 0)
                {
                    return true;
                }
                else if (data[pointer] == 0 && data[pointer - 1] != 0)
                {
                    return true;
                }
                else if (data[pointer] / data[pointer - 1] > 1.05)
                {
                    return true;
                }
                else if (data[pointer] / data[pointer - 1] < 0.95)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                // Any exception, such as an index past the array end, counts as a point to
                // display.
                return true;
            }
        }

        /// <summary>
        /// Builds a histogram of one variable between its UserLow and UserHigh limits. yaslog
        /// replaces each non-empty bin's value with log(value+1). makePDF offers the same
        /// save-to-file step as the line chart.
        /// </summary>
        private void displayBarDistributionChart(bool makePDF,bool yaslog)
        {
            string columnNames = "";
            int dbconn = -1;
            string sSQL;
            SqlDataReader myReader = null;
            bool rc = false;
            DateTime LastXDaysDate = new DateTime();
            DateTime LastXHourDate = new DateTime();
            // Bin 0 counts values below userLow and bin 101 counts values above userHigh. Bins 1
            // to 100 split the range between them.
            double[] cntarraydata = new double[102];
            double  userLow=0.0;
            double userHigh = 0.0;
            int cnt = 0;
            double tempValue = 0.0;
            int binpointer = 0;
            String sampleChartTitle = cmbChartType.Text.Split('-')[1] + " ";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");
                // Each checked item overwrites columnNames, so the last checked variable in list
                // order is the one charted.
                for (int i = 0; i < this.clbVars.Items.Count; i++)
                {
                    if (clbVars.GetItemCheckState(i) == CheckState.Checked)
                    {
                        columnNames = clbVars.Items[i].ToString();
                    }
                }
                if (columnNames.Equals(""))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Please select a variable");
                    lblLoadingMsg.Text = "Ready.";
                    return;

                }
                for (int x = 0; x < owner.myDataRepository.Models[modelindex].Variables.Length; x++)
                {
                    if (owner.myDataRepository.Models[modelindex].Variables[x].Name != null && columnNames != null)
                    {
                        if (columnNames.Trim().Equals(owner.myDataRepository.Models[modelindex].Variables[x].Name.Trim()))
                        {
                            userLow = owner.myDataRepository.Models[modelindex].Variables[x].UserLow;
                            userHigh = owner.myDataRepository.Models[modelindex].Variables[x].UserHigh;
                            sampleChartTitle = sampleChartTitle + " " + columnNames + " [" + owner.myDataRepository.getvarUnits(modelindex, columnNames) + "] ";
                        }
                    }
                }  
                dbconn = owner.myDBManager.GetFreeDBConn("displayBarDistributionChart", modelname);
                if (dbconn == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                // Only TimeStamp and the chosen column are fetched. The name is bracket-quoted,
                // with any ] doubled, so the identifier stays intact.
                sSQL = "Select TimeStamp, [" + columnNames.Replace("]", "]]") + "] from ModelData with(nolock)";
                if (!cbHistogramALData.Checked)
                {
                    if (rbOnLineChart.Checked)
                    {
                        LastXDaysDate = owner.myDataRepository.Models[modelindex].LastRecordTimeStamp;
                        LastXHourDate = LastXDaysDate.AddDays(-1 * (double)LastXDays.Value);
                        LastXHourDate = LastXHourDate.AddHours(-1 * (double)LastXHoures.Value);
                        sSQL = sSQL + " where TimeStamp >='" + LastXHourDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sSQL = sSQL + " and TimeStamp <='" + LastXDaysDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                    else
                    {
                        sSQL = sSQL + " where TimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        sSQL = sSQL + " and TimeStamp <='" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                }
                   sSQL += " order by TimeStamp";
                lblLoadingMsg.Text = "Going to database...";
                Application.DoEvents();
                rc = owner.myDBManager.GetDataReader(sSQL, dbconn, ref myReader);
                if (!rc)
                {
                    MessageBox.Show("Unable to Read selected data. See log file for details");
                    this.Cursor = Cursors.Default;
                }

                cnt = 0;
                while (myReader.Read())
                {
                    if (stopReport)
                    {
                        stopReport = false;
                        break;
                    }

                    // A NULL value leaves tempValue as it was, which is the previous row's value
                    // or 0 on the first row. That value is binned again.
                    if (myReader[columnNames] != System.DBNull.Value)
                    {
                        tempValue = (double)myReader[columnNames];
                    }
                    if (tempValue > userHigh)
                        cntarraydata[101]++;
                    if (tempValue < userLow)
                        cntarraydata[0]++;
                    if (tempValue >= userLow && tempValue <= userHigh)
                    {
                        // The bin is round(100*(v-low)/(high-low)). For example, low 0, high 50
                        // and v 12.3 give 24.6, which rounds to bin 25. A value exactly at userLow
                        // rounds to 0 and falls outside 1..100, so no bin counts it. cnt counts
                        // only values placed in bins 1 to 100.
                        binpointer = (int)System.Math.Round((100 * ((tempValue - userLow) / (userHigh - userLow))));
                        if (binpointer >= 1 && binpointer <= 100)
                        {
                            cntarraydata[binpointer]++;
                            cnt++;
                        }
                    }
                }
                for (int i = 0; i < 102; i++)
                {
                    // Every bin, including the two out-of-range bins, is divided by the in-range
                    // count cnt.
                    cntarraydata[i] = cntarraydata[i] / cnt;
                    if (yaslog)
                    {
                        if (cntarraydata[i] > 0)
                        {
                            cntarraydata[i] = Math.Log(cntarraydata[i] + 1);
                        }
                    }

                }

                // Only five positions are labeled: 1, 26, 53, 79 and 100, showing low, one
                // quarter, half, three quarters and high. For example, low 0 and high 200 give
                // 00.00, 50.00, 100.00, 150.00 and 200.00.
                String[] labels = new String[102];
                for (int i = 0; i < 102; i++)
                {
                    labels[i] = "";
                }
                labels[1] = userLow.ToString("00.00");
                labels[100] = userHigh.ToString("00.00");
                labels[53] = (userLow + (userHigh - userLow) / 2).ToString("00.00");
                labels[26] = (userLow + (userHigh - userLow) / 4).ToString("00.00");
                labels[79] = (userLow + 3 * (userHigh - userLow) / 4).ToString("00.00");
                
                // The HistogramBins field receives the labeled values at their bin indices, parsed
                // back from the formatted text.
                for (int j = 0; j < labels.Length; j++)
                {
                    if (!labels[j].Equals(""))
                    {
                        HistogramBins[j] = double.Parse(labels[j]);
                    }
                }

                // This chart is a local variable with a fixed 600 by 580 size, separate from the
                // field c used by the line chart.
                XYChart c = new XYChart(600, 580);
                c.setPlotArea(45, 30, 540, 500);

                c.addTitle("Distribution for Var:" + columnNames);
                c.yAxis().setTitle("%", "Arial Bold Italic", 8);

                c.xAxis().setTitle("Value", "Arial Bold Italic", 8);
                // One bar per bin, 102 in all, lined up with the 102 labels set on the x-axis.
                c.addBarLayer(cntarraydata, 0x00ff00);
                c.xAxis().setLabels(labels);

                theChart.Chart = c;
                // Output an HTML image map for the chart
                theChart.ImageMap = c.getHTMLImageMap("clickable", "", "title='{xLabel}: {value}'");
                // The connection index is returned only after the chart has been assigned to
                // theChart.
                owner.myDBManager.FreeDBConn(dbconn);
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
                // Any failure in building the histogram resets the cursor, returns the connection
                // index, logs the message and shows "Error.".
                owner.myDBManager.FreeDBConn(dbconn);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                lblLoadingMsg.Text = "Error.";
            }
        }
    }
}
