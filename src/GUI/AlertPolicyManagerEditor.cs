/*
 * Shows and edits the detector (alert policy) rows that one model stores in the ModelAlertPolicy
 * table. The filter checkboxes and lists feed buildsqlgetdatacmd. showAlertPolicyData runs that
 * SELECT on a connection borrowed from owner.myDBManager, then binds and colors dgAlertPolicy.
 * Add, edit, delete, auto creation and bulk changes write SQL directly. They then reload the grid
 * and usually the model's myAlertPolicyManager, so the in-memory records follow the table. Many
 * handlers read grid cells by column position, so they depend on the SELECT's column order.
 * Failures are logged at level 4 through owner.myLogManager and otherwise swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Definitions;
namespace DetectorThinClient.GUI
{
    public partial class AlertPolicyManagerEditor : UserControl
    {
        /// <summary>
        /// Host object that supplies the database manager, the model repository, the log manager,
        /// the user level and fMap used throughout this control.
        /// </summary>
        Program owner;
        /// <summary>
        /// Model name handed to every two-argument GetFreeDBConn call and embedded in the
        /// ExternalCommands inserts in btnCopy_Click.
        /// </summary>
        string ModelName;
        /// <summary>
        /// Position of this model in owner.myDataRepository.Models; every repository and
        /// myAlertPolicyManager access in this control goes through it.
        /// </summary>
        int modelIndex;

        public AlertPolicyManagerEditor(Program obj,string name, int index)
        {
            // The model identity is stored before any loading because all three loaders read
            // modelIndex or ModelName. The grid query runs before the variable and detector lists
            // are filled, so at that moment the filter lists hold no items. The Load handler
            // queries again later.
            InitializeComponent();
            owner = obj;
            modelIndex = index;
            ModelName = name;           
            showAlertPolicyData();
            loadVarList();
            loadDetectorsList();
        }
        /// <summary>
        /// Public refresh entry for outside callers; it only re-runs the grid query and leaves the
        /// filter lists as they are.
        /// </summary>
        public void reloadData()
        {
            try
            {
                showAlertPolicyData();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Runs when the control is first shown. It sets the tooltips, disables buttons by user
        /// level, then runs a second grid query that now sees the filled filter lists.
        /// </summary>
        private void AlertPolicyManager_Load(object sender, EventArgs e)
        {
           
            setToolTips();
            setupAccess();
            showAlertPolicyData();
        }
        private void setToolTips()
        {
            // One balloon ToolTip instance carries the hint text for every button listed below.
            ToolTip tt = new ToolTip() { IsBalloon = true };
            tt.SetToolTip(this.btnAddPolicyItem, "Add detector");
            tt.SetToolTip(this.btnEditPolicyItem, "Edit detector");
            tt.SetToolTip(this.btnDeleteItem, "Delete detector");
            tt.SetToolTip(this.btnRunCreation, "Run auto creation of detectors");
            tt.SetToolTip(this.btnShowAlertPolicyTable, "Display detectors list");
            tt.SetToolTip(this.btnExport4Excel, "Export detectors list to file");
            tt.SetToolTip(this.btnSelectAll, "Activate all detectors");
            tt.SetToolTip(this.btnClearAll, "Deactivate all detectors");
            tt.SetToolTip(this.btnCopy, "Duplicate selected detector properties to ALL detectors from the same type at CURRENT MODEL");
            tt.SetToolTip(this.btnCopyToOtherModels, "Copy selected detector properties to detectors from the same type at OTHER MODELs");
            tt.SetToolTip(this.btnLearnDetectorsPerformence, "Perform detectors learn procedure");
            
        }
        private void setupAccess()
        {
            // User level 1 loses the add, edit, delete and auto creation buttons. Select all,
            // clear all, both copy buttons, export and learning stay enabled at every level.
            if (owner.UserLevel == 1)
            {
                btnAddPolicyItem.Enabled = false;
                btnEditPolicyItem.Enabled = false;
                btnDeleteItem.Enabled = false;
                btnRunCreation.Enabled = false;
            }

        }
        private void loadVarList()
        {
            try
            {
                // Cleared first so a repeated call does not list the names a second time.
                clbVariables.Items.Clear();

                // When the variable array is missing, or its first entry has no name, the
                // repository is asked to fill the names before they are listed. An empty array
                // makes Variables[0] throw; the exception is caught below and leaves the list
                // empty.
                if (owner.myDataRepository.Models[modelIndex].Variables == null || owner.myDataRepository.Models[modelIndex].Variables[0].Name == null)
                {
                   owner.myDataRepository.getVarScemanticName(modelIndex, "CL");
                }
                // These strings are what buildsqlgetdatacmd compares with AlertKey when the
                // variable filter is on. A null name makes Items.Add throw, which ends the listing
                // at that point and is logged.
                for (int vv = 0; vv < owner.myDataRepository.Models[modelIndex].Variables.Length; vv++)
                {
                    clbVariables.Items.Add(owner.myDataRepository.Models[modelIndex].Variables[vv].Name);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        private void loadDetectorsList()
        {
            try
            {
                clbDetectors.Items.Clear();
                // The list holds the enum member names exactly as declared, because
                // buildsqlgetdatacmd turns each checked item back into its number with Enum.Parse.
                var names = System.Enum.GetNames(typeof(Definitions.AlarmType));
                for (int vv = 0; vv < names.Length; vv++)
                {
                    clbDetectors.Items.Add(names[vv]);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Reloads the grid from the database under the current filters, restores the earlier
        /// selected row position and applies colors. The resulting column order is what
        /// editPolicyItem, doCopyDetectorProperties, setDetectorActiveFlag and
        /// cbShowLearningResults index into: 0 Id, 1 AlarmTypeKey, 2 AlertKey, 3 Active, 4 to 10
        /// delays, policy, severity and rules, 11 to 13 P1 to P3, 14 Autotune, 15
        /// AutoCalibrationStr, 16 to 20 history, 21 the added Alarm Type.
        /// </summary>
        private void showAlertPolicyData()
        {
            string cmd = "";
            DataTable resultDT = new DataTable();
            int dbRes;
            int selectedrow = -1;
            try
            {
                //save the selected row. if we dont have one , save -1
                if (dgAlertPolicy.CurrentRow != null) selectedrow = dgAlertPolicy.CurrentRow.Index;
                // The wait cursor is reset both at the end of the try and in the catch block, so
                // both exits restore it.
                this.Cursor = Cursors.WaitCursor;
                cmd = buildsqlgetdatacmd();
                // The connection handle is borrowed under a caller tag and the model name, and
                // handed back with FreeDBConn after the grid is filled.
                dbRes = owner.myDBManager.GetFreeDBConn("showAlertPolicyData", ModelName);
                owner.myDBManager.GetDataTable(cmd, dbRes,ref resultDT);

                // Adds a column typed as the AlarmType enum, so the grid shows the member name
                // instead of the raw number kept in column 1.
                resultDT.Columns.Add("Alarm Type", typeof(Definitions.AlarmType));
                foreach(DataRow dr in resultDT.Rows)
                {
                    // Column 1 is AlarmTypeKey from the SELECT. The unboxing cast needs it to
                    // arrive as a 32-bit integer. A NULL would throw and end the refresh in the
                    // catch block.
                    int val = (int)dr[1];                    
                    // The name is spelled "Alarm type" here but the column was added as "Alarm
                    // Type". DataTable column lookup falls back to a case-insensitive match, so
                    // the value still lands in the new column.
                    dr["Alarm type"] = (Definitions.AlarmType)val;
                }
                dgAlertPolicy.DataSource = resultDT;
                // Id and the raw numeric type stay bound for later lookups, delete by Id and edit
                // or copy by type, but are hidden from view.
                dgAlertPolicy.Columns[0].Visible = false;
                dgAlertPolicy.Columns[1].Visible = false;
                dgAlertPolicy.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgAlertPolicy.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgAlertPolicy.Columns[dgAlertPolicy.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                
                // The added enum column is last in Columns. Setting its DisplayIndex to 2 shows it
                // before the key, while its index stays last, so positional lookups elsewhere are
                // unchanged.
                dgAlertPolicy.Columns[dgAlertPolicy.Columns.Count - 1].DisplayIndex = 2;
                // Reselects by row position, not by Id. After a filter change the same position
                // may hold a different detector, and a position past the end selects nothing.
                if (selectedrow != -1) selectrows(selectedrow);

                // Header texts are set by position and assume the SELECT's column layout; column 1
                // gets a header even though it is hidden.
                dgAlertPolicy.Columns[1].HeaderText = "Detector Type";
                dgAlertPolicy.Columns[2].HeaderText = "Detector Key";
                dgAlertPolicy.Columns[3].HeaderText = "Active";
                dgAlertPolicy.Columns[4].HeaderText = "Delay before trigger";
                dgAlertPolicy.Columns[5].HeaderText = "Delay after oper change";
                dgAlertPolicy.Columns[6].HeaderText = "Delay after last event close";
                dgAlertPolicy.Columns[7].HeaderText = "Notification policy";
                dgAlertPolicy.Columns[8].HeaderText = "Base severity";
                dgAlertPolicy.Columns[9].HeaderText = "Block On Rule";
                dgAlertPolicy.Columns[10].HeaderText = "Block Off Rule";
                dgAlertPolicy.Columns[14].HeaderText = "Auto tune";
                dgAlertPolicy.Columns[16].HeaderText = "History TP";
                dgAlertPolicy.Columns[17].HeaderText = "History FP";
                dgAlertPolicy.Columns[18].HeaderText = "History FN";
                dgAlertPolicy.Columns[19].HeaderText = "History NC";
                dgAlertPolicy.Columns[20].HeaderText = "History OT";
                // This loop overrides the autosize modes set above and gives every column a 50
                // pixel minimum and starting width.
                for (int jj = 0; jj < dgAlertPolicy.ColumnCount; jj++)
                {
                    dgAlertPolicy.Columns[jj].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgAlertPolicy.Columns[jj].MinimumWidth = 50;
                    dgAlertPolicy.Columns[jj].Width = 50;
                }
                // Inactive detectors, with Active "0", get every cell painted gray.
                for (int ii = 0; ii < dgAlertPolicy.Rows.Count; ii++)
                {
                    if (dgAlertPolicy[3, ii].Value.ToString().Equals("0"))
                    {
                        for (int kk = 0; kk < dgAlertPolicy.ColumnCount; kk++)
                        {
                            dgAlertPolicy[kk, ii].Style.BackColor = Color.Gray;
                        }
                    }
                }
                // For active detectors the Alarm Type cell is tinted by base severity: 1 yellow, 2
                // orange, 3 red; other severities leave it uncolored. Regardless of activity, a
                // detector flagged by markDetectorsWithHighFreq gets its Active cell painted
                // yellow.
                for (int ii = 0; ii < dgAlertPolicy.Rows.Count; ii++)
                {
                    if (dgAlertPolicy[3, ii].Value.ToString().Equals("1"))
                    {
                        if (dgAlertPolicy[8, ii].Value.ToString().Equals("1"))
                        {
                            dgAlertPolicy["Alarm Type", ii].Style.BackColor = Color.Yellow;
                        }
                        if (dgAlertPolicy[8, ii].Value.ToString().Equals("2"))
                        {
                            dgAlertPolicy["Alarm Type", ii].Style.BackColor = Color.Orange;
                        }
                        if (dgAlertPolicy[8, ii].Value.ToString().Equals("3"))
                        {
                            dgAlertPolicy["Alarm Type", ii].Style.BackColor = Color.Red;
                        }
                    }
                    // Passes the numeric type from column 1 and the key from column 2 as strings;
                    // markDetectorsWithHighFreq parses the type back into an integer.
                    if (markDetectorsWithHighFreq(dgAlertPolicy[1, ii].Value.ToString(), dgAlertPolicy[2, ii].Value.ToString()))
                    {
                        dgAlertPolicy["Active", ii].Style.BackColor = Color.Yellow;
                    }
                }
                dgAlertPolicy.Refresh();
                owner.myDBManager.FreeDBConn(dbRes);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Marks exactly the row at index as selected and clears every other row. An index of -1 or
        /// past the last row leaves no row selected.
        /// </summary>
        private void selectrows(int index)
        {
            try
            {
                for (int ii = 0; ii < dgAlertPolicy.Rows.Count; ii++)
                {
                    if (ii != index) dgAlertPolicy.Rows[ii].Selected = false;
                    else dgAlertPolicy.Rows[ii].Selected = true;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Returns the first selected row in top-to-bottom order, or -1 when none is selected. When
        /// several rows are selected, editPolicyItem and btnCopyToOtherModels act only on this
        /// first one.
        /// </summary>
        private int getSelectedRows()
        {
            try
            {
                for (int ii = 0; ii < dgAlertPolicy.Rows.Count; ii++)
                {
                    if (dgAlertPolicy.Rows[ii].Selected) return ii;
                }
                return -1;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return -1;
            }
        }
        /// <summary>
        /// Builds the grid's SELECT from the filter controls. The column list fixes the positions
        /// every other method uses, so adding or reordering columns shifts all index-based grid
        /// access. Returns an empty string if building fails.
        /// </summary>
        private string buildsqlgetdatacmd()
        {
            string cmd = "";
            string selectedvarnames = "";
            string selectedDetectors = "";
            try
            {              
                cmd = "Select [Id], [AlarmTypeKey],\t[AlertKey],[Active],[Delay],[OperationWait],[DelayAfterClose],[NotificationPolicy],";
                cmd += "[BaseSeverity],[BlockOnRule],[BlockOffRule],[P1],[P2],[P3],[Autotune],[AutoCalibrationStr],[History_TP],[History_FP],[History_FN],[History_NC],[History_OT]";
                cmd += " from ModelAlertPolicy with(NoLock) ";
                // When the box is unchecked, "[active] > -1" keeps every row whose Active is 0 or
                // more. It also gives the optional filters below a where clause to extend with
                // "and".
                if (cbShowOnlyActiveAlarms.Checked) cmd += " where [active] = 1";
                else cmd += " where [active] > - 1";
                // Each checked variable name is quoted with its single quotes doubled, so T'1
                // becomes 'T''1'. Two checked names T1 and T2 yield " and [AlertKey] in
                // ('T1','T2')".
                if (cbActivateFilters.Checked)
                {
                    for (int jj = 0; jj < clbVariables.Items.Count; jj++)
                    {
                        if (clbVariables.GetItemCheckState(jj) == CheckState.Checked)
                        {
                            if (!selectedvarnames.Equals("")) selectedvarnames += ",";
                            selectedvarnames = selectedvarnames + "'" + clbVariables.Items[jj].ToString().Replace("'", "''") + "'";
                        }
                    }
                    cmd = cmd + " and [AlertKey] in (" + selectedvarnames + ")";
                }
                // Checked detector names are turned back into their enum numbers, padded with
                // spaces, joined with commas and compared against AlarmTypeKey. When both filters
                // are on they combine with "and".
                if (cbFilterByDetector.Checked)
                {
                    for (int jj = 0; jj < clbDetectors.Items.Count; jj++)
                    {
                        if (clbDetectors.GetItemCheckState(jj) == CheckState.Checked)
                        {
                            if (!selectedDetectors.Equals("")) selectedDetectors += ",";
                            selectedDetectors = selectedDetectors + " " + ((int)Enum.Parse(typeof(Definitions.AlarmType), clbDetectors.Items[jj].ToString())).ToString() + " ";
                        }
                    }
                    cmd = cmd + " and [AlarmTypeKey] in (" + selectedDetectors + ")";
                }
                // Sorts by numeric detector type descending, then by key. This fixes the row order
                // and so the position that selectrows later restores.
                cmd += " order by AlarmTypeKey desc,AlertKey";
                return cmd;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }
        private void addPolicyItem()
        {
            try
            {
                // An empty key opens the editor for a new entry. Only when the dialog reports
                // UpdateDone are the grid and the model's in-memory policy reloaded.
                frmAlertPolicy frm = new frmAlertPolicy(owner,ModelName, modelIndex, "");
                frm.ShowDialog();
                if (frm.UpdateDone)
                {
                    showAlertPolicyData();
                    owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Opens the editor preloaded from the selected row. The dialog is set up in this order:
        /// type, tuning availability, key and update mode. Then the field values are copied from
        /// grid columns 3 to 20 by position.
        /// </summary>
        private void editPolicyItem()
        {
            int SelectedRow;
            Definitions.AlarmType AlertType;
            string AlertKey;
            int val = 0;
            try
            {
                // need to checkif  row selected
                SelectedRow = getSelectedRows();
                if (SelectedRow == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a rows");
                    return;
                }
                // The value in hidden column 1 is cast straight to AlarmType. If it does not hold
                // a value of the enum's underlying type, the cast throws and the editor is not
                // opened.
                AlertType = (Definitions.AlarmType)dgAlertPolicy[1, SelectedRow].Value;
                AlertKey = dgAlertPolicy[2, SelectedRow].Value.ToString();
                DetectorThinClient.GUI.frmAlertPolicy frm = new frmAlertPolicy(owner,ModelName, modelIndex, AlertKey);
                frm.setAlertType(AlertType);
                frm.isTuneAvailable();

                frm.setAlertKey(AlertKey);
                frm.setUpdateMode(true);
             
                // Only "1" checks the Active box; any other value leaves the dialog's default.
                if (dgAlertPolicy[3, SelectedRow].Value.ToString() == "1") frm.cbActive.Checked = true;
                // The three delay columns are unboxed to int, so a NULL in any of them throws and
                // the editor never opens.
                frm.nudDelayBeforeTrigger.Value = (int)dgAlertPolicy[4, SelectedRow].Value;
                frm.nudDelayAfterOperationalChange.Value = (int)dgAlertPolicy[5, SelectedRow].Value;
                frm.nudDelayAfterLastEvent.Value = (int)dgAlertPolicy[6, SelectedRow].Value;
                // Notification policy values up to 3 select a combo entry by index; larger values
                // leave the dialog's default selection.
                if ((int)dgAlertPolicy[7, SelectedRow].Value <= 3)
                {
                    frm.cmbNotificationPolicy.SelectedIndex = (int)dgAlertPolicy[7, SelectedRow].Value;
                       
                }
                // A base severity that is not numeric or lies outside 0 to 3 is shown as index 0.
                // For example, "2" selects index 2 and "7" selects index 0.
                if (!int.TryParse(dgAlertPolicy[8, SelectedRow].Value.ToString(), out val ))
                    frm.nudBaseSeverity.SelectedIndex = 0;
                else
                {
                    if ((val >= 0) && (val <= 3))
                    {
                        frm.nudBaseSeverity.SelectedIndex = val;
                    }
                    else
                    {
                        frm.nudBaseSeverity.SelectedIndex = 0;
                    }
                }
                // A database NULL arrives as DBNull.Value, which passes the null test and prints
                // as an empty string, so these fields receive an empty string rather than being
                // skipped.
                if (dgAlertPolicy[9, SelectedRow].Value != null) frm.cmbBlockOnRule.SelectedItem = dgAlertPolicy[9, SelectedRow].Value.ToString();
                if (dgAlertPolicy[10, SelectedRow].Value != null) frm.cmbBlockOffRule.SelectedItem = dgAlertPolicy[10, SelectedRow].Value.ToString();
                if (dgAlertPolicy[11, SelectedRow].Value != null) frm.txtParameter1.Text = dgAlertPolicy[11, SelectedRow].Value.ToString();
                if (dgAlertPolicy[12, SelectedRow].Value != null) frm.txtParameter2.Text = dgAlertPolicy[12, SelectedRow].Value.ToString();
                if (dgAlertPolicy[13, SelectedRow].Value != null) frm.txtParameter3.Text = dgAlertPolicy[13, SelectedRow].Value.ToString();
                // Column 14 is Autotune; only "1" checks the box.
                if (dgAlertPolicy[14, SelectedRow].Value.ToString() == "1") frm.cbAutoTune.Checked = true;

                // The history grid is reset to one row holding the TP, FP, FN, NC and OT counters
                // from columns 16 to 20.
                frm.dgDetectorsHistory.Rows.Clear();
                frm.dgDetectorsHistory.Rows.Add();
                frm.dgDetectorsHistory[0, 0].Value = dgAlertPolicy[16, SelectedRow].Value.ToString();
                frm.dgDetectorsHistory[1, 0].Value = dgAlertPolicy[17, SelectedRow].Value.ToString();
                frm.dgDetectorsHistory[2, 0].Value = dgAlertPolicy[18, SelectedRow].Value.ToString();
                frm.dgDetectorsHistory[3, 0].Value = dgAlertPolicy[19, SelectedRow].Value.ToString();
                frm.dgDetectorsHistory[4, 0].Value = dgAlertPolicy[20, SelectedRow].Value.ToString();

                frm.ShowDialog();

                if (frm.UpdateDone)
                {
                    showAlertPolicyData();
                    owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }     
        /// <summary>
        /// Deletes the grid's current row from ModelAlertPolicy by its hidden Id. On a positive
        /// result it refreshes the grid and the in-memory policy; otherwise it tells the user. It
        /// uses CurrentRow rather than the selection, and a null CurrentRow throws and is logged.
        /// </summary>
        private void deletePolicyItem()
        {
            int SelectedRow,Id;
            string cmd = "";
            int DBresult=0;

            try
            {
                SelectedRow = dgAlertPolicy.CurrentRow.Index;
                Id = (int)dgAlertPolicy[0, SelectedRow].Value;
                cmd = "Delete from ModelAlertPolicy where [Id] = " + Id.ToString();
                // Id is reused: the command text has already captured the row Id, and from here on
                // the variable holds the connection handle that is freed below.
                Id = owner.myDBManager.GetFreeDBConn("DeleteIDModelAlertPolicy",ModelName);
                owner.myDBManager.ExeCmd(cmd, Id,ref DBresult);
                if (DBresult > 0)
                {
                    showAlertPolicyData();
                    owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Unable to delete selected policy item");
                }
                owner.myDBManager.FreeDBConn(Id);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Auto-creates default detectors. Each named variable gets user limits, statistical
        /// limits, long trend, fixed and rate-of-change detectors, the last with the variable's STD
        /// as P1. Each tagged rule gets a rule violation detector. Four model-wide detectors use
        /// the key "*". Every insert goes through doAddAlertPolicyItem, and only the grid is
        /// reloaded at the end.
        /// </summary>
        private void doRunCreation()
        {
            try
            {
                frmProgressIndicator frm = new frmProgressIndicator();
                // The bar runs from 0 to count plus one and is advanced with the loop index, so it
                // stops one short of a full count before the rules pass.
                frm.SetProgressBarLimits(0, owner.myDataRepository.Models[modelIndex].Variables.Length + 1);
                frm.Show();
                for (int jj = 0; jj < owner.myDataRepository.Models[modelIndex].Variables.Length; jj++)
                {
                    // Unnamed variable slots are skipped entirely, including their progress
                    // update.
                    if (owner.myDataRepository.Models[modelIndex].Variables[jj].Name != null)
                    {
                        frm.SetProgressBarValue(jj, owner.myDataRepository.Models[modelIndex].Variables[jj].Name);
                        doAddAlertPolicyItem(Definitions.AlarmType.VAR_OUT_OF_USER_LIMITS, owner.myDataRepository.Models[modelIndex].Variables[jj].Name, 0);
                        doAddAlertPolicyItem(Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS, owner.myDataRepository.Models[modelIndex].Variables[jj].Name, 0);
                        doAddAlertPolicyItem(Definitions.AlarmType.VAR_LONG_TREND, owner.myDataRepository.Models[modelIndex].Variables[jj].Name, 0);
                        doAddAlertPolicyItem(Definitions.AlarmType.VAR_FIXED, owner.myDataRepository.Models[modelIndex].Variables[jj].Name, 0);
                        doAddAlertPolicyItem(Definitions.AlarmType.VAR_ROC, owner.myDataRepository.Models[modelIndex].Variables[jj].Name, owner.myDataRepository.Models[modelIndex].Variables[jj].STD);
                    }
                }
                // The same progress form is reused for the rules pass with new limits, then
                // disposed before the four model-wide inserts.
                frm.SetProgressBarLimits(0, owner.myDataRepository.Models[modelIndex].Rules.Length + 1);
                frm.Show();
                for (int jj = 0; jj < owner.myDataRepository.Models[modelIndex].Rules.Length; jj++)
                {
                    if (owner.myDataRepository.Models[modelIndex].Rules[jj].Tag != null)
                    {
                        frm.SetProgressBarValue(jj, owner.myDataRepository.Models[modelIndex].Rules[jj].Tag);
                        doAddAlertPolicyItem(Definitions.AlarmType.RULE_VIOLATION, owner.myDataRepository.Models[modelIndex].Rules[jj].Tag, 0);
                    }
                }
                frm.Dispose();
                doAddAlertPolicyItem(Definitions.AlarmType.DYNAMIC_CHANGE_RARE, "*", 0);
                doAddAlertPolicyItem(Definitions.AlarmType.DYNAMIC_CHANGE_BAD, "*", 0);
                doAddAlertPolicyItem(Definitions.AlarmType.BAD_SIMILARITY, "*", 0);
                doAddAlertPolicyItem(Definitions.AlarmType.NO_SIMILARITY, "*", 0);
                showAlertPolicyData();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Inserts one ModelAlertPolicy row for a detector type and key with default settings, and
        /// reports whether the command affected rows. Every type handled here gets Active 0, Delay
        /// 30, OperationWait 15, DelayAfterClose 15 and NotificationPolicy 0; only P1, P2 and P3
        /// differ by type.
        /// </summary>
        private bool doAddAlertPolicyItem(Definitions.AlarmType alerttype, string name, double P1)
        {
            string cmd = "";
            int result = 0;
            int dbId = -1;
            try
            {
                // Single quotes in the key are doubled before it goes inside a quoted literal. A
                // null name stays null and concatenates as an empty key.
                string safeName = name?.Replace("'", "''");
                if (alerttype == Definitions.AlarmType.VAR_OUT_OF_USER_LIMITS)
                {
                    // User-limit detectors start with P1, P2 and P3 all at 0, as do
                    // statistical-limit detectors below.
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += "0,";
                    cmd += " 0,";
                    cmd += "0,";
                    cmd += "0)";
                }
                if (alerttype == Definitions.AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += "0,";
                    cmd += "0,";
                    cmd += "0,";
                    cmd += "0)";
                }
                // Similarity detectors start with P1 0.001, P2 0.5 and P3 5.
                if (alerttype == Definitions.AlarmType.NO_SIMILARITY || alerttype == Definitions.AlarmType.BAD_SIMILARITY)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd += " 0.001,";
                    cmd += " 0.5,";
                    cmd += " 5)";
                }
                if (alerttype == Definitions.AlarmType.RULE_VIOLATION)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd += "0,";
                    cmd += "0,";
                    cmd += "0)";
                }
                // Fixed-value detectors start with P1 1440, and P2 and P3 at 0.
                if (alerttype == Definitions.AlarmType.VAR_FIXED)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd += "1440,";
                    cmd += "0,";
                    cmd += "0)";
                }
                // Long-trend detectors start with P1 60, P2 30 and P3 0.
                if (alerttype == Definitions.AlarmType.VAR_LONG_TREND)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd += "60,";
                    cmd += "30,";
                    cmd += "0)";
                }
                // Dynamic-change detectors start with P1 0.5, P2 10 and P3 0.
                if (alerttype == Definitions.AlarmType.DYNAMIC_CHANGE_RARE || alerttype == Definitions.AlarmType.DYNAMIC_CHANGE_BAD)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd += "0.5,";
                    cmd += "10,";
                    cmd += "0)";
                }
                // Rate-of-change detectors take P1 from the caller, and doRunCreation passes the
                // variable's STD. P2 is 20 and P3 is 60, so P1 0.25 ends the statement with
                // "0.25,20,60)".
                if (alerttype == Definitions.AlarmType.VAR_ROC)
                {
                    cmd = "insert into ModelAlertPolicy([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait] ,[DelayAfterClose] ,[NotificationPolicy],[P1],[P2],[p3]) values (";
                    cmd = cmd + ((int)alerttype).ToString() + ",";
                    cmd = cmd + "'" + safeName + "',";
                    cmd += "0,";
                    cmd += " 30 ,";
                    cmd += " 15 ,";
                    cmd += " 15 ,";
                    cmd += " 0,";
                    cmd = cmd + P1.ToString() + ",";
                    cmd += "20,";
                    cmd += "60)";
                }
                // Each insert borrows and returns its own connection, tagged with the model index.
                dbId = owner.myDBManager.GetFreeDBConn("doAddAlertPolicyItem"+ modelIndex.ToString(), ModelName);
                owner.myDBManager.ExeCmd(cmd, dbId,ref result);
                owner.myDBManager.FreeDBConn(dbId);
                // A positive result counts as success; zero or less returns false.
                if (result > 0)
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
        private void cbActivateFilters_CheckedChanged(object sender, EventArgs e)
        {
            showAlertPolicyData();
        }
        private void btnRunCreation_Click(object sender, EventArgs e)
        {
            // The wait cursor is set through Cursor.Current around the synchronous creation run.
            Cursor.Current = Cursors.WaitCursor;
            doRunCreation();
            Cursor.Current = Cursors.Default;
        }
        private void btnShowAlertPolicyTable_Click(object sender, EventArgs e)
        {
            showAlertPolicyData();
        }        
        private void btnEditPolicyItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            editPolicyItem();
            Cursor.Current = Cursors.Default;
        }
        private void btnAddPolicyItem_Click(object sender, EventArgs e)
        {
            addPolicyItem();
        }
        private void  btnDeleteItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult res;
            // Asks Yes/No before deleting; any answer but Yes cancels.
            res = System.Windows.Forms.MessageBox.Show("Delete selected alert", "", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                deletePolicyItem();
            }
        }
        private void cbShowOnlyActiveAlarms_CheckedChanged(object sender, EventArgs e)
        {
            showAlertPolicyData();
        }
        /// <summary>
        /// Exports the grid to CSV through the clipboard. It selects every cell, copies them with
        /// header text and writes the clipboard's comma-separated text to the chosen file. This
        /// replaces whatever the user had on the clipboard and leaves all cells selected.
        /// </summary>
        private void btnExport4Excel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
                saveFileDialog1.RestoreDirectory = true;

                if (saveFileDialog1.ShowDialog() !=  DialogResult.OK) return;
                // EnableWithAutoHeaderText makes the first copied line hold the column headers.
                dgAlertPolicy.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                dgAlertPolicy.SelectAll();
                Clipboard.SetDataObject(dgAlertPolicy.GetClipboardContent());
                File.WriteAllText(saveFileDialog1.FileName, Clipboard.GetText(TextDataFormat.CommaSeparatedValue));

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Reloads the in-memory policy before the grid, so both reflect the new Active flags.
            setDetectorActiveFlag(true);
            owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();
            showAlertPolicyData();
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            setDetectorActiveFlag(false);
            owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();
            showAlertPolicyData();
        }
        /// <summary>
        /// Issues one UPDATE per grid row, so only rows listed under the current filters change.
        /// Rows are matched by numeric type and key, not by Id, so every table row sharing that
        /// pair is updated. Each statement borrows and returns its own connection.
        /// </summary>
        private void setDetectorActiveFlag(bool active)
        {
            string cmd;
            int dbid = -1;
            int retVal = 0;
            try
            {
                for (int ii = 0; ii < dgAlertPolicy.RowCount; ii++)
                {
                    if (active)
                    {
                        cmd = "Update ModelAlertPolicy set Active = 1 ";
                    }
                    else
                    {
                        cmd = "Update ModelAlertPolicy set Active = 0 ";
                    }
                    // Column 1 gives the numeric type and column 2 the key, with single quotes
                    // doubled. For example, type 5 and key T1 give "where AlarmTypeKey = 5 and
                    // AlertKey = 'T1'".
                    cmd = cmd + " where AlarmTypeKey = " + dgAlertPolicy[1, ii].Value.ToString();
                    cmd = cmd + " and AlertKey = '" + dgAlertPolicy[2, ii].Value.ToString().Replace("'", "''") + "'";
                    dbid = owner.myDBManager.GetFreeDBConn("setDetectorActiveFlag"+ modelIndex.ToString(), ModelName);
                    owner.myDBManager.ExeCmd(cmd, dbid,ref retVal);
                    owner.myDBManager.FreeDBConn(dbid);
                }               
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        private void cbFilterByDetector_CheckedChanged(object sender, EventArgs e)
        {
            showAlertPolicyData();
        }
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // check if model is running. if so, it should be paus and the on again. if pause fail , cant run copy 
            string pausecmd = "insert into ExternalCommands(ModelName,CommandCode) values ('" + ModelName?.Replace("'", "''") + "',4)";
            // Pause and run requests are rows inserted into ExternalCommands with command codes 4
            // and 3 for this model name.
            string Oncmd = "insert into ExternalCommands(ModelName,CommandCode) values ('" + ModelName?.Replace("'", "''") + "',3)";
            int dbid = -1;
            int retVal = 0;
          
            Cursor.Current = Cursors.WaitCursor;

            // Loops while the repository shows the model as running. The user must confirm, a
            // pause command is inserted, and OneMinuteAction runs before Status is read again.
            // Answering No returns without copying, and a pause insert reporting zero rows also
            // returns.
            while (owner.myDataRepository.Models[modelIndex].Status == System.Convert.ToInt32(Definitions.ModelStatus.RUN))
            {
                DialogResult result1 = MessageBox.Show(this, "are you sure you want to pause the model", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
                if (result1 == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                dbid = owner.myDBManager.GetFreeDBConn("pausemodel");
                if (owner.myDBManager.ExeCmd(pausecmd, dbid, ref retVal))
                {
                    if (retVal == 0)
                    {
                        MessageBox.Show("Model Pause failed.");
                        return;
                    }
                    // The connection is returned only after a successful pause insert.
                    owner.myDBManager.FreeDBConn(dbid);
                    owner.fMap.OneMinuteAction();
                }
            }
            // Copying goes ahead when the last pause insert reported rows (retVal non-zero) or
            // when no pause was attempted at all (dbid still -1).
            if (retVal != 0 || dbid == -1)
            {
                doCopyDetectorProperties();
            }
            // Any model found paused here gets the run command, including one that was already
            // paused before the click.
            if (owner.myDataRepository.Models[modelIndex].Status == System.Convert.ToInt32(Definitions.ModelStatus.PAUSE))
            {
                dbid = owner.myDBManager.GetFreeDBConn("runmodel");
                if (owner.myDBManager.ExeCmd(Oncmd, dbid, ref retVal))
                {
                    if (retVal == 0)
                    {
                        MessageBox.Show("Model start failed.");
                        return;
                    }
                }
                owner.myDBManager.FreeDBConn(dbid);
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Writes the current row's delays, notification policy, P1 to P3, base severity and block
        /// rules onto every ModelAlertPolicy row with the same numeric type. This includes rows
        /// hidden by the grid filters. The user must have a current row and confirm. The grid and
        /// in-memory policy reload only if the update reports affected rows.
        /// </summary>
        private void doCopyDetectorProperties()
        {
            int SelectedRow, ret = 0;
            string detectortype;
            string delay,OperationWait,DelayAfterClose, NotificationPolicy, P1, P2, P3, BaseSeverity, BlockOnRule, BlockOffRule, cmd= ""; 
            int dbid = -1; 

            try
            {
                if (this.dgAlertPolicy.CurrentRow == null)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Please select rows to copy", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                System.Windows.Forms.DialogResult res;
                res = System.Windows.Forms.MessageBox.Show(this, "Copy selected detector properties to ALL detectors from the same type", "", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == System.Windows.Forms.DialogResult.No) return;
                
                this.Cursor = Cursors.WaitCursor;

                SelectedRow = dgAlertPolicy.CurrentRow.Index;
                // detectortype is the numeric AlarmTypeKey from hidden column 1, used unquoted in
                // the where clause.
                detectortype = dgAlertPolicy[1, SelectedRow].Value.ToString();

                delay = dgAlertPolicy[4, SelectedRow].Value.ToString();
                OperationWait = dgAlertPolicy[5, SelectedRow].Value.ToString();
                DelayAfterClose = dgAlertPolicy[6, SelectedRow].Value.ToString();
                NotificationPolicy = dgAlertPolicy[7, SelectedRow].Value.ToString();
                P1 = dgAlertPolicy[11, SelectedRow].Value.ToString();
                P2 = dgAlertPolicy[12, SelectedRow].Value.ToString();
                P3 = dgAlertPolicy[13, SelectedRow].Value.ToString();
                BaseSeverity = dgAlertPolicy[8, SelectedRow].Value.ToString();
                BlockOnRule = dgAlertPolicy[9, SelectedRow].Value.ToString();
                BlockOffRule = dgAlertPolicy[10, SelectedRow].Value.ToString();

                // Empty cell text, which is how a database NULL prints, falls back to defaults:
                // delay 30, operation wait 5, delay after close 5, and 0 for notification policy,
                // P1 to P3 and severity. The block rules have no default and are written as empty
                // strings.
                if (delay.Equals("")) delay = "30";
                if (OperationWait.Equals("")) OperationWait = "5";
                if (DelayAfterClose.Equals("")) DelayAfterClose = "5";
                if (NotificationPolicy.Equals("")) NotificationPolicy = "0";
                if (P1.Equals("")) P1 = "0";
                if (P2.Equals("")) P2 = "0";
                if (P3.Equals("")) P3 = "0";
                if (BaseSeverity.Equals("")) BaseSeverity = "0";

                // Numeric values are spliced in unquoted, and the rule texts are trimmed and
                // quoted. For example, delay 45, P1 0.5 and rule " R1 " give "Delay = 45, ... P1 =
                // 0.5, ... BlockOnRule = 'R1'".
                cmd = "Update ModelAlertPolicy set ";
                cmd = cmd + " Delay = " + delay.ToString() + ", ";
                cmd = cmd + " OperationWait = " + OperationWait.ToString() + ", ";
                cmd = cmd + " DelayAfterClose = " + DelayAfterClose.ToString() + ", ";
                cmd = cmd + " NotificationPolicy = " + NotificationPolicy.ToString() + ", ";
                cmd = cmd + " P1 = " + P1.ToString() + ", ";
                cmd = cmd + " P2 = " + P2.ToString() + ", ";
                cmd = cmd + " P3 = " + P3.ToString() + ", ";
                cmd = cmd + " BaseSeverity = " + BaseSeverity.ToString() + ", ";
                cmd = cmd + " BlockOnRule = '" + BlockOnRule.Trim().Replace("'", "''") + "', ";
                cmd = cmd + " BlockOffRule = '" + BlockOffRule.Trim().Replace("'", "''") + "' ";
                cmd = cmd + " where AlarmTypeKey = " + detectortype.ToString();
                dbid = owner.myDBManager.GetFreeDBConn("doCopyDetectorProperties"+ modelIndex.ToString(), ModelName);
                owner.myDBManager.ExeCmd(cmd, dbid,ref ret);
                if (ret > 0)
                {
                    owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.LoadAlertPolicy();
                    showAlertPolicyData();
                }
                this.Cursor = Cursors.Default;
                owner.myDBManager.FreeDBConn(dbid);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        private void clbVariables_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Each mouse release on the variable list re-runs the query with the current check
                // states.
                showAlertPolicyData();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        private void clbDetectors_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Each mouse release on the detector list re-runs the query with the current check
                // states.
                showAlertPolicyData();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Prompts for an address and stops if it is left empty; otherwise Export2File writes the
        /// grid's bound table to a fixed path. The cast holds because a DataTable is the only value
        /// this control assigns to DataSource.
        /// </summary>
        private void btnSemdCheckMails_Click(object sender, EventArgs e)
        {
            try
            {
                frmInputField frm = new frmInputField();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.txtMessage.Text = "Enter Email address";
                frm.ShowDialog();
                if (frm.txtDataEntry.Text.Equals("")) return;
                Cursor = Cursors.WaitCursor;
                owner.myGenerslLib.Export2File((DataTable)dgAlertPolicy.DataSource, @"C:\temp\data.csv");
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Applies the selected detector's in-memory policy record to the detector with the same
        /// type and key in each chosen model. The list passed to frmCopyDetectors is read
        /// afterwards as the chosen model names, and its SelectOn flag decides whether to go on.
        /// Models with no name, with Status 5, or equal to this model are skipped.
        /// </summary>
        private void btnCopyToOtherModels_Click(object sender, EventArgs e)
        {
            int SelectedRow;
            Definitions.AlarmType DetectorType;
            string DetectorKey;
            List<string> SelectedModels  = new List<string>();
            frmProgressIndicator frm = new frmProgressIndicator();
            AlarmPolictRecord AlarmPolicyEntry = new AlarmPolictRecord();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SelectedRow = getSelectedRows();
                if (SelectedRow == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a rows");
                    return;
                }

                DetectorType = (Definitions.AlarmType)dgAlertPolicy[1, SelectedRow].Value;
                DetectorKey = dgAlertPolicy[2, SelectedRow].Value.ToString();
                frmCopyDetectors frmCd = new frmCopyDetectors(owner, DetectorType, DetectorKey, ref SelectedModels);
                frmCd.ShowDialog();
                if (frmCd.SelectOn == false) return;

                // The source comes from the in-memory records, not the grid. With several matches
                // the last one wins; with none, the freshly constructed AlarmPolictRecord is
                // copied.
                for (int kk = 0; kk<owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords.Length; kk++)
                {
                    if ((owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[kk].AlarmTypeKey == DetectorType) &&
                       (owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[kk].Key.Equals(DetectorKey))) AlarmPolicyEntry = owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[kk];
                }
                
                frm.SetProgressBarLimits(0, SelectedModels.Count + 1);
                frm.Show();
                for (int jj = 0; jj < owner.myDataRepository.Models.Length; jj++)
                {
                    if (owner.myDataRepository.Models[jj].Name != null)
                    {
                        if (owner.myDataRepository.Models[jj].Status == 5) continue; //dosnt copy to killed model                        
                        if (!owner.myDataRepository.Models[jj].Name.Equals(ModelName) && (SelectedModels.Contains(owner.myDataRepository.Models[jj].Name)))
                        {
                            // A target model without a policy manager gets one built on the spot
                            // so its records can be searched.
                            if (owner.myDataRepository.Models[jj].myAlertPolicyManager == null)
                            {
                                owner.myDataRepository.Models[jj].myAlertPolicyManager = new AlertPolicyManager(owner, owner.myDataRepository.Models[jj].Name,jj);
                            }
                            // The progress value is the model's index in the repository, while the
                            // limit is the number of chosen models plus one.
                            frm.SetProgressBarValue(jj, owner.myDataRepository.Models[jj].Name);
                            // SetAlertPolicy is called once for each matching record in the
                            // target; a target with no record of that type and key is left
                            // unchanged.
                            for (int kk = 0; kk < owner.myDataRepository.Models[jj].myAlertPolicyManager.alarmPolicyRecords.Length; kk++)
                            {
                                if ((owner.myDataRepository.Models[jj].myAlertPolicyManager.alarmPolicyRecords[kk].AlarmTypeKey == DetectorType) &&
                                    (owner.myDataRepository.Models[jj].myAlertPolicyManager.alarmPolicyRecords[kk].Key.Equals(DetectorKey)))
                                    owner.myDataRepository.Models[jj].myAlertPolicyManager.SetAlertPolicy(DetectorType, DetectorKey, AlarmPolicyEntry);
                            }
                        }
                    }
                }
                frm.Dispose();
               
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        private void dgAlertPolicy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            editPolicyItem();
        }
        private void cbShowLearningResults_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box hides columns 3 to 15, Active through AutoCalibrationStr,
                // leaving the key, the Alarm Type column and the history counters. Unchecking
                // shows them again; columns 0 and 1 are never touched.
                if (cbShowLearningResults.Checked == false)
                {
                    for (int ii = 3; ii < 16; ii++)
                    {
                        dgAlertPolicy.Columns[ii].Visible = true;
                    }
                }
                else
                {
                    for (int ii = 3; ii < 16; ii++)
                    {
                        dgAlertPolicy.Columns[ii].Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Reports whether the in-memory record for this type and key has FreqUp of 5 or more;
        /// FreqUp 5 gives true and 4 gives false. The model's policy manager is built first if
        /// missing. A type string that is not an integer throws, is logged and yields false. This
        /// runs once per grid row.
        /// </summary>
        private bool markDetectorsWithHighFreq(string DetectorType, string DetectorKey)
        {
            try
            {
                if (owner.myDataRepository.Models[modelIndex].myAlertPolicyManager == null)
                {
                    owner.myDataRepository.Models[modelIndex].myAlertPolicyManager = new AlertPolicyManager(owner, ModelName, modelIndex);
                }
                //get detectortype

                Definitions.AlarmType val = (Definitions.AlarmType)int.Parse(DetectorType); ;
                for (int ii = 0; ii < owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords.Length; ii++)
                {
                    if (owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[ii].AlarmTypeKey.Equals(val))
                    {
                        if (owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[ii].Key.Equals(DetectorKey))
                        {
                            if (owner.myDataRepository.Models[modelIndex].myAlertPolicyManager.alarmPolicyRecords[ii].FreqUp >= 5) return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Runs the detectors learning pass synchronously under a wait cursor, then stamps the
        /// model's ValidateDate_DetectorPerformence with the local time. The grid is not reloaded
        /// here.
        /// </summary>
        private void btnLearnDetectorsPerformence_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                DetectorsGoodBadLearning detLearning = new DetectorsGoodBadLearning(owner, ModelName, modelIndex);

                detLearning.RunDetectorsLearn();
                owner.myDataRepository.Models[modelIndex].ValidateDate_DetectorPerformence = DateTime.Now;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }
        }
    }
}
