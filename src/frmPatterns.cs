using System;

using System.ComponentModel;

using System.Data;

using System.Drawing;


using System.Windows.Forms;

using System.Collections;

using System.Collections.Generic;

using System.Data.SqlClient;

using System.IO; 

using ChartDirector;

using System.Threading;

namespace DetectorThinClient
{
    public partial class frmPatterns : System.Windows.Forms.Form
    {
        ToolTip toolTip1 = new ToolTip();
      
        private Program owner;
        private PatternsManager myPatternsManager;
        private ChartDirector.XYChart chartEDS1;
        private ContextMenuStrip contextMenu1;
        private int pointedX;
        public string LastPatternWindowsProperties;
        public string LastPatternWindowsPropertiesTimeStamp;
        private string TargetClassificationWindowsPropertiesFileName = "";
        private frmPatternWindowsProperties fPatternWindowsProperties = new frmPatternWindowsProperties();
        public string LastClassification = "*"; 
        ////////////////////////////////////
        public frmPatterns(Program obj,PatternsManager obj1)
        {
            try
            {
                InitializeComponent();

                owner = obj;

                myPatternsManager = obj1;

                displayPatterns();

                loadParameters();
                             
                loadPatternClass();

                tbPatterns.TabPages[3].Hide();

                initToolTipText();

                definePopupMenu();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }

        }
        ////////////////////////////////
        private void initToolTipText()
        {
            try
            {
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;

                toolTip1.SetToolTip(this.btnAddRule, "Add Pattern");
                toolTip1.SetToolTip(this.btnEditRule, "Updated selected Pattern");
                toolTip1.SetToolTip(this.btnDeleteRule, "Delete selected Pattern");
                toolTip1.SetToolTip(this.btnDeleteRule, "Delete selected Pattern");
                toolTip1.SetToolTip(this.btnRun, "Run Pattern Recognition");
                toolTip1.SetToolTip(this.btnStop, "Stop Pattern Recognition");
                toolTip1.SetToolTip(this.btnCSVSaveMatchDates, "Save Results to CSV");
                toolTip1.SetToolTip(this.btnShowChart, "Show Chart");
                toolTip1.SetToolTip(this.btnCreatePDF, "Save Chart Picture");
                toolTip1.SetToolTip(this.btnSaveResultsToFiles, "Save Results to DB");
                toolTip1.SetToolTip(this.btnLoadResultsFromFile, "Load Results From File");
                toolTip1.SetToolTip(this.btnHistoricalPatternEvents, "Delete selected Pattern");
                toolTip1.SetToolTip(this.btnResetResults, "Reset Claffifications");
                toolTip1.SetToolTip(this.btnSetAsTrue, "Mark As True");
                toolTip1.SetToolTip(this.btnSetASFalse, "Mark As False");
                toolTip1.SetToolTip(this.btnDateBack, "Go Back");
                toolTip1.SetToolTip(this.btnDateForward, "Go Forward");
                toolTip1.SetToolTip(this.btnSaveSetUp, "Save automatic pattern running");
                toolTip1.SetToolTip(this.btnRunAutoNow, "Run automatic pattern");
                toolTip1.SetToolTip(this.btnStopAutomaticRunning, "Stop automatic pattern running");
                

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////////////////
        private void loadPatternClass()
        {
            try
            {
                string[] Items = Enum.GetNames(typeof(Definitions.PatternClass));
                cmbPatternClass.Items.Clear(); 
                for (int i = 0; i < Items.Length; i++)
                {
                    cmbPatternClass.Items.Add(Items[i]);
                }                
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////
        private void setButtonsAccess(int idx)
        {
            try
            {
                if (idx == 0)
                {
                    btnAddRule.Enabled = true;
                    btnEditRule.Enabled = true;
                    btnDeleteRule.Enabled = true;
                    btnShowChart.Enabled = false;
                    btnSaveSetUp.Enabled = false;
                    btnRun.Enabled = false;
                    btnStop.Enabled = false; 
                }
                if (idx == 1)
                {
                    btnAddRule.Enabled = false;
                    btnEditRule.Enabled = false;
                    btnDeleteRule.Enabled = false;
                    btnShowChart.Enabled = true;
                    btnSaveSetUp.Enabled = true;
                    btnRun.Enabled = true;
                    btnStop.Enabled = true;
                }
                if (idx == 2)
                {
                    btnAddRule.Enabled = false;
                    btnEditRule.Enabled = false;
                    btnDeleteRule.Enabled = false;
                    btnShowChart.Enabled = false;
                    btnSaveSetUp.Enabled = true;
                    btnRun.Enabled = false;
                    btnStop.Enabled = false;
                }
                cmbDataFilteringOption.SelectedIndex = 0; 
               
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //////////////////////////////////////////////////
        private void definePopupMenu()
        {
            try
            {
                contextMenu1 = new ContextMenuStrip();

                contextMenu1.Items.Add("Select NEW classification file", null, new EventHandler(SelectNewTargetFile));

                contextMenu1.Items.Add("Select Existing classification file", null, new EventHandler(SelectExistingTargetFile));

                contextMenu1.Items.Add("-------------------------");

                contextMenu1.Items.Add("Add selected chart point as Pattern TRUE", null, new EventHandler(RecordTrueLinetoTargetFile));

                contextMenu1.Items.Add("Add selected chart point as Pattern None", null, new EventHandler(RecordFalseLinetoTargetFile));

                contextMenu1.Items.Add("-------------------------");

                contextMenu1.Items.Add("Show pattern properties window", null, new EventHandler(ShowPatternPropertiesWindow));

                

            }
            catch (System.Exception )
            {                
            }
        }
        ////////////////////////////////////////////////
        private void frmPatterns_Load(object sender, EventArgs e)
        {
                        
            try
            {
                setButtonsAccess(0);
                 loadModelName();
               
                
             }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
 
            }
        }
        ////////////////////////////////////////////////
        public void loadModelName()
        {
            string [] Items;
            string temp="";
            try
            {
                clbTargetDatabases.Items.Clear();
                clbTargetDatabasesAutmatic.Items.Clear();
                cmbModel.Items.Clear();

                temp = myPatternsManager.myPatterns_External_Source.getModelsList();
                Items = temp.Split(',');
                
                for (int i = 0; i < Items.Length; i++)
                {
                    clbTargetDatabases.Items.Add(Items[i]);
                    clbTargetDatabasesAutmatic.Items.Add(Items[i]);
                    cmbModel.Items.Add(Items[i]);
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
            
        }
        ///////////////////////////////////////////////////////////
         private void loadSiteParameters()
        {
            string site = "";
            List<string> Items = new List<string>();
            try
            {

                site = cmbModel.SelectedItem.ToString();
                cmbMeasurement.Items.Clear();
                Items = myPatternsManager.myPatterns_External_Source.loadSiteParameters(site);

                for (int i = 0; i < Items.Count; i++)
                {
                    cmbMeasurement.Items.Add(Items[i].ToString());
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
 
            }

        }
        ///////////////////////////////////////////////////////////
        private void displayPatterns()
        {
            string[] row;
            int idx=0;
            try
            {               
                if (dgPatterns.CurrentRow != null)
                {
                    idx = dgPatterns.CurrentRow.Index;
                }

                dgPatterns.Rows.Clear();

                for (int i = 0; i < myPatternsManager.PatternsList.Length; i++)
                {
                    row = new string[9];

                    row[0] = myPatternsManager.PatternsList[i].PatternId.ToString();

                    row[1] = myPatternsManager.PatternsList[i].PatternTag;

                    row[2] = myPatternsManager.PatternsList[i].Description;

                    row[3] = myPatternsManager.PatternsList[i].ModelName;

                    row[4] = myPatternsManager.PatternsList[i].Measurement;

                    row[5] = Enum.GetName(typeof(Definitions.PatternStatus), myPatternsManager.PatternsList[i].Status); 

                    row[6] =Enum.GetName(typeof(Definitions.PatternType), myPatternsManager.PatternsList[i].Type);

                    row[7] = myPatternsManager.PatternsList[i].EventStartTimeStamp.ToString("yyyy/MM/dd HH:mm");

                    row[8] = myPatternsManager.PatternsList[i].EventEndTimeStamp.ToString("yyyy/MM/dd HH:mm");
                    
                    dgPatterns.Rows.Add(row);
                }
                if (dgPatterns.Rows.Count > idx)
                {
                    dgPatterns.CurrentCell = dgPatterns.Rows[idx].Cells[0];
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ///////////////////////////////
        private void btnAddRule_Click(object sender, EventArgs e)
        {
            Definitions.Pattern myPattern = new Definitions.Pattern();
            try
            {
                frmEditPattern frmEdit = new frmEditPattern(owner,myPatternsManager);

                frmEdit.IsEditMode = false;

                frmEdit.ShowDialog();

                if (frmEdit.IsOK == false)
                {
                    frmEdit.Dispose();

                    return;
                }                       
               
                myPattern.PatternTag = frmEdit.cmbShapeType.Text; 

                myPattern.Description = frmEdit.txtDescription.Text;

                myPattern.ModelName = frmEdit.cmbModel.Text;

                myPattern.Measurement = frmEdit.cmbMeasurement.Text;

                myPattern.Status = (Definitions.PatternStatus) frmEdit.cmbStatus.SelectedIndex;

                myPattern.Type = (Definitions.PatternType)frmEdit.cmbType.SelectedIndex; 

                myPattern.EventStartTimeStamp = frmEdit.EventStartTimeStamp.Value;

                myPattern.EventEndTimeStamp = frmEdit.EventEndTimeStamp.Value;

                myPattern.DisplayStartTimeStamp = frmEdit.dtChartStartTimeStamp.Value;

                myPattern.DisplayEndTimeStamp = frmEdit.dtChartEndTimeStamp.Value;


                myPattern.YAxisScaleMethod = frmEdit.cmbYAxisScaleMethod.SelectedIndex;

                double temp;

                if (double.TryParse(frmEdit.txtManualMin.Text,out temp))
                {
                    myPattern.YAxisManualMin = double.Parse(frmEdit.txtManualMin.Text);
                }
                else
                {
                    myPattern.YAxisManualMin = 0;
                }

                if (double.TryParse(frmEdit.txtManualMax.Text, out temp))
                {
                    myPattern.YAxisManualMax = double.Parse(frmEdit.txtManualMax.Text);
                }
                else
                {
                    myPattern.YAxisManualMax = 0;
                }

                myPattern.Properties = frmEdit.PatternProperties;

                myPatternsManager.AddPattern(myPattern);

                frmEdit.Dispose();

                displayPatterns();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// //////////////////////////////////////////////////////
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditRule_Click(object sender, EventArgs e)
        {           
            Definitions.Pattern  myPattern= new  Definitions.Pattern ();
            int idx=-1;
            try
            {
                if (dgPatterns.CurrentRow == null)
                {
                    MessageBox.Show("Please select pattern from the table");
                    return;

                }
                idx = dgPatterns.CurrentRow.Index;               

                frmEditPattern frmEdit = new frmEditPattern(owner,myPatternsManager);

                frmEdit.txtId.Text = myPatternsManager.PatternsList[idx].PatternId.ToString();
                frmEdit.cmbShapeType.Text = myPatternsManager.PatternsList[idx].PatternTag;
                frmEdit.txtDescription.Text = myPatternsManager.PatternsList[idx].Description;

                frmEdit.cmbModel.SelectedItem = myPatternsManager.PatternsList[idx].ModelName;
                frmEdit.cmbMeasurement.SelectedItem = myPatternsManager.PatternsList[idx].Measurement;

                frmEdit.cmbStatus.SelectedIndex = (int)myPatternsManager.PatternsList[idx].Status;
                frmEdit.cmbType.SelectedIndex  = (int) myPatternsManager.PatternsList[idx].Type;

                frmEdit.dtChartStartTimeStamp.Value = myPatternsManager.PatternsList[idx].DisplayStartTimeStamp;
                frmEdit.dtChartEndTimeStamp.Value = myPatternsManager.PatternsList[idx].DisplayEndTimeStamp;

                frmEdit.EventStartTimeStamp.Value = myPatternsManager.PatternsList[idx].EventStartTimeStamp;
                frmEdit.EventEndTimeStamp.Value = myPatternsManager.PatternsList[idx].EventEndTimeStamp;

                if (myPatternsManager.PatternsList[idx].YAxisScaleMethod >= 0 && myPatternsManager.PatternsList[idx].YAxisScaleMethod <= 4)
                {
                    frmEdit.cmbYAxisScaleMethod.SelectedIndex = myPatternsManager.PatternsList[idx].YAxisScaleMethod;
                }
                else
                {
                    frmEdit.cmbYAxisScaleMethod.SelectedIndex = 0 ;
                }

                frmEdit.txtManualMin.Text = myPatternsManager.PatternsList[idx].YAxisManualMin.ToString();

                frmEdit.txtManualMax.Text = myPatternsManager.PatternsList[idx].YAxisManualMax.ToString();

                frmEdit.setProperties( myPatternsManager.PatternsList[idx].Properties);

                frmEdit.IsEditMode = true;

                frmEdit.ShowDialog();

                if (frmEdit.IsOK == false)
                {
                    frmEdit.Dispose();

                    return;
                }

                myPattern.PatternId  = int. Parse( frmEdit.txtId.Text.Trim());
                myPattern.PatternTag = frmEdit.cmbShapeType.Text;

                myPattern.Description = frmEdit.txtDescription.Text;

                myPattern.ModelName = frmEdit.cmbModel.Text;

                myPattern.Measurement = frmEdit.cmbMeasurement.Text;

                myPattern.Status = (Definitions.PatternStatus)frmEdit.cmbStatus.SelectedIndex;

                myPattern.Type = (Definitions.PatternType)frmEdit.cmbType.SelectedIndex;

                myPattern.EventStartTimeStamp = frmEdit.EventStartTimeStamp.Value;

                myPattern.EventEndTimeStamp = frmEdit.EventEndTimeStamp.Value;

                myPattern.DisplayStartTimeStamp = frmEdit.dtChartStartTimeStamp.Value;

                myPattern.DisplayEndTimeStamp = frmEdit.dtChartEndTimeStamp.Value;

                myPattern.YAxisScaleMethod = frmEdit.cmbYAxisScaleMethod.SelectedIndex;               

                double temp;

                if (double.TryParse(frmEdit.txtManualMin.Text, out temp))
                {
                    myPattern.YAxisManualMin = double.Parse(frmEdit.txtManualMin.Text);
                }
                else
                {
                    myPattern.YAxisManualMin = 0; 
                }

                if (double.TryParse(frmEdit.txtManualMax.Text, out temp))
                {
                    myPattern.YAxisManualMax = double.Parse(frmEdit.txtManualMax.Text);
                }
                else
                {
                    myPattern.YAxisManualMax = 0;
                }

                myPattern.Properties = frmEdit.PatternProperties;




                myPatternsManager.UpdatePattern(myPattern);

                frmEdit.Dispose();

                displayPatterns();

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
                        
        }

  
        
        /// <summary>
        /// ///////////
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteRule_Click(object sender, EventArgs e)
        {
            int idx = -1;
            try
            {
                if (dgPatterns.CurrentRow == null)
                {
                    MessageBox.Show("Please select pattern from the table");
                    return;

                }
                idx = dgPatterns.CurrentRow.Index;
                if (myPatternsManager.PatternsList[idx].Status == Definitions.PatternStatus.Run)
                {
                    MessageBox.Show("Unable to delete a pattern in RUN mode");
                    return;
                }
                string selectedPatternId;

                DialogResult dlgResults = MessageBox.Show("Delete selected pattern", "Question", MessageBoxButtons.YesNo);

                if (dlgResults == DialogResult.No)
                    return;

                selectedPatternId = dgPatterns[0, idx].Value.ToString();

                 myPatternsManager.RemovePattern(selectedPatternId);

                displayPatterns();

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
       }
       
        //////////////////////////////
        private void tbPatterns_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                setButtonsAccess(tbPatterns.SelectedIndex);
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //////////////////////////////////////////////////////
        private void btnShowChart_Click(object sender, EventArgs e)
        {                      
            try
            {
                    showChartResultsProcedure();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////////////////
        private void showChartResultsProcedure()
        {
            
            try
            {
                if (dgRunResults.CurrentRow.Index < 0)
                {
                    MessageBox.Show("Please select result set to display from the table titled Matched Date located at the rigth side of the screen."); 
                    return; 
                }
                int currentRow = dgRunResults.CurrentRow.Index;

                string timeStamp;
                Definitions.PatternTimeSeries[] myResults; 

                string[] labels;
                double[] data1;
                double[] data2;               

                timeStamp = dgRunResults[0, currentRow].Value.ToString();
               
                if (DatesRunMap.TryGetValue(timeStamp, out currentRow) == false)
                {
                    return;
                }

                myPatternsManager.PatternSessionResults.TryGetValue(timeStamp, out myResults);

                labels = new string[myResults.Length];

                data1 = new double[myResults.Length];

                data2 = new double[myResults.Length];
#if DEBUG
                if (Directory.Exists("c:\\temp"))
                {
                System.IO.StreamWriter outputFile = new System.IO.StreamWriter("c:\\temp\\data.csv", false);
                for (int i = 0; i < myResults.Length; i++)
                {
                    outputFile.Write( myResults[i].TimeStamp.ToString("yyyy/MM/dd HH:mm:ss")+",");
                    outputFile.Write(myResults[i].VarVal.ToString("0.000") + ",");
                    outputFile.Write(myResults[i].PatternResult.ToString("0.000") + ",");
                    outputFile.WriteLine(myResults[i].PatternDetect.ToString());
                }
                outputFile.Close();
                }
#endif
                for (int i = 0; i < myResults.Length; i++)
                {
                    labels[i] = myResults[i].TimeStamp.ToString("yyyy/MM/dd HH:mm:ss"); 
                    data1[i] = myResults[i].VarVal;
                    data2[i] = myResults[i].PatternResult; 
                }
                Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");

                chartEDS1 = new XYChart(this.Width - 10, 300, 0xeeeeff, 0x000000, 1);

                chartEDS1.setRoundedFrame();

                chartEDS1.setPlotArea(50, 40, this.Width - 120, 230, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);

               chartEDS1.xAxis().setTitle("Dates", "Arial Bold", 10);

                chartEDS1.xAxis().setLabelStyle("Arial Bold", 10);

                if (cmbYAxisScaleMethod.SelectedIndex == 0)
                {
                    chartEDS1.yAxis().setAutoScale();
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 1 && myPatternsManager.PatternsList[patternIndex].ValidHigh > myPatternsManager.PatternsList[patternIndex].ValidLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].ValidLow, myPatternsManager.PatternsList[patternIndex].ValidHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 2 && myPatternsManager.PatternsList[patternIndex].UserHigh > myPatternsManager.PatternsList[patternIndex].UserLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].UserLow, myPatternsManager.PatternsList[patternIndex].UserHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 3 && myPatternsManager.PatternsList[patternIndex].StatHigh > myPatternsManager.PatternsList[patternIndex].StatLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].StatLow, myPatternsManager.PatternsList[patternIndex].StatHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 4 && double.Parse(txtManualMax.Text) > double.Parse(txtManualMin.Text))
                {
                    chartEDS1.yAxis().setLinearScale(double.Parse(txtManualMin.Text), double.Parse(txtManualMax.Text));
                }
                else
                {
                    chartEDS1.yAxis().setAutoScale();
                }

                string ColorCode = HexConverter(Color.Blue); 
                
                int rgbColor = Convert.ToInt32(ColorCode, 16);
                var measurementLayer = chartEDS1.addLineLayer();
                chartEDS1.yAxis().setColors(rgbColor, rgbColor, rgbColor);
                measurementLayer.addDataSet(data1, rgbColor, txtMeasurement.Text);

                ColorCode = HexConverter(Color.Red);

                rgbColor = Convert.ToInt32(ColorCode, 16);

                var deviationLayer = chartEDS1.addLineLayer();

                chartEDS1.yAxis2().setColors(rgbColor, rgbColor, rgbColor); 

                deviationLayer.addDataSet(data2, rgbColor, "Deviation");

                chartEDS1.xAxis().setLabels(labels);
                             
                chartEDS1.addLegend(10, 2, false, "Arial Bold", 9).setBackground(Chart.Transparent);

                chartEDS1.xAxis().setLabelStep(labels.Length / 5);

                chartEDS1.setRoundedFrame();
                
                deviationLayer.setUseYAxis2(); 

                chartEDS.Chart = this.chartEDS1;

                lblLoadingMsg.Text = "Charting....";

                System.Windows.Forms.Application.DoEvents(); 

                /* Include tool tip for the chart */

                chartEDS.ImageMap = this.chartEDS1.getHTMLImageMap("clickable", "",
            "title='Time {xLabel}: Value {value} '");

                this.Cursor = Cursors.Default;

                lblLoadingMsg.Text = "Ready.";
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////////////////
        private void showChartProcedure()
        {
            bool isOk = false;
            try
            {
                isOk = myPatternsManager.LoadPatternBaseDataFromSource(patternIndex, StartTimeStamp.Value, EndTimeStamp.Value, txtMeasurement.Text);

                if (isOk == false)
                {
                    MessageBox.Show("Unable to load pattern raw data");
                    return;
                }

               

                displayPatternRawDataChart();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        private string HexConverter(System.Drawing.Color c)
        {
            string HexValue = string.Empty;
            try
            {
               
                HexValue = "0x" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

            return HexValue;
        }
        //////////////////////////
        private void displayPatternRawDataChart()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;             

                labels = new string[myPatternsManager.PatternRawData.Length];

                data1 = new double[myPatternsManager.PatternRawData.Length];

                ///Draw all segements in one set. 
                for (int i = 0; i < myPatternsManager.PatternRawData.Length; i++)
                {
                    labels[i] = myPatternsManager.PatternRawData[i].TimeStamp.ToString("yyyy/MM/dd HH:mm");

                    data1[i] = myPatternsManager.PatternRawData[i].VarVal;                  
                }
                Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");
                chartEDS1 = new XYChart(this.Width - 10, 300, 0xeeeeff, 0x000000, 1);

                chartEDS1.setRoundedFrame();

                chartEDS1.setPlotArea(50, 40, this.Width - 120, 230, 0xffffff, -1, -1, 0xcccccc, 0xcccccc);

                chartEDS1.xAxis().setTitle("Dates", "Arial Bold", 10);

                chartEDS1.xAxis().setLabelStyle("Arial Bold", 10);

                if (cmbYAxisScaleMethod.SelectedIndex == 0)
                {
                    chartEDS1.yAxis().setAutoScale();
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 1 && myPatternsManager.PatternsList[patternIndex].ValidHigh > myPatternsManager.PatternsList[patternIndex].ValidLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].ValidLow, myPatternsManager.PatternsList[patternIndex].ValidHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 2 && myPatternsManager.PatternsList[patternIndex].UserHigh > myPatternsManager.PatternsList[patternIndex].UserLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].UserLow, myPatternsManager.PatternsList[patternIndex].UserHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 3 && myPatternsManager.PatternsList[patternIndex].StatHigh > myPatternsManager.PatternsList[patternIndex].StatLow)
                {
                    chartEDS1.yAxis().setLinearScale(myPatternsManager.PatternsList[patternIndex].StatLow, myPatternsManager.PatternsList[patternIndex].StatHigh);
                }
                else if (cmbYAxisScaleMethod.SelectedIndex == 4 && double.Parse(txtManualMax.Text) > double.Parse(txtManualMin.Text))
                {
                    chartEDS1.yAxis().setLinearScale(double.Parse(txtManualMin.Text), double.Parse(txtManualMax.Text));
                }
                else
                {
                    chartEDS1.yAxis().setAutoScale();
                }



                string ColorCode =HexConverter(Color.Blue);

                int rgbColor = Convert.ToInt32(ColorCode, 16);
                var measurementLayer = chartEDS1.addLineLayer();
                chartEDS1.yAxis().setColors(rgbColor, rgbColor, rgbColor);
                measurementLayer.addDataSet(data1, rgbColor, txtMeasurement.Text);
                chartEDS1.xAxis().setLabels(labels);

                chartEDS1.addLegend(10, 2, false, "Arial Bold", 9).setBackground(Chart.Transparent);

                chartEDS1.xAxis().setLabelStep(labels.Length / 5);

                chartEDS1.setRoundedFrame();

                chartEDS.Chart = this.chartEDS1;

                lblLoadingMsg.Text = "Charting....";

                System.Windows.Forms.Application.DoEvents(); 

                /* Include tool tip for the chart */

                chartEDS.ImageMap = this.chartEDS1.getHTMLImageMap("clickable", "",
            "title='Time {xLabel}: Value {value} '");



                this.Cursor = Cursors.Default;

                lblLoadingMsg.Text = "Ready.";
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////////////////////////////////////////////////////////
        private void btnDateBack_Click(object sender, EventArgs e)
        {
            try
            {
                StartTimeStamp.Value = StartTimeStamp.Value.AddDays(-30);

                EndTimeStamp.Value = EndTimeStamp.Value.AddDays(-30);

                showChartProcedure(); 
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////////////////////////////////
        private void btnDateForward_Click(object sender, EventArgs e)
        {
            try
            {
                StartTimeStamp.Value = StartTimeStamp.Value.AddDays(30);

                EndTimeStamp.Value = EndTimeStamp.Value.AddDays(30);
               
                
                showChartProcedure(); 
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ////////////////////////////////////
        private void chartEDS_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ChartDirector.WinChartViewer viewer = (ChartDirector.WinChartViewer)sender;

                if (viewer.Chart != null)
                {
                    this.trackLineAxis((XYChart)viewer.Chart, viewer.PlotAreaMouseX);

                    viewer.updateDisplay();
                    viewer.removeDynamicLayer("MouseLeavePlotArea");
                    
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /////////////////////////////////////
        private void trackLineAxis(XYChart c,int mouseX)
        {
            try
            {
                DrawArea d = c.initDynamicLayer();

                PlotArea p = c.getPlotArea();

                double x = c.getNearestXValue(mouseX);

                int xCoor = c.getXCoor(x);

                int minY = p.getBottomY();

                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    Layer layer = c.getLayerByZ(i);

                    int xIndex = layer.getXIndexOf(x);

                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);

                        double y = dataSet.getPosition(xIndex);

                        if (y != Chart.NoValue && dataSet.getDataColor() != Chart.Transparent)
                        {
                            minY = (int)Math.Min(minY, c.getYCoor(y, dataSet.getUseYAxis()));
                        }
                    }
                }

                d.vline(Math.Max(minY, p.getTopY()), p.getBottomY() + 6, xCoor, d.dashLineColor(0x000000, 0x000101));

                d.text("<*font,bgColor=000000*> " + c.xAxis().getFormattedLabel(x, "mmm dd, yyyy") +
                    " <*/font*>", "Arial Bold", 8).draw(xCoor, p.getBottomY() + 6, 0xffffff, 8);

                pointedX = (int)x;

                string temp = myPatternsManager.ModelRawData[pointedX].TimeStamp.ToString("yyyy/MM/dd HH:mm:ss");
                string prop;

                if (myPatternsManager.PatternWindowsProperties.TryGetValue(temp, out prop) == true)
                {
                    LastPatternWindowsProperties = prop;
                    LastPatternWindowsPropertiesTimeStamp = temp;
                }
                ///-----All charts along the left side of the pointer
                for (int i = 0; i < c.getLayerCount(); ++i)
                {
                    Layer layer = c.getLayerByZ(i);

                    int xIndex = layer.getXIndexOf(x);

                    for (int j = 0; j < layer.getDataSetCount(); ++j)
                    {
                        ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);

                        double value = dataSet.getPosition(xIndex);

                        Axis axis = dataSet.getUseYAxis();

                        int yCoor = c.getYCoor(value, axis);

                        int color = dataSet.getDataColor();
                        if (value != Chart.NoValue && color != Chart.Transparent && yCoor >= p.getTopY() && yCoor <= p.getBottomY())
                        {
                            int xLabelPos = axis.getX() + (axis.getAlignment() == 4 ? -4 : 4);

                            d.hline(xCoor, xLabelPos, yCoor, d.dashLineColor(color, 0x000101));

                            d.circle(xCoor, yCoor, 4, 4, color, color);

                            d.text("<*font,bgColor=" + color.ToString("x") + "*> " + c.formatValue(value,
                                "{value|P4}") + " <*/font*>", 
                                "Arial Bold", 8).draw(xLabelPos, yCoor, 0xffffff, (axis.getAlignment() == 4 ? 6 : 4));                             

                        }                      
                    }
                }

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ///////////////////////////////////////
        private void trackBoxLegend(XYChart c, int mouseX, int mouseY)
        {
            double minValue;
            double maxValue;
            string xx;

            DrawArea d = c.initDynamicLayer();

            PlotArea p = c.getPlotArea();

            double x = c.getNearestXValue(mouseX);

            int x0 = c.getXCoor(x - 0.5);

            int x1 = c.getXCoor(x + 0.5);

            int y0 = p.getTopY();

            int y1 = p.getBottomY();

            d.rect(x0, y0, x1, y1, 0xeeeeee, Chart.Transparent);


            System.Collections.ArrayList list = new System.Collections.ArrayList();

            minValue = c.xAxis().getMinValue();

            maxValue = c.xAxis().getMaxValue();

            xx = (minValue + ((maxValue - minValue) / 100) * x).ToString("0.000");


            for (int i = 0; i < c.getLayerCount(); ++i)
            {
                Layer layer = c.getLayerByZ(i);

                int xIndex = layer.getXIndexOf(x);

                for (int j = 0; j < layer.getDataSetCount(); ++j)
                {
                    ChartDirector.DataSet dataSet = layer.getDataSetByZ(j);

                    double value = dataSet.getValue(xIndex);

                    int color = dataSet.getDataColor();

                    if (value != Chart.NoValue && color != Chart.Transparent)
                    {
                        list.Add(xx.ToString()+": " + c.formatValue(value, "{value|P4}"));
                    }
                }
            }

            if (list.Count > 0)
            {
                list.Reverse(); 
                string legendBox = "<*block,bgColor=FFFFCC,edgeColor=000000,margin=5*><*font,underline=1*>" + c.xAxis().getFormattedLabel(x) + "<*/font*><*br*>" + string.Join("<*br*>",(string []) list.ToArray(typeof(string))) + "<*/*>";

                TTFText t = d.text(legendBox, "Arial Bold", 8);

                t.draw(Math.Min(mouseX + 12, c.getWidth() - t.getWidth()), Math.Min(mouseY + 18, c.getHeight() - t.getHeight()), 0, 7);
            }

        }
        ////////////////////////////////////
        private void crossHair(XYChart c, int mouseX, int mouseY)
        {
            double minValue;
            double maxValue;
            string xx;

            DrawArea d = c.initDynamicLayer();

            PlotArea p = c.getPlotArea();

            double x = c.getXValue(mouseX); 
            
            minValue = c.xAxis().getMinValue();

            maxValue = c.xAxis().getMaxValue();

            xx = (minValue + ((maxValue - minValue) / 100) * x).ToString("0.000"); 

            d.vline(p.getTopY(), p.getBottomY(), mouseX, d.dashLineColor(0x000000, 0x000101)); 

            d.hline(p.getLeftX(), p.getRightX(), mouseY, d.dashLineColor(0x000000, 0x000101)); 

            string textToPrint;

             textToPrint = "<*block,bgColor=FFFFDD,margin=3,edgeColor=000000*>" 

                 + c.formatValue(c.getYValue(mouseY, c.yAxis()), "{value|P2}") +

                 "<*/*>";

            TTFText t = d.text(textToPrint, "Arial Bold", 8);

            t.draw(p.getLeftX() - 5, mouseY, 0, 6);

            textToPrint = "<*block,bgColor=FFFFDD,margin=3,edgeColor=000000*>" + 
                c.formatValue(minValue + ((maxValue - minValue) / 100) * x , "{value|P4}") +
                "<*/*>";

            t = d.text(textToPrint, "Arial Bold", 8);

            t.draw(mouseX, p.getTopY() + 5, 0, 8);

        }
        /////////////////////////////////////
        private void cbUseUserLimits4ScaleChart_CheckedChanged(object sender, EventArgs e)
        {
        }
        ////////////////////////////
        private void btnRun_Click(object sender, EventArgs e)
        {                      
            try
            {
                myPatternsManager.StopAll = false;

                myPatternsManager.UpdateDatabaseWithResults = rbUpdateDatabase.Checked;

                myPatternsManager.Minutes_Per_Step = (int)minPerStep.Value;

                myPatternsManager.DataFilteringOption = cmbDataFilteringOption.SelectedIndex; 


                bool myresults; 
                if (rbUpdateDatabase.Checked == true)
                foreach (object target in clbTargetDatabases.CheckedItems)
                {
                     myresults = myPatternsManager.ClearOldResults(txtTag.Text, txtMeasurement.Text, target.ToString(), StartTimeStamp.Value, EndTimeStamp.Value);

                    if (myresults == false)
                    {
                        MessageBox.Show("Unbale to delete old results. please check log file. Process terminated","Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning); 
                        return; 
                    }
                    
                }

                this.Cursor = Cursors.WaitCursor;
               
                myPatternsManager.PatternSessionResults.Clear();
                myPatternsManager.PatternAnalysisClass.Clear();
                myPatternsManager.PatternWindowStatisticsList.Clear();
                myPatternsManager.PatternWindowsProperties = new SortedList<string,string>();                

                
                lblLoadingMsg.Text = "";

                tmrDisplayTasks.Enabled = true;

                int patterId = int.Parse(txtId.Text);

                patternIndex = myPatternsManager.GetPatternIndexById(patterId);

                double.TryParse(txtDWTTreshold.Text.Trim(), out myPatternsManager.PatternsList[patternIndex].TriggerValue);

                for (int i = 0; i < clbTargetDatabases.Items.Count; i++)
                {
                    
                    if (clbTargetDatabases.GetItemCheckState(i) == CheckState.Checked)
                    {
                        lblLoadingMsg.Text =  "Running model :" + clbTargetDatabases.Items[i].ToString();
                        System.Windows.Forms.Application.DoEvents(); 
                       myPatternsManager.RunPatternFitSession(StartTimeStamp.Value, EndTimeStamp.Value, patternIndex,clbTargetDatabases.Items[i].ToString());
                    }
                }
                tmrDisplayTasks.Enabled = false;

                lblLoadingMsg.Text = ""; 
                
                displayDatesListResults(); 

                this.Cursor = Cursors.Default;

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //////////////////////////////////////
        private void displayDatesListResults()
        {
          
            Definitions.PatternClassification myValues;
            string[] row = new string[3];
            try
            {
                dgRunResults.Rows.Clear();

                DatesRunMap.Clear(); 

                for (int i = 0; i < myPatternsManager.PatternSessionResults.Count; i++)
                {
                    if (cbShowOnlyTriggered.Checked == false)
                    {
                        DatesRunMap.Add(myPatternsManager.PatternSessionResults.Keys[i], i);

                        row[0] = myPatternsManager.PatternSessionResults.Keys[i];

                        myPatternsManager.PatternAnalysisClass.TryGetValue(myPatternsManager.PatternSessionResults.Keys[i], out myValues);


                        if (myValues.SystemClass == true)
                        {
                            if (myValues.UserClass == true)
                            {
                                row[1] = "T"; row[2] = "T";
                            }
                            else
                            {
                                row[1] = "T"; row[2] = "F";

                            }
                        }
                        else
                        {
                            if (myValues.UserClass == true)
                            {
                                row[1] = "F"; row[2] = "T";

                            }
                            else
                            {
                                row[1] = "F"; row[2] = "F";

                            }
                        }


                        dgRunResults.Rows.Add(row);
                    }
                    else 
                    {
                        myPatternsManager.PatternAnalysisClass.TryGetValue(myPatternsManager.PatternSessionResults.Keys[i], out myValues); 
                        if(myValues.SystemClass==true)
                        {
                            DatesRunMap.Add(myPatternsManager.PatternSessionResults.Keys[i], i);

                            row[0] = myPatternsManager.PatternSessionResults.Keys[i];

                            if (myValues.SystemClass == true)
                            {
                                if (myValues.UserClass == true)
                                {
                                    row[1] = "T"; row[2] = "T";
                                }
                                else
                                {
                                    row[1] = "T"; row[2] = "F";

                                }
                            }
                            else
                            {
                                if (myValues.UserClass == true)
                                {
                                    row[1] = "F"; row[2] = "T";

                                }
                                else
                                {
                                    row[1] = "F"; row[2] = "F";

                                }
                            }
                           
                            dgRunResults.Rows.Add(row);
                        }

                    }
                }
                txtDetectedCount.Text = dgRunResults.Rows.Count.ToString();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////
        private void rbCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbCheckAll.Checked == true)
                {
                    changeCheckState(true);
                }
                else
                {
                    changeCheckState(false);
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }


        }
        /////////////////////////////////////////////
        private void changeCheckState(bool b)
        {
            try
            {
                for (int i = 0; i < clbTargetDatabases.Items.Count; i++)
                {

                    clbTargetDatabases.SetItemChecked(i, b);

                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////////////
        private void rbUnCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbUnCheckAll.Checked == true)
                {
                    changeCheckState(false);
                }
                else
                {
                    changeCheckState(true);
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////////////////////
        private void rbCheckAllAuto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbCheckAllAuto.Checked == true)
                {
                    changeCheckStateAuto(true);
                }
                else
                {
                    changeCheckStateAuto(false);
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ///////////////////////////////////////////////
        private void changeCheckStateAuto(bool b)
        {
            try
            {
                for (int i = 0; i < clbTargetDatabases.Items.Count; i++)
                {

                    clbTargetDatabasesAutmatic.SetItemChecked(i, b);

                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /////////////////////////////////////////
        private void rbUnCheckAllAuto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbUnCheckAllAuto.Checked == true)
                {
                    changeCheckStateAuto(false);
                }
                else
                {
                    changeCheckStateAuto(true);
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////////////////////
        private void btnSaveSetUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (rbNoScan.Checked == true) myPatternsManager.UpdateParameter("SCAN_SCHEDULE", "0");
                if (rbScanAtFixed.Checked == true) myPatternsManager.UpdateParameter("SCAN_SCHEDULE", "1");
                if (rbScalAtFixedMinutes.Checked == true) myPatternsManager.UpdateParameter("SCAN_SCHEDULE", "2");

                myPatternsManager.UpdateParameter("SCAN_SCHEDULE_HOUR", Scan_Schedule_Hour.Value.ToString());

                myPatternsManager.UpdateParameter("SCAN_EVERY_X_MINUTES", Scan_Every_X_Minutes.Value.ToString());

                ////Scan last X hours
                if (rbScan_Last_X_Hours.Checked == true) myPatternsManager.UpdateParameter("SCAN_LAST_X_HOURS", "0");
                if (rbScan_Target_Dates.Checked == true) myPatternsManager.UpdateParameter("SCAN_LAST_X_HOURS", "1");

                myPatternsManager.UpdateParameter("SCAN_LAST_X_HOURS_VAL", Scan_Last_X_Hours_Val.Value.ToString());

                myPatternsManager.UpdateParameter("SCAN_STARTDATE", ScanStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss"));

                myPatternsManager.UpdateParameter("SCAN_ENDDATE", ScanEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss"));

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ///////////////////////////////////////////////
        private void loadParameters()
        {
            string temp = "";
            try
            {
                myPatternsManager.ReadParameter("SCAN_SCHEDULE", ref temp);
                if (temp.Equals("0")) rbNoScan.Checked = true;
                if (temp.Equals("1")) rbScanAtFixed.Checked = true;
                if (temp.Equals("2")) rbScalAtFixedMinutes.Checked = true;

                myPatternsManager.ReadParameter("SCAN_SCHEDULE_HOUR", ref temp);
                int val;
                if (int.TryParse(temp, out val)) Scan_Schedule_Hour.Value = val;

                myPatternsManager.ReadParameter("SCAN_EVERY_X_MINUTES", ref temp);
                if (int.TryParse(temp, out val)) Scan_Every_X_Minutes.Value = val;

                myPatternsManager.ReadParameter("SCAN_LAST_X_HOURS", ref temp);
                if (temp.Equals("0")) rbScan_Last_X_Hours.Checked = true;
                if (temp.Equals("1")) rbScan_Target_Dates.Checked = true;

                myPatternsManager.ReadParameter("SCAN_LAST_X_HOURS_VAL", ref temp);
                if (int.TryParse(temp, out val)) Scan_Last_X_Hours_Val.Value = val;

                myPatternsManager.ReadParameter("SCAN_STARTDATE", ref temp);
                DateTime d;
                if (DateTime.TryParse(temp, out d)) ScanStartDate.Value = d;

                myPatternsManager.ReadParameter("SCAN_ENDDATE", ref temp);
                if (DateTime.TryParse(temp, out d)) ScanEndDate.Value = d;

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////////
        private void tmrDisplayTasks_Tick(object sender, EventArgs e)
        {
            try
            {
                lblLoadingMsg.Text = myPatternsManager.CurrentRunningJob;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////
        private void btnRefersh_Click(object sender, EventArgs e)
        {
            try
            {               


                doRefreshResults();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////////////////////////////////////////////////
        private void doRefreshResults()
        {
            string sql="";
            try
            {
                sql = "Select * from "
                   ;
    
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////////////////////////////////////////
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                loadSiteParameters();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////
        private void dgPatterns_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int currentRow = -1;
            try
            {
                currentRow = dgPatterns.CurrentRow.Index;

                txtId.Text = myPatternsManager.PatternsList[currentRow].PatternId.ToString();

                txtTag.Text = myPatternsManager.PatternsList[currentRow].PatternTag;

                txtModel.Text = myPatternsManager.PatternsList[currentRow].ModelName;

                txtMeasurement.Text = myPatternsManager.PatternsList[currentRow].Measurement;

                txtDescription.Text = myPatternsManager.PatternsList[currentRow].Description;

                EndTimeStamp.Value = DateTime.Now;

                StartTimeStamp.Value = DateTime.Now.AddDays(-30);

                patternId = myPatternsManager.PatternsList[currentRow].PatternId;

                patternIndex = currentRow;

                txtDWTTreshold.Text = myPatternsManager.PatternsList[currentRow].TriggerValue.ToString();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /////////////////////////////////////////////////////////
        private void btnCSVSaveMatchDates_Click(object sender, EventArgs e)
        {
            System.IO.StreamWriter saveFile=null;

            bool savePicture = false;

            string temp;

            string dataPath="";
            try
            {
                saveFileDialog1.Filter = "CSV | *.csv";

                saveFileDialog1.FileName = txtTag.Text + "_" + txtMeasurement.Text + "_" + txtModel.Text + ".csv";
               

                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }


                 dataPath = Path.GetDirectoryName(saveFileDialog1.FileName);

                DialogResult dlgResult = MessageBox.Show("Generate pictuers from charts","Please answer",MessageBoxButtons.YesNo);

                if (dlgResult == DialogResult.Yes)
                    savePicture = true;

                dataPath = Path.Combine(dataPath, txtTag.Text + "_" + txtMeasurement.Text + "_"); 


                saveFile = new StreamWriter(saveFileDialog1.FileName,false);

                for (int i = 0; i < dgRunResults.Rows.Count; i++)
                {
                    saveFile.WriteLine(dgRunResults[0, i].Value.ToString());

                    if (savePicture == true)
                    {
                        dgRunResults.CurrentCell = dgRunResults[0, i];
                        showChartResultsProcedure();
                        temp = "_" + dgRunResults[0, i].Value.ToString() + ".bmp";
                        temp = temp.Replace(" | ", "_");
                        temp = temp.Replace("/", "_");
                        doSavePicture(dataPath + temp);
                    }
                }
                saveFile.Close();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ///////////////////////////////////////////////
        private void btnCreatePDF_Click(object sender, EventArgs e)
        {            
            try
            {
                saveFileDialog1.Filter = "BMP | *.bmp";

                saveFileDialog1.FileName = txtTag.Text + "_" + txtMeasurement.Text + "_" + txtModel.Text + ".bmp";

                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                doSavePicture(saveFileDialog1.FileName); 
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        //////////////////////////////////////////////
        private void doSavePicture(string fileName)
        {

            try
            {
                this.chartEDS1.makeChart(fileName);

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////Mark as true 
        private void button3_Click(object sender, EventArgs e)
        {
            int currentRow = -1;

            string timeStamp = "";
            try
            {
                if (dgRunResults.CurrentRow.Index < 0)
                {
                    MessageBox.Show("Please select result set to display from the table titled Matched Date located at the rigth side of the screen.");
                    return;
                }
                currentRow = dgRunResults.CurrentRow.Index;

                
                timeStamp = dgRunResults[0, currentRow].Value.ToString();

                if (DatesRunMap.TryGetValue(timeStamp, out currentRow) == false)
                {
                    return;
                }
                
                double threshold;

                double.TryParse(txtDWTTreshold.Text.Trim(), out threshold); 
               
                myPatternsManager.SetUserClassification(timeStamp, true);

               myPatternsManager.CalcPerformence(threshold);

               displayPerformence(); 

               displayDatesListResults();


            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////Mark as false 
        private void button4_Click(object sender, EventArgs e)
        {
            int currentRow = -1;

            string timeStamp = "";
            try
            {
                if (dgRunResults.CurrentRow.Index < 0)
                {
                    MessageBox.Show("Please select result set to display from the table titled Matched Date located at the rigth side of the screen.");
                    return; 
                }
                currentRow = dgRunResults.CurrentRow.Index;


                timeStamp = dgRunResults[0, currentRow].Value.ToString();

               
                if (DatesRunMap.TryGetValue(timeStamp, out currentRow) == false)
                {
                    return;
                }               

                myPatternsManager.SetUserClassification(timeStamp, false);

                double threshold;

                double.TryParse(txtDWTTreshold.Text.Trim(), out threshold); 

                myPatternsManager.CalcPerformence(threshold);

                displayPerformence(); 

                displayDatesListResults();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        //////////////////////////////////
        private void displayPerformence()
        {           

            try
            {                
                 lblResults.Text  = "TP:" + myPatternsManager.TP.ToString() +
                        "     TN:" + myPatternsManager.TN.ToString() +
                        "     FP:" + myPatternsManager.FP.ToString() +
                        "     FN:" + myPatternsManager.FN.ToString();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////////////////////
        private void btnSaveResultsToFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbShowOnlyTriggered.Checked == true)
                {
                    MessageBox.Show ("Please uncheck trigger only before creating report"); 
                    return; 
                }
                saveFileDialog1.Filter = "CSV | *.csv";

                saveFileDialog1.FileName = txtTag.Text + "_" + txtMeasurement.Text + "_" + txtModel.Text + ".csv";

                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }


                string dataPath = Path.GetDirectoryName(saveFileDialog1.FileName);

                System.IO.StreamWriter saveFile = new StreamWriter(saveFileDialog1.FileName);

                saveFile.WriteLine("/////////////////////////////////////////////////////////////////");
                saveFile.WriteLine("//                Pattern Analysis Page                       ");
                saveFile.WriteLine("//                                                            ");
                saveFile.WriteLine("//  Date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                saveFile.WriteLine("//  Pattern:" + txtTag.Text);
                saveFile.WriteLine("//  Measurment:" + txtMeasurement.Text);
                saveFile.WriteLine("//                                                             ");
                saveFile.WriteLine("//  TP:" + myPatternsManager.TP.ToString());
                saveFile.WriteLine("//  TN:" + myPatternsManager.TN.ToString());
                saveFile.WriteLine("//  FP:" + myPatternsManager.FP.ToString());
                saveFile.WriteLine("//  FN:" + myPatternsManager.FN.ToString());
                saveFile.WriteLine("//  Total cases:" + myPatternsManager.TotalCases.ToString());
                saveFile.WriteLine("//  True / All :" + (((double)(myPatternsManager.TP + myPatternsManager.TN) / (double)myPatternsManager.TotalCases)).ToString("##.##%"));
                saveFile.WriteLine("/////////////////////////////////////////////////////////////////");
                saveFile.WriteLine("Site | Date | Pattern Values | SystemClass, UserClass,TP,TN,FP,FN");

                Definitions.PatternClassification result;

                for (int i = 0; i < dgRunResults.Rows.Count; i++)
                {
                    saveFile.Write(dgRunResults[0, i].Value.ToString() + ",");

                    myPatternsManager.PatternAnalysisClass.TryGetValue(dgRunResults[0, i].Value.ToString(), out result);
                    saveFile.Write(dgRunResults[1, i].Value.ToString() + ",");
                    saveFile.Write(dgRunResults[2, i].Value.ToString() + ",");


                    if (result.Results == 1)
                        saveFile.Write("1,0,0,0");
                    if (result.Results == 2)
                        saveFile.Write("0,1,0,0");
                    if (result.Results == 3)
                        saveFile.Write("0,0,1,0");
                    if (result.Results == 4)
                        saveFile.Write("0,0,0,1");

                    saveFile.WriteLine(" ");

                }
                saveFile.Close();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ////////////////////////////////////////////////////////////
        private void button5_Click_1(object sender, EventArgs e)
        {
            try
            {               

                myPatternsManager.Reset();
                lblResults.Text = "";
                displayDatesListResults();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ////////////////////////////////////
        private void cbShowOnlyTriggered_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                double threshold;

                double.TryParse(txtDWTTreshold.Text.Trim(), out threshold);

                myPatternsManager.CalcPerformence(threshold);

                displayDatesListResults();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /////////////////////////////////////////   
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                myPatternsManager.StopAll = true;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        private void btnHistoricalPatternEvents_Click(object sender, EventArgs e)
        {
            string dataPath;
            try
            {
                if (cbShowOnlyTriggered.Checked == true)
                {
                    MessageBox.Show("Please uncheck trigger only before creating report");
                    return;
                }
                saveFileDialog1.Filter = "CSV | *.csv";

                saveFileDialog1.FileName = txtTag.Text + "_" + txtMeasurement.Text + "_" + txtModel.Text + ".csv";

                saveFileDialog1.ShowDialog();

                if (saveFileDialog1.FileName == null)
                {
                    return;
                }

                dataPath = Path.GetDirectoryName(saveFileDialog1.FileName);

             }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        



        private void chartEDS_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                   System.Drawing.Point drawingPoint = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X -200 , System.Windows.Forms.Cursor.Position.Y-400);

                    contextMenu1.Show(chartEDS, drawingPoint);

                    
                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        ////////////////////////////////////////////////////////
        private void SelectNewTargetFile(System.Object sender, EventArgs e)
        {
            System.IO.StreamWriter outfile=null; 

            try
            {
                saveFileDialog1.Filter = "CSV files | *.csv";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    TargetClassificationWindowsPropertiesFileName = saveFileDialog1.FileName;
                    lblLoadingMsg.Text = "Target classification file:   " + saveFileDialog1.FileName;

                    outfile = new StreamWriter(saveFileDialog1.FileName);
                    outfile.Write("TimeStamp,Sample,");

                    for (int i = 0; i <= 3; i++)
                    {
                        outfile.Write("Avg_" + i.ToString() + ",");
                        outfile.Write("Std_" + i.ToString() + ",");
                        outfile.Write("Median_" + i.ToString() + ",");
                        outfile.Write("Max_" + i.ToString() + ",");
                        outfile.Write("Min_" + i.ToString() + ",");
                        outfile.Write("HighPointNormal_" + i.ToString() + ",");
                        outfile.Write("LowPointNormal_" + i.ToString() + ",");
                        outfile.Write("RatioAreaAboveBelow_" + i.ToString() + ",");
                        outfile.Write("FirstDerivative_" + i.ToString() + ",");
                        outfile.Write("SecondDerivative_" + i.ToString() + ",");
                        outfile.Write("P2N_" + i.ToString() + ",");
                        outfile.Write("N2P_" + i.ToString() + ",");
                        outfile.Write("Pos_" + i.ToString() + ",");
                        outfile.Write("Neg_" + i.ToString() + ",");
                        outfile.Write("CV1_" + i.ToString() + ",");
                    }
                    outfile.WriteLine("Class");
                    
                }
                outfile.Flush(); 
                outfile.Close();

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ///////////////////////////////////
        private void SelectExistingTargetFile(System.Object sender, EventArgs e)
        {
           
            try
            {
                openFileDialog1.Filter = "CSV files | *.csv";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    TargetClassificationWindowsPropertiesFileName = openFileDialog1.FileName;
                    lblLoadingMsg.Text = "Target classification file:   " + openFileDialog1.FileName;

                }
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /////////////////////////////////////////////////
        private void RecordTrueLinetoTargetFile(System.Object sender, EventArgs e)
        {
            System.IO.StreamWriter outFile=null;

            try
            {

                if (TargetClassificationWindowsPropertiesFileName.Equals(""))
                {
                    MessageBox.Show("Select classification file please"); 
                    return; 
                }

                outFile = new StreamWriter(TargetClassificationWindowsPropertiesFileName, true);

                outFile.WriteLine(LastPatternWindowsProperties + "True");

                outFile.Flush();

                outFile.Close();


            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ////////////////////////////////////
        private void RecordFalseLinetoTargetFile(System.Object sender, EventArgs e)
        {
            System.IO.StreamWriter outFile=null;

            try
            {

                if (TargetClassificationWindowsPropertiesFileName.Equals(""))
                {
                    MessageBox.Show("Select classification file please");
                    return;
                }
                 outFile = new StreamWriter(TargetClassificationWindowsPropertiesFileName, true);

                outFile.WriteLine(LastPatternWindowsProperties + "False");


                outFile.Flush();

                outFile.Close();

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        ///////////////////////////////////////
        private void ShowPatternPropertiesWindow(System.Object sender, EventArgs e)
        {
            try
            {
                fPatternWindowsProperties = new frmPatternWindowsProperties();
                fPatternWindowsProperties.ShowProperties(LastPatternWindowsPropertiesTimeStamp, LastPatternWindowsProperties);                
                fPatternWindowsProperties.Show(); 

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
       
       

      
    }
}
