/*
 * Lets the user edit each of the four variable slots' chart color and range, copies those settings
 * into the current model's variables, draws mouse-tracking overlays on ChartDirector charts, and
 * loads model events and manual quality samples from SQL Server into on-screen lists. The handlers
 * share the owner's data repository, pooled database manager and log manager, plus the modelindex,
 * modelname and cmbChartType selection of this control. cmbChartType.SelectedIndex chooses which
 * overlay a mouse move draws and how crossHair maps x values. getManualSamples reads
 * ChartStartDate and ChartEndDate, which displayEventsBar assigns only while it reads event rows,
 * so the sample window depends on an earlier event load.
 */
#pragma warning disable IDE1006 

using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ChartDirector;
using DetectorThinClient;

namespace DralaLia.Panels
{
    public partial class ChartsViewer : UserControl
    {
        /// <summary>
        /// Opens the color dialog filled with slot 1's group title, button color and low/high text.
        /// On confirmation it copies the results back to the slot and then adds or updates the
        /// color scale for that variable name. The four slot handlers differ only in the controls
        /// they use, so a change to one usually belongs in all four.
        /// </summary>
        private void btnColorVar1_Click(object sender, EventArgs e)
        {
            try
            {
                // Nested object initializers set properties on controls the dialog already owns
                // rather than creating new ones, so the dialog opens showing the slot's current
                // values.
                var f = new frmColorSelection(owner, this)
                {
                    // Populate first time with current value
                    lblVarName = { Text = grpVar1.Text },
                    lblSelectedColor = { BackColor = btnColorVar1.BackColor },
                    txtMinimum = { Text = txtLow1.Text },
                    txtMaximum = { Text = txtHigh1.Text }
                };
                // ShowDialog blocks until the dialog closes, so ColorSelected and the edited
                // fields are read only after the user finishes.
                f.ShowDialog();
                // When ColorSelected is false nothing changes. If double.Parse below throws on
                // non-numeric text, the empty catch swallows it after the button and text boxes
                // were already updated, and the scale manager keeps its earlier entry.
                if (f.ColorSelected)
                {
                    btnColorVar1.BackColor = f.lblSelectedColor.BackColor;
                    txtLow1.Text = f.txtMinimum.Text;
                    txtHigh1.Text = f.txtMaximum.Text;

                    //update color scale for this variable name 
                    if (!myColorScaleManager.checkColor(f.lblVarName.Text))
                        myColorScaleManager.AddColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));
                    else
                        myColorScaleManager.UpdateColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));

                }
            }
            catch { }
        }

        /// <summary>
        /// Same flow as the slot 1 handler, using grpVar2, btnColorVar2, txtLow2 and txtHigh2.
        /// </summary>
        private void btnColorVar2_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new frmColorSelection(owner, this)
                {
                    // Populate first time with current value
                    lblVarName = { Text = grpVar2.Text },
                    lblSelectedColor = { BackColor = btnColorVar2.BackColor },
                    txtMinimum = { Text = txtLow2.Text },
                    txtMaximum = { Text = txtHigh2.Text }
                };
                f.ShowDialog();
                if (f.ColorSelected)
                {
                    btnColorVar2.BackColor = f.lblSelectedColor.BackColor;
                    txtLow2.Text = f.txtMinimum.Text;
                    txtHigh2.Text = f.txtMaximum.Text;

                    //update color scale for this variable name 
                    if (!myColorScaleManager.checkColor(f.lblVarName.Text))
                        myColorScaleManager.AddColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));
                    else
                        myColorScaleManager.UpdateColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));

                }
            }
            catch { }
        }

        /// <summary>
        /// Same flow as the slot 1 handler, using the slot 3 controls.
        /// </summary>
        private void btnColorVar3_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new frmColorSelection(owner, this)
                {
                    // Populate first time with current value
                    lblVarName = { Text = grpVar3.Text },
                    lblSelectedColor = { BackColor = btnColorVar3.BackColor },
                    txtMinimum = { Text = txtLow3.Text },
                    txtMaximum = { Text = txtHigh3.Text }
                };
                f.ShowDialog();
                if (f.ColorSelected)
                {
                    btnColorVar3.BackColor = f.lblSelectedColor.BackColor;
                    txtLow3.Text = f.txtMinimum.Text;
                    txtHigh3.Text = f.txtMaximum.Text;

                    //update color scale for this variable name 
                    if (!myColorScaleManager.checkColor(f.lblVarName.Text))
                        myColorScaleManager.AddColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));
                    else
                        myColorScaleManager.UpdateColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));

                }
            }
            catch { }
        }

        /// <summary>
        /// Same flow as the slot 1 handler, using the slot 4 controls.
        /// </summary>
        private void btnColorVar4_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new frmColorSelection(owner, this)
                {
                    // Populate first time with current value
                    lblVarName = { Text = grpVar4.Text },
                    lblSelectedColor = { BackColor = btnColorVar4.BackColor },
                    txtMinimum = { Text = txtLow4.Text },
                    txtMaximum = { Text = txtHigh4.Text }
                };
                f.ShowDialog();
                if (f.ColorSelected)
                {
                    btnColorVar4.BackColor = f.lblSelectedColor.BackColor;
                    txtLow4.Text = f.txtMinimum.Text;
                    txtHigh4.Text = f.txtMaximum.Text;

                    //update color scale for this variable name 
                    if (!myColorScaleManager.checkColor(f.lblVarName.Text))
                        myColorScaleManager.AddColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));
                    else
                        myColorScaleManager.UpdateColorScale(f.lblVarName.Text, f.lblSelectedColor.BackColor, double.Parse(f.txtMinimum.Text), double.Parse(f.txtMaximum.Text));

                }
            }
            catch { }
        }


        // Convert System.Drawing.Color value to web format
        private string HexConverter(Color c)
        {
            // Stays empty and is returned as-is if formatting throws, after the error is logged.
            string rString = string.Empty;
            try
            {
                // Each channel becomes two lowercase hex digits and alpha is dropped, e.g.
                // Color.FromArgb(255, 16, 32, 255) gives "0x1020ff".
                rString = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
            }
            catch (Exception ex) { owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }

            return rString;
        }

        /// <summary>
        /// Pushes every slot whose group title is non-empty into the model through
        /// setVarScaleFormat, carrying its autoscale flag, low/high text and button color.
        /// </summary>
        private void saveVarsScaleFormat()
        {
            try
            {
                // An empty group title marks an unused slot, which is skipped so no variable named
                // "" is searched for.
                if (!grpVar1.Text.Equals(""))
                    setVarScaleFormat(grpVar1.Text, cbAutoScale1.Checked, txtLow1.Text, txtHigh1.Text, btnColorVar1.BackColor);
                if (!grpVar2.Text.Equals(""))
                    setVarScaleFormat(grpVar2.Text, cbAutoScale2.Checked, txtLow2.Text, txtHigh2.Text, btnColorVar2.BackColor);
                if (!grpVar3.Text.Equals(""))
                    setVarScaleFormat(grpVar3.Text, cbAutoScale3.Checked, txtLow3.Text, txtHigh3.Text, btnColorVar3.BackColor);
                if (!grpVar4.Text.Equals(""))
                    setVarScaleFormat(grpVar4.Text, cbAutoScale4.Checked, txtLow4.Text, txtHigh4.Text, btnColorVar4.BackColor);

            }
            catch { }
        }
        /// <summary>
        /// Writes the autoscale flag, color and numeric limits onto each variable of the model at
        /// modelindex whose Name equals varName. Exceptions are only printed to the console.
        /// </summary>
        private void setVarScaleFormat(string varName, bool autoscale, string min, string max, Color c)
        {
            double mi = 0; double ma = 0;
            try
            {
                // TryParse leaves 0 on failure, so "" or "abc" becomes a limit of 0 rather than an
                // error.
                double.TryParse(min, out mi);
                double.TryParse(max, out ma);
                // The loop has no break, so if several variables share the name, all of them get
                // the values. Variables with a null Name are skipped before Equals is called.
                for (int k = 0; k < owner.myDataRepository.Models[modelindex].Variables.Length; k++)
                    if (owner.myDataRepository.Models[modelindex].Variables[k].Name != null)
                        if (owner.myDataRepository.Models[modelindex].Variables[k].Name.Equals(varName))
                        {
                            // All four chart properties are assigned together, so a matching
                            // variable never keeps a mix of old and new settings from one call.
                            owner.myDataRepository.Models[modelindex].Variables[k].Chart_autoscale = autoscale;
                            owner.myDataRepository.Models[modelindex].Variables[k].Chart_Color = c;
                            owner.myDataRepository.Models[modelindex].Variables[k].Chart_Min = mi;
                            owner.myDataRepository.Models[modelindex].Variables[k].Chart_Max = ma;
                        }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }

        }

        /// <summary>
        /// Polls owner.RequestForChart on every tick and redraws through displayRequestedChart when
        /// it is set. This handler never resets the flag itself.
        /// </summary>
        private void tmrRequestChart_Tick(object sender, EventArgs e)
        {
            try
            {
                // Can be a new parameter or a modified chart type
                if (owner.RequestForChart)
                    displayRequestedChart();
            }
            catch { }
        }

        // Draw track line with data labels
        void trackLineAxis(XYChart c, int mouseX)
        {
            // Works in two passes over all layers at the data x-value nearest the mouse. The first
            // pass finds the highest visible point; the second draws a dot, a dashed horizontal
            // line to its y-axis and a value label for each visible data set. Any exception is
            // swallowed, which can leave the dynamic layer partly drawn.
            try
            {
                // Get the data x-value that is nearest to the mouse, and find its pixel coordinate.
                DrawArea d = c.initDynamicLayer();
                // initDynamicLayer above clears earlier overlay drawing, so each mouse move starts
                // from the bare chart.
                PlotArea plotArea = c.getPlotArea();
                // getNearestXValue snaps the mouse to an actual data x-value, so the track line
                // always sits on a data point column.
                double xValue = c.getNearestXValue(mouseX);
                // Pixel x of the snapped value, shared by the vertical line, the date label and
                // every dot.
                int xCoor = c.getXCoor(xValue);

                // The y-pixel coordinate of the highest visible point. Used to optimally place the
                // x-axis label to avoid clashing with the data labels.
                int max_y_coor = plotArea.getBottomY();

                // Iterate through all layers to draw the data labels
                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    // Layers are visited by Z order; the same order is used again in the drawing
                    // pass.
                    Layer layer = c.getLayerByZ(i);

                    // The data array index of the x-value
                    int xIndex = layer.getXIndexOf(xValue);

                    // Iterate through all the data sets in the layer
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        DataSet dataSet = layer.getDataSetByZ(j);

                        // Get the position of the data label
                        double yValue = dataSet.getPosition(xIndex);

                        // Draw a track dot with data label if the data value is visible
                        if ((yValue != Chart.NoValue) && (dataSet.getDataColor() != Chart.Transparent))
                        {
                            // Smaller pixel y means higher on screen, so Math.Min keeps the
                            // topmost visible point. The vertical line then runs from that point
                            // down to 6 pixels below the plot area.
                            max_y_coor = Math.Min(max_y_coor, c.getYCoor(yValue, dataSet.getUseYAxis()));
                        }
                    }
                }

                // Draw the x-axis label using the axis to ensure consistency with the x-axis.
                d.vline(Math.Max(max_y_coor, plotArea.getTopY()), plotArea.getBottomY() + 6, xCoor,
                    d.dashLineColor(unchecked((int)0x000000), 0x101));
                // Draws the x-value as a date ("mmm dd, yyyy") in white on black, hanging from
                // just below the plot area at the track line.
                d.text("<*font,bgColor=000000*> " + c.xAxis().getFormattedLabel(xValue, "mmm dd, yyyy") + " <*/font*>",
                    "Arial Bold", 8).draw(xCoor, plotArea.getBottomY() + 6, unchecked((int)0xffffff),
                        Chart.Top);

                // Iterate through all layers to draw the data labels
                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    Layer layer = c.getLayerByZ(i);

                    // The data array index of the x-value
                    int xIndex = layer.getXIndexOf(xValue);

                    // Iterate through all the data sets in the layer
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        DataSet dataSet = layer.getDataSetByZ(j);

                        // Get the color, name and position of the data label
                        double yValue = dataSet.getPosition(xIndex);
                        Axis yAxis = dataSet.getUseYAxis();
                        // Converts through the data set's own y-axis, so series on a secondary
                        // axis get the right pixel height.
                        int yCoor = c.getYCoor(yValue, yAxis);

                        // The color is reused for the dashed line, the dot and the label
                        // background in lowercase hex. Labels sit 4 pixels outside their axis and
                        // are aligned away from the plot, right-aligned for a left axis and
                        // left-aligned otherwise.
                        int color = dataSet.getDataColor();

                        // Draw a track dot with data label if the data value is visible
                        if ((yValue != Chart.NoValue) && (color != Chart.Transparent) &&
                            (yCoor >= plotArea.getTopY()) && (yCoor <= plotArea.getBottomY()))
                        {
                            // Draw a label on the right side if on the left most half of the plot area; otherwise
                            // draw the label on the left side.
                            int label_x_coor = yAxis.getX() + (yAxis.getAlignment() == Chart.Left ? -4 : 4);

                            // Draw track line
                            d.hline(xCoor, label_x_coor, yCoor, d.dashLineColor(color, 0x101));

                            // Draw a filled the circle at the data point
                            d.circle(xCoor, yCoor, 4, 4, color, color);

                            // Draw the label using the white background
                            d.text("<*font,bgColor=" + color.ToString("x") + "*> " + c.formatValue(yValue, "{value|P4}") + " <*/font*>",
                                    "Arial Bold", 8).draw(label_x_coor, yCoor, unchecked((int)0xffffff),
                                        yAxis.getAlignment() == Chart.Left ? Chart.Right : Chart.Left);
                        }
                    }
                }
            }
            catch (Exception) { }
        }


        // Draw track line with legend
        void trackBoxLegend(XYChart c, int mouseX, int mouseY)
        {
            // Get the data x-value that is nearest to the mouse, and find its pixel coordinate.
            DrawArea d = c.initDynamicLayer();
            // Shades a band around the snapped x-value and shows a yellow legend box near the
            // mouse, with one line per visible data set holding a scaled x text and the value.
            PlotArea plotArea = c.getPlotArea();
            double xValue = c.getNearestXValue(mouseX);

            // The band spans half a unit either side in data units, e.g. xValue 10 covers 9.5 to
            // 10.5 before conversion to pixels.
            int xLeftCoor = c.getXCoor(xValue - 0.5);
            int xRightCoor = c.getXCoor(xValue + 0.5);

            // Draw ads rectangle track line at the x-position
            int topBoundary = plotArea.getTopY();
            int bottomBoundary = plotArea.getBottomY();
            // Light grey fill with a transparent edge, drawn before the legend so the legend stays
            // on top.
            d.rect(xLeftCoor, topBoundary, xRightCoor, bottomBoundary, 0xeeeeee, Chart.Transparent);

            // Iterate through all layers to find all the data set names and their values at the
            // x-position.
            var legendEntries = new ArrayList();

            // Axis bounds used only to build the x text shown in each legend entry.
            double xmin = c.xAxis().getMinValue();
            double xmax = c.xAxis().getMaxValue();

            // Treats xValue as a percentage of the axis range, e.g. xmin 0, xmax 50, xValue 20
            // gives 0 + 0.5 × 20 = "10.000". Every entry gets the same prefix.
            var xp = (xmin + ((xmax - xmin) / 100) * xValue).ToString("0.000");


            // Collects entries from all layers, skipping missing (NoValue) and transparent data
            // sets.
            for (int i = 0; i < c.getLayerCount(); ++i)
            {
                Layer layer = c.getLayerByZ(i);

                // The data array index of the x-value
                int xIndex = layer.getXIndexOf(xValue);

                // Iterate through all the data sets in the layer
                for (int j = 0; j < layer.getDataSetCount(); ++j)
                {
                    // Uses the layer's xIndex for each data set; the comment below explains when
                    // that index may not fit.
                    DataSet dataSet = layer.getDataSetByZ(j);

                    // We can obtain the data array index of the x-value simply from the xIndex of the
                    // layer. However, if different layers have different x-values, it may be necessary
                    // to use DataSet.getXIndexOf instead.

                    // Get the data value from the data set
                    double dataValue = dataSet.getValue(xIndex);

                    // In a LineLayer, missing data is represented by Chart.NoValue. We are going to
                    // skip missing data.
                    if ((dataValue != Chart.NoValue) && (dataSet.getDataColor() != Chart.Transparent))
                    {
                        // Build the legend entry, consist of the x position and data value.
                        legendEntries.Add(xp.ToString() + ": " + c.formatValue(dataValue, "{value|P4}"));

                    }
                }
            }

            // Create the legend by joining the legend entries
            if (legendEntries.Count > 0)
            {
                // Reverses the collection order so entries gathered last are listed first.
                legendEntries.Reverse();
                // The underlined heading is the axis-formatted x label. ArrayList must be
                // converted to string[] before string.Join can use it.
                string legendText = "<*block,bgColor=FFFFCC,edgeColor=000000,margin=5*><*font,underline=1*>" +
                    c.xAxis().getFormattedLabel(xValue) + "<*/font*><*br*>" +
                    string.Join("<*br*>", (string[])legendEntries.ToArray(typeof(string))) + "<*/*>";

                // Display the legend on the top of the plot area
                TTFText t = d.text(legendText, "Arial Bold", 8);
                // Places the box 12 pixels right of and 18 pixels below the mouse, pulled back by
                // Math.Min so it does not run past the chart's right or bottom edge.
                t.draw(Math.Min(mouseX + 12, c.getWidth() - t.getWidth()),
                    Math.Min(mouseY + 18, c.getHeight() - t.getHeight()), 0, Chart.TopLeft);
            }
        }

        //displays netchart
        void crossHair(XYChart c, int mouseX, int mouseY)
        {
            // Clear the current dynamic layer and get the DrawArea object to draw on it.
            DrawArea d = c.initDynamicLayer();

            // It is possible for a FinanceChart to have multiple plot areas, so we need to use
            // getPlotArea to get the plot area list.
            PlotArea plotArea = c.getPlotArea();

            // getXValue is not snapped, so the crosshair follows the mouse exactly rather than
            // jumping to data points.
            double variableValue = c.getXValue(mouseX);
            double xmin;
            double xmax;
            // For chart type indices 7 to 11, the x range comes from HistogramBins[1] and
            // HistogramBins[100] instead of the axis, so HistogramBins must hold at least 101
            // entries.
            if (cmbChartType.SelectedIndex >= 7 && cmbChartType.SelectedIndex <= 11)
            {
                xmin = HistogramBins[1];
                xmax = HistogramBins[100];
            }
            else
            {
                xmin = c.xAxis().getMinValue();
                xmax = c.xAxis().getMaxValue();
            }
            // Uses the same percentage mapping, e.g. bins 2 and 12 with variableValue 50 give 2 +
            // 0.1 × 50 = "7.000"; other chart types show the raw value.
            string xvalue;
            if (cmbChartType.SelectedIndex >= 7 && cmbChartType.SelectedIndex <= 11)
                xvalue = (xmin + (((xmax - xmin) / 100) * variableValue)).ToString("0.000");
            else
                xvalue = (variableValue).ToString("0.000");


            // Draw a vertical track line at the x-position
            d.vline(plotArea.getTopY(), plotArea.getBottomY(), mouseX, d.dashLineColor(unchecked((int)0x000000), 0x101));
            // Together with the vertical line above, this forms a full-width, full-height
            // crosshair through the mouse position.
            d.hline(plotArea.getLeftX(), plotArea.getRightX(), mouseY, d.dashLineColor(unchecked((int)0x000000), 0x101));


            // Draw a label on the y-axis to show the track line position.
            string xLabel = "<*block,bgColor=FFFFDD,margin=3,edgeColor=000000*>" + c.formatValue(c.getYValue(mouseY, c.yAxis()), "{value|P2}") + "<*/*>";
            // Y label: the mouse's value on the primary y-axis with two decimals.
            TTFText t = d.text(xLabel, "Arial Bold", 8);

            // Restrict the x-axis label inside the plot area.
            t.draw(plotArea.getLeftX() - 5, mouseY, 0, Chart.Right);

            // X label repeats the percentage mapping for indices 7 to 11 with four decimals.
            if (cmbChartType.SelectedIndex >= 7 && cmbChartType.SelectedIndex <= 11)
                xLabel = "<*block,bgColor=FFFFDD,margin=3,edgeColor=000000*>" + c.formatValue((xmin + (((xmax - xmin) / 100) * variableValue)), "{value|P4}") + "<*/*>";
            else
                xLabel = "<*block,bgColor=FFFFDD,margin=3,edgeColor=000000*>" + c.formatValue(variableValue, "{value|P4}") + "<*/*>";
            // Drawn just inside the top of the plot area at the mouse's x.
            t = d.text(xLabel, "Arial Bold", 8);

            // Restrict the x-axis label inside the plot area.
            t.draw(mouseX, plotArea.getTopY() + 5, 0,
                Chart.Top);
        }

        /// <summary>
        /// Chooses the overlay by chart type index: 2 or below (including -1 when nothing is
        /// selected) uses trackLineAxis, 5 and 7 upward use crossHair, and 3, 4 and 6 draw nothing.
        /// updateDisplay shows the new dynamic layer, and removeDynamicLayer makes the viewer clear
        /// it when the mouse leaves the plot area.
        /// </summary>
        private void theChart_MouseMovePlotArea_1(object sender, MouseEventArgs e)
        {
            try
            {
                if (cmbChartType.SelectedIndex <= 2)
                {
                    var viewer = (WinChartViewer)sender;
                    trackLineAxis((XYChart)viewer.Chart, viewer.PlotAreaMouseX);
                    viewer.updateDisplay();
                    viewer.removeDynamicLayer("MouseLeavePlotArea");
                    Console.WriteLine("X {0}  Y   {1}", viewer.PlotAreaMouseX, viewer.PlotAreaMouseY);
                }


                if (cmbChartType.SelectedIndex == 5)
                {
                    var viewer = (WinChartViewer)sender;
                    crossHair((XYChart)viewer.Chart, viewer.PlotAreaMouseX, viewer.PlotAreaMouseY);
                    viewer.updateDisplay();
                    viewer.removeDynamicLayer("MouseLeavePlotArea");
                }
                if (cmbChartType.SelectedIndex >= 7)
                {
                    var viewer = (WinChartViewer)sender;
                    crossHair((XYChart)viewer.Chart, viewer.PlotAreaMouseX, viewer.PlotAreaMouseY);
                    viewer.updateDisplay();
                    viewer.removeDynamicLayer("MouseLeavePlotArea");
                }
            }
            catch (Exception ex) { owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
        }

        /// <summary>
        /// Rebuilds the events timeline and event list for the chosen window. It queries
        /// ModelEvents, turns each row's time into a fraction across the window, reads alarm keys
        /// from its EventDetails XML, then calls initEventsTimeLine and adds a list entry. The
        /// pooled connection is freed on both the normal path and the catch path.
        /// </summary>
        void displayEventsBar()
        {
            SqlDataReader dr = null;
            string sql = "";
            bool b;
            int Dbid = -1;

            double percentage;
            int EventSeverity;
            int Eventid = 0;
            int Eventstatus = 0;
            DateTime TriggerTimeStamp;
            string EventDetails = "";
            var xmlDoc = new XmlDocument();
            string key = "";
            string Tooltip = "";
            string description = "";
            bool UserAdded = false;

            try
            {
                // Clears old markers and aligns the panel with the chart so fractions map to the
                // chart's width.
                pnlEventsTimeLine.Controls.Clear();
                pnlEventsTimeLine.Left = theChart.Left;
                pnlEventsTimeLine.Width = theChart.Width;

                // History mode uses the two date pickers; otherwise the window ends now and starts
                // LastXDays days plus LastXHoures hours earlier.
                if (rbHistoryChart.Checked == true)
                {
                    sql = "Select * from ModelEvents with(nolock) where TriggerTimeStamp >='" + dtStartTime.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql += " and  TriggerTimeStamp <= '" + dtEnddate.Value.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }
                else
                {
                    // e.g. LastXDays 1 and LastXHoures 6 give a window covering the last 30 hours.
                    sql = "Select * from ModelEvents with(nolock) where TriggerTimeStamp >='" + DateTime.Now.AddDays(-(double)LastXDays.Value).AddHours(-(double)LastXHoures.Value).ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sql += " and  TriggerTimeStamp <= '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }

                // Keeps only rows with EventDetails longer than 5 bytes, UserClassification other
                // than 2 or null, and one of the four listed EventStatus values, ordered by time.
                sql += " and EventDetails is not null ";
                sql += " and (UserClassification <> 2 or UserClassification is null) ";
                sql += " and DATALENGTH(EventDetails) > 5 ";
                sql += " and (EventStatus = 2 or EventStatus = 4 or EventStatus = 6 or EventStatus = 7) order by TriggerTimeStamp";

                // Get free database conn
                Dbid = owner.myDBManager.GetFreeDBConn("displayRawDataCharts" + modelname, modelname);
                // With no free connection it returns early, leaving the timeline panel cleared
                // while lstEvents keeps its old items.
                if (Dbid == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                else
                {

                    // The reader comes back through the ref parameter; dr.HasRows below assumes it
                    // was assigned.
                    b = owner.myDBManager.GetDataReader(sql, Dbid, ref dr);
                    lstEvents.Items.Clear();
                    if (dr.HasRows == true)
                    {
                        while (dr.Read())
                        {
                            TriggerTimeStamp = (DateTime)dr["TriggerTimeStamp"];
                            EventSeverity = (int)dr["EventSeverity"];
                            Eventid = (int)dr["Id"];
                            Eventstatus = (int)dr["EventStatus"];

                            // ChartStartDate and ChartEndDate are set once per row read, so they
                            // stay unchanged when the query returns no rows.
                            if (rbHistoryChart.Checked == true)
                            {
                                ChartStartDate = Convert.ToDateTime(dtStartTime.Value);
                                ChartEndDate = Convert.ToDateTime(dtEnddate.Value);
                            }
                            else
                            {
                                ChartStartDate = DateTime.Now.AddDays(-(double)LastXDays.Value).AddHours(-(double)LastXHoures.Value);
                                ChartEndDate = DateTime.Now;
                            }


                            // Fraction of the window elapsed at the trigger time, e.g. a
                            // 00:00–24:00 window and a 06:00 trigger give 0.25.
                            percentage = (TriggerTimeStamp.Ticks - ChartStartDate.Ticks) / (double)(ChartEndDate.Ticks - ChartStartDate.Ticks);


                            if (dr["EventDetails"] != DBNull.Value)
                            {
                                EventDetails = (string)dr["EventDetails"];
                                if (!EventDetails.Equals(""))
                                {
                                    xmlDoc = new XmlDocument();
                                    // A malformed EventDetails throws into the catch, so rows
                                    // after it are not added.
                                    xmlDoc.LoadXml(EventDetails);
                                    UserAdded = false;
                                    // Expects root element EventDetails with Alarm children, each
                                    // holding Key and AlarmTypeKey; a missing child gives a null
                                    // node and throws into the catch.
                                    foreach (XmlNode n in xmlDoc.SelectNodes("EventDetails/Alarm"))
                                    {
                                        var dd = n.SelectSingleNode("Key");
                                        key = dd.InnerText;

                                        dd = n.SelectSingleNode("AlarmTypeKey");
                                        description = dd.InnerText;

                                        Tooltip += key + " - " + description + "/n";
                                        // A key of "*" marks the event as added by a user for
                                        // initEventsTimeLine.
                                        if (key.Equals("*"))
                                            UserAdded = true;


                                    }

                                }

                            }
                            // Add to color list to be displayed on screen
                            initEventsTimeLine(percentage, TriggerTimeStamp, EventSeverity, Tooltip, Eventid, Eventstatus, UserAdded);
                            // Entries are keyed to the minute, and an item starts checked when
                            // EventToMarkDate already has that minute.
                            if (EventToMarkDate.ContainsKey(TriggerTimeStamp.ToString("yyyy/MM/dd HH:mm")))
                                lstEvents.Items.Add(TriggerTimeStamp.ToString("yyyy/MM/dd HH:mm") + "   ,   " + Eventid.ToString(), true);
                            else
                                lstEvents.Items.Add(TriggerTimeStamp.ToString("yyyy/MM/dd HH:mm") + "   ,   " + Eventid.ToString(), false);

                        }
                    }
                    // Closing the reader before FreeDBConn lets the pooled connection be reused.
                    dr.Close();
                    owner.myDBManager.FreeDBConn(Dbid);
                }
            }
            catch (Exception ex) { owner.myDBManager.FreeDBConn(Dbid); owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
        }

        /// <summary>
        /// Fills dgSamples with ManualQualitySamples rows between ChartStartDate and ChartEndDate.
        /// The columns are date, sample count, total chlorine, free chlorine and turbidity.
        /// </summary>
        void getManualSamples()
        {
            SqlDataReader dr = null;

            string sql = "";
            int Dbid = -1;
            bool b;
            DateTime Timestamp;

            Timestamp = default(DateTime);

            int SampleCount = 0;
            double TotalCl = 0; double FreeCL = 0; double Turbidity = 0;
            var rData = new string[5];
            try
            {
                sql = "Select * from ManualQualitySamples with(nolock) where TimeStamp >='" + ChartStartDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql += " and  TimeStamp <= '" + ChartEndDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                // Get free database conn
                Dbid = owner.myDBManager.GetFreeDBConn("displayManualSamples", modelname);

                // Returns after a message box when the pool has no free connection.
                if (Dbid == -1)
                {
                    MessageBox.Show("Unable to get free database connection");
                    return;
                }
                else
                {

                    b = owner.myDBManager.GetDataReader(sql, Dbid, ref dr);

                    if (dr.HasRows == true)
                    {
                        // The grid is cleared only when rows exist, so an empty result leaves the
                        // previous rows on screen.
                        dgSamples.Rows.Clear();
                        while (dr.Read())
                        {
                            // A fresh array per row keeps a null column as an empty cell instead
                            // of reusing the previous row's text.
                            rData = new string[5];
                            if (dr["TimeStamp"] != DBNull.Value)
                            {
                                Timestamp = (DateTime)dr["TimeStamp"];
                                // Only the date is shown; the time of day is dropped.
                                rData[0] = Timestamp.ToString("yyyy/MM/dd");
                            }
                            if (dr["SampleCount"] != DBNull.Value)
                            {
                                SampleCount = (int)dr["SampleCount"];
                                // Pads to three digits, e.g. 7 becomes "007".
                                rData[1] = SampleCount.ToString("000");
                            }
                            if (dr["FreeCL"] != DBNull.Value)
                            {
                                // The unboxing cast needs a SQL float (double) value; another
                                // numeric type throws InvalidCastException into the catch. "0.00"
                                // rounds, e.g. 0.456 shows "0.46".
                                if (dr["SampleCount"] != DBNull.Value) FreeCL = (double)dr["FreeCL"];
                                rData[3] = FreeCL.ToString("0.00");
                            }
                            if (dr["TotalCL"] != DBNull.Value)
                            {
                                if (dr["SampleCount"] != DBNull.Value) TotalCl = (double)dr["TotalCL"];
                                // Total chlorine goes into column 2, ahead of free chlorine in
                                // column 3.
                                rData[2] = TotalCl.ToString("0.00");
                            }
                            if (dr["Turbidity"] != DBNull.Value)
                            {
                                Turbidity = (double)dr["Turbidity"];
                                rData[4] = Turbidity.ToString("0.00");
                            }
                            dgSamples.Rows.Add(rData);

                        }
                    }
                    dr.Close();
                    owner.myDBManager.FreeDBConn(Dbid);
                }
            }
            catch (Exception ex) { owner.myDBManager.FreeDBConn(Dbid); owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
        }

        /// <summary>
        /// Refreshes the color box whenever visibility changes, whether the control is shown or
        /// hidden.
        /// </summary>
        private void ChartsViewer_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                updateColorBox();
            }
            catch { }
        }

        /// <summary>
        /// Refreshes the color box again when focus enters the control.
        /// </summary>
        private void ChartsViewer_Enter(object sender, EventArgs e)
        {
            try
            {
                updateColorBox();
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when XDocument.Parse succeeds. Any failure, including null input, is
        /// logged and returns false.
        /// </summary>
        public bool IsValidXml(string xml)
        {
            try
            {
                XDocument.Parse(xml);
                return true;
            }
            catch (Exception e) { owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); return false; }
        }

        /// <summary>
        /// Returns the inner text of the first direct child of the root named UserFreeText. It
        /// returns "" when no such child exists or the XML fails to load, after logging.
        /// </summary>
        public string getUserFreeText(string xml)
        {
            var usertext = "";
            var xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xml);
                var nodelist = xmlDoc.DocumentElement;
                // Enumerating DocumentElement visits only its direct children, so a UserFreeText
                // nested deeper is not found.
                foreach (XmlNode n in nodelist)
                {
                    if (n.Name.Equals("UserFreeText"))
                    {
                        usertext = n.InnerText;
                        break;
                    }
                }
                return usertext;

            }
            catch (Exception ex) { owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }

            return usertext;
        }

        /// <summary>
        /// Joins the trimmed text of each Pattern child under UserDetails/Patterns, each followed
        /// by a newline, e.g. "A" and " B " give "A", newline, "B", newline.
        /// </summary>
        private string getPatterns(string xml)
        {
            var patterns = "";
            var xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xml);
                var nodeParams = xmlDoc.SelectSingleNode("UserDetails/Patterns");

                // If UserDetails/Patterns is missing, nodeParams is null and the exception is
                // logged, so the method returns "".
                foreach (XmlNode n in nodeParams.ChildNodes)
                {
                    if (n.Name.Equals("Pattern"))
                    {
                        patterns += n.InnerText.Trim() + Environment.NewLine;
                    }

                }
                return patterns;

            }
            catch (Exception ex) { owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }

            return patterns;
        }

        /// <summary>
        /// Delegates straight to TagHistoricalRecords.
        /// </summary>
        private void btnTagHistoricalRecords_Click(object sender, EventArgs e)
        {
            TagHistoricalRecords();
        }

        /// <summary>
        /// Append the changes capiutred in the event classification form to plain text file
        /// THIS IS A TEMPORARY SOLTUION
        /// </summary>
        /// <param name="f">FORM Event classificcation form</param>
        private void recordEventsClassification(frmClassifiyEvent f, int eventid)
        {
            // Appends one block per call to a text file named after the model, holding the event
            // id, the time of the change and the dialog's classification fields. StreamWriter with
            // append: true creates the file when it does not exist.
            StreamWriter file = null;
            try
            {
                // CreateDirectory does nothing when the folder already exists.
                if (!Directory.Exists("DetectorChanges")) Directory.CreateDirectory(@"C:\DetectorChanges\");
                file = new StreamWriter(@"C:\DetectorChanges\" + modelname + ".txt", append: true);
                file.WriteLine("=========================================================");
                file.WriteLine("Event id...................:" + eventid);
                file.WriteLine("Date of change.............:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                file.WriteLine("User first classification..:" + f.LastClassification);
                file.WriteLine("User description...........:" + f.txtUserDescription.Text);
                file.WriteLine("Pending time stamp.........:" + f.lblPendingTimeStamp.Text);
                file.WriteLine("Trigger time stamp.........:" + f.lblTriggerTimeStamp.Text);
                file.WriteLine("Closing time stamp.........:" + f.lblClosingTimeStamp.Text);
                file.WriteLine("User second classification.:" + f.txtUserClassification.Text);
                file.WriteLine("User description...........:" + f.txtUserDescription.Text);
                // Writes the selected index as a number, -1 when nothing is selected.
                file.WriteLine("Event Group................:" + f.cmbEventGroupClassification.SelectedIndex);
                file.WriteLine("=========================================================");
                file.Close();
            }
            catch (Exception ex) { owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
            finally
            {
                // Closes the writer if a write threw; after a normal run the earlier Close already
                // released it, and closing again has no further effect.
                if (file != null) file.Close();
            }
        }
    }
}
