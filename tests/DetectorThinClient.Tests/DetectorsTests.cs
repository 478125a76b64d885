/*
 * Exercises the detector screens of model 0 ("Site1") against the test site's SQL databases and
 * checks what each action writes there. The constructor copies the first two in-memory model
 * entries aside and gives model 0 three named variables, a one-element rule array and paused
 * status. Dispose copies those entries back, empties the detector, history, event and alert
 * tables, resets seeded data and removes the calibration CSV. Button handlers are invoked by
 * reflection, and Press answers the modal dialogs they open through Application.Idle. Several
 * tests compare the count of non-empty dbConnNames entries before and after an action to check
 * that connection slots are given back.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Definitions;
using DetectorThinClient.GUI;
using Xunit;

namespace DetectorThinClient.Tests
{
    // Detectors tab (AlertPolicyManagerEditor), the detector form (frmAlertPolicy) and its calibrations, on Site1.
    [Collection("Site")]
    public class DetectorsTests : IDisposable
    {
        /// <summary>
        /// Shared fixture of the "Site" collection, injected by xUnit; classes in one collection do
        /// not run in parallel, so the table clean-up in Dispose does not race other tests.
        /// </summary>
        readonly TestSite site;
        /// <summary>
        /// Parent for editors built by Editor; showing it creates their handles and runs their load
        /// code, and its Enabled flag is checked after modal edits.
        /// </summary>
        readonly Form host = new Form();
        /// <summary>
        /// Snapshot of Models[0] and Models[1], taken before the constructor changes model 0;
        /// Dispose copies it back.
        /// </summary>
        readonly ModelProperties[] saved;

        public DetectorsTests(TestSite site)
        {
            this.site = site;
            // Two entries because the tests touch Models[0] (Site1) and Models[1] (Site2).
            saved = site.Owner.myDataRepository.Models.Take(2).ToArray();
            // Only the first three of the 32 slots get values; the rest keep their defaults.
            var vars = new Variable[32];
            for (int i = 0; i < 3; i++)
            {
                vars[i].Name = TestSite.Vars[i];
                // Every filled variable gets the same limits (user 0.1 to 10, statistics 0.2 to
                // 0.55) and is marked as a density variable.
                vars[i].UserLow = 0.1; vars[i].UserHigh = 10; vars[i].StatisticsLow = 0.2; vars[i].StatisticsHigh = 0.55; vars[i].DensityVariable = true;
            }
            Model.Variables = vars;
            Model.Rules = new Rule[1];
            // Paused by default; the copy test switches to RUN to see the pause and run commands.
            Model.Status = (int)ModelStatus.PAUSE;
        }

        public void Dispose()
        {
            host.Dispose();
            // Writes the snapshot back into the first two slots of the shared Models array.
            Array.Copy(saved, site.Owner.myDataRepository.Models, 2);
            // Site1 loses all detectors, their history, events and alerts; Site2 loses its
            // detectors and every version after the first.
            site.Sql.Exec("Site1", "delete from ModelAlertPolicy; delete from ModelAlertPolicyHistory; delete from ModelEvents; delete from ModelAlerts");
            site.Sql.Exec("Site2", "delete from ModelAlertPolicy; delete from ModelVersions where Id > 1");
            // Rows set to TU = 1 by the fixed-value tests get back a value computed from their
            // timestamp: 0.3 plus (minutes since the data start / 10, mod 24) / 100. For example,
            // 30 minutes in gives 30 / 10 = 3 and 0.3 + 3 / 100 = 0.33; values cycle from 0.30 to
            // 0.53.
            site.Sql.Exec("Site1", "update ModelData set TU = 0.3 + (DATEDIFF(minute, '2024/01/01', TimeStamp) / 10 % 24) / 100.0 where TU = 1");
            // Removes the CSV that the dynamic-rate calibration is expected to write.
            File.Delete(@"C:\temp\Caliberation_Results.csv");
        }

        /// <summary>
        /// Ref return, so assignments through Model change the array element itself and not a copy.
        /// </summary>
        ref ModelProperties Model => ref site.Owner.myDataRepository.Models[0];

        /// <summary>
        /// Inserts one detector row with fixed settings: Delay 30, OperationWait 15,
        /// DelayAfterClose 15, P1..P3 = 1, 2, 3, base severity 1, empty block rules, AutoTune off.
        /// The key is spliced into a quoted SQL literal, so it must not contain a single quote. The
        /// export test expects these values back as ",4,CL,1,30,15,15,".
        /// </summary>
        void Seed(int type, string key, int active, string db = "Site1") =>
            site.Sql.Exec(db, "insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, Delay, OperationWait, DelayAfterClose, NotificationPolicy, P1, P2, P3, BaseSeverity, BlockOnRule, BlockOffRule, AutoTune) values ("
                + type + ", '" + key + "', " + active + ", 30, 15, 15, 0, 1, 2, 3, 1, '', '', 0)");

        /// <summary>
        /// Opens a fresh connection per query and returns the first column of the first row as a
        /// boxed value.
        /// </summary>
        object Scalar(string sql, string db = "Site1")
        {
            using (SqlConnection c = site.Sql.Open(db)) return new SqlCommand(sql, c).ExecuteScalar();
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match; a missing name throws because
        /// the result array is empty.
        /// </summary>
        static T Get<T>(Control c, string name) => (T)(object)c.Controls.Find(name, true)[0];

        /// <summary>
        /// Calls a handler by name, public or private, with a null sender and EventArgs.Empty, the
        /// same way a click would.
        /// </summary>
        static void Call(object o, string method) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Detectors tab for Site1, model 0, hosted and shown so its grid and lists are filled
        /// before the test reads them.
        /// </summary>
        AlertPolicyManagerEditor Editor()
        {
            var editor = new AlertPolicyManagerEditor(site.Owner, "Site1", 0);
            host.Controls.Add(editor);
            host.Show();
            return editor;
        }

        frmAlertPolicy Policy(AlarmType type, string key)
        {
            // A fresh policy manager is put on model 0 before the form is built, so the form reads
            // the rows seeded by the current test.
            Model.myAlertPolicyManager = new AlertPolicyManager(site.Owner, "Site1", 0);
            var frm = new frmAlertPolicy(site.Owner, "Site1", 0, key);
            frm.setAlertType(type);
            frm.setAlertKey(key);
            // Notification policy and base severity get fixed selections, which OK saves along
            // with the test's own changes.
            frm.cmbNotificationPolicy.SelectedIndex = 0;
            frm.nudBaseSeverity.SelectedIndex = 2;
            return frm;
        }

        [Fact]
        public void ModelWindowListsTheDetectorsAndFiltersThemByType()
        {
            // One active type-2 row and one inactive type-16 row; both must appear before
            // filtering.
            Seed(2, "CL", 1);
            Seed(16, "PH", 0);
            using (var model = new frmModel(site.Owner, "Site1", 0))
            {
                model.Show();
                var editor = Get<AlertPolicyManagerEditor>(model, "AlertPolicyManagerEditor");
                var grid = Get<DataGridView>(editor, "dgAlertPolicy");
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("Detector Key", grid.Columns[2].HeaderText);
                var types = Get<CheckedListBox>(editor, "clbDetectors");
                // With VAR_ROC ticked and the filter on, only the type-16 row (PH) is left, so
                // VAR_ROC corresponds to type 16 here.
                types.SetItemChecked(types.Items.IndexOf("VAR_ROC"), true);
                Get<CheckBox>(editor, "cbFilterByDetector").Checked = true;
                Assert.Equal("PH", grid.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
            }
        }

        [Fact]
        public void DetectorsTabLoadsTheModelVariablesForItsFilter()
        {
            // Site2 gets a stored version defining one variable, CL. Because Models[1].Variables
            // is cleared, the editor has to take its filter list from the stored version.
            site.Sql.Exec("Site2", "insert into ModelVersions (TimeStamp, ModelXML) values ('2024/01/04', '<DralaLiaModel><Variables><Variable><No>1</No><Name>CL</Name></Variable></Variables></DralaLiaModel>')");
            site.Owner.myDataRepository.Models[1].Variables = null;
            using (var editor = new AlertPolicyManagerEditor(site.Owner, "Site2", 1))
                Assert.Equal("CL", Get<CheckedListBox>(editor, "clbVariables").Items[0]);
        }

        [Fact]
        public void DetectorIsAddedEditedAndDeleted()
        {
            // Opened with an empty key, then given CL; OK stores it as type 4, the value the query
            // below uses for VAR_FIXED.
            using (var frm = Policy(AlarmType.VAR_FIXED, ""))
            {
                frm.setAlertKey("CL");
                frm.cbActive.Checked = true;
                frm.nudDelayBeforeTrigger.Value = 20;
                Call(frm, "btnOk_Click");
            }
            Assert.Equal(20, Scalar("select Delay from ModelAlertPolicy where AlarmTypeKey = 4 and AlertKey = 'CL'"));
            var editor = Editor();
            // Selects the key cell of the first row so that Edit opens the CL detector.
            Get<DataGridView>(editor, "dgAlertPolicy").CurrentCell = Get<DataGridView>(editor, "dgAlertPolicy")[2, 0];
            // The first pass adds 25 and saves (20 + 25 = 45); the second adds 25 again but
            // cancels, so 45 must remain. After each pass the host must be enabled again, showing
            // that the modal form released it.
            foreach (string button in new[] { "btnOk", "btnCancel" })
            {
                Press(editor, "btnEditPolicyItem", f => { if (f is frmAlertPolicy p) { p.nudDelayBeforeTrigger.Value += 25; Get<Button>(p, button).PerformClick(); } });
                Assert.True(host.Enabled);
            }
            Assert.Equal(45, Scalar("select Delay from ModelAlertPolicy where AlarmTypeKey = 4 and AlertKey = 'CL'"));
            // Two history rows are expected for CL after these steps.
            Assert.Equal(2, Scalar("select count(*) from ModelAlertPolicyHistory where AlertKey = 'CL'"));
            // The private delete method takes no arguments and works on the selected row;
            // afterwards the table must be empty.
            editor.GetType().GetMethod("deletePolicyItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);
            Assert.Equal(0, Scalar("select count(*) from ModelAlertPolicy"));
        }

        [Fact]
        public void AutoCreationAddsTheDefaultDetectors()
        {
            Call(Editor(), "btnRunCreation_Click");
            // Auto-creation must add three type-16 rows, as many as the variables set in the
            // constructor, plus star-key rows of types 64, 128 and 512.
            Assert.Equal(3, Scalar("select count(*) from ModelAlertPolicy where AlarmTypeKey = 16"));
            Assert.Equal(1, Scalar("select count(*) from ModelAlertPolicy where AlarmTypeKey = 64 and AlertKey = '*'"));
            Assert.Equal(2, Scalar("select count(*) from ModelAlertPolicy where AlarmTypeKey in (128, 512) and AlertKey = '*'"));
            // The connection slot used while adding must not stay registered after the click.
            Assert.DoesNotContain("doAddAlertPolicyItem0", site.Owner.myDBManager.dbConnNames);
        }

        [Fact]
        public void AllDetectorsAreActivatedAndDeactivated()
        {
            // One active and one inactive row, so each bulk action has a row to change.
            Seed(2, "CL", 1);
            Seed(4, "PH", 0);
            var editor = Editor();
            // Select-all must leave both rows active, and clear-all must leave both inactive.
            Call(editor, "btnSelectAll_Click");
            Assert.Equal(2, Scalar("select count(*) from ModelAlertPolicy where Active = 1"));
            Call(editor, "btnClearAll_Click");
            Assert.Equal(2, Scalar("select count(*) from ModelAlertPolicy where Active = 0"));
            Assert.DoesNotContain("setDetectorActiveFlag0", site.Owner.myDBManager.dbConnNames);
        }

        // Clicks a button of the tab, answering Yes/OK/Save to each modal window as soon as it waits (after fill; on frmCopyDetectors
        // Site2 is checked first); the sixth window is answered No, one without such a button is closed.
        void Press(AlertPolicyManagerEditor editor, string button, Action<Form> fill = null)
        {
            int n = 0;
            // A modal dialog runs its own message loop, which raises Application.Idle, so this
            // handler runs while PerformClick is still waiting for the dialog.
            EventHandler answer = (s, e) =>
            {
                // Snapshot with ToList because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f is frmCopyDetectors) { var l = Get<CheckedListBox>(f, "clbModels"); l.SetItemChecked(l.Items.IndexOf("Site2"), true); }
                    fill?.Invoke(f);
                    string[] yes = ++n > 5 ? new[] { "No", "&No" } : new[] { "Yes", "&Yes", "OK", "&OK", "Copy", "Save", "&Save" };
                    // Buttons may sit inside panels, so the search uses the recursive All walk
                    // rather than the form's direct controls.
                    Button b = All(f).OfType<Button>().FirstOrDefault(x => yes.Contains(x.Text));
                    if (b != null) b.PerformClick();
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            };
            // Subscribed only for this click and removed in finally, so later dialogs elsewhere
            // are not answered automatically.
            Application.Idle += answer;
            try { Get<Button>(editor, button).PerformClick(); }
            finally { Application.Idle -= answer; }
        }

        /// <summary>
        /// Depth-first walk of the control tree, each parent listed before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        int[] Commands()
        {
            // Reads up to nine command codes queued for Site1 in insertion order; TakeWhile stops
            // at the first failed Read, so two rows give a two-element array.
            using (SqlConnection c = site.Sql.Open("MindsetDetectorSystem"))
            using (SqlDataReader r = new SqlCommand("select CommandCode from ExternalCommands where ModelName = 'Site1' order by Id", c).ExecuteReader())
                return Enumerable.Range(0, 9).TakeWhile(i => r.Read()).Select(i => r.GetInt32(0)).ToArray();
        }

        [Fact]
        public void RunningModelIsPausedForTheCopyAndRunAgain()
        {
            Seed(4, "CL", 1);
            // The model must be running both in memory and in the system database's model list for
            // the copy to pause it.
            Model.Status = (int)ModelStatus.RUN;
            site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelStatus = 2 where ModelName = 'Site1'");
            // The copy path uses the owner's map form, so a new one is put in place for the test
            // and the old one is restored in finally.
            frmMap kept = site.Owner.fMap;
            try
            {
                using (site.Owner.fMap = new frmMap(site.Owner))
                    Press(Editor(), "btnCopy");
                // Expected command codes: 4 and then 3, which the test name reads as pause and run
                // again.
                Assert.Equal(new[] { 4, 3 }, Commands());
            }
            finally
            {
                site.Owner.fMap = kept;
                // Puts the list status back to 1 and clears the queued commands so other tests
                // start with none.
                site.Sql.Exec("MindsetDetectorSystem", "update ModelsList set ModelStatus = 1 where ModelName = 'Site1'; delete from ExternalCommands");
            }
        }

        [Fact]
        public void DetectorSettingsAreCopiedToItsTypeAndToAnotherModel()
        {
            // Two Site1 rows of type 4 and one Site2 CL row; only Site1's CL gets delay 75, the
            // value that is then copied.
            Seed(4, "CL", 1);
            Seed(4, "PH", 1);
            Seed(4, "CL", 1, "Site2");
            site.Sql.Exec("Site1", "update ModelAlertPolicy set Delay = 75 where AlertKey = 'CL'");
            var editor = Editor();
            var grid = Get<DataGridView>(editor, "dgAlertPolicy");
            // The CL row is located by its key cell, so the order of the grid rows does not
            // matter.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[2].Value.Equals("CL")).Cells[2];
            try
            {
                // Copying to the same type must bring PH to 75 too (two rows in all). Copying to
                // other models uses Press, which ticks Site2 in the copy dialog, so Site2's single
                // row must become 75.
                Press(editor, "btnCopy");
                Assert.Equal(2, Scalar("select count(*) from ModelAlertPolicy where Delay = 75"));
                Press(editor, "btnCopyToOtherModels");
                Assert.Equal(75, Scalar("select Delay from ModelAlertPolicy", "Site2"));
            }
            finally { site.Sql.Exec("MindsetDetectorSystem", "delete from ExternalCommands"); }
        }

        [Fact]
        public void DetectorsAreExportedToCsv()
        {
            Seed(4, "CL", 1);
            string file = Path.Combine(Path.GetTempPath(), "Detectors.csv");
            File.Delete(file);
            // In the save dialog, the editable combo box (DropDown style) is the file-name box;
            // the temporary path is typed into it before Save is pressed.
            Press(Editor(), "btnExport4Excel", f => { foreach (var c in All(f).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown)) c.Text = file; });
            Assert.Contains(",4,CL,1,30,15,15,", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void LearningCountsTheClassifiedEventsOfEachDetector()
        {
            Seed(4, "CL", 1);
            // Alarm details for the seeded CL detector, embedded in each event's XML.
            string alarm = "<EventDetails><Alarm><AlarmTypeKey>VAR_FIXED</AlarmTypeKey><Key>CL</Key><TriggerTimeStamp>2024/01/01 10:00:00</TriggerTimeStamp></Alarm></EventDetails>";
            // Three closed events classified 4, 4 and 1; the learning pass must count two true
            // positives and one false positive.
            foreach (int judge in new[] { 4, 4, 1 })
                site.Sql.Exec("Site1", "insert into ModelEvents (PendingTimeStamp, EventStatus, EventDetails, UserClassification) values ('2024/01/01 09:00:00', 4, '" + alarm + "', " + judge + ")");
            Call(Editor(), "btnLearnDetectorsPerformence_Click");
            Assert.Equal(2, Scalar("select History_TP from ModelAlertPolicy"));
            Assert.Equal(1, Scalar("select History_FP from ModelAlertPolicy"));
            // The slot named for Site1's update must be released afterwards.
            Assert.DoesNotContain("doUpdateDB_Site1", site.Owner.myDBManager.dbConnNames);
        }

        [Fact]
        public void DetectorHistoryListsItsChanges()
        {
            Seed(4, "CL", 1);
            // Two history rows for CL; the list must show them newest first.
            site.Sql.Exec("Site1", "insert into ModelAlertPolicyHistory (TimeStamp, AlarmTypeKey, AlertKey, Delay) values ('2024/01/01 08:00:00', 4, 'CL', 30), ('2024/01/02 08:00:00', 4, 'CL', 45)");
            using (var frm = Policy(AlarmType.VAR_FIXED, "CL"))
            {
                frm.Show();
                Assert.Equal(new object[] { "2024/01/02 08:00:00", "2024/01/01 08:00:00" }, Get<ListBox>(frm, "lstHistory").Items.Cast<object>());
            }
        }

        [Fact]
        public void StarDetectorFormKeepsTheKeysOfTheOtherDetectors()
        {
            Seed(4, "CL", 1);
            Seed(256, "*", 1);
            // Opening the star-key form must not drop the specific CL row from the manager's
            // records: CL and then * are expected.
            using (Policy(AlarmType.DYNAMIC_CHANGE_RARE, "*"))
                Assert.Equal(new[] { "CL", "*" }, Model.myAlertPolicyManager.alarmPolicyRecords.Select(r => r.Key));
        }

        // Runs the calibration opened by Auto-tune over the site's history and pushes the given cell back.
        DataGridView Calibrate(frmAlertPolicy frm, Form cal, int column, int row)
        {
            // A two-day window starting at the first seeded data.
            Get<DateTimePicker>(cal, "dtStartDate").Value = TestSite.DataStart;
            Get<DateTimePicker>(cal, "dtEndDate").Value = TestSite.DataStart.AddDays(2);
            // Slot count taken before the run; it must be the same afterwards.
            int slots = site.Owner.myDBManager.dbConnNames.Count(n => !string.IsNullOrEmpty(n));
            Call(cal, "btnRunCalibration_Click");
            Assert.Equal(slots, site.Owner.myDBManager.dbConnNames.Count(n => !string.IsNullOrEmpty(n)));
            var grid = Get<DataGridView>(cal, "CaliberationGrid");
            grid.CurrentCell = grid[column, row];
            Call(cal, "btnUpdateDetector_Click");
            // Pushing the selected cell must set the form's update flag.
            Assert.True(frm.IfToUpdateCaliberation);
            return grid;
        }

        frmAlertPolicy AutoTune(AlarmType type, string key)
        {
            // An active row of the given type and key must exist before Auto-tune, and the form is
            // shown first so its controls are created.
            Seed((int)type, key, 1);
            var frm = Policy(type, key);
            frm.Show();
            Call(frm, "btnAutoTune_Click");
            return frm;
        }

        [Fact]
        public void StatisticalLimitsCalibrationPushesDelayAndLimits()
        {
            using (var frm = AutoTune(AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS, "CL"))
            {
                var grid = Calibrate(frm, frm.fEventCalibration, 1, 1);
                // Column 1 of row 0 must be non-zero, row 1's first column must become the delay,
                // and parameter 2 must be set to 0.
                Assert.NotEqual("0", grid[1, 0].Value);
                Assert.Equal(grid[0, 1].Value, frm.nudDelayBeforeTrigger.Value.ToString());
                Assert.Equal("0", frm.txtParameter2.Text);
            }
        }

        [Fact]
        public void DynamicRateCalibrationPushesDelayAndTrigger()
        {
            using (var frm = AutoTune(AlarmType.DYNAMIC_CHANGE_RARE, ""))
            {
                // The dynamic-rate calibration form is held in a private field of the detector
                // form.
                var cal = (Form)typeof(frmAlertPolicy).GetField("drate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                var grid = Calibrate(frm, cal, 2, 0);
                // Column 2's header is the trigger value; both sides are parsed as doubles so that
                // text formatting differences do not matter.
                Assert.Equal(double.Parse(grid.Columns[2].HeaderText), double.Parse(frm.txtParameter1.Text));
                Assert.True(File.Exists(@"C:\temp\Caliberation_Results.csv"));
            }
        }

        [Fact]
        public void FixedValueCalibrationPushesDelay()
        {
            // Three hours of TU = 1 on the second day form one run at the fixed value.
            site.Sql.Exec("Site1", "update ModelData set TU = 1 where TimeStamp between '2024/01/02 00:00:00' and '2024/01/02 03:00:00'");
            using (var frm = AutoTune(AlarmType.VAR_FIXED, "TU"))
            {
                var cal = (Form)typeof(frmAlertPolicy).GetField("_Fixed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                Get<NumericUpDown>(cal, "delaytimeinterval").Value = 60;
                // With a 60-minute step, pushing row 2 is expected to give a delay of 120 (60 ×
                // 2), and row 1 must report one run.
                var grid = Calibrate(frm, cal, 1, 2);
                Assert.Equal("1", grid[1, 1].Value);
                Assert.Equal(120, frm.nudDelayBeforeTrigger.Value);
            }
        }

        [Fact]
        public void FixedValueCalibrationCountsTheRunThatEndsTheData()
        {
            // The run lasts to the end of the data, so no later different value closes it; row 2
            // must still count it once.
            site.Sql.Exec("Site1", "update ModelData set TU = 1 where TimeStamp >= '2024/01/02 22:00:00'");
            using (var frm = AutoTune(AlarmType.VAR_FIXED, "TU"))
            {
                var cal = (Form)typeof(frmAlertPolicy).GetField("_Fixed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                Get<NumericUpDown>(cal, "delaytimeinterval").Value = 60;
                Assert.Equal("1", Calibrate(frm, cal, 1, 2)[1, 2].Value);
            }
        }

        [Fact]
        public void CalibrationsOverARangeBeforeTheDataGiveTheirSlotBack()
        {
            // A range before the data makes each calibration show a message, and this handler
            // closes every modal window when it waits.
            EventHandler close = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); }; // "No Data"
            Application.Idle += close;
            try
            {
                // The same check is made for the three calibration forms: statistical limits,
                // dynamic rate and fixed value.
                foreach (var (type, key, field) in new[] { (AlarmType.VAR_OUT_OF_STATSTICAL_LIMITS, "CL", "fEventCalibration"), (AlarmType.DYNAMIC_CHANGE_RARE, "", "drate"), (AlarmType.VAR_FIXED, "TU", "_Fixed") })
                    using (var frm = AutoTune(type, key))
                    {
                        var cal = (Form)typeof(frmAlertPolicy).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(frm);
                        // A window from two days to one day before the data start, which holds no
                        // records.
                        Get<DateTimePicker>(cal, "dtStartDate").Value = TestSite.DataStart.AddDays(-2);
                        Get<DateTimePicker>(cal, "dtEndDate").Value = TestSite.DataStart.AddDays(-1);
                        int slots = site.Owner.myDBManager.dbConnNames.Count(n => !string.IsNullOrEmpty(n));
                        Call(cal, "btnRunCalibration_Click");
                        Assert.Equal(slots, site.Owner.myDBManager.dbConnNames.Count(n => !string.IsNullOrEmpty(n)));
                    }
            }
            finally { Application.Idle -= close; }
        }

        [Fact]
        public void RocCalibrationPushesChangeAndPeriod()
        {
            using (var frm = AutoTune(AlarmType.VAR_ROC, "CL"))
            {
                var cal = (frmEventCalibrationROC)typeof(frmAlertPolicy).GetField("_roc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                // Changes from 0.01 to 0.1 in steps of 0.01, so column 1 is 0.01 and column 2 is
                // 0.02; pushing row 3, column 2 must set parameter 1 to 0.02 and parameter 2 to
                // row 3's first column.
                cal.diff_min.Value = cal.diff_step.Value = 0.01m;
                cal.diff_max.Value = 0.1m;
                var grid = Calibrate(frm, cal, 2, 3);
                Assert.NotEqual("0", grid[2, 3].Value);
                Assert.Equal("0.02", frm.txtParameter1.Text);
                Assert.Equal(grid[0, 3].Value, frm.txtParameter2.Text);
            }
        }
    }
}
