/*
 * Edits one detection pattern in a dialog: it fills the pick lists, loads the pattern's raw
 * measurement data for a chosen time window through the PatternsManager, and draws it as a
 * ChartDirector line chart. The chart and the form share the labels and data1 arrays and the
 * lastDatePointed string, so the mouse track line and the Select Start/Select End buttons can turn
 * a chart position into event timestamps. Setup runs in the constructor, then the Load event draws
 * the first chart, so the caller must fill txtId, the date pickers and the measurement before
 * showing the form. Closing via Select or Cancel only hides the form and sets IsOK, leaving the
 * public controls readable by the caller. Save, import, export and image buttons each work on the
 * pattern whose id is in txtId.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;

using ChartDirector;

namespace DetectorThinClient
{
    public partial class frmEditPattern_old : Form
    {
        /// <summary>
        /// Gives access to the data repository (model list) and the log manager used by every catch
        /// block below.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Supplies the pattern list, the raw data of the last load and the save, import and export
        /// operations, all keyed by the id in txtId.
        /// </summary>
        private PatternsManager myPatternsManager;
        /// <summary>
        /// The chart last built by displayPatternRawDataChart; the image button saves this object,
        /// so it stays null until a chart has been drawn.
        /// </summary>
        private ChartDirector.XYChart chartEDS1;
        /// <summary>
        /// Set to true only by btnSelect_Click after setupOK passes; Cancel sets it back to false,
        /// so the caller reads it after the form hides.
        /// </summary>
        public bool IsOK = false;
        /// <summary>
        /// Label text of the data point nearest the mouse, in "yyyy/MM/dd HH:mm" form, kept for
        /// chartEDS_Click to parse into an event timestamp.
        /// </summary>
        private string lastDatePointed;
        private ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Read in the Load handler, so the caller must set it before the form is shown; true locks
        /// shape, model and measurement.
        /// </summary>
        public bool IsEditMode = false;

        /// <summary>
        /// X-axis labels and values of the current chart; displayPatternRawDataChart replaces both
        /// with arrays sized to the loaded raw data, and trackLineAxis indexes labels by chart
        /// position.
        /// </summary>
        private string[] labels = new string[1000000];
        private double[] data1 = new double[1000000];

        /// <summary>
        /// Setup order matters: the pick lists are filled after the designer controls exist, and
        /// loadPatternClass runs after setCmbFields so the shape list ends up holding the enum
        /// names.
        /// </summary>
        public frmEditPattern_old(Program obj, PatternsManager obj1)
        {
            try
            {
                InitializeComponent();

                owner = obj;
                myPatternsManager = obj1;
                setCmbFields();
                initToolTipText();
                loadPatternClass();

            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        // Get the list of pattern shapess from definition class
        private void loadPatternClass()
        {
            try
            {
                // Replaces the designer's fixed shape list with every name of the PatternClass
                // enum, in declaration order, so the combo always matches the enum.
                string[] names = Enum.GetNames(typeof(Definitions.PatternClass));
                cmbShapeType.Items.Clear();
                for (int i=0;i<names.Length;i++)
                {
                    cmbShapeType.Items.Add(names[i]);
                }
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        // Set the tooltips of the Buttom
        private void initToolTipText()
        {
            try
            {
                // Balloon tooltips that show even when the form is not active; only the eight
                // toolbar buttons listed get a tip.
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;
                toolTip1.SetToolTip(this.btnSelect, "Update selected pattern in database.");
                toolTip1.SetToolTip(this.btnCancel, "Exit without save.");
                toolTip1.SetToolTip(this.btnCreatePDF, "Create PDF file from the chart.");
                toolTip1.SetToolTip(this.btnImportFromFile, "Import pattern data from CSV file.");
                toolTip1.SetToolTip(this.btnSavePatterntoDatabase, "Save current pattern to EDS Pattern database.");
                toolTip1.SetToolTip(this.btnShowChart, "Refresh chart.");
                toolTip1.SetToolTip(this.btnCopyFromDates, "Copy chart dates to event dates.");
                toolTip1.SetToolTip(this.btnCopyToDates, "Copy event dates to chart dates.");
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        private void frmEditPattern_Load(object sender, EventArgs e)
        {
            try
            {
                // Draws the chart first, using whatever id, dates and measurement the caller put
                // into the controls before showing the form.
                showChartProcedure();
                // In edit mode the fields that identify what the pattern watches are frozen; only
                // description, status, type, trigger and dates stay editable.
                if (IsEditMode)
                {
                    this.cmbShapeType.Enabled = false;
                    this.cmbModel.Enabled = false;
                    this.cmbMeasurement.Enabled = false;
                }
                else
                {
                    this.cmbShapeType.Enabled = true;
                    this.cmbModel.Enabled = true;
                    this.cmbMeasurement.Enabled = true;
                }
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        // Set the fields for selection
        private void setCmbFields()
        {
            try
            {
                // Status and type lists hold the enum values themselves, not strings, so
                // SelectedItem gives the caller a Definitions value directly.
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add(Definitions.PatternStatus.Edit);
                cmbStatus.Items.Add(Definitions.PatternStatus.Error);
                cmbStatus.Items.Add(Definitions.PatternStatus.Pause);
                cmbStatus.Items.Add(Definitions.PatternStatus.Run);

                cmbType.Items.Clear();
                cmbType.Items.Add(Definitions.PatternType.Bad);
                cmbType.Items.Add(Definitions.PatternType.Info);
                cmbType.Items.Add(Definitions.PatternType.Good);


                // Models whose name is null or empty are skipped, so the list can be shorter than
                // Models and its indexes do not match repository indexes.
                cmbModel.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                   if ( owner.myDataRepository.Models[i].Name != null)
                   {
                       if (owner.myDataRepository.Models[i].Name != null)
                       {
                           if (!owner.myDataRepository.Models[i].Name.Equals(""))
                           {
                               cmbModel.Items.Add(owner.myDataRepository.Models[i].Name);
                           }
                       }
                   }
                }
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }

        /// <summary>
        /// Each model change rebuilds the measurement list for the newly chosen model.
        /// </summary>
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                loadSiteParameters();
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }

        // Load the parameters of the selected pattern site (measurerements, trigger value )
        private void loadSiteParameters()
        {
            // Rebuilds cmbMeasurement from the variables of every model whose name equals the
            // selected model name; if no model is selected, SelectedItem is null and the resulting
            // exception is logged with the list left unchanged.
            string modelName = "";
            List<string> uniqueSepName = new List<string>();
            try
            {
                //clear cmb box, remove previos site settings
                modelName = cmbModel.SelectedItem.ToString();
                cmbMeasurement.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[i].Name != null)
                        {
                            if (owner.myDataRepository.Models[i].Name.Equals(modelName))
                            {
                                // Variables are loaded on demand: a model with no variables yet is
                                // asked to fetch its semantic names before the loop reads them.
                                if (owner.myDataRepository.Models[i].Variables == null)
                                {
                                    //Get var names
                                    owner.myDataRepository.getVarScemanticName(i, "");
                                }
                                for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                                {
                                    if (owner.myDataRepository.Models[i].Variables[j].SemanticName != null)
                                    {
                                        // uniqueSepName drops repeated semantic names, so two
                                        // variables both named, say, "Flow" give one entry; the
                                        // designer sets the combo to Sorted, so entries appear
                                        // alphabetically rather than in variable order.
                                        if (!uniqueSepName.Contains(owner.myDataRepository.Models[i].Variables[j].SemanticName))
                                        {
                                            cmbMeasurement.Items.Add(owner.myDataRepository.Models[i].Variables[j].SemanticName);
                                            uniqueSepName.Add(owner.myDataRepository.Models[i].Variables[j].SemanticName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }

        // Exit the edit window by selecting Ok
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation failure keeps the form open; setupOK has already shown which field is
                // missing.
                if (!setupOK())
                {
                    return;
                }
                IsOK = true;
                // Hide rather than Close keeps the form and its public controls alive for the
                // caller to read the edited values.
                this.Hide();
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        // Exit the edit window  selecting Cancel
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                IsOK = false;
                this.Hide();
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        // Check the empty mandatory fields
        private bool setupOK()
        {
            try
            {
                // Checks run in a fixed order and stop at the first gap, so the user sees one
                // message per click; shape and description are checked by text, the four pick
                // lists by selection index.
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
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Loads the raw data of the pattern whose id is in txtId for the chart window, then draws
        /// it; a non-numeric id throws in int.Parse and ends in the log with no chart change.
        /// </summary>
        private void showChartProcedure()
        {
            bool isOK = false;
            int index = 0;
            DateTime st = new DateTime();
            DateTime et = new DateTime();

            try
            {
                // Find the patter the ID relative index in list
                index = myPatternsManager.GetPatternById(int.Parse(this.txtId.Text.Trim()));
                // GetPatternById returns a position in the manager's pattern list, with -1 for no
                // match; later calls use this index, not the id.
                if (index == -1)
                {
                    MessageBox.Show("Unable to load pattern with selected Id");
                    return;
                }
                // load Pattern information from database
                if (!this.cbShowDailyChart.Checked)
                {
                    isOK = myPatternsManager.LoadPatternBaseDataFromSource(index, this.dtChartStartTimeStamp.Value, this.dtChartEndTimeStamp.Value, this.cmbMeasurement.Text);
                }
                else
                {
                    //st and et are forrmated according the daily format start date at 00:00:00 and end date at 23:59:59
                    st = new DateTime(this.dtChartStartTimeStamp.Value.Year, this.dtChartStartTimeStamp.Value.Month, this.dtChartStartTimeStamp.Value.Day);
                    // All-day mode widens the window to whole days: a start of 14:35 becomes
                    // midnight of that day, and an end of 09:10 becomes midnight that begins the
                    // following day, so the full end day is included.
                    et = new DateTime(this.dtChartEndTimeStamp.Value.Year, this.dtChartEndTimeStamp.Value.Month, this.dtChartEndTimeStamp.Value.Day).AddDays(1);

                    isOK = myPatternsManager.LoadPatternBaseDataFromSource(index, st, et, this.cmbMeasurement.Text);
                }
                //load base data
                if (!isOK)
                {
                    MessageBox.Show("Unable to load pattern raw data");
                    return;
                }
                // Drawing reads the raw data the manager holds after the load above, so it must
                // follow a successful load.
                displayPatternRawDataChart(index);
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}

        }

        /// <summary>
        /// Builds a new XYChart from the manager's PatternRawData, applies the chosen y-axis scale,
        /// marks the event start and end, and hands the chart plus a tooltip image map to the
        /// viewer.
        /// </summary>
        private void displayPatternRawDataChart(int patternIndex)
        {
            // The data for the chart
            int rgbColor;
            double dates;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Both arrays are sized to the raw data, so a load with N points gives N labels
                // and N values at matching indexes; labels carry minutes only, which is the
                // precision used for event marks and click selection.
                labels = new string[myPatternsManager.PatternRawData.Length];
                data1 = new double[myPatternsManager.PatternRawData.Length];

                for (int i = 0; i < myPatternsManager.PatternRawData.Length; i++)
                {
                    labels[i] = myPatternsManager.PatternRawData[i].TimeStamp.ToString("yyyy/MM/dd HH:mm");
                    data1[i] = myPatternsManager.PatternRawData[i].VarVal;
                }

                Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

                // Create a XYChart object of size (width - 10) x 300 pixels
                chartEDS1 = new ChartDirector.XYChart(this.Width - 10, 300, 0xeeeeff, 0x000000, 1);
                chartEDS1.setRoundedFrame();
                // Set the plot area at (50, 40) and of size width x 230
                chartEDS1.setPlotArea(50, 40, this.Width-120, 230, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);

                // Set the x axis title and label font to 10pt Arial Bold
                chartEDS1.xAxis().setTitle("Dates", "Arial Bold", 10);
                chartEDS1.xAxis().setLabelStyle("Arial Bold", 10);
                //Scema
                if (cmbYAxisScaleMethod.SelectedIndex == 3)
                {
                    //Auto scale
                    chartEDS1.yAxis().setAutoScale();
                }
                else
                {
                   
                    if (cmbYAxisScaleMethod.SelectedIndex == 0)
                    {
                        // A limit pair is used only when high is strictly above low; a pattern
                        // with both limits at 0, for example, falls back to auto scale.
                        if (myPatternsManager.PatternsList[patternIndex].ValidHigh > myPatternsManager.PatternsList[patternIndex].ValidLow)
                        {
                            chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].ValidLow, myPatternsManager.PatternsList[patternIndex].ValidHigh);
                        }
                        
                        else
                            chartEDS1.yAxis().setAutoScale();
                        
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 1)
                    {
                        if (myPatternsManager.PatternsList[patternIndex].UserHigh > myPatternsManager.PatternsList[patternIndex].UserLow)
                            chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].UserLow, myPatternsManager.PatternsList[patternIndex].UserHigh);
                        else
                            chartEDS1.yAxis().setAutoScale();
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 2)
                    {
                        if (myPatternsManager.PatternsList[patternIndex].StatHigh > myPatternsManager.PatternsList[patternIndex].StatLow)
                            chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].StatLow, myPatternsManager.PatternsList[patternIndex].StatHigh);
                        else
                            chartEDS1.yAxis().setAutoScale();
                    }
                    else if (cmbYAxisScaleMethod.SelectedIndex == 4)
                    {
                        // Both manual fields must parse as double or the axis auto-scales; the
                        // dates variable only receives the throwaway TryParse result, and the
                        // values are parsed again for the scale.
                        if (double.TryParse(this.txtManualMin.Text, out dates))
                        {
                            if (double.TryParse(this.txtManualMax.Text, out dates))
                            {
                                 chartEDS1.yAxis().setLinearScale(double.Parse(this.txtManualMin.Text), double.Parse(this.txtManualMax.Text));
                            }
                            //if wrong setup auto scale
                            else chartEDS1.yAxis().setAutoScale();
                        }
                        //if wrong setup auto scale
                        else chartEDS1.yAxis().setAutoScale();
                    }
                    else
                    {
                        chartEDS1.yAxis().setAutoScale();
                    }
                }

                // Add a line layer to the chart
                rgbColor = System.Convert.ToInt32(HexConverter(System.Drawing.Color.Blue), 16);
                ChartDirector.LineLayer layer1 = chartEDS1.addLineLayer();
                chartEDS1.yAxis().setColors(rgbColor, rgbColor, rgbColor);
                // Add a line layer to the chart
                layer1.addDataSet(data1, rgbColor, cmbMeasurement.Text);
                // Set the labels on the x axis
                chartEDS1.xAxis().setLabels(labels);

                // Legend at (10, 2) with a transparent background shows the measurement name given
                // to the data set.
                ChartDirector.LegendBox b = chartEDS1.addLegend(10, 2, false, "Arial Bold", 9);
                b.setBackground(ChartDirector.Chart.Transparent);

                // Show about five labels
                chartEDS1.xAxis().setLabelStep(labels.Length / 5);
                chartEDS1.setRoundedFrame();
                // Event marks are placed by exact text match between each label and the event
                // picker formatted to the minute, so an event time between data points gets no
                // mark, and every label with that minute gets one.
                if (cbShowEventWithLines.Checked)
                {
                    for (int i = 0; i < labels.Length; i++)
                    {
                        if (labels[i].ToString().Trim().Equals(this.EventStartTimeStamp.Value.ToString("yyyy/MM/dd HH:mm")))
                        {
                            ChartDirector.Mark f1mark = chartEDS1.xAxis().addMark(i, 0xFF0000, "Event start");
                            f1mark.setAlignment(ChartDirector.Chart.Left);
                            f1mark.setFontAngle(90);
                        }
                    }
                    for (int i = 0; i < labels.Length; i++)
                    {
                        if (labels[i].ToString().Trim().Equals(this.EventEndTimeStamp.Value.ToString("yyyy/MM/dd HH:mm")))
                        {
                            ChartDirector.Mark f1mark = chartEDS1.xAxis().addMark(i, 0xFF0000, "Event end");
                            f1mark.setAlignment(ChartDirector.Chart.Left);
                            f1mark.setFontAngle(90);
                        }
                    }
                }

                // Assigning the chart to the viewer displays it; DoEvents lets the status label
                // repaint before the image map is built.
                chartEDS.Chart = chartEDS1;
                lblLoadingMsg.Text = "Charting....";
                Application.DoEvents();
                // The image map gives each data point a hover title with its x label and value.
                chartEDS.ImageMap = chartEDS1.getHTMLImageMap("clickable", "", "title='Time {xLabel}: Value {value} '");

                this.Cursor = Cursors.Default;
                lblLoadingMsg.Text = "Ready.";
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }

        /// <summary>
        /// Formats the RGB parts of a color as "0x" plus six lowercase hex digits; alpha is
        /// dropped.
        /// </summary>
        private string HexConverter(System.Drawing.Color c)
        {
            string rt = string.Empty;
            try
            {
                rt = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
            return rt ;
        }

        private void btnShowChart_Click(object sender, EventArgs e)
        {
            try
            {
                showChartProcedure();
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }

        /// <summary>
        /// Shifts both chart pickers back by the days-per-step value (1 to 60 in the designer) and
        /// redraws, so the window keeps its length: a step of 3 moves the whole window three days
        /// earlier.
        /// </summary>
        private void btnDateBack_Click(object sender, EventArgs e)
        {
            try
            {
                int steps = (int)this.ndDaysStep.Value;

                this.dtChartStartTimeStamp.Value = this.dtChartStartTimeStamp.Value.AddDays(-steps);
                this.dtChartEndTimeStamp.Value = this.dtChartEndTimeStamp.Value.AddDays(-steps);
                showChartProcedure();
            }
            catch (Exception er)
            { owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
        }

        /// <summary>
        /// Same as the back button but later in time; the shift uses whole days, so the times of
        /// day stay unchanged.
        /// </summary>
        private void btnDateForward_Click(object sender, EventArgs e)
        {
            try
            {
                int steps = (int)this.ndDaysStep.Value;
                this.dtChartStartTimeStamp.Value = this.dtChartStartTimeStamp.Value.AddDays(steps);
                this.dtChartEndTimeStamp.Value = this.dtChartEndTimeStamp.Value.AddDays(steps);
                showChartProcedure();
            }
            catch (Exception er)
            { owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name); }
        }

        /// <summary>
        /// On every mouse move over a drawn chart, redraws the track line for the current x
        /// position and repaints the viewer.
        /// </summary>
        private void chartEDS_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ChartDirector.WinChartViewer viewPort = (ChartDirector.WinChartViewer)sender;

                if (viewPort.Chart != null)
                {
                    // Draw the track line with the current mouse position
                    trackLineAxis((ChartDirector.XYChart)viewPort.Chart, viewPort.PlotAreaMouseX);
                    viewPort.updateDisplay();

                    viewPort.removeDynamicLayer("MouseLeavePlotArea");
                }
            }
            catch (Exception er)
            {owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);}
        }
        /// <summary>
        /// Draws on the chart's dynamic layer, cleared on each call: a dashed vertical line at the
        /// data point nearest the mouse, a date tag under the axis, and for each visible data point
        /// a dot with a dashed line and value tag at the y axis.
        /// </summary>
        private void trackLineAxis(ChartDirector.XYChart c, int mouseX)
        {
            try
            {
                // Clear the current dynamic layer and get the DrawArea object to draw on it.
                ChartDirector.DrawArea d = c.initDynamicLayer();

                // In this example, we show a vertical track line connecting all data point
                // at the nearest x position.

                // get the plot area for containing the track line
                ChartDirector.PlotArea plotArea = c.getPlotArea();

                // find the nearest x value corresponding to the pixel position
                double xPos = c.getNearestXValue(mouseX);

                // get the x coord corresponding to the track line
                int xCoor = c.getXCoor(xPos);

                // currentY starts at the plot bottom and takes the smallest pixel y of any shown
                // point, which is the highest point on screen, so the vertical line starts there.
                int currentY = plotArea.getBottomY();

                // First we draw the vertical track line
                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    ChartDirector.Layer layer = c.getLayerByZ(i);

                    // Get the array index corresponding to the x position
                    int xIndex = layer.getXIndexOf(xPos);

                    // find all overlapping data points at the xIndex and draw a track line
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);

                        double yPos = dataSet.getPosition(xIndex);
                        if ((yPos != ChartDirector.Chart.NoValue && dataSet.getDataColor() != ChartDirector.Chart.Transparent))
                            currentY = System.Math.Min(currentY, c.getYCoor(yPos, dataSet.getUseYAxis()));
                    }
                }
                // the track line is drawn as a dashed line from the highest data point down below the plot area.
                d.vline(System.Math.Max(currentY, plotArea.getTopY()), plotArea.getBottomY() + 6, xCoor, d.dashLineColor(0x000000, 0x0101));
                // Rounds the nearest x value to an index into labels, e.g. 41.6 gives label 42;
                // this keeps lastDatePointed in step with the chart only because labels belongs to
                // the chart now shown.
                if (labels.Length > 0)
                    lastDatePointed = labels[(int)System.Math.Round(xPos)];
                // draw the date pointer at the bottom axis position
                d.text("<*font,bgColor=000000*> " + c.xAxis().getFormattedLabel(xPos, "mmm dd, yyyy") + " <*/font*>", "Arial Bold", 8).draw(xCoor, plotArea.getBottomY() + 6, 0xffffff, ChartDirector.Chart.Top);

                // Iterate through all layers to find the y position and draw x position
                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    ChartDirector.Layer layer = c.getLayerByZ(i);
                    int xIndex = layer.getXIndexOf(xPos);
                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);
                        // get the color for the data point
                        int colors = dataSet.getDataColor();

                        // get the y position of the data point
                        double yPos = dataSet.getPosition(xIndex);
                        ChartDirector.Axis yAxis = dataSet.getUseYAxis();
                        int yCoor = c.getYCoor(yPos, yAxis);
                        int cols = dataSet.getDataColor();
                        // Points with no value, transparent color, or a y pixel outside the plot
                        // area get no tag, so off-scale values under a fixed y scale are skipped.
                        if (yPos != ChartDirector.Chart.NoValue && cols != ChartDirector.Chart.Transparent && yCoor >= plotArea.getTopY() && yCoor <= plotArea.getBottomY())
                        {
                            // draw track line with the label at the intersection point
                            // Format the label using {value|P4}.
                            int labelPosX = yAxis.getX() + ((yAxis.getAlignment() == ChartDirector.Chart.Left ? -4 : 4));
                            d.hline(xCoor, labelPosX, yCoor, d.dashLineColor(cols, 0x0101));
                            d.circle(xCoor, yCoor, 4, 4, colors, colors);
                            d.text("<*font,bgColor=" + colors.ToString("x") + "*> " + c.formatValue(yPos, "{value|P4}") + " <*/font*>", "Arial Bold", 8).draw(labelPosX, yCoor, 0xffffff, yAxis.getAlignment() == ChartDirector.Chart.Left ? ChartDirector.Chart.Right : ChartDirector.Chart.Left);
                        }
                    }
                }
            }
            catch (Exception er)
            {MessageBox.Show(er.Message);}
        }

        /// <summary>
        /// A yellow Select Start or Select End button is the flag for selection mode; a click
        /// copies the last pointed label into that event picker and clears the flag and hand
        /// cursor.
        /// </summary>
        private void chartEDS_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.btnSelectStart.BackColor == Color.Yellow)
                {
                    // DateTime.Parse reads the "yyyy/MM/dd HH:mm" label, so the event time gets
                    // zero seconds; with no point pointed yet, lastDatePointed is null and the
                    // exception is shown in a message box.
                    EventStartTimeStamp.Value = DateTime.Parse(lastDatePointed);
                    this.btnSelectStart.BackColor = Color.LightGray;
                    this.Cursor = Cursors.Default;
                }

                // Both checks are independent, so if both buttons are yellow one click sets start
                // and end to the same time.
                if (this.btnSelectEnd.BackColor == Color.Yellow)
                {
                    EventEndTimeStamp.Value = DateTime.Parse(lastDatePointed);
                    this.btnSelectEnd.BackColor = Color.LightGray;
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception er)
            {MessageBox.Show(er.Message);}
        }

        /// <summary>
        /// Wired to the button whose tooltip reads copy event dates to chart dates; it changes only
        /// the pickers, and the chart redraws on the next refresh or step.
        /// </summary>
        private void btnCopyDates_Click(object sender, EventArgs e)
        {
            try
            {
                dtChartStartTimeStamp.Value = this.EventStartTimeStamp.Value;
                dtChartEndTimeStamp.Value = this.EventEndTimeStamp.Value;
            }
            catch (Exception er)
            {MessageBox.Show(er.Message);}
        }

        /// <summary>
        /// Reverse copy: the chart window becomes the event start and end.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                EventStartTimeStamp.Value= dtChartStartTimeStamp.Value;
                EventEndTimeStamp.Value = dtChartEndTimeStamp.Value;
            }
            catch (Exception er)
            {MessageBox.Show(er.Message);}
        }

        /// <summary>
        /// Saves the pattern with the id in txtId through the manager; the manager's own result
        /// picks the info or warning message, and a non-numeric id throws and is shown directly.
        /// </summary>
        private void btnSavePatterntoDatabase_Click(object sender, EventArgs e)
        {
            try
             {
                 bool isOK2;
                 int id = Int32.Parse(txtId.Text);
                     
                     isOK2 = myPatternsManager.SavePatternToDB(id);
                     if (isOK2)
                     {
                         MessageBox.Show("Pattern has been saved to database", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                     }
                     else { MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
             }
            catch (Exception er)
            {MessageBox.Show(er.Message);}
        }

        /// <summary>
        /// Switches the form cursor to a hand; it changes nothing else.
        /// </summary>
        private void cbStartDateSelection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Hand;
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        private void cbEndDateSelection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               this.Cursor = Cursors.Hand;
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// The manual min and max boxes are editable only while User Defined (index 4) is selected;
        /// the chart reads them at the next redraw.
        /// </summary>
        private void cmbYAxisScaleMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbYAxisScaleMethod.SelectedIndex != 4)
                {
                    txtManualMin.Enabled = false;
                    txtManualMax.Enabled = false;
                }
                else
                {
                    txtManualMin.Enabled = true;
                    txtManualMax.Enabled = true;
                }
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// Saves the current chart as a bitmap at the chosen path; makeChart writes the file from
        /// chartEDS1, so a chart must have been drawn first.
        /// </summary>
        private void btnCreatePDF_Click(object sender, EventArgs e)
        {
            try
            {
                if (!System.IO.Directory.Exists("c:\\eds_pattrens\\"))
                {
                    System.IO.Directory.CreateDirectory("c:\\eds_pattrens\\");
                }
                    saveFileDialog1.InitialDirectory = "C:\\eds_patterns\\";

                    saveFileDialog1.Filter = "Bitmap Image (.bmp)|*.bmp";
               

                
                    // Default file name combines the shape and id, e.g. shape POSITIVE_SPIKE and
                    // id 12 give Pattern_POSITIVE_SPIKE_Id_12.
                    saveFileDialog1.FileName = "Pattern_" + cmbShapeType.Text + "_Id_" + this.txtId.Text.Trim();

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        chartEDS1.makeChart(saveFileDialog1.FileName);
                    }

            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// Enters start selection mode: the yellow color is what chartEDS_Click checks, and the
        /// next chart click ends the mode.
        /// </summary>
        private void btnSelectStart_Click(object sender, EventArgs e)
        {
            try
            {
               this.Cursor = Cursors.Hand;
               this.btnSelectStart.BackColor = Color.Yellow;
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// Enters end selection mode the same way for the event end picker.
        /// </summary>
        private void btnSelectEnd_Click(object sender, EventArgs e)
        {
            try
            {
              
                this.Cursor = Cursors.Hand;
                this.btnSelectEnd.BackColor = Color.Yellow;
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// Asks for a file, then lets the manager import it into the pattern with the id in txtId;
        /// cancelling the dialog stops before any parse or import.
        /// </summary>
        private void btnImportFromFile_Click(object sender, EventArgs e)
        {
            bool isOK;
            int ptId;
            string path = "";
            try
            {
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                path = openFileDialog1.FileName;
                
                ptId = Int32.Parse(txtId.Text);
                
                isOK = myPatternsManager.ImportFromFile( ptId, path);
                if (isOK)
                {
                    MessageBox.Show("Pattern has been imported to database", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else 
                { 
                    MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                }
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }

        /// <summary>
        /// Asks for a target file and lets the manager write the pattern with the id in txtId as
        /// CSV; this shares saveFileDialog1 with the image button, so a filter or name set there
        /// carries over here.
        /// </summary>
        private void btnExportoFile_Click(object sender, EventArgs e)
        {
            bool isOK;
            int ptId;
            string path = "";
            try
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                path = saveFileDialog1.FileName;

                ptId = Int32.Parse(txtId.Text);

                isOK = myPatternsManager.SavePattern2CSV(ptId, path);
                if (isOK)
                {
                    MessageBox.Show("Pattern has been exported to CSV filee", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Something went wrong. Please check log file", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception er)
            { MessageBox.Show(er.Message); }
        }
    }
}
