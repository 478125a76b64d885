/*
 * Edits the alert policy of one detector, meaning an alarm type plus a key, for one model, and
 * saves it as SQL text to the ModelAlertPolicy table with a timestamped copy in
 * ModelAlertPolicyHistory. The constructor fills the type, key and rule lists from the model held
 * in myMDModelManager's data repository. Changing the type rebuilds the key list, relabels the
 * parameter boxes and reloads the history list. On OK the input is checked and either an INSERT or
 * an UPDATE is built, as chosen by setUpdateMode, and then a history row is written. The alarm
 * type is stored as 2 raised to (combo index − 1), and the same value is used to read history
 * back, while calibration helper forms opened beside this form hand their chosen values back
 * through UpdateCaliberationFileds.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// frmAlertPolicy Class - Used for adding and updating the alert policy of a model detector.
    /// </summary>
    public partial class frmAlertPolicy : Form
    {
        #region Members

        /// <summary>
        /// MDModelManager instance Reference.
        /// </summary>
        private Program myMDModelManager;
        
        /// <summary>
        /// The current model name.
        /// </summary>
        private string modelname;
        
        /// <summary>
        /// The current model index.
        /// </summary>
        private int modelindex;
        
        /// <summary>
        /// The current detector key.
        /// </summary>
        private string detectorkey;

        /// <summary>
        /// Set to true by btnOk_Click only after the add or update statement reported success. It
        /// stays false on Cancel, on a refused save or on a failed save, so code reading it after
        /// the dialog closes can tell whether ModelAlertPolicy was changed.
        /// </summary>
        public bool UpdateDone = false;
        
        /// <summary>
        /// Flag to indicate the update mode.
        /// </summary>
        private bool updatemode = false;

        /// <summary>
        /// ToolTip instance for control hints.
        /// </summary>
        private ToolTip toolTip1 = new ToolTip();
        
        /// <summary>
        /// frmEventCalibrationDynamicRate instance.
        /// </summary>
        private frmEventCalibrationDynamicRate drate;
        
        /// <summary>
        /// frmEventCalibrationFixedValue instance.
        /// </summary>
        private frmEventCalibrationFixedValue _Fixed;

        /// <summary>
        /// frmEventCalibrationROC instance.
        /// </summary>
        private frmEventCalibrationROC _roc;

        /// <summary>
        /// Lower static limit value.
        /// </summary>
        private double static_Low = 0;
        
        /// <summary>
        /// Higher static limit value.
        /// </summary>
        private double static_High = 0;

        public bool IfToUpdateCaliberation = false;
        
        /// <summary>
        /// frmEventCalibration local instance.
        /// </summary>
        public frmEventCalibration fEventCalibration;
        #endregion

        #region Form Ctor and Initializing Methods
       
        /// <summary>
        /// frmAlertPolicy Constructor
        /// </summary>
        /// <param name="obj">MDModelManager instance reference</param>
        /// <param name="name">Model name</param>
        /// <param name="index">Model index</param>
        /// <param name="key">Detector key</param>
        public frmAlertPolicy(Program obj, string name, int index, string key)
        {
            // This must run first: it creates every control and wires
            // cmbAlertType_SelectedIndexChanged, which the following steps trigger.
            InitializeComponent();
            // The fields are assigned before loadAlertTypeList because that call sets
            // SelectedIndex to 0. This fires cmbAlertType_SelectedIndexChanged and, through it,
            // getDetectorHistory, which reads detectorkey and modelname. If detectorkey were still
            // null, the Equals call there would throw inside that method's try, and the history
            // list would stay empty.
            modelname = name;
            detectorkey = key;
            modelindex = index;
            myMDModelManager = obj;
            // Fills the type combo and selects index 0 (NO_ALARM), so the key combo is first
            // filled by loadVarList.
            loadAlertTypeList();
            // Replaces the designer's severity-name items in the two blocking combos with the
            // model's rule tags. This may read the model XML from the database when the repository
            // has no rules yet.
            loadRulescmbList();
            initToolTipText();
            // Runs after InitializeComponent because it disables buttons that must already exist.
            setupAccess();
            // Creates the single shared calibration form that the LocationChanged and FormClosed
            // handlers use directly through fEventCalibration.
            initAutoTuneForm();
            // Runs last so that it sees the type and key already selected. It also creates the
            // model's ParametersManager if missing, and getCalculationDates, called from the Load
            // handler, depends on that object.
            addInfo();
           
        }
       
        /// <summary>
        /// Initialize tooltips help text.
        /// </summary>
        private void initToolTipText()
        {
            // Balloon tooltips are used, and ShowAlways lets them appear even when this form is
            // not the active window.
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.btnOk, "Update Detector properties in model definition.");
            toolTip1.SetToolTip(this.btnCancel, "Exist without update model definition.");
            toolTip1.SetToolTip(this.btnAutoTune, "Show calibration assistence panel.");
            toolTip1.SetToolTip(this.btnLearnDetectorsPerformence, "Learn detector performence.");
        }
       
        /// <summary>
        /// Initialize the Auto calibration assistance panel.
        /// </summary>
        private void initAutoTuneForm()
        {
            try
            {
               
                // The form passes itself to the calibration panel. If construction fails, the
                // error is only logged and fEventCalibration stays null.
                fEventCalibration = new frmEventCalibration(myMDModelManager, modelname, modelindex, this);
            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);    
            }
           
           
        }
       
        /// <summary>
        /// check if the current detector have tuning options.
        /// </summary>
        public void isTuneAvailable()
        {
            try
            {
                // The button is first disabled for every type whose name lacks either spelling of
                // "statistical", and both spellings are tested. It is then re-enabled for names
                // containing DYNAMIC, FIXED or ROC. For example, VAR_ROC is disabled by this test
                // and enabled again by the ROC test, VAR_LONG_TREND ends disabled, and
                // VAR_OUT_OF_STATSTICAL_LIMITS is left in whatever state it had.
                if (!(cmbAlertType.Text.Contains("STATSTICAL")) && !(cmbAlertType.Text.Contains("STATISTICAL")))
                {
                    btnAutoTune.Enabled = false;
                }
                if (cmbAlertType.Text.Contains("DYNAMIC"))
                {
                    btnAutoTune.Enabled = true;

                }
                if (cmbAlertType.Text.Contains("FIXED"))
                {
                    btnAutoTune.Enabled = true;

                }
                if (cmbAlertType.Text.Contains("ROC"))
                {
                    btnAutoTune.Enabled = true;

                }
            }
            catch (Exception e )
            {
                // A failure is only logged, and the button keeps whatever state the earlier tests
                // gave it.
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }
        #endregion

        #region Load Detectors description | information
    
        /// <summary>
        /// Load the Rule blocking combo-box with the current model rules list.
        /// </summary>
        private void loadRulescmbList()
        {
            int dbindex = -1;
            string cmd;
            bool res;
            System.Data.SqlClient.SqlDataReader dr = null;
            string xml;
            System.Xml.XmlDocument xmlVariables = new System.Xml.XmlDocument();

            try
            {
               
                // Clearing first drops the NO_SEVERITY…HIGH items the designer placed in both
                // combos, so the lists end up holding only a blank entry and the model's rule
                // tags.
                cmbBlockOffRule.Items.Clear();
                cmbBlockOnRule.Items.Clear();
                // The single-space entry at index 0 lets the user choose no rule. Because its
                // SelectedIndex is 0 and not -1, saving it writes a one-space string rather than
                // the empty string written when nothing is selected.
                cmbBlockOnRule.Items.Add(" ");
                cmbBlockOffRule.Items.Add(" ");
                // Rules are fetched from the database only when the repository holds none for this
                // model; otherwise the rules already in memory are used as they are.
                if (myMDModelManager.myDataRepository.Models[modelindex].Rules == null)
                {
                    dbindex = myMDModelManager.myDBManager.GetFreeDBConn("GetCurrentModelVariables", modelname);
                    if (dbindex == -1)
                        myMDModelManager.DBIsOpen = false;
                    myMDModelManager.DBIsOpen = true;

                    // TOP 1 with ORDER BY Id DESC returns only the ModelXML of the row with the
                    // highest Id. NOLOCK reads without waiting for other sessions' locks.
                    cmd = "SELECT top 1 ModelXML from ModelVersions with(nolock) order by Id desc";
                    res = myMDModelManager.myDBManager.GetDataReader(cmd, dbindex, ref dr);
                    // Because of TOP 1, the loop body runs at most once. A NULL ModelXML leaves
                    // xmlVariables as an empty document, and that empty document is what parseXML
                    // receives.
                    while (dr.Read())
                    {
                        if (dr[0] != DBNull.Value)
                        {
                            xml = dr[0].ToString();
                            xmlVariables.LoadXml(xml);  // load the Model XML definition from Database
                        }
                    }
                    // parseXML fills the repository's model at modelindex, including Rules, which
                    // the loop below reads whether or not parsing reported success.
                    bool parsed = myMDModelManager.myDataRepository.parseXML(xmlVariables, modelindex);
                    // The pooled connection is handed back before the combos are filled, since the
                    // loop below only touches memory.
                    myMDModelManager.myDBManager.FreeDBConn(dbindex);
                }

                // Both combos receive the same tags in the same order, so a given index names the
                // same rule in each. Rules whose Tag is null are skipped.
                for (int i=0; i< myMDModelManager.myDataRepository.Models[modelindex].Rules.Length; i++)
                    if (myMDModelManager.myDataRepository.Models[modelindex].Rules[i].Tag != null)
                    {
                        this.cmbBlockOffRule.Items.Add(myMDModelManager.myDataRepository.Models[modelindex].Rules[i].Tag);
                        this.cmbBlockOnRule.Items.Add(myMDModelManager.myDataRepository.Models[modelindex].Rules[i].Tag);
                    }
                
            }
            catch(Exception e )
            {
                 // Any database or XML error is only logged. The combos then keep whatever items
                 // were added before the failure.
                 myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }


         }

        /// <summary>
        /// Update detector description.
        /// </summary>
        public void addInfo()
        {
            // info is used as scratch text: it first receives the parameter value and is then
            // rebuilt as the panel text.
            string info = "";
            // This holds the week count used below as the threshold for calling alert frequency
            // rising.
            int maxweeksnumbers = 5;
            try
            {
                
                // The panel is cleared first, so a key that matches no variable and is not "*"
                // leaves it empty.
                txtInfo.Text = "";
                info = "";
                // The ParametersManager is created on first use and stored on the model, so later
                // calls and getCalculationDates reuse it.
                if (myMDModelManager.myDataRepository.Models[modelindex].myParametersManager == null)
                    this.myMDModelManager.myDataRepository.Models[modelindex].myParametersManager = new ParametersManager(myMDModelManager, this.modelname);
                // GetParameterValue writes the DETECTOR_INSTABILITY_WEEKS text into info through
                // the ref argument.
                myMDModelManager.myDataRepository.Models[modelindex].myParametersManager.GetParameterValue("DETECTOR_INSTABILITY_WEEKS", ref info);
                // The parsed integer becomes the FreqUp threshold tested further down for a
                // matching policy record.
                int.TryParse(info, out maxweeksnumbers);
                // update userlimits and statistic limits
                for (int i = 0; i < myMDModelManager.myDataRepository.Models[modelindex].Variables.Length; i++)
                    if (myMDModelManager.myDataRepository.Models[modelindex].Variables[i].Name != null)
                    {
                        // Only the key is trimmed, and the comparison is exact and case-sensitive.
                        // For example, " TEMP1 " matches a variable named "TEMP1" but not one
                        // named "temp1".
                        if (this.detectorkey.Trim().Equals(myMDModelManager.myDataRepository.Models[modelindex].Variables[i].Name))
                        {
                            // Each value is printed with "0.00", so 3.14159 shows as "3.14". The
                            // dotted labels have equal widths so the numbers line up in the
                            // fixed-pitch font set on txtInfo.
                            info = "User Low.........:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].UserLow.ToString("0.00") + Environment.NewLine;
                            info = info + "User High........:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].UserHigh.ToString("0.00") + Environment.NewLine;
                            // Index 2 is VAR_OUT_OF_STATSTICAL_LIMITS. For that type the low limit
                            // is followed by the P1 text in brackets, for example "Statistical
                            // Low..:10.00+(-2)" when P1 holds -2, matching P1's label "Change
                            // Minimum Limit".
                            if (!(this.cmbAlertType.SelectedIndex == 2))
                            {
                                info = info + "Statistical Low..:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsLow.ToString("0.00") + Environment.NewLine;
                                // static_Low keeps the variable's unadjusted statistical low.
                                // getParameters4Calibration later hands this value to the
                                // calibration panel, and both branches store the same value.
                                static_Low = myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsLow;
                            }
                            else
                            {
                                info = info + "Statistical Low..:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsLow.ToString("0.00") + "+(" + this.txtParameter1.Text + ")" + Environment.NewLine;
                                static_Low = myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsLow;
                            }
                            
                            // For index 2 the same pattern applies to the high limit, with P2's
                            // text appended in brackets.
                            if (!(this.cmbAlertType.SelectedIndex ==2))
                            {
                                info = info + "Statistical High.:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsHigh.ToString("0.00") + Environment.NewLine;
                                // static_High is kept unadjusted for the calibration panel, just
                                // like static_Low.
                                static_High = myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsHigh;
                            }
                            else
                            {
                                info = info + "Statistical High.:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsHigh.ToString("0.00") + "+(" + this.txtParameter2.Text + ")" + Environment.NewLine;
                                static_High = myMDModelManager.myDataRepository.Models[modelindex].Variables[i].StatisticsHigh;
                            }
                            info = info + "Average..........:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].Average.ToString("0.00") + Environment.NewLine;
                            info = info + "Median...........:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].Median.ToString("0.00") + Environment.NewLine;
                            info = info + "STD..............:" + myMDModelManager.myDataRepository.Models[modelindex].Variables[i].STD.ToString("0.00") + Environment.NewLine;
                            // The alert policy manager is created on first use and stored on the
                            // model for reuse.
                            if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager == null)
                                myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager = new AlertPolicyManager(myMDModelManager, modelname, modelindex);
                            
                            // Every policy record is scanned, and the counts are shown only for
                            // the one whose type name and key both match the current selections.
                            for (int j = 0; j < myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length;j++)
                            {
                                // AlarmTypeKey is compared as text with the name the type combo
                                // displays, not with the numeric 2^(index−1) form written to the
                                // database.
                                if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[j].AlarmTypeKey.ToString().Equals(this.cmbAlertType.Text))
                                {
                                    // The record key is matched against the key combo's text here,
                                    // not against the detectorkey field.
                                    if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[j].Key.Equals(this.cmbAlertKey.Text))
                                    {

                                        info += Environment.NewLine;
                                        info = info + "Hours between events" + Environment.NewLine;
                                        // The shown value is the stored AvgPerWeek multiplied by
                                        // 144. For example, 0.5 is printed as "72.00". The
                                        // standard deviation on the next line is scaled the same
                                        // way.
                                        info = info + "Average:" + (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[j].AvgPerWeek * 144).ToString("0.00") + Environment.NewLine;
                                        info = info + "Stdev  :" + (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[j].StDevPerWeek * 144).ToString("0.00") + Environment.NewLine;

                                        // Frequency is reported as rising when FreqUp reaches the
                                        // parsed week count. With a threshold of 5, FreqUp 5
                                        // prints "going up" and FreqUp 4 prints "stable".
                                        if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[j].FreqUp >= maxweeksnumbers)
                                            info += "Alert frequency is going up.";
                                        else
                                            info += "Alert frequency is stable.";
                                    }
                                }
                            }
                            // The panel is assigned inside the variable loop, so if several
                            // variables share the key's name, the last one wins.
                            txtInfo.Text = info;
                        }
                    }

                // The "*" key has no variable of its own, so only policy records whose key is
                // literally "*" are reported, without limits or averages.
                if (this.detectorkey.Equals("*"))
                {
                    if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager == null)
                        myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager = new AlertPolicyManager(myMDModelManager, modelname, modelindex);
                    for (int i = 0; i < myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length; i++)
                    {
                        if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key != null)
                        {
                            if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString().Equals(this.cmbAlertType.Text))
                            {
                                // This branch compares with the detectorkey field, which is "*"
                                // here.
                                if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key.Equals(this.detectorkey))
                                {
                                    info += Environment.NewLine;
                                    info = info + "Hours between events" + Environment.NewLine;
                                    info = info + "Average:" + (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AvgPerWeek * 144).ToString("0.00") + Environment.NewLine;
                                    info = info + "Stdev  :" + (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].StDevPerWeek * 144).ToString("0.00") + Environment.NewLine;
                                    info = info + "-------------------" + Environment.NewLine;
                                    info = info + "-------------------" + Environment.NewLine;
                                    // This branch compares FreqUp with a fixed 5 rather than with
                                    // the parsed DETECTOR_INSTABILITY_WEEKS value.
                                    if (myMDModelManager.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].FreqUp >= 5)
                                        info += "Alert frequency is going up.";
                                    else
                                        info += "Alert frequency is stable.";
                                  
                                }
                            }
                        }

                    }
                    // The panel is written even when no record matched.
                    txtInfo.Text = info;
                }

            }

            catch (Exception ex)
            {
                // Unlike most methods in this form, addInfo shows the error to the user instead of
                // logging it.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Setup | Initialize | Dispose

        /// <summary>
        /// Using the current user access level, activate | deactivate  form controls.
        /// </summary>
        private void setupAccess()
        {
            // For UserLevel 1, both OK and Cancel are disabled, so no policy can be saved from
            // this form.
            if (myMDModelManager.UserLevel == 1)
            {
                btnOk.Enabled = false;
                btnCancel.Enabled = false;
            }
        }

        /// <summary>
        /// Set current combo-box items focused on the selected detector type.
        /// </summary>
        /// <param name="alrttype">Detector type</param>
        public void setAlertType(Definitions.AlarmType alrttype)
        {
            try
            {
                // Each item can be cast to AlarmType because loadAlertTypeList adds only AlarmType
                // values. The loop does not stop at a match, but each value is added once, so at
                // most one index matches.
                for (int i = 0; i < this.cmbAlertType.Items.Count; i++)
                {
                    if ((Definitions.AlarmType)this.cmbAlertType.Items[i] == alrttype)
                    {
                        // Setting SelectedIndex fires cmbAlertType_SelectedIndexChanged, which for
                        // most types clears and rebuilds cmbAlertKey. For that reason, a key
                        // chosen with setAlertKey before this call would be lost.
                        this.cmbAlertType.SelectedIndex = i;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Set current combo-box items focused on the selected detector key.
        /// </summary>
        /// <param name="alertkey">Detector key</param>
        public void setAlertKey(string alertkey)
        {
            try
            {
                // Both sides are trimmed before comparing, so " TEMP1" matches an item "TEMP1".
                // The first match is selected, and the method returns at once.
                for (int i = 0; i < this.cmbAlertKey.Items.Count; i++)
                {
                    if (this.cmbAlertKey.Items[i].ToString().Trim().Equals(alertkey.Trim()))
                    {
                        this.cmbAlertKey.SelectedIndex = i;
                        return;
                    }
                }
                // new detector key
                cmbAlertKey.Items.Add(alertkey);
                // A key missing from the list is appended and then selected. For example, "*" is
                // appended for RULE_VIOLATION, because loadRulesList adds no "*" entry.
                cmbAlertKey.SelectedItem = alertkey.ToString();
            }
            catch (Exception e)
            {
                // A null alertkey throws at Trim, and the error is shown in a message box.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Setup the Form update mode for current | new selected detector
        /// To update a detector, the drop down list must be disabled from the user.
        /// </summary>
        /// <param name="updatemode">Flag to indicates the update mode</param>
        public void setUpdateMode(bool updatemode)
        {
            // In update mode both combos are locked because doUpdateAlertPolicyItem builds its
            // WHERE clause from their values. Changing either one would make the UPDATE target a
            // different row or none at all.
            this.updatemode = updatemode;
            if (updatemode)
            {
                this.cmbAlertKey.Enabled = false;
                this.cmbAlertType.Enabled = false;
            }
            else
            {
                this.cmbAlertKey.Enabled = true;
                this.cmbAlertType.Enabled = true;
            }
        }

        /// <summary>
        /// Update detector dalay before trigger, limits and frequency parameters using the auto calibration assisance panel.
        /// </summary>
        public void UpdateCaliberationFileds()
        {
            try
            {
                // "LIMITS" matches both VAR_OUT_OF_USER_LIMITS and VAR_OUT_OF_STATSTICAL_LIMITS,
                // and both take their values from the shared fEventCalibration form.
                if (cmbAlertType.Text.Contains("LIMITS"))
                {
                    // NumericUpDown rejects values outside its 0..32767 range with
                    // ArgumentOutOfRangeException. The catch below logs it, and the fields after
                    // the failing line are left unchanged.
                    nudDelayBeforeTrigger.Value = fEventCalibration._chosen_delay_time;
                    txtParameter1.Text = fEventCalibration.lowstatlim.ToString();
                    txtParameter2.Text = fEventCalibration.highstatlim.ToString();
                }
                // "DYNAMIC" matches both DYNAMIC_CHANGE_RARE and DYNAMIC_CHANGE_BAD. drate exists
                // only after btnAutoTune_Click has run at least once; before that, this access
                // throws, and the exception is only logged.
                if (cmbAlertType.Text.Contains("DYNAMIC"))
                {
                    nudDelayBeforeTrigger.Value = drate._chosen_delay_time;
                    txtParameter1.Text = drate._chosen_trigger.ToString();

                }
                if (cmbAlertType.Text.Contains("FIXED"))
                {
                    // For VAR_FIXED only the trigger delay is copied back; no parameter box is
                    // changed.
                    nudDelayBeforeTrigger.Value = _Fixed._chosen_delay_time;
                    

                }
                if (cmbAlertType.Text.Contains("ROC"))
                {
                    // For VAR_ROC the chosen difference goes into P1 and the window into P2. The
                    // trigger delay is left untouched.
                    txtParameter1.Text = _roc._chosen_difference.ToString();
                    txtParameter2.Text = _roc._chosen_window.ToString();

                }

            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }
        #endregion

        #region Forms Events

        /// <summary>
        /// Close and exit without update Model detectors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing writes nothing, so UpdateDone stays false. The FormClosed handler then also
            // closes the shared calibration form.
            this.Close();
        }

        /// <summary>
        /// frmAlertPolicy Load - Update Paremters desctiptions, history and calculations information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlertPolicy_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so by now the type, key and parameters manager have
            // all been set up. Parameter titles are refreshed first, then the history list, then
            // the date labels.
            displayParametersTitles();
            getDetectorHistory();
            getCalculationDates();
        }

        /// <summary>
        /// Load the detectors list to the combo-box control- updating the user with current detector types.
        /// </summary>
        private void loadAlertTypeList()
        {
            try
            {
                // The order of these Add calls defines the indexes tested throughout the form: 0
                // NO_ALARM, 1 user limits, 2 statistical limits, 3 fixed, 4 long trend, 5 ROC, 6
                // rule violation, 7 no similarity, 8 bad similarity, 9 dynamic rare, 10 dynamic
                // bad, 11 no data, 12 spatial link, 13 domestic sensor. Reordering would change
                // both the index checks and the stored AlarmTypeKey value 2^(index−1).
                cmbAlertType.Items.Add(Definitions.AlarmType.NO_ALARM);
                cmbAlertType.Items.Add(Definitions.AlarmType.VAR_OUT_OF_USER_LIMITS);
                cmbAlertType.Items.Add(Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS);
                cmbAlertType.Items.Add(Definitions.AlarmType.VAR_FIXED);
                cmbAlertType.Items.Add(Definitions.AlarmType.VAR_LONG_TREND);
                cmbAlertType.Items.Add(Definitions.AlarmType.VAR_ROC);
                cmbAlertType.Items.Add(Definitions.AlarmType.RULE_VIOLATION);
                cmbAlertType.Items.Add(Definitions.AlarmType.NO_SIMILARITY);
                cmbAlertType.Items.Add(Definitions.AlarmType.BAD_SIMILARITY);
                cmbAlertType.Items.Add(Definitions.AlarmType.DYNAMIC_CHANGE_RARE);
                cmbAlertType.Items.Add(Definitions.AlarmType.DYNAMIC_CHANGE_BAD);
                cmbAlertType.Items.Add(Definitions.AlarmType.NODATA);
                cmbAlertType.Items.Add(Definitions.AlarmType.SPATIAL_LINK_DIF);
                cmbAlertType.Items.Add(Definitions.AlarmType.DOMESTIC_SENSOR_DIF);
                // Selecting index 0 fires the type-changed handler during construction.
                cmbAlertType.SelectedIndex = 0;
            }

            catch (Exception e )
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type.
        /// </summary>
        private void loadMultiList()
        {
            try
            {
                // This leaves only the wildcard key "*" in the list.
                this.cmbAlertKey.Items.Clear();
                this.cmbAlertKey.Items.Add("*");
            }
            catch (Exception e )
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type.
        /// </summary>
        private void loadVarList()
        {
            try
            {
                // The key list becomes "*" followed by every variable name of the model, in
                // repository order.
                cmbAlertKey.Items.Clear();
                cmbAlertKey.Items.Add("*");
                for (int i = 0; i < myMDModelManager.myDataRepository.Models[modelindex].Variables.Length; i++)
                    this.cmbAlertKey.Items.Add(myMDModelManager.myDataRepository.Models[modelindex].Variables[i].Name);
            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type.
        /// </summary>
        private void loadCombinationsList()
        {
            try
            {
                // Like loadMultiList, this reduces the key list to the single "*" entry.
                this.cmbAlertKey.Items.Clear();
                this.cmbAlertKey.Items.Add("*");
            }
            catch (Exception e )
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type.
        /// </summary>
        private void loadSMLinksList()
        {
            try
            {
                // loadVarList clears the list again and adds "*" itself, so the final list is the
                // same as the one loadVarList alone builds.
                this.cmbAlertKey.Items.Clear();
                this.cmbAlertKey.Items.Add("*");
                loadVarList();
            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type.
        /// </summary>
        private void loadRulesList()
        {
            try
            {
                // Only rule tags are listed, with no "*" entry, so a rule-violation policy is
                // always keyed by a rule tag.
                this.cmbAlertKey.Items.Clear();
                for (int i = 0; i < myMDModelManager.myDataRepository.Models[modelindex].Rules.Length; i++)
                    this.cmbAlertKey.Items.Add(myMDModelManager.myDataRepository.Models[modelindex].Rules[i].Tag);
            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Occurred when the Detector type is changed, the detector key comBox list will be upgrade according to the selected detector type and detector detail panels will be update with the selected detector parameters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAlertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 5 are the variable-based types, so their keys are the model's
            // variables.
            if (cmbAlertType.SelectedIndex <= 5)
            {
                loadVarList();
            }
            if (cmbAlertType.SelectedIndex == 6)
            {
                loadRulesList();
            }
            // Indexes 7 to 11 use the "*"-only key list. Indexes 9 and 10 also match here, before
            // their own branches below set default parameters.
            if ((cmbAlertType.SelectedIndex > 6) && (cmbAlertType.SelectedIndex < 12))
            {
                loadCombinationsList();
            }
            if (cmbAlertType.SelectedIndex == 9)
            {
                // Defaults are set only for empty boxes so that values already typed survive a
                // change of type. For example, choosing DYNAMIC_CHANGE_RARE with empty boxes sets
                // P1 to 0.5 and P2 to 10.
                if (txtParameter1.Text.Equals(""))
                    txtParameter1.Text = "0.5";
                if (txtParameter2.Text.Equals(""))
                    txtParameter2.Text = "10";
            }
            if (cmbAlertType.SelectedIndex == 10)
            {
                // DYNAMIC_CHANGE_BAD receives 15 as its default P1 (Time to BAD, in minutes) only
                // when the box is empty.
                if (txtParameter1.Text.Equals(""))
                    txtParameter1.Text = "15";
            }
            // For SPATIAL_LINK_DIF the delays are fixed at 1, 0 and 0 minutes, and their controls
            // are disabled so the user cannot change them. Index 13 matches no branch, so its key
            // list stays as it was.
            if (cmbAlertType.SelectedIndex == 12)
            {
                loadSMLinksList();
                nudDelayBeforeTrigger.Value = 1;
                nudDelayBeforeTrigger.Enabled = false;
                nudDelayAfterOperationalChange.Value = 0;
                nudDelayAfterOperationalChange.Enabled = false;
                nudDelayAfterLastEvent.Value = 0;
                nudDelayAfterLastEvent.Enabled = false;
            }
            // After any type change, the parameter labels are redone and the history list is
            // re-queried with the new type's AlarmTypeKey.
            displayParametersTitles();
            getDetectorHistory();
        }

        /// <summary>
        /// Upgrade all detector parameters in the model definnition with the values in UI.
        /// </summary>
        /// <param name="sender">OK Button</param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Changes are refused while the model's Status equals the RUN value, and nothing is
            // validated or written.
            if (myMDModelManager.myDataRepository.Models[modelindex].Status == Convert.ToInt32(Definitions.ModelStatus.RUN))
            {
                MessageBox.Show("Please PAUSE model before any change to model detectors");
                return;
            }
            // This string is used only in the log line. For example, it reads "VAR_ROC:*" for a
            // ROC policy keyed "*".
            string detectorVal = cmbAlertType.SelectedItem.ToString() + ":" + cmbAlertKey.Text;
            // Validation runs before any database write, so a rejected form leaves both tables
            // untouched.
            if (!ValidityCheck())
            {
                return;
            }

            // updatemode, set through setUpdateMode, chooses between INSERT and UPDATE. Both
            // success paths set UpdateDone, log at level 0, write a history row and close the
            // form. Both failure paths show the same message and keep the dialog open.
            if (this.updatemode == false)
            {
                if (!doAddAlertPolicyItem())
                {
                    MessageBox.Show("Unable to add alert policy");
                }
                else
                {
                    UpdateDone = true;
                    myMDModelManager.myLogManager.AddLine2LogFile("Detector update - " + detectorVal, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 0, System.Threading.Thread.CurrentThread.Name);
                    // The history row is written only after the main statement succeeded, so a
                    // failed save leaves no history entry.
                    doAddAlertPolicyItemHistory();
                    this.Close();
                }

            }
            else
            {
                if (!doUpdateAlertPolicyItem())
                {
                    MessageBox.Show("Unable to add alert policy");
                }
                else
                {
                    UpdateDone = true;
                    myMDModelManager.myLogManager.AddLine2LogFile("Detector update - " + detectorVal, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 0, System.Threading.Thread.CurrentThread.Name);
                    doAddAlertPolicyItemHistory();
                    this.Close();
                }
            }
            
        }

        /// <summary>
        /// Check the validity of adding, updating detector parameters.
        /// </summary>
        /// <returns>true if the current changes are valid</returns>
        private bool ValidityCheck()
        {
            try
            {
                // For VAR_ROC (index 5), a delay above 5 minutes is rejected before anything else
                // is checked.
                if (cmbAlertType.SelectedIndex == 5)
                {
                    if (nudDelayBeforeTrigger.Value > 5)
                    {
                        MessageBox.Show("ROC delay time must be 1-5 minutes");
                        return false;
                    }
                }
                // SelectedIndex -1 means nothing is chosen. The designer's lists have no default
                // selection, so a new policy must pick a notification policy and a base severity.
                if (cmbNotificationPolicy.SelectedIndex == -1)
                {
                    MessageBox.Show("Notification policy must be selected");
                    return false;
                }
                if (nudBaseSeverity.SelectedIndex == -1)
                {
                    MessageBox.Show("Base severity must be selected");
                    return false;
                }
                // Parameters are required only when their box is both enabled and visible.
                // displayParametersTitles decides visibility per type, so hidden boxes may stay
                // empty; they are later stored as 0 on insert or NULL on update. Parameters 4 to 6
                // are never checked.
                if ((this.txtParameter1.Enabled) && (this.txtParameter1.Visible))
                    if (this.txtParameter1.Text.Equals(""))
                    {
                        MessageBox.Show("Parameters 1 must be selected");
                        return false;
                    }

                if ((this.txtParameter2.Enabled) && (this.txtParameter2.Visible))
                    if (this.txtParameter2.Text.Equals(""))
                    {
                        MessageBox.Show("Parameters 2 must be selected");
                        return false;
                    }

                if ((this.txtParameter3.Enabled) && (this.txtParameter3.Visible))
                    if (this.txtParameter3.Text.Equals(""))
                    {
                        MessageBox.Show("Parameters 3 must be selected");
                        return false;
                    }
                // Passing here means only that the required boxes are non-empty. The numeric
                // format is checked later by sqlNumber while the SQL is built, and a failure there
                // is reported as "Unable to add alert policy".
                return true;
            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                // Any unexpected error during the checks counts as invalid, and the save is
                // abandoned.
                return false;
            }
        }

        /// <summary>
        /// Escape a text value for use inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">Text value</param>
        /// <returns>The escaped text</returns>
        private static string sqlText(string value)
        {
            // A null value is treated as empty text, so the literal becomes ''.
            if (value == null)
                return "";
            // Each single quote is doubled so the value stays inside its quoted SQL literal. For
            // example, a'b becomes a''b.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Verify that a parameter text is a plain number before it is written to SQL.
        /// </summary>
        /// <param name="value">Parameter text</param>
        /// <returns>The trimmed numeric text</returns>
        private static string sqlNumber(string value)
        {
            double number;
            // Leading and trailing spaces are removed before both the check and the output.
            string trimmed = value.Trim();
            // The check uses invariant-culture float parsing, so "1.5", "-2" and "1e3" pass, while
            // "1,5" and "abc" throw FormatException. The calling method's catch turns that
            // exception into a false result.
            if (!double.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new FormatException("Invalid numeric parameter: " + trimmed);
            // The trimmed text is returned, not the parsed double reformatted, so " 0.50 " is
            // written as 0.50.
            return trimmed;
        }

        /// <summary>
        /// Database update - add detector parameters.
        /// </summary>
        /// <returns>true if the change has completed</returns>
        private bool doAddAlertPolicyItem()
        {
            string cmd;
            int res = 0;
            int dbindex = -1;

            try
            {
                // The column list has 13 entries, and the values appended below must follow the
                // same order.
                cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[P3],[BaseSeverity],BlockOnRule,BlockOffRule) values (";
                // AlarmTypeKey is 2 raised to (combo index − 1). For example, index 5 (VAR_ROC)
                // gives 16 and index 9 gives 256. The double result from Math.Pow is concatenated
                // as text.
                cmd = cmd + Math.Pow(2, (this.cmbAlertType.SelectedIndex - 1)) + ",";
                // The key is placed inside quotes after its quotes are doubled by sqlText.
                cmd = cmd + "'" + sqlText(this.cmbAlertKey.Text) + "',";
                if (this.cbActive.Checked)
                    cmd += "1,";
                else
                    cmd += "0,";
                // The three delays come straight from the NumericUpDown controls, whose Maximum is
                // set to 32767 in the designer.
                cmd = cmd + this.nudDelayBeforeTrigger.Value + ",";
                cmd = cmd + this.nudDelayAfterOperationalChange.Value + ",";
                cmd = cmd + this.nudDelayAfterLastEvent.Value + ",";
                // The combo index itself is stored, matching the leading digit of each item: 0
                // every trigger, 1 every hour, 2 once per day, 3 never.
                cmd = cmd + this.cmbNotificationPolicy.SelectedIndex + ",";
                // An empty P1 is stored as 0. Non-numeric text makes sqlNumber throw, so the
                // insert is never sent. P2 and P3 follow the same rule.
                if (!this.txtParameter1.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter1.Text) + ",";
                else
                    cmd += "0,";
                if (!this.txtParameter2.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter2.Text) + ",";
                else
                    cmd += "0,";
                if (!this.txtParameter3.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter3.Text) + ",";
                else
                    cmd += "0,";
                // The stored base severity is the combo index 0..4, matching the prefixes of the
                // designer items.
                cmd = cmd + this.nudBaseSeverity.SelectedIndex + ",";
                // With no selection, an empty string is stored. Picking the blank first entry
                // instead stores a single space.
                if (this.cmbBlockOnRule.SelectedIndex >= 0)
                    cmd = cmd + "'" + sqlText(this.cmbBlockOnRule.SelectedItem.ToString()) + "',";
                else
                    cmd += "'',";

                if (this.cmbBlockOffRule.SelectedIndex >= 0)
                    cmd = cmd + "'" + sqlText(this.cmbBlockOffRule.SelectedItem.ToString()) + "')";
                else
                    cmd += "'')";
               
                // A pooled connection is taken under a tag that includes the model index.
                dbindex = myMDModelManager.myDBManager.GetFreeDBConn("addalertpolicy" + modelindex.ToString(), modelname); 
                myMDModelManager.myDBManager.ExeCmd(cmd, dbindex, ref res);
                // A res value above zero is treated as success. The connection is released on both
                // the success and the failure path.
                if (res > 0)
                {
                    myMDModelManager.myDBManager.FreeDBConn(dbindex);
                    return true;
                }
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
                return false;
            }
            catch (Exception ex)
            {
                // On an exception, the connection is released and the error is logged, and
                // btnOk_Click then shows its failure message.
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// data base update - update detector parameters.
        /// </summary>
        /// <returns>true if the change has completed</returns>
        private bool doUpdateAlertPolicyItem()
        {
            string cmd;
            int res = 0;
            try
            {

                // Every SET clause appended below ends with a comma, and NotificationPolicy is
                // appended last without one, so the list is valid before WHERE.
                cmd = "Update ModelAlertPolicy  ";
                if (this.cbActive.Checked == true)
                {
                    cmd += " Set [Active] = 1,";
                }
                else
                {
                    cmd += " Set [Active] = 0,";
                }

                // The delays are written even for SPATIAL_LINK_DIF, where the type handler has
                // fixed them at 1, 0 and 0.
                cmd = cmd + " [Delay] = " + this.nudDelayBeforeTrigger.Value + ",";
                cmd = cmd + " [OperationWait] = " + this.nudDelayAfterOperationalChange.Value + ",";
                cmd = cmd + " [DelayAfterClose] = " + this.nudDelayAfterLastEvent.Value + ",";
                // Unlike the insert, which writes 0 for an empty parameter, the update stores
                // NULL. P2 and P3 behave the same way.
                if (!this.txtParameter1.Text.Equals(""))
                    cmd = cmd + " [P1] = " + sqlNumber(txtParameter1.Text) + ",";
                else
                    cmd += " [P1] = NULL,";
                if (!this.txtParameter2.Text.Equals(""))
                    cmd = cmd + " [P2] = " + sqlNumber(txtParameter2.Text) + ",";
                else
                    cmd += " [P2] = NULL,";
                if (!this.txtParameter3.Text.Equals(""))
                    cmd = cmd + " [P3] = " + sqlNumber(txtParameter3.Text) + ",";
                else
                    cmd += " [P3] = NULL,";
                
                // The base severity is again stored as the combo index.
                cmd = cmd + " [BaseSeverity] = " + this.nudBaseSeverity.SelectedIndex + ",";
                // When nothing is selected, the BlockOnRule clause is left out entirely, so the
                // column keeps its stored value. The same holds for BlockOffRule below.
                if (this.cmbBlockOnRule.SelectedItem != null)
                {
                    if (this.cmbBlockOnRule.SelectedIndex >= 0)
                        cmd = cmd + "BlockOnRule = '" + sqlText(this.cmbBlockOnRule.SelectedItem.ToString()) + "',";
                    else
                        cmd += "BlockOnRule = '',";
                }

                if (this.cmbBlockOffRule.SelectedItem != null)
                {
                    if (this.cmbBlockOffRule.SelectedIndex >= 0)
                        cmd = cmd + "BlockOffRule = '" + sqlText(this.cmbBlockOffRule.SelectedItem.ToString()) + "', ";
                    else
                        cmd += "BlockOffRule ='', ";
                }


                // The notification policy is always written as the last SET item.
                cmd = cmd + " [NotificationPolicy] = " + this.cmbNotificationPolicy.SelectedIndex;
                // The row is located by the same 2^(index−1) type value and the key text that were
                // used when it was inserted. Both combos are locked in update mode.
                cmd = cmd + " Where [AlarmTypeKey] = " + Math.Pow(2, (this.cmbAlertType.SelectedIndex - 1));
                cmd = cmd + " and [AlertKey] = '" + sqlText(this.cmbAlertKey.Text) + "'";
                // This ExeCmd overload receives the model name instead of a pooled connection
                // index, so this method takes and releases no connection itself.
                myMDModelManager.myDBManager.ExeCmd(cmd, ref res, modelname);
                // Success means res is above zero. If no row matched the type and key, the result
                // is false, and the user sees the failure message.
                if (res > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }

        /// <summary>
        /// Database update - add detector parameters history record.
        /// </summary>
        /// <returns>true if the change has completed</returns>
        private bool doAddAlertPolicyItemHistory()
        {
            string cmd;
            int res = 0;
            int dbindex = -1;

            try
            {
                // The columns match the policy insert, with TimeStamp added first, so one history
                // row mirrors the policy values just saved.
                cmd = "insert into ModelAlertPolicyHistory([TimeStamp],[AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[P3],[BaseSeverity],BlockOnRule,BlockOffRule) values (";
                // The local time is written to whole seconds. getDetectorHistory shows entries in
                // this same form, and getDetectorHistoryItem parses and re-formats it to find the
                // row again by an exact match.
                cmd = cmd + "'" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")+ "',";
                // The values are read from the controls again, and they still hold what was just
                // saved because btnOk_Click calls this method right after the add or update.
                cmd = cmd + Math.Pow(2, (this.cmbAlertType.SelectedIndex - 1)) + ",";
                cmd = cmd + "'" + sqlText(this.cmbAlertKey.Text) + "',";
                if (this.cbActive.Checked)
                    cmd += "1,";
                else
                    cmd += "0,";
                cmd = cmd + this.nudDelayBeforeTrigger.Value + ",";
                cmd = cmd + this.nudDelayAfterOperationalChange.Value + ",";
                cmd = cmd + this.nudDelayAfterLastEvent.Value + ",";
                cmd = cmd + this.cmbNotificationPolicy.SelectedIndex + ",";
                // Empty parameters are written as 0 here even after an update that stored NULL.
                if (!this.txtParameter1.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter1.Text) + ",";
                else
                    cmd += "0,";
                if (!this.txtParameter2.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter2.Text) + ",";
                else
                    cmd += "0,";
                if (!this.txtParameter3.Text.Equals(""))
                    cmd = cmd + sqlNumber(txtParameter3.Text) + ",";
                else
                    cmd += "0,";
                cmd = cmd + this.nudBaseSeverity.SelectedIndex + ",";
                if (this.cmbBlockOnRule.SelectedIndex >= 0)
                    cmd = cmd + "'" + sqlText(this.cmbBlockOnRule.SelectedItem.ToString()) + "',";
                else
                    cmd += "'',";

                if (this.cmbBlockOffRule.SelectedIndex >= 0)
                    cmd = cmd + "'" + sqlText(this.cmbBlockOffRule.SelectedItem.ToString()) + "')";
                else
                    cmd += "'')";
                
                // The history insert takes its own pooled connection under a separate tag.
                dbindex = myMDModelManager.myDBManager.GetFreeDBConn("addalertpolicyhistory" + modelindex.ToString(), modelname); 
                myMDModelManager.myDBManager.ExeCmd(cmd, dbindex, ref res);
                // The result is returned, and the connection is released on both paths.
                if (res > 0)
                {
                    myMDModelManager.myDBManager.FreeDBConn(dbindex);
                    return true;
                }
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
                return false;
            }
            catch (Exception ex)
            {
                // On an exception, the error is logged and the connection index is released.
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
                return false;

            }

        }

        /// <summary>
        /// Verify which parameters are relavant for the selected detector type. Change the forms labels | parameters visibilty as relevant.
        /// </summary>
        private void displayParametersTitles()
        {
            try
            {
                // All six label and box pairs are hidden first, so switching type never leaves
                // another type's parameters on screen. Types 0, 1, 3, 6, 12 and 13 end with none
                // shown, so ValidityCheck demands no parameters for them.
                lblParameter1.Visible = false;
                txtParameter1.Visible = false;
                lblParameter2.Visible = false;
                txtParameter2.Visible = false;
                lblParameter3.Visible = false;
                txtParameter3.Visible = false;
                lblParameter4.Visible = false;
                txtParameter4.Visible = false;
                lblParameter5.Visible = false;
                txtParameter5.Visible = false;
                lblParameter6.Visible = false;
                txtParameter6.Visible = false;
                // Index 2, statistical limits, shows P1 and P2 as changes to the minimum and
                // maximum limits, which addInfo appends to the displayed limits.
                if (cmbAlertType.SelectedIndex == 2)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Change Minimum Limit";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - Change Maximum Limit";
                }
                // Index 4, long trend, takes three parameters. P3 selects the time unit: 0 for
                // hours, 1 for days.
                if (cmbAlertType.SelectedIndex == 4)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Checked interval (minutes)";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - History length";
                    lblParameter3.Visible = true;
                    txtParameter3.Visible = true;
                    lblParameter3.Text = "P3 - Time Unit (0-hours,1-days)";
                }
                // Index 5, ROC, takes a change value, a change period and a history window.
                // ValidityCheck also limits its delay.
                if (cmbAlertType.SelectedIndex == 5)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Change (Value)";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - Change period (minutes)";
                    lblParameter3.Visible = true;
                    txtParameter3.Visible = true;
                    lblParameter3.Text = "P3 - History window (minutes)";
                }
                // Index 7, no similarity, takes a density threshold and a topology threshold, each
                // between 0 and 1, plus a maximum distance.
                if (cmbAlertType.SelectedIndex == 7)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Minimal Density for alert (0 - 1)";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - Minimal Topology for alert (0 - 1)";
                    lblParameter3.Visible = true;
                    txtParameter3.Visible = true;
                    lblParameter3.Text = "P3 - Maximum Distance (Norm)";
                }
                // Index 8, bad similarity, needs only P1.
                if (cmbAlertType.SelectedIndex == 8)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Time to BAD (Min)";
                }
                // Index 9, dynamic rare, shows three parameters. The type handler fills defaults
                // for P1 and P2 when they are empty.
                if (cmbAlertType.SelectedIndex == 9)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Alert level";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - Memory size (records)";
                    lblParameter3.Visible = true;
                    txtParameter3.Visible = true;
                    lblParameter3.Text = "P3 - Check significant (0 -1)";
                }
                // Index 10, dynamic bad, needs only P1, which defaults to 15 when empty.
                if (cmbAlertType.SelectedIndex == 10)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Time to BAD (Min)";
                }
                // Index 11, no data, takes minimum and maximum times in minutes.
                if (cmbAlertType.SelectedIndex == 11)
                {
                    lblParameter1.Visible = true;
                    txtParameter1.Visible = true;
                    lblParameter1.Text = "P1 - Minimum time for alert (Min)";
                    lblParameter2.Visible = true;
                    txtParameter2.Visible = true;
                    lblParameter2.Text = "P2 - Maximum time for alert (Min)";
                }

                // The auto-tune checkbox is enabled only for index 9.
                if (cmbAlertType.SelectedIndex == 9)
                    this.cbAutoTune.Enabled = true;
                else
                    this.cbAutoTune.Enabled = false;
            }
            catch(Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Update calculations time range, last time the calculation has done.
        /// </summary>
        private void getCalculationDates()
        {
            string s = "";
            try
            {

                // s is reused for both parameters, and the label is built as "From:<start>
                // to:<end>".
                this.myMDModelManager.myDataRepository.Models[modelindex].myParametersManager.GetParameterValue("START_DETECTORS_SCORING_DATE", ref s);
                this.lblEventsDateRange.Text = "From:" + s;
                this.myMDModelManager.myDataRepository.Models[modelindex].myParametersManager.GetParameterValue("END_DETECTORS_SCORING_DATE", ref s);
                this.lblEventsDateRange.Text = this.lblEventsDateRange.Text + "    to:" + s;

                // The last calculation time comes from the model object, which
                // btnLearnDetectorsPerformence_Click updates.
                this.lblLastCalculation.Text = myMDModelManager.myDataRepository.Models[modelindex].ValidateDate_DetectorPerformence.ToString("yyyy/MM/dd HH:mm:ss");
            }
            catch (Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }

        }

        /// <summary>
        /// Auto tune button click- open the auto tune form and update the auto tune panel with relevant information about the current detector type and key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoTune_Click(object sender, EventArgs e)
        {
            // Each click creates three new helper forms, replacing the previous references. The
            // shared fEventCalibration from the constructor is reused instead.
            drate = new frmEventCalibrationDynamicRate(myMDModelManager, modelname, modelindex, this);
            _Fixed = new frmEventCalibrationFixedValue(myMDModelManager, modelname, modelindex, this);
            _roc = new frmEventCalibrationROC(myMDModelManager, modelname, modelindex, this);
            // This 1×1 table is only a placeholder. getParameters4Calibration replaces it for some
            // types, and VAR_OUT_OF_USER_LIMITS is passed the placeholder as it is.
            string[,] _parameters = new string[1, 1];

            try
            {
                // Each alarm type name contains at most one of the words LIMITS, DYNAMIC, FIXED or
                // ROC, so at most one panel opens. Other types open nothing.
                if (cmbAlertType.Text.Contains("LIMITS"))
                {

                    fEventCalibration.Show();
                    // The panel is shown first and then loaded with the current delay, the
                    // parameters table, and the type and key names.
                    fEventCalibration.DelayTime.Value = nudDelayBeforeTrigger.Value;
                    getParameters4Calibration(ref _parameters);
                    fEventCalibration.setParameters(_parameters);
                    fEventCalibration.lblDetector.Text = this.cmbAlertType.Text;
                    fEventCalibration.lblKey.Text = this.cmbAlertKey.Text;
                    fEventCalibration.AlertTYpe = (Definitions.AlarmType)this.cmbAlertType.SelectedItem;
                    fEventCalibration.Top = this.Top;
                    // Each panel is docked against the right edge of this form. For example, with
                    // Left 100 and Width 750 it opens at Left 850, with the tops aligned.
                    fEventCalibration.Left = this.Left + this.Width;
                    fEventCalibration.BringToFront();
                }
                if (cmbAlertType.Text.Contains("DYNAMIC"))
                {

                    // Both dynamic types open the dynamic-rate panel, which
                    // UpdateCaliberationFileds later reads through drate.
                    drate.Show();
                    drate.DelayTime.Value = nudDelayBeforeTrigger.Value;
                    getParameters4Calibration(ref _parameters);
                    drate.setParameters(_parameters);
                    drate.lblDetector.Text = this.cmbAlertType.Text;
                    drate.lblKey.Text = this.cmbAlertKey.Text;
                    drate.AlertTYpe = (Definitions.AlarmType)this.cmbAlertType.SelectedItem;
                    drate.Top = this.Top;
                    drate.Left = this.Left + this.Width;
                    drate.BringToFront();
                }
                if (cmbAlertType.Text.Contains("FIXED"))
                {

                    // VAR_FIXED opens the fixed-value panel, which passes back only a delay.
                    _Fixed.Show();
                    _Fixed.DelayTime.Value = nudDelayBeforeTrigger.Value;
                    getParameters4Calibration(ref _parameters);
                    _Fixed.setParameters(_parameters);
                    _Fixed.lblDetector.Text = this.cmbAlertType.Text;
                    _Fixed.lblKey.Text = this.cmbAlertKey.Text;
                    _Fixed.AlertTYpe = (Definitions.AlarmType)this.cmbAlertType.SelectedItem;
                    _Fixed.Top = this.Top;
                    _Fixed.Left = this.Left + this.Width;
                    _Fixed.BringToFront();
                }
                if (cmbAlertType.Text.Contains("ROC"))
                {

                    _roc.Show();
                    // The ROC panel receives the trigger delay in its min_window control rather
                    // than in a DelayTime control.
                    _roc.min_window.Value = nudDelayBeforeTrigger.Value;
                    getParameters4Calibration(ref _parameters);
                    _roc.setParameters(_parameters);
                    _roc.lblDetector.Text = this.cmbAlertType.Text;
                    _roc.lblKey.Text = this.cmbAlertKey.Text;
                    _roc.AlertTYpe = (Definitions.AlarmType)this.cmbAlertType.SelectedItem;
                    _roc.Top = this.Top;
                    _roc.Left = this.Left + this.Width;
                    _roc.BringToFront();
                }

            }
            catch(Exception ex )
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Build the parameters table passed to the calibration panel of the selected detector type.
        /// </summary>
        /// <param name="_parameters"></param>
        private void getParameters4Calibration(ref string[,] _parameters)
        {
            try
            {
                // VAR_OUT_OF_STATSTICAL_LIMITS gets a 2×2 table of names and values. The values
                // are static_Low and static_High from the last addInfo run, formatted "0.0##", so
                // 3 becomes "3.0" and 2.12345 becomes "2.123".
                if ((Definitions.AlarmType)this.cmbAlertType.SelectedItem == Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS)
                {
                    _parameters = new string[2, 2];
                    _parameters[0, 0] = "Stat Min";
                    _parameters[1, 0] = "Stat Max";
                    _parameters[0, 1] = static_Low.ToString("0.0##");
                    _parameters[1, 1] = static_High.ToString("0.0##");
                }
                // DYNAMIC_CHANGE_RARE gets a single row holding the current P1 text as its trigger
                // value. DYNAMIC_CHANGE_BAD matches no branch and keeps the 1×1 placeholder.
                if ((Definitions.AlarmType)this.cmbAlertType.SelectedItem == Definitions.AlarmType.DYNAMIC_CHANGE_RARE)
                {
                    _parameters = new string[1,2];
                    _parameters[0,0] = "Trigger Value";
                    _parameters[0,1] = this.txtParameter1.Text;
                }
                if ((Definitions.AlarmType)this.cmbAlertType.SelectedItem == Definitions.AlarmType.VAR_FIXED)
                {
                    // For VAR_FIXED the table has one row whose two cells stay null.
                    _parameters = new string[1, 2];
                }
                if ((Definitions.AlarmType)this.cmbAlertType.SelectedItem == Definitions.AlarmType.VAR_ROC)
                {
                    // VAR_ROC likewise receives a 1×2 table with empty cells.
                    _parameters = new string[1, 2];
                }
            }
            catch(Exception e)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(e.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
        }

        /// <summary>
        /// Update auto tune form location.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlertPolicy_LocationChanged(object sender, EventArgs e)
        {
            // Only the shared calibration form follows this form when it moves. The helper forms
            // created in btnAutoTune_Click stay where they opened.
            fEventCalibration.Top = this.Top;
            fEventCalibration.Left = this.Left + this.Width;
        }
        /// <summary>
        /// Auto calibration form closed event- close the auto tune form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlertPolicy_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this form closes the shared calibration form as well.
            fEventCalibration.Close();
        }

        /// <summary>
        /// Rule or Threshold detector key has changed- new policy history data is includes the new key values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAlertKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // getDetectorHistory queries using the detectorkey field from the constructor
                // together with the currently selected type.
                this.getDetectorHistory();
            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }
       
        /// <summary>
        /// Update the Detector history with history values from the database.
        /// </summary>
        private void getDetectorHistory()
        {
            string cmd;
            int dbindex = -1;
            System.Data.SqlClient.SqlDataReader dr = null;
            
            
            try
            {
                // An empty key returns before the list is cleared, so earlier entries stay on
                // screen.
                if (this.detectorkey.Equals(""))
                    return;
                this.lstHistory.Items.Clear();
                // Entries are listed newest first. For example, type index 2 with key "*" queries
                // AlarmTypeKey = 2 and AlertKey = '*'.
                cmd = "select * from ModelAlertPolicyHistory WITH(NOLOCK) where  AlarmTypeKey = " + Math.Pow(2, (this.cmbAlertType.SelectedIndex - 1)) + " and AlertKey = '"+ sqlText(this.detectorkey) + "' order by TimeStamp desc ";
                
                dbindex = myMDModelManager.myDBManager.GetFreeDBConn("getDetectorHistory", modelname);
                myMDModelManager.myDBManager.GetDataReader(cmd, dbindex, ref dr);
                // A null reader skips filling, and the list stays cleared.
                if (dr != null)
                {
                    DateTime dt;
                    while (dr.Read())
                    {
                        dt = (DateTime)dr["TimeStamp"];
                        // The text shown is the same form that getDetectorHistoryItem parses back
                        // to query one row.
                        this.lstHistory.Items.Add(dt.ToString("yyyy/MM/dd HH:mm:ss"));
                    }
                    dr.Close();
                }
                myMDModelManager.myDBManager.FreeDBConn(dbindex);

            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
            finally
            {
                // The finally block releases the connection index again whether or not the try
                // block succeeded.
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
            }

        }

        /// <summary>
        /// Update the detector parameters history rows.
        /// </summary>
        /// <param name="stimestamp">Timestamp of the update</param>
        private void getDetectorHistoryItem(string stimestamp)
        {
            string cmd;
            int dbindex = -1;
            System.Data.SqlClient.SqlDataReader dr = null;
            string[] row = new string[2];
            
            try
            {
                // Nothing is read when no key is selected.
                if (this.cmbAlertKey.SelectedIndex == -1)
                    return;

             
                // DateTime.Parse uses the current culture to read back the text produced by the
                // list's format string.
                DateTime dt = DateTime.Parse(stimestamp);
                // The query matches the exact second written by doAddAlertPolicyItemHistory,
                // together with the current type value and key text.
                cmd = "select * from ModelAlertPolicyHistory WITH(NOLOCK) where TimeStamp = '" + dt.ToString("yyyy/MM/dd HH:mm:ss") + "' and  AlarmTypeKey = " + Math.Pow(2, (this.cmbAlertType.SelectedIndex - 1)) + " and AlertKey = '" + sqlText(this.cmbAlertKey.Text) + "' order by TimeStamp desc ";

                dbindex = myMDModelManager.myDBManager.GetFreeDBConn("getDetectorHistory", modelname);
                myMDModelManager.myDBManager.GetDataReader(cmd, dbindex, ref dr);
                if (dr != null)
                {
                    // Only the first returned row is used. If several share that second, the ORDER
                    // BY has no effect on which one comes first.
                    dr.Read();
                    // The grid is cleared before it is refilled, so only the clicked entry's
                    // values are shown.
                    this.dgHistory.Rows.Clear();
                    row[0] = "Delay";
                    // When a column is NULL, row[1] stays null and the Value cell shows empty.
                    if (dr["Delay"] != DBNull.Value)
                        row[1] = ((int)dr["Delay"]).ToString();
                    dgHistory.Rows.Add(row);

                    // A new array is created for each row so that a NULL column shows as empty
                    // instead of carrying over the previous row's value.
                    row = new string[2];
                    row[0] = "OperationWait";
                    if (dr["OperationWait"] != DBNull.Value)
                        row[1] = ((int)dr["OperationWait"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "DelayAfterClose";
                    if (dr["DelayAfterClose"] != DBNull.Value)
                        row[1] = ((int)dr["DelayAfterClose"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "NotificationPolicy";
                    if (dr["NotificationPolicy"] != DBNull.Value)
                        row[1] = ((int)dr["NotificationPolicy"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "BaseSeverity";
                    if (dr["BaseSeverity"] != DBNull.Value)
                        row[1] = ((int)dr["BaseSeverity"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "P1";
                    // The direct cast requires the P columns to arrive as double. Any other type
                    // throws InvalidCastException, which the catch below logs.
                    if (dr["P1"] != DBNull.Value)
                        row[1] = ((double)dr["P1"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "P2";
                    if (dr["P2"] != DBNull.Value)
                        row[1] = ((double)dr["P2"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "P3";
                    if (dr["P3"] != DBNull.Value)
                        row[1] = ((double)dr["P3"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "BaseSeverity";
                    if (dr["BaseSeverity"] != DBNull.Value)
                        row[1] = ((int)dr["BaseSeverity"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "BlockOnRule";
                    // The blocking rule columns are read as strings, and they may hold a single
                    // space when the blank entry was saved.
                    if (dr["BlockOnRule"] != DBNull.Value)
                        row[1] = ((string)dr["BlockOnRule"]).ToString();
                    dgHistory.Rows.Add(row);

                    row = new string[2];
                    row[0] = "BlockOffRule";
                    if (dr["BlockOffRule"] != DBNull.Value)
                        row[1] = ((string)dr["BlockOffRule"]).ToString();
                    dgHistory.Rows.Add(row);

                    dr.Close();
                }
                myMDModelManager.myDBManager.FreeDBConn(dbindex);

            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);

            }
            finally
            {
                // The connection index is released here as well, even after a logged failure.
                myMDModelManager.myDBManager.FreeDBConn(dbindex);
            }

        }
        /// <summary>
        /// Update the current detecgtor pharameters when the forms has been activated!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlertPolicy_Activated(object sender, EventArgs e)
        {
            try
            {
                
                // The history list is re-queried whenever the form gains focus, so rows written
                // while another window was active appear.
                getDetectorHistory();

            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Detector parameters history has been selected, update the grid control with details about the current changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstHistory_MouseClick(object sender, MouseEventArgs e)
        {
            string stimestamp ="";
            
            try
            {
                // A click that leaves no item selected makes SelectedItem null, and the resulting
                // exception is only logged.
                stimestamp = lstHistory.SelectedItem.ToString();
                getDetectorHistoryItem(stimestamp);

            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }

        }

        /// <summary>
        /// Learn the detector performence for the selected detector (take a while).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLearnDetectorsPerformence_Click(object sender, EventArgs e)
        {
            string sd = "";
            string ed = "";
            try
            {
                // The key text goes in sd and the type text in ed, and both are passed to RunMe in
                // that order.
                sd = cmbAlertKey.Text;
                ed = cmbAlertType.Text;

                // RunMe runs on the UI thread, so the wait cursor is the only feedback until it
                // returns.
                Cursor = Cursors.WaitCursor;

                DetectorsGoodBadLearning dbr = new DetectorsGoodBadLearning(myMDModelManager, modelname, modelindex);
                dbr.RunMe(sd, ed);
                // Both the label and the model's ValidateDate_DetectorPerformence are set to the
                // current time. getCalculationDates reads that model field on the next Load.
                lblLastCalculation.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                this.myMDModelManager.myDataRepository.Models[modelindex].ValidateDate_DetectorPerformence = DateTime.Now;
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                myMDModelManager.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                // The cursor is restored on failure as well, and the last calculation date is left
                // unchanged.
                Cursor = Cursors.Default;
            }
        }
        #endregion



    }
}
