/*
 * Edits one spatial-model link record in the SPAObjects table of the SpatialModels database, with
 * pair links at type index 0 and the other three types above it. The constructor fills the station
 * lists from owner.myDataRepository and loads each station's sensor variables from its newest
 * ModelVersions XML on first use. It then either loads an existing row through InitObject or
 * prepares a blank link. Saving writes flat columns plus an SPAXMLDetails element tree, first
 * creating the row and its results table when ObjectLinkid is -1; for pairs it also writes myPair
 * to a binary file. btnLinkLearn_Click builds, fits and trains a new SM_Pair in myPair, which the
 * chart and prediction grid read, and every editing handler calls markChange, whose flag
 * FormClosing checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ChartDirector;
using TextBox = System.Windows.Forms.TextBox;

namespace DetectorThinClient.GUI
{
    public class frmSpatialModelEditor : Form
    {
        /// <summary>
        /// Host program object; the database manager, data repository, log manager and server name
        /// are all reached through it, so nothing that touches the database or the log works until
        /// the constructor has set it.
        /// </summary>
        private Program owner;
        private TextBox txtLinkDetails;
        private Label lblSPAObjectDescription;
        private Button btnSave;
        private TabControl tabControl1;
        private TabPage tbBasic;
        private TabPage tbTriplets;
        private TabPage tbLog;
        private Button btnSetSM_PAUSE;
        private Button btnSetSM_RUN;
        private Label label1;
        private TextBox txtModelStatus;
        private Label label2;
        private ComboBox cmbLinkType;
        private ComboBox cmbSensorB;
        private ComboBox cmbSensorA;
        private Label label7;
        private Label label6;
        private ComboBox cmbStationB;
        private ComboBox cmbStationA;
        private Label label4;
        private Label label3;
        private TextBox txtValidHigh;
        private Label label12;
        private TextBox txtValidLow;
        private Label label11;
        private GroupBox groupBox1;
        private DateTimePicker toLearningDateForLag;
        private DateTimePicker fromLearningDateForLag;
        private Label label14;
        private Label label13;
        private RadioButton rbLearningType2;
        private RadioButton rbLearningType1;
        private RadioButton rbLearningType3;
        private NumericUpDown LearningWindowsSizeForLag;
        private NumericUpDown SleepTime;
        private Label label17;
        private TextBox txtLogInfo;
        private Label label18;
        private Label lblId;
        private ComboBox cmbCluster;
        private Label lblCluster;
        private TabPage tbLearningResults;
        private DataGridView dgResults;
        private TextBox txtLastlearn;
        private Label label19;
        private TabPage tbAdvanced;
        private Button btnDescribedPredictionModelstoDirectory;
        private NumericUpDown LearningDays4Prediction;
        private Label label30;
        private NumericUpDown Upper_Alpha;
        private Label lblAlphaUpperPrediction;
        private NumericUpDown Lower_Alpha;
        private Label lblAlphaLowerPrediction;
        private NumericUpDown NN_Kernal_Size;
        private Label lblNNKernelSize;
        private NumericUpDown NN_NR_Segments;
        private Label lblNRSegment;
        private NumericUpDown NR_Partitions_for_Flow_Time_Estimation;
        private Label lblPartition;
        private NumericUpDown Max_Lag_Time;
        private Label lblMaxLagTime;
        private NumericUpDown Min_Lag_Time;
        private Label lblMinLagTime;
        private NumericUpDown LagTimeResolution;
        private Label lblLatTimeResolution;
        private NumericUpDown WindowsStep;
        private Label lblWindowsStep;
        private Label lblBinSize;
        private NumericUpDown BinSize;
        private GroupBox groupBox2;
        private ComboBox cmbPairsList;
        private RadioButton rbUseOtherPairData;
        private RadioButton rbLagTimeSelfSource;
        private NumericUpDown Triplet_Alpha_High;
        private Label lblTriplet_Alpha_High;
        private NumericUpDown Triplet_Alpha_Low;
        private Label label35;
        private CheckBox Triplet_Is_Pivot;
        private NumericUpDown Triplet_Gamma;
        private Label label33;
        private ComboBox cmbPair_2_Triplet;
        private Label label32;
        private ComboBox cmbPair_1_Triplet;
        private Label label31;
        private TabPage tbLearnChart;
        private ComboBox cmbFlowRegimNames;
        private Label label37;
        private WinChartViewer theChart;
        private Button btnRefershChart;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label lblLagTimeReferenceId;
        private Button btnLinkLearn;
        private TextBox txtNumberOfWindows;
        private Label label5;
        private TextBox txtSelectedDelayTime;
        private Label lblSelectedDelayTime;
        private ComboBox cmbRegime;
        private Label label8;
        private Button btnEditLinkDescription;
        private Label lblSensorBUnits;
        private Label lblSensorAUnits;
        private NumericUpDown Triplet_T;
        private Label label9;
        private DateTimePicker dtEndDisplayPrediction;
        private Label label36;
        private DateTimePicker dtStartDisplayPrediction;
        private Label label15;
        private SaveFileDialog saveFileDialog1;
        private DataGridViewTextBoxColumn clmItem;
        private DataGridViewTextBoxColumn clmData;
        private DataGridViewTextBoxColumn clmHigh;
        private DataGridViewTextBoxColumn clmPrediction;
        private DataGridViewTextBoxColumn clmActual;
        private ImageList imageList1;
        private PictureBox pictureBox1;
        private Label label21;
        private Label label16;
        private ComboBox cmbPairSensorsProfile;
        private Label label22;
        private NumericUpDown DelayAfterRegimeChange;
        private Label lblDelayAfterRegimeChange;
        /// <summary>
        /// Status banner, public so code outside the form can read or set it; markChange paints it
        /// red, while save, add and the constructor reset it.
        /// </summary>
        public Label lblMSG;
        private Label lblSensorCUnits;
        private ComboBox cmbSensorC;
        private Label label24;
        private ComboBox cmbStationC;
        private Label label25;
        private Button btnAddObject;
        private Button btnDeleteObject;
        private TextBox txtLastLearning;
        private Label label23;
        private Label label26;
        /// <summary>
        /// Alarm trigger delay in minutes (0 to 720, default 15), public like lblMSG; it is stored
        /// in SPAXMLDetails as Alarm_Delay.
        /// </summary>
        public NumericUpDown Alarm_Delay;
        /// <summary>
        /// Database Id of the SPAObjects row being edited. The value -1 means no row exists yet:
        /// Save then inserts one, and the RUN and PAUSE buttons skip their database update.
        /// createNewSPAObjec overwrites it with the new Id.
        /// </summary>
        public int ObjectLinkid = -1;
        /// <summary>
        /// Caller-supplied position. In the constructor, -1 selects the new-object path, and any
        /// other value loads the row named by ObjectLinkid.
        /// </summary>
        public int ObjectIndex = -1;
        /// <summary>
        /// Created here rather than in InitializeComponent, so it is not part of the components
        /// container that Dispose releases.
        /// </summary>
        private ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Dirty flag. markChange sets it, and it is cleared after loading and after a save or add
        /// runs to the end; FormClosing asks for confirmation only while it is true.
        /// </summary>
        public bool A_changeWasMade = false;
        private ComboBox cmbConnectionType;
        private Label lblPair_Connection_Type;
        private NumericUpDown MaximumConstantTime;
        private Label label10;
        private NumericUpDown WindowsSize;
        private Label label20;
        private Label label34;
        private Label label29;
        private Label label28;
        private Label label27;
        private Label label50;
        private Label label49;
        private Label label48;
        private Label label47;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label43;
        private Label label42;
        private Label label41;
        private Label label40;
        private Label label39;
        private Label label38;
        private Label txtPair2_Connection_Type;
        private Label txtPair1_Connection_Type;
        /// <summary>
        /// Designer container; imageList1 is created inside it, so Dispose releases it with the
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One logger shared by every SM_Pair this form creates or loads; updateLogTextInfor copies
        /// its queued lines into the Log tab.
        /// </summary>
        private SM_Logger mySMLogger = new SM_Logger();
        /// <summary>
        /// Current pair model or null. InitObject sets it from the binary file, and
        /// btnLinkLearn_Click clears it at the start and sets it again only when training succeeds.
        /// Saving writes it to disk, and the chart, the regime list and the LastLearningTimestamp
        /// column all read from it.
        /// </summary>
        private SM_Pair myPair = null;

        /// <summary>
        /// Builds the controls and the station and sensor catalogues, then either loads the stored
        /// record or sets up a blank link with an editable description, an enabled type selector
        /// and UNDEF status. Assigning values to controls fires their change handlers, so the
        /// banner and dirty flag are reset at the end.
        /// </summary>
        public frmSpatialModelEditor(Program obj, int id, int index)
        {
            try
            {
                InitializeComponent();
                owner = obj;
                ObjectLinkid = id;
                ObjectIndex = index;
                // Stations must be listed before InitObject selects the saved names, because
                // SelectedItem can only pick an item already in the list.
                InitStationsList();
                // Sensor variables must be loaded before InitObject selects stations. Selecting a
                // station fires a handler that copies that model's Variables into the sensor list,
                // and the saved sensor name is then picked from that list.
                getStationsSensors();
                initToolTipText();
                if (index != -1)
                {
                    InitObject();
                }
                else
                {
                    lblMSG.Text = "Start a new Object";
                    lblMSG.BackColor = Color.Yellow;
                    getClustersList(-1);
                    txtLinkDetails.ReadOnly = false;
                    cmbLinkType.Enabled = true;
                    // UNDEF is the marker createNewSPAObjec looks for when it gives a fresh link
                    // the PAUSE status.
                    txtModelStatus.Text = "UNDEF";
                }
                lblMSG.Text = "";
                lblMSG.BackColor = Color.White;
                // Needed because the assignments in InitObject raise ValueChanged and
                // SelectedIndexChanged handlers, and each of those calls markChange.
                A_changeWasMade = false;
                lblMSG.Text = "";
                lblMSG.BackColor = Color.Gray;
            }
            catch (Exception ex)
            {
                // As in every handler of this form, the exception is logged with the class and
                // method names and then swallowed. A failure part-way through leaves the form open
                // with whatever fields were already filled.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Attaches balloon tooltips to the side buttons; ShowAlways lets them appear even while
        /// the form is not the active window.
        /// </summary>
        private void initToolTipText()
        {
            try
            {
                toolTip1.IsBalloon = true;
                toolTip1.ShowAlways = true;
                toolTip1.SetToolTip(this.btnAddObject, "Start a new link.");
                toolTip1.SetToolTip(this.btnSave, "Save link definition to database");
                toolTip1.SetToolTip(this.btnDeleteObject, "Delete object.");
                toolTip1.SetToolTip(this.btnSetSM_RUN, "Set link mode to RUN.");
                toolTip1.SetToolTip(this.btnSetSM_PAUSE, "Set link mode to PAUSE");
                toolTip1.SetToolTip(this.btnRefershChart, "Refresh chart");
                toolTip1.SetToolTip(this.btnLinkLearn, "Schedule link for learning process in the next learning session");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Runs after the constructor, so it sees the link type and regime already restored by
        /// InitObject. It rebuilds the regime names, refreshes the pair lists and applies field
        /// access for the link type.
        /// </summary>
        private void frmSpatialModelEditor_Load(object sender, EventArgs e)
        {
            try
            {
                initRegimeNames();
                // getLinksList restores the previous selections after refilling, so calling it
                // again after InitObject keeps the restored triplet and lag-source pair names.
                getLinksList();
                setFieldsAccess();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }


        /// <summary>
        /// Fills the chart's regime selector with myPair's regime names when a model exists.
        /// Otherwise it shows one entry taken from cmbRegime, or cmbRegime's first item when
        /// nothing is selected there. Selecting index 0 afterwards fires
        /// cmbFlowRegimNames_SelectedIndexChanged, which redraws the chart.
        /// </summary>
        private void initRegimeNames()
        {
            try
            {
                cmbFlowRegimNames.Items.Clear();
                if (myPair != null)
                {
                    cmbFlowRegimNames.Items.AddRange(myPair.get_Regime_Names());
                }
                else
                {
                    // With cmbRegime unselected this adds "0 - All hours", the first of the sorted
                    // regime items.
                    cmbFlowRegimNames.Items.Add(cmbRegime.SelectedIndex == -1 ? cmbRegime.Items[0].ToString() : cmbRegime.Text);
                }
                // If the list ends up empty, for example when get_Regime_Names returns no names,
                // this assignment throws and the exception is only logged.
                cmbFlowRegimNames.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Copies every repository model that has a name into the three station lists and skips
        /// entries whose Name is null. The combos are sorted, so they display alphabetically rather
        /// than in repository order.
        /// </summary>
        private void InitStationsList()
        {
            try
            {
                cmbStationA.Items.Clear();
                cmbStationB.Items.Clear();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        cmbStationA.Items.Add(owner.myDataRepository.Models[i].Name);
                        cmbStationB.Items.Add(owner.myDataRepository.Models[i].Name);
                        cmbStationC.Items.Add(owner.myDataRepository.Models[i].Name);
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Reads the SPAObjects row for ObjectLinkid and pushes each column and each SPAXMLDetails
        /// element into its control. For pair links it then loads the saved SM_Pair file. A missing
        /// element or an out-of-range value throws; the error is logged, btnSave is disabled and
        /// the rest of the fields stay unloaded.
        /// </summary>
        private void InitObject()
        {
            SqlDataReader dr = null;
            int connID = -1;
            // The model file name pads the Id to five digits, so Id 42 gives SPA_00042.bin;
            // btnSave_Click and btnAddObject_Click build the same name.
            string fileName = "c:\\SPA_Objects\\SPA_" + ObjectLinkid.ToString("00000") + ".bin";
            try
            {
                getClustersList(ObjectIndex);
                getLinksList();
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorInitObject", "SpatialModels");
                // The with(nolock) hint lets the read proceed without waiting on row locks, so it
                // can also see uncommitted data.
                if (owner.myDBManager.GetDataReader("select * from SPAObjects with(nolock) where Id = " + ObjectLinkid, connID, ref dr) && dr.Read())
                {
                    lblId.Text = ObjectLinkid.ToString("00000");
                    txtLinkDetails.Text = dr["SPADescription"].ToString();
                    // SPAObjectType is stored one-based, so type 1 selects "1 - Pair" at index 0.
                    // This assignment fires cmbLinkType_SelectedIndexChanged, which switches the
                    // tab and field access.
                    cmbLinkType.SelectedIndex = Convert.ToInt32(dr["SPAObjectType"]) - 1;
                    // The SPAStatus integer is shown by its Definitions.ModelStatus name;
                    // UpdateServerSPAObject parses that name back into the integer.
                    txtModelStatus.Text = ((Definitions.ModelStatus)Convert.ToInt32(dr["SPAStatus"])).ToString();
                    cmbCluster.Text = dr["SPACluster"].ToString();
                    // Unlike SPAObjectType, SPA_Regim holds the zero-based combo index directly.
                    cmbRegime.SelectedIndex = Convert.ToInt32(dr["SPA_Regim"]);
                    // Each station assignment fires its handler, which rebuilds the matching
                    // sensor list. The sensor assignments below therefore have to come after the
                    // station assignments.
                    cmbStationA.SelectedItem = dr["StationAName"].ToString();
                    cmbStationB.SelectedItem = dr["StationBName"].ToString();
                    cmbStationC.SelectedItem = dr["StationCName"].ToString();
                    cmbSensorA.SelectedItem = dr["SPAMeasurement1"].ToString();
                    cmbSensorB.SelectedItem = dr["SPAMeasurement2"].ToString();
                    cmbSensorC.SelectedItem = dr["SPAMeasurement3"].ToString();
                    // A NULL timestamp leaves the last-learning box blank.
                    if (dr["LastLearningTimestamp"] != DBNull.Value)
                    {
                        txtLastLearning.Text = ((DateTime)dr["LastLearningTimestamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    // Parses the element tree written by UpdateServerSPAObject. The numeric, bool
                    // and DateTime casts below throw when an element is absent, and the loading
                    // stops there.
                    XElement x = XElement.Parse(dr["SPAXMLDetails"].ToString());
                    // NumericUpDown.Value throws when the stored number lies outside the control's
                    // Minimum..Maximum, so a stored value above 600 here aborts the rest of the
                    // load.
                    MaximumConstantTime.Value = (decimal)x.Element("MaximumTime_in_Minutes_Measurement_is_Constant");
                    // A string cast of a missing element yields null instead of throwing, so an
                    // absent limit only leaves the text box empty.
                    txtValidLow.Text = (string)x.Element("Valid_LowerLimit");
                    txtValidHigh.Text = (string)x.Element("Valid_HighLimit");
                    // Values 1 to 3 check exactly one of the three buttons; any other value leaves
                    // all three unchecked.
                    rbLearningType1.Checked = (int)x.Element("LearningPeriodTypeForLag") == 1;
                    rbLearningType2.Checked = (int)x.Element("LearningPeriodTypeForLag") == 2;
                    rbLearningType3.Checked = (int)x.Element("LearningPeriodTypeForLag") == 3;
                    fromLearningDateForLag.Value = (DateTime)x.Element("LearningStartDateForLag");
                    toLearningDateForLag.Value = (DateTime)x.Element("LearningEndDateForLag");
                    LearningWindowsSizeForLag.Value = (decimal)x.Element("LearningWindowSizeDaysForLag");
                    SleepTime.Value = (decimal)x.Element("SleepTimeMin");
                    WindowsSize.Value = (decimal)x.Element("WindowsSize");
                    LearningDays4Prediction.Value = (decimal)x.Element("LearningDaysForPrediction");
                    // Both radio buttons are set from this one stored flag.
                    rbLagTimeSelfSource.Checked = (bool)x.Element("Self_Learning_Lag");
                    rbUseOtherPairData.Checked = !rbLagTimeSelfSource.Checked;
                    // Id of the pair used as lag reference, padded like lblId;
                    // UpdateServerSPAObject falls back to this label when no pair is picked in
                    // cmbPairsList.
                    lblLagTimeReferenceId.Text = ((int)x.Element("Pair_Index_Lag_Learning")).ToString("00000");
                    DelayAfterRegimeChange.Value = (decimal)x.Element("SPA_DelayAfterRegimeChange");
                    // A stored -1 clears the selection, and any index above the three profile
                    // items throws.
                    cmbPairSensorsProfile.SelectedIndex = (int)x.Element("SPA_PairSensorProfile");
                    BinSize.Value = (decimal)x.Element("BinSize_In_Minutes");
                    WindowsStep.Value = (decimal)x.Element("Windows_Step");
                    LagTimeResolution.Value = (decimal)x.Element("LagTime_Resolution");
                    Min_Lag_Time.Value = (decimal)x.Element("Minimum_Lag");
                    Max_Lag_Time.Value = (decimal)x.Element("Maximum_Lag");
                    NR_Partitions_for_Flow_Time_Estimation.Value = (decimal)x.Element("NR_Partitions_for_Flow_Time_Estimation");
                    NN_NR_Segments.Value = (decimal)x.Element("NN_NR_Segments");
                    NN_Kernal_Size.Value = (decimal)x.Element("NN_Kernal_Size");
                    Lower_Alpha.Value = (decimal)x.Element("Lower_Alpha");
                    Upper_Alpha.Value = (decimal)x.Element("Upper_Alpha");
                    Alarm_Delay.Value = (decimal)x.Element("Alarm_Delay");
                    Triplet_Alpha_High.Value = (decimal)x.Element("Triplet_Alpha_High");
                    Triplet_Alpha_Low.Value = (decimal)x.Element("Triplet_Alpha_Low");
                    Triplet_Gamma.Value = (decimal)x.Element("Triplet_Gamma");
                    Triplet_Is_Pivot.Checked = (bool)x.Element("Triplet_is_pivot");
                    // These names can only be matched because the getLinksList call at the top of
                    // this method has already filled both triplet lists.
                    cmbPair_1_Triplet.SelectedItem = (string)x.Element("Triplet_Pair1_Name");
                    cmbPair_2_Triplet.SelectedItem = (string)x.Element("Triplet_Pair2_Name");
                    Triplet_T.Value = (decimal)x.Element("Triplet_T_Critical_Value");
                }
                owner.myDBManager.FreeDBConn(connID);
                // Only pair links have a model file. When the file is missing, myPair stays null
                // and the last-learn box stays empty.
                if (cmbLinkType.SelectedIndex == 0 && File.Exists(fileName))
                {
                    myPair = SM_Pair.load_from_File(fileName, mySMLogger);
                    txtLastlearn.Text = myPair.get_Last_Time_Prediction_Model_Trained().ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// For each named model whose Variables is still null, reads the ModelXML of its newest
        /// ModelVersions row (highest Id) and lets the repository parse it into a fresh Variables
        /// array. The array is then compacted to the entries that received a name. Models already
        /// loaded are skipped, so repeated calls do not query them again.
        /// </summary>
        private void getStationsSensors()
        {
            SqlDataReader dr = null;
            int connID = -1;
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null && owner.myDataRepository.Models[i].Variables == null)
                    {
                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        // Preallocates the array that parseXML fills for model i; slots left
                        // without a name are dropped at the end.
                        owner.myDataRepository.Models[i].Variables = new Definitions.Variable[32];
                        // Here the second argument is the station name, where the other calls pass
                        // SpatialModels, so the ModelVersions query goes to that station's
                        // connection.
                        connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorSensors", owner.myDataRepository.Models[i].Name);
                        if (owner.myDBManager.GetDataReader("SELECT top 1 ModelXML from ModelVersions with(nolock) order by Id desc", connID, ref dr) && dr.Read())
                        {
                            xmlDoc.LoadXml(dr[0].ToString());
                            owner.myDataRepository.parseXML(xmlDoc, i);
                        }
                        owner.myDBManager.FreeDBConn(connID);
                        // Keeps only entries whose Name was set, so the sensor lists built from
                        // this array contain no blank items.
                        owner.myDataRepository.Models[i].Variables = owner.myDataRepository.Models[i].Variables.Where(v => v.Name != null).ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Collects the distinct non-null SPACluster values (GROUP BY acts as DISTINCT here) and
        /// replaces cmbCluster's items with them. That combo is not a drop-down list, so a new
        /// cluster name can still be typed.
        /// </summary>
        private void getClustersList(int index)
        {
            List<string> nameList = new List<string>();
            SqlDataReader dr = null;
            int connID = -1;
            try
            {
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorClusters", "SpatialModels");
                if (owner.myDBManager.GetDataReader("select SPACluster from SPAObjects with(nolock) where SPACluster is not null group by SPACluster", connID, ref dr))
                {
                    while (dr.Read())
                    {
                        nameList.Add(dr["SPACluster"].ToString());
                    }
                }
                owner.myDBManager.FreeDBConn(connID);
                cmbCluster.Items.Clear();
                cmbCluster.Items.AddRange(nameList.ToArray());
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Rebuilds the lag-source list and both triplet lists from the descriptions of all type-1
        /// (pair) objects, so the three share one source. The texts selected before the refresh are
        /// selected again afterwards when they still exist.
        /// </summary>
        private void getLinksList()
        {
            SqlDataReader dr = null;
            int connID = -1;
            // The current texts are captured before the lists are cleared, because clearing drops
            // their selections.
            string[] selected = { cmbPairsList.Text, cmbPair_1_Triplet.Text, cmbPair_2_Triplet.Text };
            try
            {
                cmbPairsList.Items.Clear();
                cmbPair_1_Triplet.Items.Clear();
                cmbPair_2_Triplet.Items.Clear();
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorLinks", "SpatialModels");
                if (owner.myDBManager.GetDataReader("select SPADescription from SPAObjects with(nolock) where SPAObjectType = 1 and SPADescription is not null", connID, ref dr))
                {
                    while (dr.Read())
                    {
                        cmbPairsList.Items.Add(dr["SPADescription"].ToString());
                        cmbPair_1_Triplet.Items.Add(dr["SPADescription"].ToString());
                        cmbPair_2_Triplet.Items.Add(dr["SPADescription"].ToString());
                    }
                }
                owner.myDBManager.FreeDBConn(connID);
                // Reselecting fires the SelectedIndexChanged handlers, which call markChange and,
                // for the triplet lists, refresh the connection-type labels.
                cmbPairsList.SelectedItem = selected[0];
                cmbPair_1_Triplet.SelectedItem = selected[1];
                cmbPair_2_Triplet.SelectedItem = selected[2];
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Looks up a pair by description and formats it for the triplet tab. For example, type 1
        /// with stations North and South gives "1 - Pair : North -&gt; South". An empty string
        /// comes back when no row matches or on error; if two rows share the description, the first
        /// one read is used.
        /// </summary>
        private string getConnectionType(string objectDescription)
        {
            SqlDataReader dr = null;
            int connID = -1;
            string result = "";
            try
            {
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorConnectionType", "SpatialModels");
                if (owner.myDBManager.GetDataReader("select SPAObjectType, StationAName, StationBName from SPAObjects with(nolock) where SPADescription = '" + sqlSafe(objectDescription) + "'", connID, ref dr) && dr.Read())
                {
                    // SPAObjectType is one-based, so 1 subtracted from it indexes
                    // cmbConnectionType's four items. A value outside 1..4 throws, and the catch
                    // returns the empty string.
                    result = cmbConnectionType.Items[Convert.ToInt32(dr["SPAObjectType"]) - 1] + " : " + dr["StationAName"] + " -> " + dr["StationBName"];
                }
                owner.myDBManager.FreeDBConn(connID);
                return result;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }

        /// <summary>
        /// Shows RUN at once and, for a saved row, writes the status integer straight to SPAStatus
        /// without waiting for Save. A new link keeps RUN only in the text box until
        /// UpdateServerSPAObject stores it. The dirty flag is not touched.
        /// </summary>
        private void btnSetSM_RUN_Click(object sender, EventArgs e)
        {
            int rows = 0;
            int status = (int)Definitions.ModelStatus.RUN;
            try
            {
                txtModelStatus.Text = Definitions.ModelStatus.RUN.ToString();
                if (ObjectLinkid != -1)
                {
                    owner.myDBManager.ExeCmd("update SPAObjects set SPAStatus = " + status + " where Id = " + ObjectLinkid, ref rows, "SpatialModels");
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same flow as the RUN handler, using ModelStatus.PAUSE.
        /// </summary>
        private void btnSetSM_PAUSE_Click(object sender, EventArgs e)
        {
            int rows = 0;
            int status = (int)Definitions.ModelStatus.PAUSE;
            try
            {
                txtModelStatus.Text = Definitions.ModelStatus.PAUSE.ToString();
                if (ObjectLinkid != -1)
                {
                    owner.myDBManager.ExeCmd("update SPAObjects set SPAStatus = " + status + " where Id = " + ObjectLinkid, ref rows, "SpatialModels");
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Saves in a fixed order: check the type, insert the row and its results table when none
        /// exists, write all fields, then write myPair's binary file for pair links. A failing step
        /// shows a message and returns with the dirty flag still set; only a run to the end clears
        /// it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string fileName;
            bool sqlFlag = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!checkedObjectTypeValidity())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Link object definition is not valid. Data NOT saved to database");
                    return;
                }

                // createNewSPAObjec has to run first because it sets ObjectLinkid, which the
                // UPDATE's WHERE clause and the file name both use.
                if (ObjectLinkid == -1) /// Create a new SPA Object
                {
                    if (!createNewSPAObjec())
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Create new SPA object failed. Data NOT saved to database");
                        return;
                    }
                }
                if (!UpdateServerSPAObject())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Update server objecr failed. Data NOT saved to database");
                    return;
                }
                if (cmbLinkType.SelectedIndex == 0)
                {
                    fileName = "c:\\SPA_Objects\\SPA_" + ObjectLinkid.ToString("00000") + ".bin";
                    // The folder is created only when there is a model to write; CreateDirectory
                    // does nothing if the folder already exists.
                    if (myPair != null && Path.GetDirectoryName(fileName) != "") Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    if (myPair != null) myPair.save_to_File(fileName);
                }
                if (cmbLinkType.SelectedIndex > 0)
                {
                }
                this.Cursor = Cursors.Default;
                if (sqlFlag)
                {
                    MessageBox.Show("Link has been updated in database");
                }
                lblMSG.Text = "";
                lblMSG.BackColor = Color.Gray;
                A_changeWasMade = false;
                lblMSG.Text = "Model saved to database";
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// The only check before saving is that a link type is chosen. If none is, the combo turns
        /// yellow, a message appears and false is returned.
        /// </summary>
        private bool checkedObjectTypeValidity()
        {
            try
            {
                if (cmbLinkType.SelectedIndex == -1)
                {
                    cmbLinkType.BackColor = Color.Yellow;
                    MessageBox.Show("Please select object type");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Writes the form into row ObjectLinkid with one UPDATE. Type, description, status,
        /// cluster, regime, stations and sensors go to flat columns, and every setting goes into
        /// the SPAXMLDetails element tree that InitObject reads back by element name. When myPair
        /// exists, its last flow-time estimation goes to LastLearningTimestamp. Non-pair types then
        /// continue through UpdateServerObject_Triplet.
        /// </summary>
        private bool UpdateServerSPAObject()
        {
            int myPairID = 0;
            int rows = 0;
            Definitions.ModelStatus status;
            try
            {
                // A status name that does not parse leaves status at the enum's zero value, and
                // that value is what gets stored.
                Enum.TryParse(txtModelStatus.Text, out status);
                // Lag reference Id: the Id of the pair picked in cmbPairsList. When nothing is
                // picked, or the lookup fails, getPairIndex gives -1 and the Id already shown is
                // used instead, for example "00017" parses to 17.
                myPairID = getPairIndex(cmbPairsList.SelectedIndex);
                if (myPairID == -1)
                {
                    myPairID = int.Parse(lblLagTimeReferenceId.Text);
                }
                // Written back padded, so the label shows the Id that is about to be stored.
                lblLagTimeReferenceId.Text = myPairID.ToString("00000");
                // Every element name here must match the name InitObject reads; renaming one on
                // only one side makes later loads of that record throw.
                XElement x = new XElement("SpatialModelLink",
                    new XElement("SPAObjectType", cmbLinkType.SelectedIndex + 1),
                    new XElement("StationAName", cmbStationA.Text),
                    new XElement("StationBName", cmbStationB.Text),
                    new XElement("StationCName", cmbStationC.Text),
                    new XElement("SPACluster", cmbCluster.Text),
                    new XElement("SPAStatus", (int)status),
                    new XElement("SPAMeasurement1", cmbSensorA.Text),
                    new XElement("SPAMeasurement2", cmbSensorB.Text),
                    new XElement("SPAMeasurement3", cmbSensorC.Text),
                    new XElement("SPAMeasurement1Units", lblSensorAUnits.Text),
                    new XElement("SPAMeasurement2Units", lblSensorBUnits.Text),
                    new XElement("SPAMeasurement3Units", lblSensorCUnits.Text),
                    new XElement("MaximumTime_in_Minutes_Measurement_is_Constant", MaximumConstantTime.Value),
                    new XElement("Valid_LowerLimit", txtValidLow.Text),
                    new XElement("Valid_HighLimit", txtValidHigh.Text),
                    new XElement("LearningPeriodTypeForLag", rbLearningType1.Checked ? 1 : rbLearningType2.Checked ? 2 : 3),
                    new XElement("LearningStartDateForLag", fromLearningDateForLag.Value),
                    new XElement("LearningEndDateForLag", toLearningDateForLag.Value),
                    new XElement("LearningWindowSizeDaysForLag", LearningWindowsSizeForLag.Value),
                    new XElement("SleepTimeMin", SleepTime.Value),
                    new XElement("WindowsSize", WindowsSize.Value),
                    new XElement("LearningDaysForPrediction", LearningDays4Prediction.Value),
                    new XElement("Self_Learning_Lag", rbLagTimeSelfSource.Checked),
                    new XElement("Pair_Index_Lag_Learning", myPairID),
                    new XElement("SPA_DailyHoursGroup", cmbRegime.SelectedIndex),
                    new XElement("SPA_DelayAfterRegimeChange", DelayAfterRegimeChange.Value),
                    new XElement("SPA_PairSensorProfile", cmbPairSensorsProfile.SelectedIndex),
                    new XElement("BinSize_In_Minutes", BinSize.Value),
                    new XElement("Windows_Step", WindowsStep.Value),
                    new XElement("LagTime_Resolution", LagTimeResolution.Value),
                    new XElement("Minimum_Lag", Min_Lag_Time.Value),
                    new XElement("Maximum_Lag", Max_Lag_Time.Value),
                    new XElement("NR_Partitions_for_Flow_Time_Estimation", NR_Partitions_for_Flow_Time_Estimation.Value),
                    new XElement("NN_NR_Segments", NN_NR_Segments.Value),
                    new XElement("NN_Kernal_Size", NN_Kernal_Size.Value),
                    new XElement("Lower_Alpha", Lower_Alpha.Value),
                    new XElement("Upper_Alpha", Upper_Alpha.Value),
                    new XElement("Alarm_Delay", Alarm_Delay.Value),
                    new XElement("Triplet_Alpha_High", Triplet_Alpha_High.Value),
                    new XElement("Triplet_Alpha_Low", Triplet_Alpha_Low.Value),
                    new XElement("Triplet_Gamma", Triplet_Gamma.Value),
                    new XElement("Triplet_is_pivot", Triplet_Is_Pivot.Checked),
                    new XElement("Triplet_Pair1_Name", cmbPair_1_Triplet.Text),
                    new XElement("Triplet_Pair2_Name", cmbPair_2_Triplet.Text),
                    new XElement("Triplet_T_Critical_Value", Triplet_T.Value));
                // Text values pass through sqlSafe, which doubles single quotes (Tank's inlet
                // becomes Tank''s inlet). Type, status and regime are concatenated as numbers.
                string sql = "update SPAObjects set SPAObjectType = " + (cmbLinkType.SelectedIndex + 1) + ", SPADescription = '" + sqlSafe(txtLinkDetails.Text)
                    + "', SPAStatus = " + (int)status + ", SPACluster = '" + sqlSafe(cmbCluster.Text) + "', SPA_Regim = " + cmbRegime.SelectedIndex
                    + ", StationAName = '" + sqlSafe(cmbStationA.Text) + "', StationBName = '" + sqlSafe(cmbStationB.Text) + "', StationCName = '" + sqlSafe(cmbStationC.Text)
                    + "', SPAMeasurement1 = '" + sqlSafe(cmbSensorA.Text) + "', SPAMeasurement2 = '" + sqlSafe(cmbSensorB.Text) + "', SPAMeasurement3 = '" + sqlSafe(cmbSensorC.Text)
                    + "', SPAXMLDetails = '" + sqlSafe(x.ToString(SaveOptions.DisableFormatting)) + "'";
                if (myPair != null)
                {
                    // The timestamp is sent as text in yyyy/MM/dd HH:mm:ss form inside a quoted
                    // literal.
                    sql += ", LastLearningTimestamp = '" + myPair.get_Last_Time_Flowtime_Estimated().ToString("yyyy/MM/dd HH:mm:ss") + "'";
                }
                // Success is decided by ExeCmd's return value; the affected row count in rows is
                // not examined.
                if (!owner.myDBManager.ExeCmd(sql + " where Id = " + ObjectLinkid, ref rows, "SpatialModels"))
                {
                    return false;
                }
                if (cmbLinkType.SelectedIndex > 0)
                {
                    return UpdateServerObject_Triplet();
                }
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        private bool UpdateServerObject_Triplet()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Turns any value into text for a quoted SQL literal: null becomes an empty string, and
        /// each single quote is doubled, so ab'c becomes ab''c.
        /// </summary>
        private static string sqlSafe(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Single dirty marker used by every edit handler. It sets A_changeWasMade and shows the
        /// red save prompt, which the constructor, save and add later reset.
        /// </summary>
        private void markChange()
        {
            A_changeWasMade = true;
            lblMSG.Text = "Please SAVE changes to database";
            lblMSG.BackColor = Color.Red;
        }

        /// <summary>
        /// Refills the A sensor list with the variable names of the repository model whose Name
        /// equals the chosen station; if no model matches, the old list stays. Clearing the list
        /// drops the previous sensor choice. If the selection is empty, SelectedItem is null and
        /// the resulting exception is logged.
        /// </summary>
        private void cmbStationA_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (cmbStationA.SelectedItem.ToString().Equals(owner.myDataRepository.Models[i].Name))
                        {
                            cmbSensorA.Items.Clear();
                            for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                            {
                                cmbSensorA.Items.Add(owner.myDataRepository.Models[i].Variables[j].Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Same as the station A handler, for the B station and sensor lists.
        /// </summary>
        private void cmbStationB_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (cmbStationB.SelectedItem.ToString().Equals(owner.myDataRepository.Models[i].Name))
                        {
                            cmbSensorB.Items.Clear();
                            for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                            {
                                cmbSensorB.Items.Add(owner.myDataRepository.Models[i].Variables[j].Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Inserts a row holding only SPAObjectType, takes the highest Id in the table as that
        /// row's Id and stores it in ObjectLinkid and lblId. It then creates the link's results
        /// table: Predictions_nnnnn for pair links, Triplet_nnnnn for the other types. The
        /// remaining columns are filled by the UpdateServerSPAObject call that follows.
        /// </summary>
        private bool createNewSPAObjec()
        {
            bool result;
            int firstID = -1;
            int inserted_Triplet_ID = -1;
            int rows = 0;
            int connID = -1;
            SqlDataReader dr = null;
            try
            {
                result = owner.myDBManager.ExeCmd("insert into SPAObjects (SPAObjectType) values (" + (cmbLinkType.SelectedIndex + 1) + ")", ref rows, "SpatialModels");
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorNewObject", "SpatialModels");
                // max(Id) is read only when the insert reported success; otherwise firstID stays
                // -1 and the method returns false.
                if (result && owner.myDBManager.GetDataReader("select max(Id) as Id from SPAObjects", connID, ref dr) && dr.Read())
                {
                    firstID = Convert.ToInt32(dr["Id"]);
                }
                owner.myDBManager.FreeDBConn(connID);
                if (firstID == -1)
                {
                    return false;
                }
                ObjectLinkid = firstID;
                lblId.Text = ObjectLinkid.ToString("00000");
                // Replaces the UNDEF marker set by the constructor with PAUSE, which
                // UpdateServerSPAObject then parses and stores.
                if (txtModelStatus.Text.Equals("UNDEF"))
                {
                    txtModelStatus.Text = Definitions.ModelStatus.PAUSE.ToString();
                }
                if (cmbLinkType.SelectedIndex == 0)
                {
                    // The table name uses the same five-digit padding as the model file, so Id 42
                    // gives Predictions_00042; showPairPredictions reads these columns by name.
                    return owner.myDBManager.ExeCmd("CREATE TABLE dbo.Predictions_" + firstID.ToString("00000") + " (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, ActualValue float NULL, "
                        + "PredictedValue float NULL, LowLimit float NULL, HighLimit float NULL, AlarmAgeMinutes int NULL)", ref rows, "SpatialModels");
                }
                inserted_Triplet_ID = firstID;
                // Reached for the non-pair types; showTripletPredictions reads Calc_T, AVG_T and
                // Critical_T from this table.
                return owner.myDBManager.ExeCmd("CREATE TABLE dbo.Triplet_" + inserted_Triplet_ID.ToString("00000") + " (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, Calc_T float NULL, "
                    + "AVG_T float NULL, Critical_T float NULL, AlarmAgeMinutes int NULL)", ref rows, "SpatialModels");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Maps a position in cmbPairsList to the Id of the type-1 object with that description. It
        /// returns -1 for index -1, for no matching row, or on error. The list is sorted, so the
        /// index must come from cmbPairsList itself and not from another list.
        /// </summary>
        private int getPairIndex(int index)
        {
            int myPairID = -1;
            int connID = -1;
            SqlDataReader dr = null;
            try
            {
                if (index == -1)
                {
                    return myPairID;
                }
                connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorPairIndex", "SpatialModels");
                if (owner.myDBManager.GetDataReader("select Id from SPAObjects with(nolock) where SPAObjectType = 1 and SPADescription = '" + sqlSafe(cmbPairsList.Items[index]) + "'", connID, ref dr) && dr.Read())
                {
                    myPairID = Convert.ToInt32(dr["Id"]);
                }
                owner.myDBManager.FreeDBConn(connID);
                return myPairID;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return -1;
            }
        }

        /// <summary>
        /// Asks for a folder and has myPair describe its prediction models into it; when no model
        /// is loaded or trained, nothing happens after the dialog.
        /// </summary>
        private void btnDescribedPredictionModelstoDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (myPair != null) myPair.describe_Prediction_Models_to_Directory(folderBrowserDialog1.SelectedPath);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Only marks the form dirty; the Id lookup for the chosen pair happens at save time in
        /// UpdateServerSPAObject.
        /// </summary>
        private void cmbPairsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Runs a full pair learn cycle on the UI thread. It reads sensor A history from station A
        /// and sensor B history from station B, builds a new SM_Pair and estimates the flow time,
        /// either by its own fit or by copying another pair's saved file. After waiting for
        /// estimation to finish, it trains the prediction model; on success it replaces myPair,
        /// redraws the chart and fills the grid with one day of predictions. Nothing is written to
        /// the database until Save.
        /// </summary>
        private void btnLinkLearn_Click(object sender, EventArgs e)
        {
            SqlDataReader dr = null;
            int connID = -1;
            // Learning type 1 uses the two date pickers as given.
            DateTime from = fromLearningDateForLag.Value;
            DateTime to = toLearningDateForLag.Value;
            string[] stations = { cmbStationA.Text, cmbStationB.Text };
            string[] sensors = { cmbSensorA.Text, cmbSensorB.Text };
            DateTime[][] dates = new DateTime[2][];
            double[][] values = new double[2][];
            try
            {
                Cursor = Cursors.WaitCursor;
                // Type 2 is a window ending now, so 120 days gives from = now minus 120 days.
                if (rbLearningType2.Checked)
                {
                    to = DateTime.Now;
                    from = to.AddDays(-(double)LearningWindowsSizeForLag.Value);
                }
                for (int k = 0; k < 2; k++)
                {
                    List<DateTime> d = new List<DateTime>();
                    List<double> v = new List<double>();
                    // Sensor names are bracketed as column names, and the value is aliased varname
                    // so the read loop does not depend on the sensor name.
                    string sql = "select TimeStamp, [" + sensors[k] + "] as varname from ModelData with(nolock) where [" + sensors[k] + "] is not null";
                    // Type 3 reads the whole history, so no time filter is added.
                    if (!rbLearningType3.Checked)
                    {
                        sql += " and TimeStamp >= '" + from.ToString("yyyy/MM/dd HH:mm:ss") + "' and TimeStamp <= '" + to.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    }
                    // The connection is chosen by station name, so index 0 (source) reads station
                    // A's ModelData and index 1 (target) reads station B's.
                    connID = owner.myDBManager.GetFreeDBConn("SpatialModelEditorLearn", stations[k]);
                    if (owner.myDBManager.GetDataReader(sql + " order by TimeStamp", connID, ref dr))
                    {
                        while (dr.Read())
                        {
                            d.Add((DateTime)dr["TimeStamp"]);
                            // The (double) cast requires a float column; any other column type
                            // throws InvalidCastException, and the whole learn is abandoned
                            // through the catch.
                            v.Add((double)dr["varname"]);
                        }
                    }
                    owner.myDBManager.FreeDBConn(connID);
                    dates[k] = d.ToArray();
                    values[k] = v.ToArray();
                }
                // For all-history learning, the range comes from the first and last source
                // timestamps, which the ORDER BY makes the earliest and latest. With no source
                // rows, indexing [0] throws.
                if (rbLearningType3.Checked)
                {
                    from = dates[0][0];
                    to = dates[0][dates[0].Length - 1];
                }
                // Cleared before initRegimeNames so the regime selector falls back to the single
                // cmbRegime entry, which then names the new pair's only regime. If training fails
                // later, myPair stays null, so the earlier model is neither shown nor saved.
                myPair = null;
                initRegimeNames();
                // The same valid low and high text is parsed for both sensors, so both share one
                // pair of limits. Text that does not parse as a number throws and ends the learn.
                SM_Pair pair = new SM_Pair(stations[0], stations[1], sensors[0], sensors[1], double.Parse(txtValidLow.Text), double.Parse(txtValidHigh.Text),
                    double.Parse(txtValidLow.Text), double.Parse(txtValidHigh.Text), (double)MaximumConstantTime.Value, (double)BinSize.Value, mySMLogger);
                pair.defineFlowRegimeNames(new string[] { cmbFlowRegimNames.Items[0].ToString() });
                // Each data set is passed with a zero-filled int array and a false-filled bool
                // array of the same length as its samples.
                pair.add_Data_Source(dates[0], values[0], new int[dates[0].Length], new bool[dates[0].Length]);
                pair.add_Data_Target(dates[1], values[1], new int[dates[1].Length], new bool[dates[1].Length]);
                pair.define_FlowTime_Estimation_Parameters(SM_Definitions.SM_Correlation_Type.Pearson, (double)WindowsSize.Value, (double)Min_Lag_Time.Value, (double)Max_Lag_Time.Value,
                    (double)LagTimeResolution.Value, (double)WindowsStep.Value, from, to, (int)NR_Partitions_for_Flow_Time_Estimation.Value);
                // The copy loads the reference pair's file by the Id of the pair selected in
                // cmbPairsList. With nothing selected, getPairIndex gives -1, and the padded name
                // becomes SPA_-00001.bin.
                if (rbUseOtherPairData.Checked)
                {
                    pair.copy_FlowTime_Estimation_From_Pair(SM_Pair.load_from_File("c:\\SPA_Objects\\SPA_" + getPairIndex(cmbPairsList.SelectedIndex).ToString("00000") + ".bin", mySMLogger));
                }
                else
                {
                    pair.perform_Fit();
                }
                // Polls every 10 ms while the pair reports flow-time estimation running. DoEvents
                // keeps the window repainting, but it also lets other handlers, such as button
                // clicks, run during the wait.
                while (pair.SM_State.Current_State_Code == SM_Definitions.SM_Pair_State_Code.State_1_Running_Flow_Time_Estimation)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // A profile index of -1 is raised to 0 by Math.Max. Training covers the last
                // LearningDays4Prediction days before to, for example the 14 days ending at to.
                SM_Definitions.SM_OperationResult result = pair.train_Prediction_Model((SM_Definitions.SM_Pair_Prediction_Type)Math.Max(0, cmbPairSensorsProfile.SelectedIndex),
                    to.AddDays(-(double)LearningDays4Prediction.Value), to, (int)NN_NR_Segments.Value, (double)NN_Kernal_Size.Value, true);
                lblMSG.Text = result.Description;
                updateLogTextInfor();
                Cursor = Cursors.Default;
                // On failure, the banner shows the result description and the log tab is
                // refreshed, but myPair stays null.
                if (!result.is_Success)
                {
                    return;
                }
                myPair = pair;
                txtLastLearning.Text = pair.get_Last_Time_Flowtime_Estimated().ToString("yyyy/MM/dd HH:mm:ss");
                txtLastlearn.Text = pair.get_Last_Time_Prediction_Model_Trained().ToString("yyyy/MM/dd HH:mm:ss");
                // The display range becomes the final day of the learning period, which the grid
                // loop below walks.
                dtStartDisplayPrediction.Value = to.AddDays(-1);
                dtEndDisplayPrediction.Value = to;
                showChart();
                // Cleared after showChart, so the stored rows that showPairPredictions loaded for
                // a saved link are replaced by this model's in-memory predictions.
                dgResults.Rows.Clear();
                // Steps through that day in BinSize-minute increments; 15 minutes gives 97
                // timestamps, because both ends are included. Only timestamps whose prediction was
                // computed become rows.
                for (DateTime t = dtStartDisplayPrediction.Value; t <= dtEndDisplayPrediction.Value; t = t.AddMinutes((double)BinSize.Value))
                {
                    SM_Pair.SM_Pair_Prediction_Result p = pair.predict_Value_at_Target(t, (double)Lower_Alpha.Value, (double)Upper_Alpha.Value);
                    if (p.prediction_computed)
                    {
                        dgResults.Rows.Add(t.ToString("yyyy/MM/dd HH:mm:ss"), p.PredictionInterval_Low.ToString("0.00"), p.PredictionInterval_High.ToString("0.00"),
                            p.Prediction_Value.ToString("0.00"), p.Target_Actual.ToString("0.00"));
                    }
                }
                // Flags the new model as unsaved, because it exists only in memory until Save
                // writes its file.
                markChange();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void btnRefershChart_Click(object sender, EventArgs e)
        {
            try
            {
                showChart();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Draws the score-by-delay-time scatter from myPair's fit results for the regime chosen in
        /// cmbFlowRegimNames and marks the selected delay with a red vertical line. For saved links
        /// it then reloads the results grid from the link's table. Without fit results it plots a
        /// single point at (0, 0), because both arrays start with one zero element.
        /// </summary>
        private void showChart()
        {
            double[] tVals = new double[1];
            double[] fVals = new double[1];
            try
            {
                Cursor = Cursors.WaitCursor;
                if (myPair != null && myPair.Get_Fit_Results() != null)
                {
                    SM_Pair.SM_Fit_results fit = myPair.Get_Fit_Results();
                    // A selection of -1 falls back to regime 0.
                    int regime = Math.Max(0, cmbFlowRegimNames.SelectedIndex);
                    tVals = fit.DelayTime_in_Minutes_by_index;
                    fVals = new double[tVals.Length];
                    for (int i = 0; i < tVals.Length; i++)
                    {
                        // The score matrix is indexed [delay index, regime], so this copies one
                        // regime's column.
                        fVals[i] = fit.Score_by_Delay_Time_Index_and_Regime[i, regime];
                    }
                    txtSelectedDelayTime.Text = fit.Selected_Delay_Time_in_Minutes_by_Regime[regime].ToString();
                    txtNumberOfWindows.Text = fit.Number_of_Windows_by_Regime[regime].ToString();
                }
                Chart.setLicenseCode("XXXX-XXXX-XXXX-XXXX-XXXX-XXXX");
                // Create a XYChart object of size 600 x 500 pixels
                XYChart c = new XYChart(600, 500);

                // Add a title to the chart
                c.addTitle("Score Function by Delay Time Chart", "Arial Bold Italic", 15);

                // Set the plotarea at (75, 40) and of size 500 x 400 pixels
                c.setPlotArea(75, 40, 500, 400, -1, -1, -1, c.dashLineColor(unchecked((int)0x80000000), Chart.DotLine), -1);

                // Add a title to the x axis
                c.xAxis().setTitle("Delay Time", "Arial Bold Italic", 12);

                // Add a title to the y axis
                c.yAxis().setTitle("Score Function", "Arial Bold Italic", 12);

                c.xAxis().setLabelStyle("Arial Bold");
                c.yAxis().setLabelStyle("Arial Bold");

                // Tick density is the spacing between axis ticks in pixels, here 40 on both axes.
                c.yAxis().setTickDensity(40);
                c.xAxis().setTickDensity(40);
                c.xAxis().setColors(Chart.Transparent);
                c.yAxis().setColors(Chart.Transparent);
                // Add a scatter layer to the chart, with circle symbols
                c.addScatterLayer(tVals, fVals, "", Chart.CircleShape, 5, 0xff9933);

                // Delays are matched against txtSelectedDelayTime by their printed text, so a
                // delay of 45 marks when the box reads 45. Without fit results the box keeps
                // whatever it held before.
                for (int i = 0; i < tVals.Length; i++)
                {
                    if (tVals[i].ToString().Equals(txtSelectedDelayTime.Text))
                    {
                        Mark mm = c.xAxis().addMark(tVals[i], 0xff0000, "Selected Delay");
                        mm.setAlignment(Chart.Left);
                        mm.setFontAngle(90);
                    }
                }
                theChart.Chart = c;
                // The grid is reloaded only for saved links: from the Triplet_ table for non-pair
                // types and from the Predictions_ table for pairs.
                if (ObjectLinkid != -1 && cmbLinkType.SelectedIndex > 0)
                {
                    showTripletPredictions();
                }
                if (ObjectLinkid != -1 && cmbLinkType.SelectedIndex == 0)
                {
                    showPairPredictions();
                }
                Cursor = Cursors.Default;
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Redraws for the chosen regime; this also fires when initRegimeNames selects index 0.
        /// </summary>
        private void cmbFlowRegimNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                showChart();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Unlocks the description box, which stays read-only for loaded links until this button is
        /// used, and marks the form dirty.
        /// </summary>
        private void btnEditLinkDescription_Click(object sender, EventArgs e)
        {
            try
            {
                txtLinkDetails.ReadOnly = false;
                markChange();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Marks the form dirty and shows the units the repository holds for station A and the
        /// chosen sensor.
        /// </summary>
        private void cmbSensorA_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                lblSensorAUnits.Text = getMeasurmentUnits(cmbStationA.Text, cmbSensorA.Text);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Resolves the station name to a model index and asks the repository for that sensor's
        /// units; returns "*" when the lookup throws.
        /// </summary>
        private string getMeasurmentUnits(string modelName,string SensorName)
        {
            string result = "";
            try
            {
                result = owner.myDataRepository.getvarUnits(owner.myDataRepository.getModelIndex(modelName), SensorName);
                return result;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "*";
            }
        }

        private void cmbSensorB_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                 lblSensorBUnits.Text = getMeasurmentUnits(cmbStationB.Text, cmbSensorB.Text);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Reads this link's Predictions_ rows between the two display pickers, newest first, over
        /// a dedicated SqlConnection built from the program's server name and credentials. The rows
        /// go into the grid under pair column headers, with NULL values shown as empty cells and
        /// numbers shown with two decimals.
        /// </summary>
        private void showPairPredictions()
        {
            string strSQL = "";
            SqlDataReader rsSQL = null;
            SqlConnection thisConnection = null;
            SqlCommand thisCommand;
            string connectionString;
            int inx = 0;
            string tableName;
            string[] newRow = new string[5];
        
            try
            {
                tableName = "Predictions_" + ObjectLinkid.ToString("00000");
                // The table name is built from the padded Id, while the time range is passed as
                // parameters.
                strSQL = "Select * from " + tableName + " with(NoLock) ";
                strSQL = strSQL + " where TimeStamp >= @StartTime";
                strSQL = strSQL + " and TimeStamp <= @EndTime";
                strSQL += " order by TimeStamp desc";
                connectionString = "Server = " + owner.ServerName.Trim();
                connectionString += "; Initial Catalog = SpatialModels ";
                // Connection Timeout=900 allows up to 900 seconds for opening the connection.
                connectionString += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                thisConnection = new SqlConnection(connectionString);
                thisConnection.Open();
                thisCommand = new SqlCommand(strSQL, thisConnection);
                thisCommand.Parameters.AddWithValue("@StartTime", dtStartDisplayPrediction.Value);
                thisCommand.Parameters.AddWithValue("@EndTime", dtEndDisplayPrediction.Value);
                rsSQL = thisCommand.ExecuteReader();
                // Pumps the message loop once before filling and again before each row, so the
                // window keeps repainting while rows are added.
                Application.DoEvents();
                dgResults.Columns[1].HeaderText = "LowLimit";
                dgResults.Columns[2].HeaderText = "HighLimit";
                dgResults.Columns[3].HeaderText = "PredictedValue";
                dgResults.Columns[4].HeaderText = "ActualValue";
                dgResults.Columns[3].Visible = true;
                dgResults.Rows.Clear();
                while (rsSQL.Read())
                {
                    inx++;
                    newRow = new string[5];
                    newRow[0] = ((DateTime)rsSQL["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    newRow[1] = rsSQL["LowLimit"] == DBNull.Value ? "" : ((double)rsSQL["LowLimit"]).ToString("0.00");
                    newRow[2] = rsSQL["HighLimit"] == DBNull.Value ? "" : ((double)rsSQL["HighLimit"]).ToString("0.00");
                    newRow[3] = rsSQL["PredictedValue"] == DBNull.Value ? "" : ((double)rsSQL["PredictedValue"]).ToString("0.00");
                    newRow[4] = rsSQL["ActualValue"] == DBNull.Value ? "" : ((double)rsSQL["ActualValue"]).ToString("0.00");
                    Application.DoEvents();
                    dgResults.Rows.Add(newRow);
                }
                thisConnection.Close();
                // ClearPool discards the pooled connections for this connection string, so the
                // next call opens a new physical connection.
                SqlConnection.ClearPool(thisConnection);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                thisConnection.Close();
                SqlConnection.ClearPool(thisConnection);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Same flow as showPairPredictions, but reads the link's Triplet_ table, shows Calc_T,
        /// AVG_T and Critical_T in columns 1 to 3 and hides column 4.
        /// </summary>
        private void showTripletPredictions()
        {
            string strSQL = "";
            SqlDataReader rsSQL = null;
            SqlConnection thisConnection = null;
            SqlCommand thisCommand;
            string connectionString;
            int inx = 0;
            string tableName;
            string[] newRow = new string[5];
            try
            {
                tableName = "Triplet_" + ObjectLinkid.ToString("00000");
                strSQL = "Select * from " + tableName + " with(NoLock) ";
                strSQL = strSQL + " where TimeStamp >= @StartTime";
                strSQL = strSQL + " and TimeStamp <= @EndTime";
                strSQL += " order by TimeStamp desc";
                connectionString = "Server = " + owner.ServerName.Trim();
                connectionString += "; Initial Catalog = SpatialModels ";
                connectionString += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                thisConnection = new SqlConnection(connectionString);
                thisConnection.Open();
                thisCommand = new SqlCommand(strSQL, thisConnection);
                thisCommand.Parameters.AddWithValue("@StartTime", dtStartDisplayPrediction.Value);
                thisCommand.Parameters.AddWithValue("@EndTime", dtEndDisplayPrediction.Value);
                rsSQL = thisCommand.ExecuteReader();
                Application.DoEvents();
                dgResults.Columns[1].HeaderText = "Calc-T";
                dgResults.Columns[2].HeaderText = "AVG_T";
                dgResults.Columns[3].HeaderText = "Critical_T";
                dgResults.Columns[4].Visible = false;
                dgResults.Rows.Clear();
                while (rsSQL.Read())
                {
                    inx++;
                    newRow = new string[5];
                    newRow[0] = ((DateTime)rsSQL["TimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    newRow[1] = rsSQL["Calc_T"] == DBNull.Value ? "" : ((double)rsSQL["Calc_T"]).ToString("0.00");
                    newRow[2] = rsSQL["AVG_T"] == DBNull.Value ? "" : ((double)rsSQL["AVG_T"]).ToString("0.00");
                    newRow[3] = rsSQL["Critical_T"] == DBNull.Value ? "" : ((double)rsSQL["Critical_T"]).ToString("0.00");
                    Application.DoEvents();
                    dgResults.Rows.Add(newRow);
                }
                thisConnection.Close();
                SqlConnection.ClearPool(thisConnection);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                thisConnection.Close();
                SqlConnection.ClearPool(thisConnection);
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Asks before closing while unsaved changes exist; answering No sets Cancel and the form
        /// stays open.
        /// </summary>
        private void frmSpatialModelEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (A_changeWasMade)
                {
                    DialogResult dialogResult = MessageBox.Show("A change was made to the model. Do you want to leave ?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dialogResult == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Clicking the cluster combo marks the form dirty, even if no value is then changed.
        /// </summary>
        private void cmbCluster_MouseDown(object sender, MouseEventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Clicking the regime combo marks the form dirty before any selection is made.
        /// </summary>
        private void cmbRegime_MouseDown(object sender, MouseEventArgs e)
        {
            markChange();
        }

        private void WindowsSize_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void MaximumConstantTime_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void txtValidLow_TextChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void txtValidHigh_TextChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void rbLearningType1_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void rbLearningType2_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void rbLearningType3_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void LearningWindowsSizeForLag_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void rbLagTimeSelfSource_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Switching the lag source also refills the pair lists, so the list includes pairs saved
        /// since the form opened.
        /// </summary>
        private void rbUseOtherPairData_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
            getLinksList();
        }

        private void SleepTime_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Shows the chosen pair's type and stations next to the selector, using getConnectionType.
        /// </summary>
        private void cmbPair_1_Triplet_SelectedIndexChanged(object sender, EventArgs e)
        {
            markChange();
            txtPair1_Connection_Type.Text = getConnectionType(cmbPair_1_Triplet.Text);
        }

        private void cmbPair2_Triplet_SelectedIndexChanged(object sender, EventArgs e)
        {
            markChange();
            txtPair2_Connection_Type.Text = getConnectionType(cmbPair_2_Triplet.Text);
        }

        /// <summary>
        /// Wired to Triplet_Gamma's ValueChanged.
        /// </summary>
        private void numericUpDown10_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void Is_Pivot_CheckedChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Wired to Triplet_Alpha_Low's ValueChanged.
        /// </summary>
        private void numericUpDown12_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Wired to Triplet_Alpha_High's ValueChanged.
        /// </summary>
        private void numericUpDown11_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void Triplet_T_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// On every tab switch, refreshes the log text and resets the display range to the 24 hours
        /// ending now, replacing any range set by learning or by hand.
        /// cmbLinkType_SelectedIndexChanged also triggers this by changing the tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                updateLogTextInfor();
                dtStartDisplayPrediction.Value = DateTime.Now.AddDays(-1);
                dtEndDisplayPrediction.Value = DateTime.Now;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Replaces the log box with the lines currently queued in mySMLogger.
        /// </summary>
        private void updateLogTextInfor()
        {
            try
            {
                txtLogInfo.Lines = mySMLogger.getLoggerQueue();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Shows the image for the chosen type (the image list follows the item order Pair, Fork
        /// Out, Fork In, Triplet). It then opens Basic setup for pairs or Triplets setup for the
        /// other types and reapplies field access. An index of -1 throws when the image is looked
        /// up, and the exception is logged.
        /// </summary>
        private void cmbLinkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                pictureBox1.Image = imageList1.Images[cmbLinkType.SelectedIndex];
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

                if (cmbLinkType.SelectedIndex == 0)
                {
                    tabControl1.SelectedIndex = 0;
                }
                if (cmbLinkType.SelectedIndex > 0)
                {
                    tabControl1.SelectedIndex = 1;
                }
                setFieldsAccess();
                tabControl1.Refresh();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        private void LearningDays4Prediction_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void cmbRegime_SelectedIndexChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void DelayAfterRegimeChange_ValueChanged(object sender, EventArgs e)
        {
            markChange();
        }

        private void cmbPairSensorsProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            markChange();
        }

        /// <summary>
        /// Same as the station A handler, for the C station and sensor lists.
        /// </summary>
        private void cmbStationC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (cmbStationC.SelectedItem.ToString().Equals(owner.myDataRepository.Models[i].Name))
                        {
                            cmbSensorC.Items.Clear();
                            for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                            {
                                cmbSensorC.Items.Add(owner.myDataRepository.Models[i].Variables[j].Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Marks the form dirty and shows the units the repository holds for station C and the
        /// chosen sensor.
        /// </summary>
        private void cmbSensorC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                markChange();
                lblSensorCUnits.Text = getMeasurmentUnits(cmbStationC.Text, cmbSensorC.Text);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Follows the same steps as btnSave_Click, but always inserts a new row first, even when a
        /// record is loaded. The form's contents are stored as an additional link, and the form
        /// switches to the new Id.
        /// </summary>
        private void btnAddObject_Click(object sender, EventArgs e)
        {
            string fileName;
            bool sqlFlag = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!checkedObjectTypeValidity())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Link object definition is not valid. Data NOT saved to database");
                    return;
                }
                if (!createNewSPAObjec())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Create new SPA object failed. Data NOT saved to database");
                    return;
                }
                if (!UpdateServerSPAObject())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Update server objecr failed. Data NOT saved to database");
                    return;
                }
                if (cmbLinkType.SelectedIndex == 0)
                {
                    fileName = "c:\\SPA_Objects\\SPA_" + ObjectLinkid.ToString("00000") + ".bin";
                    if (myPair != null && Path.GetDirectoryName(fileName) != "") Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    if (myPair != null) myPair.save_to_File(fileName);
                }
                if (cmbLinkType.SelectedIndex > 0)
                {
                    fileName = "c:\\SPA_Triplets\\SPA_Triplet_" + ObjectLinkid.ToString("00000") + ".bin";
                }
                this.Cursor = Cursors.Default;
                if (sqlFlag)
                {
                    MessageBox.Show("Link has been updated in database");
                }
                lblMSG.Text = "";
                lblMSG.BackColor = Color.Gray;
                // The new Id has already been shown by createNewSPAObjec; this sets it again after
                // the whole add succeeds.
                lblId.Text = ObjectLinkid.ToString("00000");
                A_changeWasMade = false;
                lblMSG.Text = "Model saved to database";
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Enables controls by link type. Pair or no selection (index 0 or -1) disables station and
        /// sensor C and the whole Triplets tab and enables the learn button; the other types do the
        /// reverse. The pair list and the learning date and window inputs follow their radio
        /// buttons as they stand when this runs.
        /// </summary>
        private void setFieldsAccess()
        {
            try
            {
                bool isPair = cmbLinkType.SelectedIndex <= 0;
                cmbStationC.Enabled = !isPair;
                cmbSensorC.Enabled = !isPair;
                foreach (Control c in tbTriplets.Controls)
                {
                    c.Enabled = !isPair;
                }
                btnLinkLearn.Enabled = isPair;
                cmbPairsList.Enabled = rbUseOtherPairData.Checked;
                fromLearningDateForLag.Enabled = rbLearningType1.Checked;
                toLearningDateForLag.Enabled = rbLearningType1.Checked;
                LearningWindowsSizeForLag.Enabled = rbLearningType2.Checked;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Releases the designer container, including imageList1, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, sets ranges and defaults (BinSize 5 to 60
        /// minutes with 15 as default, SleepTime 5 to 1440 with 10) and wires the handlers above.
        /// The link-type and connection-type combos start disabled, and the description box starts
        /// read-only. The regime and profile combos are sorted, so their indices follow the item
        /// text, which the leading digits keep at 0, 1, 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpatialModelEditor));
            this.txtLinkDetails = new System.Windows.Forms.TextBox();
            this.lblSPAObjectDescription = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbBasic = new System.Windows.Forms.TabPage();
            this.Alarm_Delay = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.txtLastLearning = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.lblSensorCUnits = new System.Windows.Forms.Label();
            this.cmbSensorC = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbStationC = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.DelayAfterRegimeChange = new System.Windows.Forms.NumericUpDown();
            this.lblDelayAfterRegimeChange = new System.Windows.Forms.Label();
            this.cmbPairSensorsProfile = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lblSensorBUnits = new System.Windows.Forms.Label();
            this.lblSensorAUnits = new System.Windows.Forms.Label();
            this.cmbRegime = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLagTimeReferenceId = new System.Windows.Forms.Label();
            this.cmbPairsList = new System.Windows.Forms.ComboBox();
            this.rbUseOtherPairData = new System.Windows.Forms.RadioButton();
            this.rbLagTimeSelfSource = new System.Windows.Forms.RadioButton();
            this.LearningDays4Prediction = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.txtLastlearn = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbCluster = new System.Windows.Forms.ComboBox();
            this.lblCluster = new System.Windows.Forms.Label();
            this.SleepTime = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbLearningType3 = new System.Windows.Forms.RadioButton();
            this.LearningWindowsSizeForLag = new System.Windows.Forms.NumericUpDown();
            this.toLearningDateForLag = new System.Windows.Forms.DateTimePicker();
            this.fromLearningDateForLag = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.rbLearningType2 = new System.Windows.Forms.RadioButton();
            this.rbLearningType1 = new System.Windows.Forms.RadioButton();
            this.txtValidHigh = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtValidLow = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbSensorB = new System.Windows.Forms.ComboBox();
            this.cmbSensorA = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbStationB = new System.Windows.Forms.ComboBox();
            this.cmbStationA = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTriplets = new System.Windows.Forms.TabPage();
            this.txtPair2_Connection_Type = new System.Windows.Forms.Label();
            this.txtPair1_Connection_Type = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Triplet_T = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.Triplet_Alpha_High = new System.Windows.Forms.NumericUpDown();
            this.lblTriplet_Alpha_High = new System.Windows.Forms.Label();
            this.Triplet_Alpha_Low = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.Triplet_Is_Pivot = new System.Windows.Forms.CheckBox();
            this.Triplet_Gamma = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbPair_2_Triplet = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbPair_1_Triplet = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbLearningResults = new System.Windows.Forms.TabPage();
            this.dtEndDisplayPrediction = new System.Windows.Forms.DateTimePicker();
            this.label36 = new System.Windows.Forms.Label();
            this.dtStartDisplayPrediction = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.dgResults = new System.Windows.Forms.DataGridView();
            this.clmItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPrediction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmActual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbLog = new System.Windows.Forms.TabPage();
            this.txtLogInfo = new System.Windows.Forms.TextBox();
            this.tbAdvanced = new System.Windows.Forms.TabPage();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.MaximumConstantTime = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.WindowsSize = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.Upper_Alpha = new System.Windows.Forms.NumericUpDown();
            this.lblAlphaUpperPrediction = new System.Windows.Forms.Label();
            this.Lower_Alpha = new System.Windows.Forms.NumericUpDown();
            this.lblAlphaLowerPrediction = new System.Windows.Forms.Label();
            this.NN_Kernal_Size = new System.Windows.Forms.NumericUpDown();
            this.lblNNKernelSize = new System.Windows.Forms.Label();
            this.NN_NR_Segments = new System.Windows.Forms.NumericUpDown();
            this.lblNRSegment = new System.Windows.Forms.Label();
            this.NR_Partitions_for_Flow_Time_Estimation = new System.Windows.Forms.NumericUpDown();
            this.lblPartition = new System.Windows.Forms.Label();
            this.Max_Lag_Time = new System.Windows.Forms.NumericUpDown();
            this.lblMaxLagTime = new System.Windows.Forms.Label();
            this.Min_Lag_Time = new System.Windows.Forms.NumericUpDown();
            this.lblMinLagTime = new System.Windows.Forms.Label();
            this.LagTimeResolution = new System.Windows.Forms.NumericUpDown();
            this.lblLatTimeResolution = new System.Windows.Forms.Label();
            this.WindowsStep = new System.Windows.Forms.NumericUpDown();
            this.lblWindowsStep = new System.Windows.Forms.Label();
            this.btnDescribedPredictionModelstoDirectory = new System.Windows.Forms.Button();
            this.lblBinSize = new System.Windows.Forms.Label();
            this.BinSize = new System.Windows.Forms.NumericUpDown();
            this.tbLearnChart = new System.Windows.Forms.TabPage();
            this.txtNumberOfWindows = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSelectedDelayTime = new System.Windows.Forms.TextBox();
            this.lblSelectedDelayTime = new System.Windows.Forms.Label();
            this.theChart = new ChartDirector.WinChartViewer();
            this.cmbFlowRegimNames = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btnSetSM_PAUSE = new System.Windows.Forms.Button();
            this.btnSetSM_RUN = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModelStatus = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbLinkType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblMSG = new System.Windows.Forms.Label();
            this.btnRefershChart = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnLinkLearn = new System.Windows.Forms.Button();
            this.btnEditLinkDescription = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnAddObject = new System.Windows.Forms.Button();
            this.btnDeleteObject = new System.Windows.Forms.Button();
            this.cmbConnectionType = new System.Windows.Forms.ComboBox();
            this.lblPair_Connection_Type = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tbBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alarm_Delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayAfterRegimeChange)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LearningDays4Prediction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SleepTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LearningWindowsSizeForLag)).BeginInit();
            this.tbTriplets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Alpha_High)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Alpha_Low)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Gamma)).BeginInit();
            this.tbLearningResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
            this.tbLog.SuspendLayout();
            this.tbAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumConstantTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WindowsSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upper_Alpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lower_Alpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NN_Kernal_Size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NN_NR_Segments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR_Partitions_for_Flow_Time_Estimation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Max_Lag_Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Lag_Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LagTimeResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WindowsStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BinSize)).BeginInit();
            this.tbLearnChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLinkDetails
            // 
            this.txtLinkDetails.Location = new System.Drawing.Point(117, 9);
            this.txtLinkDetails.Name = "txtLinkDetails";
            this.txtLinkDetails.ReadOnly = true;
            this.txtLinkDetails.Size = new System.Drawing.Size(322, 20);
            this.txtLinkDetails.TabIndex = 136;
            // 
            // lblSPAObjectDescription
            // 
            this.lblSPAObjectDescription.AutoSize = true;
            this.lblSPAObjectDescription.Location = new System.Drawing.Point(6, 12);
            this.lblSPAObjectDescription.Name = "lblSPAObjectDescription";
            this.lblSPAObjectDescription.Size = new System.Drawing.Size(105, 13);
            this.lblSPAObjectDescription.TabIndex = 135;
            this.lblSPAObjectDescription.Text = "SPA Link description";
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(15, 191);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(45, 45);
            this.btnSave.TabIndex = 137;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbBasic);
            this.tabControl1.Controls.Add(this.tbTriplets);
            this.tabControl1.Controls.Add(this.tbLearningResults);
            this.tabControl1.Controls.Add(this.tbLog);
            this.tabControl1.Controls.Add(this.tbAdvanced);
            this.tabControl1.Controls.Add(this.tbLearnChart);
            this.tabControl1.Location = new System.Drawing.Point(67, 116);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(742, 530);
            this.tabControl1.TabIndex = 138;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tbBasic
            // 
            this.tbBasic.Controls.Add(this.Alarm_Delay);
            this.tbBasic.Controls.Add(this.label26);
            this.tbBasic.Controls.Add(this.txtLastLearning);
            this.tbBasic.Controls.Add(this.label23);
            this.tbBasic.Controls.Add(this.lblSensorCUnits);
            this.tbBasic.Controls.Add(this.cmbSensorC);
            this.tbBasic.Controls.Add(this.label24);
            this.tbBasic.Controls.Add(this.cmbStationC);
            this.tbBasic.Controls.Add(this.label25);
            this.tbBasic.Controls.Add(this.DelayAfterRegimeChange);
            this.tbBasic.Controls.Add(this.lblDelayAfterRegimeChange);
            this.tbBasic.Controls.Add(this.cmbPairSensorsProfile);
            this.tbBasic.Controls.Add(this.label22);
            this.tbBasic.Controls.Add(this.lblSensorBUnits);
            this.tbBasic.Controls.Add(this.lblSensorAUnits);
            this.tbBasic.Controls.Add(this.cmbRegime);
            this.tbBasic.Controls.Add(this.label8);
            this.tbBasic.Controls.Add(this.groupBox2);
            this.tbBasic.Controls.Add(this.LearningDays4Prediction);
            this.tbBasic.Controls.Add(this.label30);
            this.tbBasic.Controls.Add(this.txtLastlearn);
            this.tbBasic.Controls.Add(this.label19);
            this.tbBasic.Controls.Add(this.cmbCluster);
            this.tbBasic.Controls.Add(this.lblCluster);
            this.tbBasic.Controls.Add(this.SleepTime);
            this.tbBasic.Controls.Add(this.label17);
            this.tbBasic.Controls.Add(this.groupBox1);
            this.tbBasic.Controls.Add(this.txtValidHigh);
            this.tbBasic.Controls.Add(this.label12);
            this.tbBasic.Controls.Add(this.txtValidLow);
            this.tbBasic.Controls.Add(this.label11);
            this.tbBasic.Controls.Add(this.cmbSensorB);
            this.tbBasic.Controls.Add(this.cmbSensorA);
            this.tbBasic.Controls.Add(this.label7);
            this.tbBasic.Controls.Add(this.label6);
            this.tbBasic.Controls.Add(this.cmbStationB);
            this.tbBasic.Controls.Add(this.cmbStationA);
            this.tbBasic.Controls.Add(this.label4);
            this.tbBasic.Controls.Add(this.label3);
            this.tbBasic.Location = new System.Drawing.Point(4, 22);
            this.tbBasic.Name = "tbBasic";
            this.tbBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tbBasic.Size = new System.Drawing.Size(734, 504);
            this.tbBasic.TabIndex = 0;
            this.tbBasic.Text = "Basic setup";
            this.tbBasic.UseVisualStyleBackColor = true;
            // 
            // Alarm_Delay
            // 
            this.Alarm_Delay.Location = new System.Drawing.Point(633, 271);
            this.Alarm_Delay.Maximum = new decimal(new int[] { 720, 0, 0, 0 });
            this.Alarm_Delay.Name = "Alarm_Delay";
            this.Alarm_Delay.Size = new System.Drawing.Size(66, 20);
            this.Alarm_Delay.TabIndex = 158;
            this.Alarm_Delay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Alarm_Delay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(316, 271);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(124, 13);
            this.label26.TabIndex = 157;
            this.label26.Text = "Alarm Trigger Delay (min)";
            // 
            // txtLastLearning
            // 
            this.txtLastLearning.Location = new System.Drawing.Point(155, 454);
            this.txtLastLearning.Name = "txtLastLearning";
            this.txtLastLearning.ReadOnly = true;
            this.txtLastLearning.Size = new System.Drawing.Size(159, 20);
            this.txtLastLearning.TabIndex = 156;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(23, 457);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(123, 13);
            this.label23.TabIndex = 47;
            this.label23.Text = "Last learning of flow time";
            // 
            // lblSensorCUnits
            // 
            this.lblSensorCUnits.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSensorCUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSensorCUnits.Location = new System.Drawing.Point(627, 100);
            this.lblSensorCUnits.Name = "lblSensorCUnits";
            this.lblSensorCUnits.Size = new System.Drawing.Size(100, 21);
            this.lblSensorCUnits.TabIndex = 46;
            this.lblSensorCUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbSensorC
            // 
            this.cmbSensorC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSensorC.FormattingEnabled = true;
            this.cmbSensorC.Location = new System.Drawing.Point(445, 100);
            this.cmbSensorC.Name = "cmbSensorC";
            this.cmbSensorC.Size = new System.Drawing.Size(169, 21);
            this.cmbSensorC.Sorted = true;
            this.cmbSensorC.TabIndex = 45;
            this.cmbSensorC.SelectedIndexChanged += new System.EventHandler(this.cmbSensorC_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(316, 103);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(86, 13);
            this.label24.TabIndex = 44;
            this.label24.Text = "Sensor Station C";
            // 
            // cmbStationC
            // 
            this.cmbStationC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStationC.FormattingEnabled = true;
            this.cmbStationC.Location = new System.Drawing.Point(86, 100);
            this.cmbStationC.Name = "cmbStationC";
            this.cmbStationC.Size = new System.Drawing.Size(169, 21);
            this.cmbStationC.Sorted = true;
            this.cmbStationC.TabIndex = 43;
            this.cmbStationC.SelectedIndexChanged += new System.EventHandler(this.cmbStationC_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(20, 103);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(50, 13);
            this.label25.TabIndex = 42;
            this.label25.Text = "Station C";
            // 
            // DelayAfterRegimeChange
            // 
            this.DelayAfterRegimeChange.Location = new System.Drawing.Point(633, 213);
            this.DelayAfterRegimeChange.Maximum = new decimal(new int[] { 720, 0, 0, 0 });
            this.DelayAfterRegimeChange.Name = "DelayAfterRegimeChange";
            this.DelayAfterRegimeChange.Size = new System.Drawing.Size(66, 20);
            this.DelayAfterRegimeChange.TabIndex = 41;
            this.DelayAfterRegimeChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DelayAfterRegimeChange.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.DelayAfterRegimeChange.ValueChanged += new System.EventHandler(this.DelayAfterRegimeChange_ValueChanged);
            // 
            // lblDelayAfterRegimeChange
            // 
            this.lblDelayAfterRegimeChange.AutoSize = true;
            this.lblDelayAfterRegimeChange.Location = new System.Drawing.Point(317, 220);
            this.lblDelayAfterRegimeChange.Name = "lblDelayAfterRegimeChange";
            this.lblDelayAfterRegimeChange.Size = new System.Drawing.Size(156, 13);
            this.lblDelayAfterRegimeChange.TabIndex = 40;
            this.lblDelayAfterRegimeChange.Text = "Delay after regime change (min)";
            // 
            // cmbPairSensorsProfile
            // 
            this.cmbPairSensorsProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPairSensorsProfile.FormattingEnabled = true;
            this.cmbPairSensorsProfile.Items.AddRange(new object[] {
            "0 - Similar sensors",
            "1 - Similar (difference producers)",
            "2 - Difference sensors"});
            this.cmbPairSensorsProfile.Location = new System.Drawing.Point(446, 175);
            this.cmbPairSensorsProfile.Name = "cmbPairSensorsProfile";
            this.cmbPairSensorsProfile.Size = new System.Drawing.Size(168, 21);
            this.cmbPairSensorsProfile.Sorted = true;
            this.cmbPairSensorsProfile.TabIndex = 39;
            this.cmbPairSensorsProfile.SelectedIndexChanged += new System.EventHandler(this.cmbPairSensorsProfile_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(317, 178);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(95, 13);
            this.label22.TabIndex = 38;
            this.label22.Text = "Pair sensors profile";
            // 
            // lblSensorBUnits
            // 
            this.lblSensorBUnits.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSensorBUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSensorBUnits.Location = new System.Drawing.Point(628, 61);
            this.lblSensorBUnits.Name = "lblSensorBUnits";
            this.lblSensorBUnits.Size = new System.Drawing.Size(100, 21);
            this.lblSensorBUnits.TabIndex = 37;
            this.lblSensorBUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSensorAUnits
            // 
            this.lblSensorAUnits.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSensorAUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSensorAUnits.Location = new System.Drawing.Point(628, 26);
            this.lblSensorAUnits.Name = "lblSensorAUnits";
            this.lblSensorAUnits.Size = new System.Drawing.Size(100, 21);
            this.lblSensorAUnits.TabIndex = 36;
            this.lblSensorAUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbRegime
            // 
            this.cmbRegime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegime.FormattingEnabled = true;
            this.cmbRegime.Items.AddRange(new object[] {
            "0 - All hours",
            "1 - Storage regime",
            "2 - External supply"});
            this.cmbRegime.Location = new System.Drawing.Point(447, 140);
            this.cmbRegime.Name = "cmbRegime";
            this.cmbRegime.Size = new System.Drawing.Size(168, 21);
            this.cmbRegime.Sorted = true;
            this.cmbRegime.TabIndex = 35;
            this.cmbRegime.SelectedIndexChanged += new System.EventHandler(this.cmbRegime_SelectedIndexChanged);
            this.cmbRegime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbRegime_MouseDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(318, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 34;
            this.label8.Text = "Regime";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLagTimeReferenceId);
            this.groupBox2.Controls.Add(this.cmbPairsList);
            this.groupBox2.Controls.Add(this.rbUseOtherPairData);
            this.groupBox2.Controls.Add(this.rbLagTimeSelfSource);
            this.groupBox2.Location = new System.Drawing.Point(26, 329);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 113);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Lag time source";
            // 
            // lblLagTimeReferenceId
            // 
            this.lblLagTimeReferenceId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLagTimeReferenceId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLagTimeReferenceId.Location = new System.Drawing.Point(219, 76);
            this.lblLagTimeReferenceId.Name = "lblLagTimeReferenceId";
            this.lblLagTimeReferenceId.Size = new System.Drawing.Size(59, 23);
            this.lblLagTimeReferenceId.TabIndex = 147;
            this.lblLagTimeReferenceId.Text = "00000";
            this.lblLagTimeReferenceId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbPairsList
            // 
            this.cmbPairsList.FormattingEnabled = true;
            this.cmbPairsList.Location = new System.Drawing.Point(6, 76);
            this.cmbPairsList.Name = "cmbPairsList";
            this.cmbPairsList.Size = new System.Drawing.Size(207, 21);
            this.cmbPairsList.Sorted = true;
            this.cmbPairsList.TabIndex = 2;
            this.cmbPairsList.SelectedIndexChanged += new System.EventHandler(this.cmbPairsList_SelectedIndexChanged);
            // 
            // rbUseOtherPairData
            // 
            this.rbUseOtherPairData.AutoSize = true;
            this.rbUseOtherPairData.Location = new System.Drawing.Point(6, 42);
            this.rbUseOtherPairData.Name = "rbUseOtherPairData";
            this.rbUseOtherPairData.Size = new System.Drawing.Size(115, 17);
            this.rbUseOtherPairData.TabIndex = 1;
            this.rbUseOtherPairData.Text = "Use other pair data";
            this.rbUseOtherPairData.UseVisualStyleBackColor = true;
            this.rbUseOtherPairData.CheckedChanged += new System.EventHandler(this.rbUseOtherPairData_CheckedChanged);
            // 
            // rbLagTimeSelfSource
            // 
            this.rbLagTimeSelfSource.AutoSize = true;
            this.rbLagTimeSelfSource.Checked = true;
            this.rbLagTimeSelfSource.Location = new System.Drawing.Point(6, 19);
            this.rbLagTimeSelfSource.Name = "rbLagTimeSelfSource";
            this.rbLagTimeSelfSource.Size = new System.Drawing.Size(128, 17);
            this.rbLagTimeSelfSource.TabIndex = 0;
            this.rbLagTimeSelfSource.TabStop = true;
            this.rbLagTimeSelfSource.Text = "Learn from pair history";
            this.rbLagTimeSelfSource.UseVisualStyleBackColor = true;
            this.rbLagTimeSelfSource.CheckedChanged += new System.EventHandler(this.rbLagTimeSelfSource_CheckedChanged);
            // 
            // LearningDays4Prediction
            // 
            this.LearningDays4Prediction.Location = new System.Drawing.Point(189, 300);
            this.LearningDays4Prediction.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.LearningDays4Prediction.Minimum = new decimal(new int[] { 7, 0, 0, 0 });
            this.LearningDays4Prediction.Name = "LearningDays4Prediction";
            this.LearningDays4Prediction.Size = new System.Drawing.Size(66, 20);
            this.LearningDays4Prediction.TabIndex = 32;
            this.LearningDays4Prediction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LearningDays4Prediction.Value = new decimal(new int[] { 14, 0, 0, 0 });
            this.LearningDays4Prediction.ValueChanged += new System.EventHandler(this.LearningDays4Prediction_ValueChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(21, 302);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(137, 13);
            this.label30.TabIndex = 31;
            this.label30.Text = "Learning days for prediction";
            // 
            // txtLastlearn
            // 
            this.txtLastlearn.Location = new System.Drawing.Point(122, 506);
            this.txtLastlearn.Name = "txtLastlearn";
            this.txtLastlearn.ReadOnly = true;
            this.txtLastlearn.Size = new System.Drawing.Size(182, 20);
            this.txtLastlearn.TabIndex = 28;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(23, 509);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 13);
            this.label19.TabIndex = 27;
            this.label19.Text = "Last learn date";
            // 
            // cmbCluster
            // 
            this.cmbCluster.FormattingEnabled = true;
            this.cmbCluster.Location = new System.Drawing.Point(88, 140);
            this.cmbCluster.Name = "cmbCluster";
            this.cmbCluster.Size = new System.Drawing.Size(168, 21);
            this.cmbCluster.Sorted = true;
            this.cmbCluster.TabIndex = 26;
            this.cmbCluster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbCluster_MouseDown);
            // 
            // lblCluster
            // 
            this.lblCluster.AutoSize = true;
            this.lblCluster.Location = new System.Drawing.Point(23, 143);
            this.lblCluster.Name = "lblCluster";
            this.lblCluster.Size = new System.Drawing.Size(39, 13);
            this.lblCluster.TabIndex = 25;
            this.lblCluster.Text = "Cluster";
            // 
            // SleepTime
            // 
            this.SleepTime.Location = new System.Drawing.Point(633, 506);
            this.SleepTime.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.SleepTime.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.SleepTime.Name = "SleepTime";
            this.SleepTime.Size = new System.Drawing.Size(66, 20);
            this.SleepTime.TabIndex = 24;
            this.SleepTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SleepTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.SleepTime.ValueChanged += new System.EventHandler(this.SleepTime_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(435, 509);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(180, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "Sleep time between predictions (Min)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLearningType3);
            this.groupBox1.Controls.Add(this.LearningWindowsSizeForLag);
            this.groupBox1.Controls.Add(this.toLearningDateForLag);
            this.groupBox1.Controls.Add(this.fromLearningDateForLag);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.rbLearningType2);
            this.groupBox1.Controls.Add(this.rbLearningType1);
            this.groupBox1.Location = new System.Drawing.Point(320, 300);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(379, 185);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Learning period for lag";
            // 
            // rbLearningType3
            // 
            this.rbLearningType3.AutoSize = true;
            this.rbLearningType3.Location = new System.Drawing.Point(15, 150);
            this.rbLearningType3.Name = "rbLearningType3";
            this.rbLearningType3.Size = new System.Drawing.Size(104, 17);
            this.rbLearningType3.TabIndex = 26;
            this.rbLearningType3.Text = "All historical data";
            this.rbLearningType3.UseVisualStyleBackColor = true;
            this.rbLearningType3.CheckedChanged += new System.EventHandler(this.rbLearningType3_CheckedChanged);
            // 
            // LearningWindowsSizeForLag
            // 
            this.LearningWindowsSizeForLag.Location = new System.Drawing.Point(219, 93);
            this.LearningWindowsSizeForLag.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.LearningWindowsSizeForLag.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.LearningWindowsSizeForLag.Name = "LearningWindowsSizeForLag";
            this.LearningWindowsSizeForLag.Size = new System.Drawing.Size(66, 20);
            this.LearningWindowsSizeForLag.TabIndex = 21;
            this.LearningWindowsSizeForLag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LearningWindowsSizeForLag.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.LearningWindowsSizeForLag.ValueChanged += new System.EventHandler(this.LearningWindowsSizeForLag_ValueChanged);
            // 
            // toLearningDateForLag
            // 
            this.toLearningDateForLag.CustomFormat = "yyyy/MM/dd HH:mm";
            this.toLearningDateForLag.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.toLearningDateForLag.Location = new System.Drawing.Point(219, 47);
            this.toLearningDateForLag.Name = "toLearningDateForLag";
            this.toLearningDateForLag.Size = new System.Drawing.Size(131, 20);
            this.toLearningDateForLag.TabIndex = 24;
            // 
            // fromLearningDateForLag
            // 
            this.fromLearningDateForLag.CustomFormat = "yyyy/MM/dd HH:mm";
            this.fromLearningDateForLag.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.fromLearningDateForLag.Location = new System.Drawing.Point(219, 19);
            this.fromLearningDateForLag.Name = "fromLearningDateForLag";
            this.fromLearningDateForLag.Size = new System.Drawing.Size(131, 20);
            this.fromLearningDateForLag.TabIndex = 23;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(109, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 22;
            this.label14.Text = "To";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(109, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "From";
            // 
            // rbLearningType2
            // 
            this.rbLearningType2.AutoSize = true;
            this.rbLearningType2.Location = new System.Drawing.Point(15, 96);
            this.rbLearningType2.Name = "rbLearningType2";
            this.rbLearningType2.Size = new System.Drawing.Size(167, 17);
            this.rbLearningType2.TabIndex = 1;
            this.rbLearningType2.Text = "Relative to current date (days)";
            this.rbLearningType2.UseVisualStyleBackColor = true;
            this.rbLearningType2.CheckedChanged += new System.EventHandler(this.rbLearningType2_CheckedChanged);
            // 
            // rbLearningType1
            // 
            this.rbLearningType1.AutoSize = true;
            this.rbLearningType1.Checked = true;
            this.rbLearningType1.Location = new System.Drawing.Point(15, 43);
            this.rbLearningType1.Name = "rbLearningType1";
            this.rbLearningType1.Size = new System.Drawing.Size(50, 17);
            this.rbLearningType1.TabIndex = 0;
            this.rbLearningType1.TabStop = true;
            this.rbLearningType1.Text = "Fixed";
            this.rbLearningType1.UseVisualStyleBackColor = true;
            this.rbLearningType1.CheckedChanged += new System.EventHandler(this.rbLearningType1_CheckedChanged);
            // 
            // txtValidHigh
            // 
            this.txtValidHigh.Location = new System.Drawing.Point(155, 231);
            this.txtValidHigh.Name = "txtValidHigh";
            this.txtValidHigh.Size = new System.Drawing.Size(100, 20);
            this.txtValidHigh.TabIndex = 19;
            this.txtValidHigh.TextChanged += new System.EventHandler(this.txtValidHigh_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(22, 241);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Valid High";
            // 
            // txtValidLow
            // 
            this.txtValidLow.Location = new System.Drawing.Point(155, 198);
            this.txtValidLow.Name = "txtValidLow";
            this.txtValidLow.Size = new System.Drawing.Size(100, 20);
            this.txtValidLow.TabIndex = 17;
            this.txtValidLow.TextChanged += new System.EventHandler(this.txtValidLow_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(22, 205);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 16;
            this.label11.Text = "Valid Low";
            // 
            // cmbSensorB
            // 
            this.cmbSensorB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSensorB.FormattingEnabled = true;
            this.cmbSensorB.Location = new System.Drawing.Point(446, 61);
            this.cmbSensorB.Name = "cmbSensorB";
            this.cmbSensorB.Size = new System.Drawing.Size(169, 21);
            this.cmbSensorB.Sorted = true;
            this.cmbSensorB.TabIndex = 10;
            this.cmbSensorB.SelectedIndexChanged += new System.EventHandler(this.cmbSensorB_SelectedIndexChanged);
            // 
            // cmbSensorA
            // 
            this.cmbSensorA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSensorA.FormattingEnabled = true;
            this.cmbSensorA.Location = new System.Drawing.Point(446, 26);
            this.cmbSensorA.Name = "cmbSensorA";
            this.cmbSensorA.Size = new System.Drawing.Size(169, 21);
            this.cmbSensorA.Sorted = true;
            this.cmbSensorA.TabIndex = 9;
            this.cmbSensorA.SelectedIndexChanged += new System.EventHandler(this.cmbSensorA_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(317, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Sensor Station B";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(317, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Sensor Station A";
            // 
            // cmbStationB
            // 
            this.cmbStationB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStationB.FormattingEnabled = true;
            this.cmbStationB.Location = new System.Drawing.Point(87, 61);
            this.cmbStationB.Name = "cmbStationB";
            this.cmbStationB.Size = new System.Drawing.Size(169, 21);
            this.cmbStationB.Sorted = true;
            this.cmbStationB.TabIndex = 4;
            this.cmbStationB.SelectedIndexChanged += new System.EventHandler(this.cmbStationB_SelectedIndexChanged);
            // 
            // cmbStationA
            // 
            this.cmbStationA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStationA.FormattingEnabled = true;
            this.cmbStationA.Location = new System.Drawing.Point(87, 26);
            this.cmbStationA.Name = "cmbStationA";
            this.cmbStationA.Size = new System.Drawing.Size(169, 21);
            this.cmbStationA.Sorted = true;
            this.cmbStationA.TabIndex = 3;
            this.cmbStationA.SelectedIndexChanged += new System.EventHandler(this.cmbStationA_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Station B";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Station A";
            // 
            // tbTriplets
            // 
            this.tbTriplets.Controls.Add(this.txtPair2_Connection_Type);
            this.tbTriplets.Controls.Add(this.txtPair1_Connection_Type);
            this.tbTriplets.Controls.Add(this.label34);
            this.tbTriplets.Controls.Add(this.label29);
            this.tbTriplets.Controls.Add(this.label28);
            this.tbTriplets.Controls.Add(this.label27);
            this.tbTriplets.Controls.Add(this.label21);
            this.tbTriplets.Controls.Add(this.label16);
            this.tbTriplets.Controls.Add(this.Triplet_T);
            this.tbTriplets.Controls.Add(this.label9);
            this.tbTriplets.Controls.Add(this.Triplet_Alpha_High);
            this.tbTriplets.Controls.Add(this.lblTriplet_Alpha_High);
            this.tbTriplets.Controls.Add(this.Triplet_Alpha_Low);
            this.tbTriplets.Controls.Add(this.label35);
            this.tbTriplets.Controls.Add(this.Triplet_Is_Pivot);
            this.tbTriplets.Controls.Add(this.Triplet_Gamma);
            this.tbTriplets.Controls.Add(this.label33);
            this.tbTriplets.Controls.Add(this.cmbPair_2_Triplet);
            this.tbTriplets.Controls.Add(this.label32);
            this.tbTriplets.Controls.Add(this.cmbPair_1_Triplet);
            this.tbTriplets.Controls.Add(this.label31);
            this.tbTriplets.Location = new System.Drawing.Point(4, 22);
            this.tbTriplets.Name = "tbTriplets";
            this.tbTriplets.Padding = new System.Windows.Forms.Padding(3);
            this.tbTriplets.Size = new System.Drawing.Size(734, 504);
            this.tbTriplets.TabIndex = 1;
            this.tbTriplets.Text = "Triplets setup";
            this.tbTriplets.UseVisualStyleBackColor = true;
            // 
            // txtPair2_Connection_Type
            // 
            this.txtPair2_Connection_Type.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtPair2_Connection_Type.Location = new System.Drawing.Point(438, 78);
            this.txtPair2_Connection_Type.Name = "txtPair2_Connection_Type";
            this.txtPair2_Connection_Type.Size = new System.Drawing.Size(275, 23);
            this.txtPair2_Connection_Type.TabIndex = 159;
            // 
            // txtPair1_Connection_Type
            // 
            this.txtPair1_Connection_Type.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtPair1_Connection_Type.Location = new System.Drawing.Point(438, 26);
            this.txtPair1_Connection_Type.Name = "txtPair1_Connection_Type";
            this.txtPair1_Connection_Type.Size = new System.Drawing.Size(275, 23);
            this.txtPair1_Connection_Type.TabIndex = 158;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(166, 322);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(28, 13);
            this.label34.TabIndex = 57;
            this.label34.Text = "(4.0)";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(360, 264);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(28, 13);
            this.label29.TabIndex = 56;
            this.label29.Text = "(4.0)";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(360, 193);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(34, 13);
            this.label28.TabIndex = 55;
            this.label28.Text = "(0.05)";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(360, 167);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(34, 13);
            this.label27.TabIndex = 54;
            this.label27.Text = "(0.05)";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(112, 382);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(426, 13);
            this.label21.TabIndex = 53;
            this.label21.Text = "Defines in case of fork out if object is aligned by source (checked) or target (un checked)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(270, 322);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(184, 13);
            this.label16.TabIndex = 52;
            this.label16.Text = "(Defines correlation between stations)";
            // 
            // Triplet_T
            // 
            this.Triplet_T.DecimalPlaces = 2;
            this.Triplet_T.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Triplet_T.Location = new System.Drawing.Point(273, 262);
            this.Triplet_T.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.Triplet_T.Name = "Triplet_T";
            this.Triplet_T.Size = new System.Drawing.Size(66, 20);
            this.Triplet_T.TabIndex = 51;
            this.Triplet_T.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Triplet_T.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.Triplet_T.ValueChanged += new System.EventHandler(this.Triplet_T_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 264);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(167, 13);
            this.label9.TabIndex = 50;
            this.label9.Text = "Triplet Critical value for monitor (T)";
            // 
            // Triplet_Alpha_High
            // 
            this.Triplet_Alpha_High.DecimalPlaces = 2;
            this.Triplet_Alpha_High.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Triplet_Alpha_High.Location = new System.Drawing.Point(273, 191);
            this.Triplet_Alpha_High.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.Triplet_Alpha_High.Name = "Triplet_Alpha_High";
            this.Triplet_Alpha_High.Size = new System.Drawing.Size(66, 20);
            this.Triplet_Alpha_High.TabIndex = 49;
            this.Triplet_Alpha_High.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Triplet_Alpha_High.Value = new decimal(new int[] { 5, 0, 0, 131072 });
            this.Triplet_Alpha_High.ValueChanged += new System.EventHandler(this.numericUpDown11_ValueChanged);
            // 
            // lblTriplet_Alpha_High
            // 
            this.lblTriplet_Alpha_High.AutoSize = true;
            this.lblTriplet_Alpha_High.Location = new System.Drawing.Point(27, 193);
            this.lblTriplet_Alpha_High.Name = "lblTriplet_Alpha_High";
            this.lblTriplet_Alpha_High.Size = new System.Drawing.Size(142, 13);
            this.lblTriplet_Alpha_High.TabIndex = 48;
            this.lblTriplet_Alpha_High.Text = "Alpha upper (for triplet value)";
            // 
            // Triplet_Alpha_Low
            // 
            this.Triplet_Alpha_Low.DecimalPlaces = 2;
            this.Triplet_Alpha_Low.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Triplet_Alpha_Low.Location = new System.Drawing.Point(273, 165);
            this.Triplet_Alpha_Low.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.Triplet_Alpha_Low.Name = "Triplet_Alpha_Low";
            this.Triplet_Alpha_Low.Size = new System.Drawing.Size(66, 20);
            this.Triplet_Alpha_Low.TabIndex = 47;
            this.Triplet_Alpha_Low.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Triplet_Alpha_Low.Value = new decimal(new int[] { 5, 0, 0, 131072 });
            this.Triplet_Alpha_Low.ValueChanged += new System.EventHandler(this.numericUpDown12_ValueChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(27, 165);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(140, 13);
            this.label35.TabIndex = 46;
            this.label35.Text = "Alpha lower (for triplet value)\r\n";
            // 
            // Triplet_Is_Pivot
            // 
            this.Triplet_Is_Pivot.AutoSize = true;
            this.Triplet_Is_Pivot.Location = new System.Drawing.Point(30, 381);
            this.Triplet_Is_Pivot.Name = "Triplet_Is_Pivot";
            this.Triplet_Is_Pivot.Size = new System.Drawing.Size(60, 17);
            this.Triplet_Is_Pivot.TabIndex = 34;
            this.Triplet_Is_Pivot.Text = "Is pivot";
            this.Triplet_Is_Pivot.UseVisualStyleBackColor = true;
            this.Triplet_Is_Pivot.CheckedChanged += new System.EventHandler(this.Is_Pivot_CheckedChanged);
            // 
            // Triplet_Gamma
            // 
            this.Triplet_Gamma.DecimalPlaces = 2;
            this.Triplet_Gamma.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Triplet_Gamma.Location = new System.Drawing.Point(84, 320);
            this.Triplet_Gamma.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.Triplet_Gamma.Name = "Triplet_Gamma";
            this.Triplet_Gamma.Size = new System.Drawing.Size(66, 20);
            this.Triplet_Gamma.TabIndex = 33;
            this.Triplet_Gamma.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Triplet_Gamma.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.Triplet_Gamma.ValueChanged += new System.EventHandler(this.numericUpDown10_ValueChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(27, 322);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 13);
            this.label33.TabIndex = 6;
            this.label33.Text = "Gamma";
            // 
            // cmbPair_2_Triplet
            // 
            this.cmbPair_2_Triplet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPair_2_Triplet.FormattingEnabled = true;
            this.cmbPair_2_Triplet.Location = new System.Drawing.Point(79, 80);
            this.cmbPair_2_Triplet.Name = "cmbPair_2_Triplet";
            this.cmbPair_2_Triplet.Size = new System.Drawing.Size(353, 21);
            this.cmbPair_2_Triplet.Sorted = true;
            this.cmbPair_2_Triplet.TabIndex = 5;
            this.cmbPair_2_Triplet.SelectedIndexChanged += new System.EventHandler(this.cmbPair2_Triplet_SelectedIndexChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(27, 83);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(34, 13);
            this.label32.TabIndex = 4;
            this.label32.Text = "Pair 2";
            // 
            // cmbPair_1_Triplet
            // 
            this.cmbPair_1_Triplet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPair_1_Triplet.FormattingEnabled = true;
            this.cmbPair_1_Triplet.Location = new System.Drawing.Point(79, 26);
            this.cmbPair_1_Triplet.Name = "cmbPair_1_Triplet";
            this.cmbPair_1_Triplet.Size = new System.Drawing.Size(353, 21);
            this.cmbPair_1_Triplet.Sorted = true;
            this.cmbPair_1_Triplet.TabIndex = 3;
            this.cmbPair_1_Triplet.SelectedIndexChanged += new System.EventHandler(this.cmbPair_1_Triplet_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(27, 29);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(34, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Pair 1";
            // 
            // tbLearningResults
            // 
            this.tbLearningResults.Controls.Add(this.dtEndDisplayPrediction);
            this.tbLearningResults.Controls.Add(this.label36);
            this.tbLearningResults.Controls.Add(this.dtStartDisplayPrediction);
            this.tbLearningResults.Controls.Add(this.label15);
            this.tbLearningResults.Controls.Add(this.dgResults);
            this.tbLearningResults.Location = new System.Drawing.Point(4, 22);
            this.tbLearningResults.Name = "tbLearningResults";
            this.tbLearningResults.Size = new System.Drawing.Size(734, 504);
            this.tbLearningResults.TabIndex = 4;
            this.tbLearningResults.Text = "Prediction Results";
            this.tbLearningResults.UseVisualStyleBackColor = true;
            // 
            // dtEndDisplayPrediction
            // 
            this.dtEndDisplayPrediction.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtEndDisplayPrediction.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDisplayPrediction.Location = new System.Drawing.Point(279, 13);
            this.dtEndDisplayPrediction.Name = "dtEndDisplayPrediction";
            this.dtEndDisplayPrediction.Size = new System.Drawing.Size(131, 20);
            this.dtEndDisplayPrediction.TabIndex = 27;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(253, 13);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(20, 13);
            this.label36.TabIndex = 26;
            this.label36.Text = "To";
            // 
            // dtStartDisplayPrediction
            // 
            this.dtStartDisplayPrediction.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtStartDisplayPrediction.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDisplayPrediction.Location = new System.Drawing.Point(47, 13);
            this.dtStartDisplayPrediction.Name = "dtStartDisplayPrediction";
            this.dtStartDisplayPrediction.Size = new System.Drawing.Size(131, 20);
            this.dtStartDisplayPrediction.TabIndex = 25;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "From";
            // 
            // dgResults
            // 
            this.dgResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmItem,
            this.clmData,
            this.clmHigh,
            this.clmPrediction,
            this.clmActual});
            this.dgResults.Location = new System.Drawing.Point(0, 45);
            this.dgResults.Name = "dgResults";
            this.dgResults.RowHeadersVisible = false;
            this.dgResults.Size = new System.Drawing.Size(731, 496);
            this.dgResults.TabIndex = 0;
            // 
            // clmItem
            // 
            this.clmItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmItem.HeaderText = "TimeStamp";
            this.clmItem.Name = "clmItem";
            this.clmItem.ReadOnly = true;
            this.clmItem.Width = 85;
            // 
            // clmData
            // 
            this.clmData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmData.HeaderText = "Low interval";
            this.clmData.Name = "clmData";
            this.clmData.ReadOnly = true;
            this.clmData.Width = 89;
            // 
            // clmHigh
            // 
            this.clmHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmHigh.HeaderText = "High Interval";
            this.clmHigh.Name = "clmHigh";
            this.clmHigh.Width = 92;
            // 
            // clmPrediction
            // 
            this.clmPrediction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPrediction.HeaderText = "Prediction";
            this.clmPrediction.Name = "clmPrediction";
            this.clmPrediction.Width = 79;
            // 
            // clmActual
            // 
            this.clmActual.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmActual.HeaderText = "Actual";
            this.clmActual.Name = "clmActual";
            this.clmActual.Width = 62;
            // 
            // tbLog
            // 
            this.tbLog.Controls.Add(this.txtLogInfo);
            this.tbLog.Location = new System.Drawing.Point(4, 22);
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new System.Drawing.Size(734, 504);
            this.tbLog.TabIndex = 3;
            this.tbLog.Text = "Log data";
            this.tbLog.UseVisualStyleBackColor = true;
            // 
            // txtLogInfo
            // 
            this.txtLogInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogInfo.Font = new System.Drawing.Font("Miriam Fixed", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogInfo.Location = new System.Drawing.Point(4, 2);
            this.txtLogInfo.Multiline = true;
            this.txtLogInfo.Name = "txtLogInfo";
            this.txtLogInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLogInfo.Size = new System.Drawing.Size(727, 539);
            this.txtLogInfo.TabIndex = 0;
            // 
            // tbAdvanced
            // 
            this.tbAdvanced.Controls.Add(this.label50);
            this.tbAdvanced.Controls.Add(this.label49);
            this.tbAdvanced.Controls.Add(this.label48);
            this.tbAdvanced.Controls.Add(this.label47);
            this.tbAdvanced.Controls.Add(this.label46);
            this.tbAdvanced.Controls.Add(this.label45);
            this.tbAdvanced.Controls.Add(this.label44);
            this.tbAdvanced.Controls.Add(this.label43);
            this.tbAdvanced.Controls.Add(this.label42);
            this.tbAdvanced.Controls.Add(this.label41);
            this.tbAdvanced.Controls.Add(this.label40);
            this.tbAdvanced.Controls.Add(this.label39);
            this.tbAdvanced.Controls.Add(this.label38);
            this.tbAdvanced.Controls.Add(this.MaximumConstantTime);
            this.tbAdvanced.Controls.Add(this.label10);
            this.tbAdvanced.Controls.Add(this.WindowsSize);
            this.tbAdvanced.Controls.Add(this.label20);
            this.tbAdvanced.Controls.Add(this.Upper_Alpha);
            this.tbAdvanced.Controls.Add(this.lblAlphaUpperPrediction);
            this.tbAdvanced.Controls.Add(this.Lower_Alpha);
            this.tbAdvanced.Controls.Add(this.lblAlphaLowerPrediction);
            this.tbAdvanced.Controls.Add(this.NN_Kernal_Size);
            this.tbAdvanced.Controls.Add(this.lblNNKernelSize);
            this.tbAdvanced.Controls.Add(this.NN_NR_Segments);
            this.tbAdvanced.Controls.Add(this.lblNRSegment);
            this.tbAdvanced.Controls.Add(this.NR_Partitions_for_Flow_Time_Estimation);
            this.tbAdvanced.Controls.Add(this.lblPartition);
            this.tbAdvanced.Controls.Add(this.Max_Lag_Time);
            this.tbAdvanced.Controls.Add(this.lblMaxLagTime);
            this.tbAdvanced.Controls.Add(this.Min_Lag_Time);
            this.tbAdvanced.Controls.Add(this.lblMinLagTime);
            this.tbAdvanced.Controls.Add(this.LagTimeResolution);
            this.tbAdvanced.Controls.Add(this.lblLatTimeResolution);
            this.tbAdvanced.Controls.Add(this.WindowsStep);
            this.tbAdvanced.Controls.Add(this.lblWindowsStep);
            this.tbAdvanced.Controls.Add(this.btnDescribedPredictionModelstoDirectory);
            this.tbAdvanced.Controls.Add(this.lblBinSize);
            this.tbAdvanced.Controls.Add(this.BinSize);
            this.tbAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tbAdvanced.Name = "tbAdvanced";
            this.tbAdvanced.Size = new System.Drawing.Size(734, 504);
            this.tbAdvanced.TabIndex = 5;
            this.tbAdvanced.Text = "Advanced";
            this.tbAdvanced.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(6, 465);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(338, 24);
            this.label50.TabIndex = 69;
            this.label50.Text = "The default values are parentheses";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(649, 200);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(34, 13);
            this.label49.TabIndex = 68;
            this.label49.Text = "(0.01)";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(649, 177);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(34, 13);
            this.label48.TabIndex = 67;
            this.label48.Text = "(0.01)";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(697, 91);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(25, 13);
            this.label47.TabIndex = 66;
            this.label47.Text = "(60)";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(552, 56);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(37, 13);
            this.label46.TabIndex = 65;
            this.label46.Text = "(1200)";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(552, 25);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(19, 13);
            this.label45.TabIndex = 64;
            this.label45.Text = "(0)";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(248, 301);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(34, 13);
            this.label44.TabIndex = 63;
            this.label44.Text = "(0.05)";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(248, 250);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(31, 13);
            this.label43.TabIndex = 62;
            this.label43.Text = "(200)";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(242, 179);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(19, 13);
            this.label42.TabIndex = 61;
            this.label42.Text = "(7)";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(242, 138);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(25, 13);
            this.label41.TabIndex = 60;
            this.label41.Text = "(15)";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(242, 96);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(25, 13);
            this.label40.TabIndex = 59;
            this.label40.Text = "(90)";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(242, 58);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(25, 13);
            this.label39.TabIndex = 58;
            this.label39.Text = "(30)";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(242, 23);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(25, 13);
            this.label38.TabIndex = 57;
            this.label38.Text = "(15)";
            // 
            // MaximumConstantTime
            // 
            this.MaximumConstantTime.Location = new System.Drawing.Point(624, 91);
            this.MaximumConstantTime.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.MaximumConstantTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaximumConstantTime.Name = "MaximumConstantTime";
            this.MaximumConstantTime.Size = new System.Drawing.Size(66, 20);
            this.MaximumConstantTime.TabIndex = 49;
            this.MaximumConstantTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaximumConstantTime.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(336, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(269, 13);
            this.label10.TabIndex = 48;
            this.label10.Text = "Maximum time measurment allowed to be constant (Min)";
            // 
            // WindowsSize
            // 
            this.WindowsSize.Location = new System.Drawing.Point(170, 94);
            this.WindowsSize.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.WindowsSize.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.WindowsSize.Name = "WindowsSize";
            this.WindowsSize.Size = new System.Drawing.Size(66, 20);
            this.WindowsSize.TabIndex = 47;
            this.WindowsSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.WindowsSize.Value = new decimal(new int[] { 90, 0, 0, 0 });
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 96);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(97, 13);
            this.label20.TabIndex = 46;
            this.label20.Text = "Windows size (min)";
            // 
            // Upper_Alpha
            // 
            this.Upper_Alpha.DecimalPlaces = 2;
            this.Upper_Alpha.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Upper_Alpha.Location = new System.Drawing.Point(546, 198);
            this.Upper_Alpha.Maximum = new decimal(new int[] { 5, 0, 0, 131072 });
            this.Upper_Alpha.Minimum = new decimal(new int[] { 5, 0, 0, 196608 });
            this.Upper_Alpha.Name = "Upper_Alpha";
            this.Upper_Alpha.Size = new System.Drawing.Size(80, 20);
            this.Upper_Alpha.TabIndex = 45;
            this.Upper_Alpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Upper_Alpha.Value = new decimal(new int[] { 1, 0, 0, 131072 });
            // 
            // lblAlphaUpperPrediction
            // 
            this.lblAlphaUpperPrediction.AutoSize = true;
            this.lblAlphaUpperPrediction.Location = new System.Drawing.Point(336, 205);
            this.lblAlphaUpperPrediction.Name = "lblAlphaUpperPrediction";
            this.lblAlphaUpperPrediction.Size = new System.Drawing.Size(183, 13);
            this.lblAlphaUpperPrediction.TabIndex = 44;
            this.lblAlphaUpperPrediction.Text = "Alpha upper (Pair prediction high limit)\r\n";
            // 
            // Lower_Alpha
            // 
            this.Lower_Alpha.DecimalPlaces = 2;
            this.Lower_Alpha.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.Lower_Alpha.Location = new System.Drawing.Point(546, 172);
            this.Lower_Alpha.Maximum = new decimal(new int[] { 5, 0, 0, 131072 });
            this.Lower_Alpha.Minimum = new decimal(new int[] { 5, 0, 0, 196608 });
            this.Lower_Alpha.Name = "Lower_Alpha";
            this.Lower_Alpha.Size = new System.Drawing.Size(80, 20);
            this.Lower_Alpha.TabIndex = 43;
            this.Lower_Alpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Lower_Alpha.Value = new decimal(new int[] { 1, 0, 0, 131072 });
            // 
            // lblAlphaLowerPrediction
            // 
            this.lblAlphaLowerPrediction.AutoSize = true;
            this.lblAlphaLowerPrediction.Location = new System.Drawing.Point(336, 177);
            this.lblAlphaLowerPrediction.Name = "lblAlphaLowerPrediction";
            this.lblAlphaLowerPrediction.Size = new System.Drawing.Size(177, 13);
            this.lblAlphaLowerPrediction.TabIndex = 42;
            this.lblAlphaLowerPrediction.Text = "Alpha lower (Pair prediction low limit)";
            // 
            // NN_Kernal_Size
            // 
            this.NN_Kernal_Size.DecimalPlaces = 2;
            this.NN_Kernal_Size.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.NN_Kernal_Size.Location = new System.Drawing.Point(170, 299);
            this.NN_Kernal_Size.Maximum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.NN_Kernal_Size.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.NN_Kernal_Size.Name = "NN_Kernal_Size";
            this.NN_Kernal_Size.Size = new System.Drawing.Size(66, 20);
            this.NN_Kernal_Size.TabIndex = 41;
            this.NN_Kernal_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NN_Kernal_Size.Value = new decimal(new int[] { 5, 0, 0, 131072 });
            // 
            // lblNNKernelSize
            // 
            this.lblNNKernelSize.AutoSize = true;
            this.lblNNKernelSize.Location = new System.Drawing.Point(7, 301);
            this.lblNNKernelSize.Name = "lblNNKernelSize";
            this.lblNNKernelSize.Size = new System.Drawing.Size(79, 13);
            this.lblNNKernelSize.TabIndex = 40;
            this.lblNNKernelSize.Text = "NN.Kernal.Size";
            // 
            // NN_NR_Segments
            // 
            this.NN_NR_Segments.Location = new System.Drawing.Point(170, 248);
            this.NN_NR_Segments.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.NN_NR_Segments.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.NN_NR_Segments.Name = "NN_NR_Segments";
            this.NN_NR_Segments.Size = new System.Drawing.Size(66, 20);
            this.NN_NR_Segments.TabIndex = 39;
            this.NN_NR_Segments.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NN_NR_Segments.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // lblNRSegment
            // 
            this.lblNRSegment.AutoSize = true;
            this.lblNRSegment.Location = new System.Drawing.Point(7, 250);
            this.lblNRSegment.Name = "lblNRSegment";
            this.lblNRSegment.Size = new System.Drawing.Size(92, 13);
            this.lblNRSegment.TabIndex = 38;
            this.lblNRSegment.Text = "NN.NR.Segments";
            // 
            // NR_Partitions_for_Flow_Time_Estimation
            // 
            this.NR_Partitions_for_Flow_Time_Estimation.Location = new System.Drawing.Point(169, 177);
            this.NR_Partitions_for_Flow_Time_Estimation.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.NR_Partitions_for_Flow_Time_Estimation.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NR_Partitions_for_Flow_Time_Estimation.Name = "NR_Partitions_for_Flow_Time_Estimation";
            this.NR_Partitions_for_Flow_Time_Estimation.Size = new System.Drawing.Size(66, 20);
            this.NR_Partitions_for_Flow_Time_Estimation.TabIndex = 37;
            this.NR_Partitions_for_Flow_Time_Estimation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NR_Partitions_for_Flow_Time_Estimation.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // lblPartition
            // 
            this.lblPartition.AutoSize = true;
            this.lblPartition.Location = new System.Drawing.Point(6, 179);
            this.lblPartition.Name = "lblPartition";
            this.lblPartition.Size = new System.Drawing.Size(132, 13);
            this.lblPartition.TabIndex = 36;
            this.lblPartition.Text = "Partition for flow estimation";
            // 
            // Max_Lag_Time
            // 
            this.Max_Lag_Time.Location = new System.Drawing.Point(455, 56);
            this.Max_Lag_Time.Maximum = new decimal(new int[] { 2880, 0, 0, 0 });
            this.Max_Lag_Time.Minimum = new decimal(new int[] { 60, 0, 0, 0 });
            this.Max_Lag_Time.Name = "Max_Lag_Time";
            this.Max_Lag_Time.Size = new System.Drawing.Size(80, 20);
            this.Max_Lag_Time.TabIndex = 35;
            this.Max_Lag_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Max_Lag_Time.Value = new decimal(new int[] { 1200, 0, 0, 0 });
            // 
            // lblMaxLagTime
            // 
            this.lblMaxLagTime.AutoSize = true;
            this.lblMaxLagTime.Location = new System.Drawing.Point(336, 58);
            this.lblMaxLagTime.Name = "lblMaxLagTime";
            this.lblMaxLagTime.Size = new System.Drawing.Size(96, 13);
            this.lblMaxLagTime.TabIndex = 34;
            this.lblMaxLagTime.Text = "MaxLag Time (min)";
            // 
            // Min_Lag_Time
            // 
            this.Min_Lag_Time.Location = new System.Drawing.Point(455, 23);
            this.Min_Lag_Time.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.Min_Lag_Time.Name = "Min_Lag_Time";
            this.Min_Lag_Time.Size = new System.Drawing.Size(80, 20);
            this.Min_Lag_Time.TabIndex = 33;
            this.Min_Lag_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMinLagTime
            // 
            this.lblMinLagTime.AutoSize = true;
            this.lblMinLagTime.Location = new System.Drawing.Point(336, 25);
            this.lblMinLagTime.Name = "lblMinLagTime";
            this.lblMinLagTime.Size = new System.Drawing.Size(96, 13);
            this.lblMinLagTime.TabIndex = 32;
            this.lblMinLagTime.Text = "Min Lag Time (min)";
            // 
            // LagTimeResolution
            // 
            this.LagTimeResolution.Location = new System.Drawing.Point(170, 136);
            this.LagTimeResolution.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.LagTimeResolution.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.LagTimeResolution.Name = "LagTimeResolution";
            this.LagTimeResolution.Size = new System.Drawing.Size(66, 20);
            this.LagTimeResolution.TabIndex = 31;
            this.LagTimeResolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LagTimeResolution.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // lblLatTimeResolution
            // 
            this.lblLatTimeResolution.AutoSize = true;
            this.lblLatTimeResolution.Location = new System.Drawing.Point(7, 138);
            this.lblLatTimeResolution.Name = "lblLatTimeResolution";
            this.lblLatTimeResolution.Size = new System.Drawing.Size(129, 13);
            this.lblLatTimeResolution.TabIndex = 30;
            this.lblLatTimeResolution.Text = "Lag Time Resolution (min)";
            // 
            // WindowsStep
            // 
            this.WindowsStep.Location = new System.Drawing.Point(170, 54);
            this.WindowsStep.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.WindowsStep.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.WindowsStep.Name = "WindowsStep";
            this.WindowsStep.Size = new System.Drawing.Size(66, 20);
            this.WindowsStep.TabIndex = 29;
            this.WindowsStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.WindowsStep.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // lblWindowsStep
            // 
            this.lblWindowsStep.AutoSize = true;
            this.lblWindowsStep.Location = new System.Drawing.Point(7, 56);
            this.lblWindowsStep.Name = "lblWindowsStep";
            this.lblWindowsStep.Size = new System.Drawing.Size(99, 13);
            this.lblWindowsStep.TabIndex = 28;
            this.lblWindowsStep.Text = "Windows step (min)";
            // 
            // btnDescribedPredictionModelstoDirectory
            // 
            this.btnDescribedPredictionModelstoDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDescribedPredictionModelstoDirectory.Location = new System.Drawing.Point(470, 432);
            this.btnDescribedPredictionModelstoDirectory.Name = "btnDescribedPredictionModelstoDirectory";
            this.btnDescribedPredictionModelstoDirectory.Size = new System.Drawing.Size(253, 57);
            this.btnDescribedPredictionModelstoDirectory.TabIndex = 0;
            this.btnDescribedPredictionModelstoDirectory.Text = "Describe Prediction Models to Directory";
            this.btnDescribedPredictionModelstoDirectory.UseVisualStyleBackColor = true;
            this.btnDescribedPredictionModelstoDirectory.Click += new System.EventHandler(this.btnDescribedPredictionModelstoDirectory_Click);
            // 
            // lblBinSize
            // 
            this.lblBinSize.AutoSize = true;
            this.lblBinSize.Location = new System.Drawing.Point(7, 18);
            this.lblBinSize.Name = "lblBinSize";
            this.lblBinSize.Size = new System.Drawing.Size(69, 13);
            this.lblBinSize.TabIndex = 26;
            this.lblBinSize.Text = "Bin size (Min)";
            // 
            // BinSize
            // 
            this.BinSize.Location = new System.Drawing.Point(170, 18);
            this.BinSize.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.BinSize.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.BinSize.Name = "BinSize";
            this.BinSize.Size = new System.Drawing.Size(66, 20);
            this.BinSize.TabIndex = 27;
            this.BinSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.BinSize.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // tbLearnChart
            // 
            this.tbLearnChart.Controls.Add(this.txtNumberOfWindows);
            this.tbLearnChart.Controls.Add(this.label5);
            this.tbLearnChart.Controls.Add(this.txtSelectedDelayTime);
            this.tbLearnChart.Controls.Add(this.lblSelectedDelayTime);
            this.tbLearnChart.Controls.Add(this.theChart);
            this.tbLearnChart.Controls.Add(this.cmbFlowRegimNames);
            this.tbLearnChart.Controls.Add(this.label37);
            this.tbLearnChart.Location = new System.Drawing.Point(4, 22);
            this.tbLearnChart.Name = "tbLearnChart";
            this.tbLearnChart.Size = new System.Drawing.Size(734, 504);
            this.tbLearnChart.TabIndex = 6;
            this.tbLearnChart.Text = "Learn Chart";
            this.tbLearnChart.UseVisualStyleBackColor = true;
            // 
            // txtNumberOfWindows
            // 
            this.txtNumberOfWindows.Location = new System.Drawing.Point(650, 42);
            this.txtNumberOfWindows.Name = "txtNumberOfWindows";
            this.txtNumberOfWindows.ReadOnly = true;
            this.txtNumberOfWindows.Size = new System.Drawing.Size(66, 20);
            this.txtNumberOfWindows.TabIndex = 45;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(515, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 44;
            this.label5.Text = "Number of Windows";
            // 
            // txtSelectedDelayTime
            // 
            this.txtSelectedDelayTime.Location = new System.Drawing.Point(650, 13);
            this.txtSelectedDelayTime.Name = "txtSelectedDelayTime";
            this.txtSelectedDelayTime.ReadOnly = true;
            this.txtSelectedDelayTime.Size = new System.Drawing.Size(66, 20);
            this.txtSelectedDelayTime.TabIndex = 43;
            // 
            // lblSelectedDelayTime
            // 
            this.lblSelectedDelayTime.AutoSize = true;
            this.lblSelectedDelayTime.Location = new System.Drawing.Point(515, 16);
            this.lblSelectedDelayTime.Name = "lblSelectedDelayTime";
            this.lblSelectedDelayTime.Size = new System.Drawing.Size(129, 13);
            this.lblSelectedDelayTime.TabIndex = 42;
            this.lblSelectedDelayTime.Text = "Selected Delat Time (Min)";
            // 
            // theChart
            // 
            this.theChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theChart.AutoPopDelay = 5000;
            this.theChart.BackColor = System.Drawing.Color.Silver;
            this.theChart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.theChart.ChartSizeMode = ChartDirector.WinChartSizeMode.StretchImage;
            this.theChart.HotSpotCursor = System.Windows.Forms.Cursors.Hand;
            this.theChart.InitialDelay = 500;
            this.theChart.Location = new System.Drawing.Point(6, 92);
            this.theChart.Margin = new System.Windows.Forms.Padding(4);
            this.theChart.Name = "theChart";
            this.theChart.ReshowDelay = 10;
            this.theChart.Size = new System.Drawing.Size(715, 448);
            this.theChart.TabIndex = 41;
            this.theChart.TabStop = false;
            // 
            // cmbFlowRegimNames
            // 
            this.cmbFlowRegimNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFlowRegimNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlowRegimNames.FormattingEnabled = true;
            this.cmbFlowRegimNames.Location = new System.Drawing.Point(122, 29);
            this.cmbFlowRegimNames.Name = "cmbFlowRegimNames";
            this.cmbFlowRegimNames.Size = new System.Drawing.Size(249, 21);
            this.cmbFlowRegimNames.TabIndex = 2;
            this.cmbFlowRegimNames.SelectedIndexChanged += new System.EventHandler(this.cmbFlowRegimNames_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(12, 32);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(57, 13);
            this.label37.TabIndex = 1;
            this.label37.Text = "Flow regim";
            // 
            // btnSetSM_PAUSE
            // 
            this.btnSetSM_PAUSE.Image = ((System.Drawing.Image)(resources.GetObject("btnSetSM_PAUSE.Image")));
            this.btnSetSM_PAUSE.Location = new System.Drawing.Point(15, 344);
            this.btnSetSM_PAUSE.Name = "btnSetSM_PAUSE";
            this.btnSetSM_PAUSE.Size = new System.Drawing.Size(45, 45);
            this.btnSetSM_PAUSE.TabIndex = 140;
            this.btnSetSM_PAUSE.UseVisualStyleBackColor = true;
            this.btnSetSM_PAUSE.Click += new System.EventHandler(this.btnSetSM_PAUSE_Click);
            // 
            // btnSetSM_RUN
            // 
            this.btnSetSM_RUN.Image = ((System.Drawing.Image)(resources.GetObject("btnSetSM_RUN.Image")));
            this.btnSetSM_RUN.Location = new System.Drawing.Point(15, 293);
            this.btnSetSM_RUN.Name = "btnSetSM_RUN";
            this.btnSetSM_RUN.Size = new System.Drawing.Size(45, 45);
            this.btnSetSM_RUN.TabIndex = 139;
            this.btnSetSM_RUN.UseVisualStyleBackColor = true;
            this.btnSetSM_RUN.Click += new System.EventHandler(this.btnSetSM_RUN_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 141;
            this.label1.Text = "Status";
            // 
            // txtModelStatus
            // 
            this.txtModelStatus.Location = new System.Drawing.Point(117, 44);
            this.txtModelStatus.Name = "txtModelStatus";
            this.txtModelStatus.ReadOnly = true;
            this.txtModelStatus.Size = new System.Drawing.Size(94, 20);
            this.txtModelStatus.TabIndex = 142;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(538, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 143;
            this.label2.Text = "Link Type";
            // 
            // cmbLinkType
            // 
            this.cmbLinkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinkType.Enabled = false;
            this.cmbLinkType.FormattingEnabled = true;
            this.cmbLinkType.Items.AddRange(new object[] {
            "1 - Pair",
            "2 - Fork Out",
            "3 - Fork In",
            "4 - Triplet"});
            this.cmbLinkType.Location = new System.Drawing.Point(541, 25);
            this.cmbLinkType.Name = "cmbLinkType";
            this.cmbLinkType.Size = new System.Drawing.Size(176, 21);
            this.cmbLinkType.TabIndex = 144;
            this.cmbLinkType.SelectedIndexChanged += new System.EventHandler(this.cmbLinkType_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(14, 83);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 13);
            this.label18.TabIndex = 145;
            this.label18.Text = "Id";
            // 
            // lblId
            // 
            this.lblId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblId.Location = new System.Drawing.Point(117, 78);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(94, 23);
            this.lblId.TabIndex = 146;
            this.lblId.Text = "00000";
            this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMSG
            // 
            this.lblMSG.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMSG.Location = new System.Drawing.Point(241, 44);
            this.lblMSG.Name = "lblMSG";
            this.lblMSG.Size = new System.Drawing.Size(233, 21);
            this.lblMSG.TabIndex = 147;
            this.lblMSG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRefershChart
            // 
            this.btnRefershChart.Image = ((System.Drawing.Image)(resources.GetObject("btnRefershChart.Image")));
            this.btnRefershChart.Location = new System.Drawing.Point(15, 395);
            this.btnRefershChart.Name = "btnRefershChart";
            this.btnRefershChart.Size = new System.Drawing.Size(45, 45);
            this.btnRefershChart.TabIndex = 148;
            this.btnRefershChart.UseVisualStyleBackColor = true;
            this.btnRefershChart.Click += new System.EventHandler(this.btnRefershChart_Click);
            // 
            // btnLinkLearn
            // 
            this.btnLinkLearn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLinkLearn.Image = ((System.Drawing.Image)(resources.GetObject("btnLinkLearn.Image")));
            this.btnLinkLearn.Location = new System.Drawing.Point(15, 446);
            this.btnLinkLearn.Name = "btnLinkLearn";
            this.btnLinkLearn.Size = new System.Drawing.Size(45, 45);
            this.btnLinkLearn.TabIndex = 149;
            this.btnLinkLearn.UseVisualStyleBackColor = true;
            this.btnLinkLearn.Click += new System.EventHandler(this.btnLinkLearn_Click);
            // 
            // btnEditLinkDescription
            // 
            this.btnEditLinkDescription.Location = new System.Drawing.Point(445, 8);
            this.btnEditLinkDescription.Name = "btnEditLinkDescription";
            this.btnEditLinkDescription.Size = new System.Drawing.Size(29, 21);
            this.btnEditLinkDescription.TabIndex = 150;
            this.btnEditLinkDescription.Text = "...";
            this.btnEditLinkDescription.UseVisualStyleBackColor = true;
            this.btnEditLinkDescription.Click += new System.EventHandler(this.btnEditLinkDescription_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Pair.bmp");
            this.imageList1.Images.SetKeyName(1, "ForkOut.bmp");
            this.imageList1.Images.SetKeyName(2, "ForkIn.bmp");
            this.imageList1.Images.SetKeyName(3, "Triplet.bmp");
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(723, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(86, 75);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 152;
            this.pictureBox1.TabStop = false;
            // 
            // btnAddObject
            // 
            this.btnAddObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddObject.Image = ((System.Drawing.Image)(resources.GetObject("btnAddObject.Image")));
            this.btnAddObject.Location = new System.Drawing.Point(15, 140);
            this.btnAddObject.Name = "btnAddObject";
            this.btnAddObject.Size = new System.Drawing.Size(45, 45);
            this.btnAddObject.TabIndex = 154;
            this.btnAddObject.UseVisualStyleBackColor = true;
            this.btnAddObject.Click += new System.EventHandler(this.btnAddObject_Click);
            // 
            // btnDeleteObject
            // 
            this.btnDeleteObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteObject.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteObject.Image")));
            this.btnDeleteObject.Location = new System.Drawing.Point(15, 242);
            this.btnDeleteObject.Name = "btnDeleteObject";
            this.btnDeleteObject.Size = new System.Drawing.Size(45, 45);
            this.btnDeleteObject.TabIndex = 155;
            this.btnDeleteObject.UseVisualStyleBackColor = true;
            // 
            // cmbConnectionType
            // 
            this.cmbConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionType.Enabled = false;
            this.cmbConnectionType.FormattingEnabled = true;
            this.cmbConnectionType.Items.AddRange(new object[] {
            "1 - Pair",
            "2 - Fork Out",
            "3 - Fork In",
            "4 - Triplet"});
            this.cmbConnectionType.Location = new System.Drawing.Point(541, 52);
            this.cmbConnectionType.Name = "cmbConnectionType";
            this.cmbConnectionType.Size = new System.Drawing.Size(176, 21);
            this.cmbConnectionType.TabIndex = 156;
            // 
            // lblPair_Connection_Type
            // 
            this.lblPair_Connection_Type.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPair_Connection_Type.Location = new System.Drawing.Point(238, 83);
            this.lblPair_Connection_Type.Name = "lblPair_Connection_Type";
            this.lblPair_Connection_Type.Size = new System.Drawing.Size(479, 23);
            this.lblPair_Connection_Type.TabIndex = 157;
            // 
            // frmSpatialModelEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 651);
            this.Controls.Add(this.lblPair_Connection_Type);
            this.Controls.Add(this.cmbConnectionType);
            this.Controls.Add(this.btnDeleteObject);
            this.Controls.Add(this.btnAddObject);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnEditLinkDescription);
            this.Controls.Add(this.btnLinkLearn);
            this.Controls.Add(this.btnRefershChart);
            this.Controls.Add(this.lblMSG);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cmbLinkType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtModelStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSetSM_PAUSE);
            this.Controls.Add(this.btnSetSM_RUN);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtLinkDetails);
            this.Controls.Add(this.lblSPAObjectDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpatialModelEditor";
            this.ShowIcon = false;
            this.Text = "Spatial Model Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSpatialModelEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmSpatialModelEditor_Load);
            this.tabControl1.ResumeLayout(false);
            this.tbBasic.ResumeLayout(false);
            this.tbBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alarm_Delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayAfterRegimeChange)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LearningDays4Prediction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SleepTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LearningWindowsSizeForLag)).EndInit();
            this.tbTriplets.ResumeLayout(false);
            this.tbTriplets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Alpha_High)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Alpha_Low)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Triplet_Gamma)).EndInit();
            this.tbLearningResults.ResumeLayout(false);
            this.tbLearningResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
            this.tbLog.ResumeLayout(false);
            this.tbLog.PerformLayout();
            this.tbAdvanced.ResumeLayout(false);
            this.tbAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumConstantTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WindowsSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upper_Alpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lower_Alpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NN_Kernal_Size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NN_NR_Segments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NR_Partitions_for_Flow_Time_Estimation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Max_Lag_Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Lag_Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LagTimeResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WindowsStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BinSize)).EndInit();
            this.tbLearnChart.ResumeLayout(false);
            this.tbLearnChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
