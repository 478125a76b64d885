/*
 * Integration tests for the patterns manager and its windows, run in the shared "Site" collection
 * against the TestSite fixture's databases. The constructor seeds one model version and two days
 * of CL data into Site1 and Site2, and Dispose removes them again, restores the model array and
 * empties the pattern tables. Reflection helpers reach private fields and event handlers of the
 * forms. Answering hooks Application.Idle so that modal dialogs opened by a handler are answered
 * while that handler is still waiting. Run drives a full spike-pattern run through frmPatterns,
 * and several tests then inspect its result grid, exports and database rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Definitions;
using Xunit;

namespace DetectorThinClient.Tests
{
    [Collection("Site")]
    public class PatternsTests : IDisposable
    {
        /// <summary>
        /// Day 5 is the first of the two seeded days, and the run window and the cleanup queries
        /// are pinned to it.
        /// </summary>
        static readonly DateTime Day5 = new DateTime(2024, 1, 5);
        readonly TestSite site;
        /// <summary>
        /// A new manager is built after seeding, so whatever it loads at construction already sees
        /// the rows written for this test.
        /// </summary>
        readonly PatternsManager pm;
        /// <summary>
        /// Snapshot of the repository's models, taken before any test can change them, and copied
        /// back in Dispose.
        /// </summary>
        readonly ModelProperties[] models;

        // Model XMLs the program can parse (variables numbered from 1; Site2 with another valid high) and, on
        // 2024/01/05 and 06, 60 CL samples a day: flat 0.5, with a spike of 5 at 06:40 on the 5th in both sites.
        public PatternsTests(TestSite site)
        {
            this.site = site;
            // The array is cloned because the test code writes into the repository's own array,
            // which would otherwise alter this snapshot too.
            models = (ModelProperties[])site.Owner.myDataRepository.Models.Clone();
            var sql = new StringBuilder();
            foreach (string s in new[] { "Site1", "Site2" })
            {
                // The model XML is rebuilt for each site; the only difference is ValidHigh, 14 for
                // Site1 and 12 for Site2, which lets LimitsAreTakenFromTheNamedModel tell the
                // models apart.
                var xml = new StringBuilder("<DralaLiaModel><Header><InputDataFile>x</InputDataFile></Header><Variables>");
                for (int i = 0; i < 3; i++)
                    xml.Append("<Variable><No>" + (i + 1) + "</No><Name>" + TestSite.Vars[i] + "</Name><ValidLow>0</ValidLow><ValidHigh>" + (s == "Site1" ? 14 : 12)
                        + "</ValidHigh><SemanticName>" + TestSite.Vars[i] + "</SemanticName></Variable>");
                sql.Append("insert into ModelVersions (TimeStamp, ModelXML) values ('2024/01/04 00:00:00', '" + xml + "</Variables></DralaLiaModel>');");
                // Samples are 10 minutes apart, starting at midnight: d = 0, i = 40 gives 400
                // minutes, so 06:40 on the 5th is the one sample with value 5.
                for (int d = 0; d < 2; d++)
                    for (int i = 0; i < 60; i++)
                        sql.AppendFormat("insert into ModelData (TimeStamp, Status, UserTag, CL) values ('{0:yyyy/MM/dd HH:mm:ss}', 0, 0, {1});", Day5.AddDays(d).AddMinutes(10 * i), d == 0 && i == 40 ? 5 : 0.5);
                // All inserts for one site go in a single batch, and the builder is cleared so the
                // next site does not replay them.
                site.Sql.Exec(s, sql.ToString());
                sql.Clear();
            }
            pm = new PatternsManager(site.Owner);
        }

        public void Dispose()
        {
            foreach (string s in new[] { "Site1", "Site2" })
                site.Sql.Exec(s, "delete from ModelData where TimeStamp >= '2024/01/05' and TimeStamp < '2024/01/07'; delete from ModelVersions where TimeStamp = '2024/01/04 00:00:00'; delete from ModelEvents where PendingTimeStamp = '2024/01/05 00:00:00'");
            // Only the first two entries are copied back, which restores the two seeded sites'
            // models.
            Array.Copy(models, site.Owner.myDataRepository.Models, 2);
            // Patterns and automatic-run results are wiped so the next test starts with an empty
            // pattern list.
            site.Sql.Exec("EDSPatterns", "delete from PatternsList; delete from AutoRunResults");
            // Entries in the working directory whose names start with "c:" are removed; files and
            // directories need different delete calls.
            foreach (string n in Directory.GetFileSystemEntries(Environment.CurrentDirectory, "c:*"))
                if (File.Exists(n)) File.Delete(n); else Directory.Delete(n, true);
        }

        /// <summary>
        /// Reads an instance field by name, whether public or private, and casts it; a wrong name
        /// ends in a NullReferenceException on GetValue.
        /// </summary>
        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// Invokes a private handler the way a click would, with a null sender and empty event
        /// args; any exception surfaces wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        /// <summary>
        /// The connection is disposed after the scalar is read, so each query opens and closes its
        /// own connection.
        /// </summary>
        object Scalar(string db, string sql) { using (var con = site.Sql.Open(db)) return new System.Data.SqlClient.SqlCommand(sql, con).ExecuteScalar(); }
        /// <summary>
        /// Depth-first walk of every nested control, each parent listed before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        // Runs a, answering each modal window as soon as it waits
        static void Answering(Action<Form> answer, Action a)
        {
            // The open modal forms are copied into a list first, because answering may close a
            // form and change Application.OpenForms during the loop.
            EventHandler idle = (s, e) => { foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Modal && m.Visible).ToList()) answer(m); };
            Application.Idle += idle;
            // The handler is removed in finally so it cannot answer dialogs of later tests, even
            // if the action throws.
            try { a(); } finally { Application.Idle -= idle; }
        }

        // A file dialog saves as file; a message box is answered as given
        static Action<Form> SaveAs(string file, string answer = "No") => m =>
        {
            // Editable combo boxes, such as a file dialog's name box, receive the file path.
            foreach (var c in All(m).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown)) c.Text = file;
            // Matches the button text with or without a mnemonic ampersand; First throws if the
            // window has neither a Save button nor the answer button.
            All(m).OfType<Button>().First(b => new[] { "Save", "&Save", answer, "&" + answer }.Contains(b.Text)).PerformClick();
        };

        // POSITIVE_SPIKE on Site1 CL, 2024/01/01 00:00 - 05:00 (31 samples), its base curve saved
        int AddSpikePattern()
        {
            // Event window 00:00-05:00 at 10-minute spacing gives 5 × 6 + 1 = 31 samples; the
            // display window spans the whole first day.
            pm.AddPattern(new Pattern { PatternTag = "POSITIVE_SPIKE", Description = "spike", ModelName = "Site1", Measurement = "CL",
                EventStartTimeStamp = TestSite.DataStart, EventEndTimeStamp = TestSite.DataStart.AddHours(5),
                DisplayStartTimeStamp = TestSite.DataStart, DisplayEndTimeStamp = TestSite.DataStart.AddDays(1), Properties = "" });
            // The new pattern is taken to be the last entry of the list.
            int id = pm.PatternsList.Last().PatternId;
            Assert.True(pm.SavePatternToDB(id));
            return id;
        }

        // The patterns window after a run of the spike pattern over 2024/01/05 - 06 on the given models
        frmPatterns Run(int filter, bool updateDb, bool stop, params string[] targets)
        {
            // Adding the pattern first makes it the last row of dgPatterns, which the next lines
            // select.
            AddSpikePattern();
            var f = new frmPatterns(site.Owner, pm);
            f.Show();
            var grid = F<DataGridView>(f, "dgPatterns");
            grid.CurrentCell = grid[0, pm.PatternsList.Length - 1];
            // The double-click handler is called with null sender and args; it acts on the current
            // cell set just before.
            f.GetType().GetMethod("dgPatterns_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
            F<DateTimePicker>(f, "StartTimeStamp").Value = Day5;
            F<DateTimePicker>(f, "EndTimeStamp").Value = Day5.AddDays(1);
            var clb = F<CheckedListBox>(f, "clbTargetDatabases");
            // Each target database is checked only if its name is among targets, so models not
            // listed are unchecked.
            for (int i = 0; i < clb.Items.Count; i++)
                clb.SetItemChecked(i, targets.Contains(clb.Items[i].ToString()));
            F<ComboBox>(f, "cmbDataFilteringOption").SelectedIndex = filter;
            F<RadioButton>(f, "rbUpdateDatabase").Checked = updateDb;
            // Threshold 5 is the level against which the run's scores are marked T or F.
            F<TextBox>(f, "txtDWTTreshold").Text = "5";
            if (stop)
                f.BeginInvoke((Action)(() => Call(f, "btnStop_Click")));
            Call(f, "btnRun_Click");
            return f;
        }

        /// <summary>
        /// Flattens each result row into "window=flag" text so the rows can be compared as strings.
        /// </summary>
        static string[] Rows(frmPatterns f) => F<DataGridView>(f, "dgRunResults").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();

        // The dialog's OK and Cancel end it so that the patterns window takes input again; the list's times are on a 24-hour clock
        [Fact]
        public void PatternIsAddedAndEditedWithItsCurveFromModelDataAndCsvAndExported()
        {
            object[] measurements = null;
            using (var f = new frmPatterns(site.Owner, pm))
            {
                f.Show();
                Answering(m =>
                {
                    var edit = (frmEditPattern)m;
                    edit.cmbModel.SelectedItem = "Site1";
                    measurements = edit.cmbMeasurement.Items.Cast<object>().ToArray();
                    edit.cmbMeasurement.SelectedItem = "CL";
                    edit.cmbShapeType.SelectedItem = "POSITIVE_SPIKE";
                    edit.txtDescription.Text = "spike";
                    // The chained assignment sets both the status and the type combo to their
                    // first item.
                    edit.cmbStatus.SelectedIndex = edit.cmbType.SelectedIndex = 0;
                    edit.EventEndTimeStamp.Value = TestSite.DataStart.AddHours(13);
                    Call(edit, "btnSelect_Click");
                }, () => Call(f, "btnAddRule_Click"));
                Assert.True(f.Enabled);
                // Column 8 of the first row shows the event end, DataStart plus 13 hours, as
                // "2024/01/01 13:00".
                Assert.Equal("2024/01/01 13:00", F<DataGridView>(f, "dgPatterns")[8, 0].Value);
                Answering(m => Call(m, "btnCancel_Click"), () => Call(f, "btnEditRule_Click"));
                Assert.True(f.Enabled);
            }
            // The measurement combo listed the chosen model's three variables in this order.
            Assert.Equal(new object[] { "CL", "PH", "TU" }, measurements);
            int id = AddSpikePattern();
            var p = pm.PatternsList.Last();
            p.Description = "edited";
            p.EventEndTimeStamp = TestSite.DataStart.AddHours(4);
            Assert.True(pm.UpdatePattern(p) && pm.SavePatternToDB(id));
            Assert.Equal("edited", pm.PatternsList.Last().Description);
            // The curve table name pads the id to five digits, so id 7 gives P_00007.
            string table = "P_" + id.ToString("00000"), csv = Path.GetTempFileName();
            // Shortening the event end to 04:00 stores 4 × 6 + 1 = 25 samples instead of 31.
            Assert.Equal(25, Convert.ToInt32(Scalar("EDSPatterns", "select count(*) from " + table)));
            Assert.True(pm.SavePattern2CSV(id, csv));
            var lines = File.ReadAllLines(csv);
            Assert.Equal(new[] { "TimeStamp,TheVal", "2024/01/01 00:00:00,0.500" }, lines.Take(2));
            // The header plus the first three samples are written back, so the import should leave
            // 3 rows in the table.
            File.WriteAllLines(csv, lines.Take(4));
            Assert.True(pm.ImportFromFile(id, csv));
            Assert.Equal(3, Convert.ToInt32(Scalar("EDSPatterns", "select count(*) from " + table)));
            File.Delete(csv);
        }

        // A click on the chart sets the event start to the pointed sample, with its time of day
        [Fact]
        public void ChartClickSetsTheEventStartToThePointedSample()
        {
            AddSpikePattern();
            // The two values start different so the final assertion fails if the dialog callback
            // never ran.
            DateTime picked = DateTime.MinValue, pointed = DateTime.MaxValue;
            using (var f = new frmPatterns(site.Owner, pm))
            {
                f.Show();
                F<DataGridView>(f, "dgPatterns").CurrentCell = F<DataGridView>(f, "dgPatterns")[0, 0];
                Answering(m =>
                {
                    var viewer = F<ChartDirector.WinChartViewer>(m, "chartEDS");
                    var at = new MouseEventArgs(MouseButtons.Left, 1, viewer.Width / 3, viewer.Height / 2, 0);
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewer, new object[] { at });
                    // The nearest x value is a sample index, so multiplying it by 10 minutes turns
                    // it into the pointed sample's time.
                    pointed = TestSite.DataStart.AddMinutes(10 * ((ChartDirector.XYChart)viewer.Chart).getNearestXValue(viewer.PlotAreaMouseX));
                    // Select-start mode is switched on before the click, so that the click sets
                    // the event start.
                    Call(m, "btnSelectStart_Click");
                    m.GetType().GetMethod("chartEDS_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { viewer, at });
                    picked = ((frmEditPattern)m).EventStartTimeStamp.Value;
                    Call(m, "btnCancel_Click");
                }, () => Call(f, "btnEditRule_Click"));
            }
            Assert.Equal(pointed, picked);
        }

        /// <summary>
        /// Runs the spike over both days on both sites, using the data filtering option at index 3
        /// and without writing to the database.
        /// </summary>
        [Fact]
        public void RunOverTwoDaysAndTwoModelsListsChartsAndWritesTheDetectedWindows()
        {
            using (var f = Run(3, false, false, "Site1", "Site2"))
            {
                // Only the 5th, which holds the spike, reaches the threshold of 5; the flat 6th
                // scores 0.000 on both sites.
                Assert.Equal(new[] { "Site1 | 2024/01/05  |  5.477=T", "Site1 | 2024/01/06  |  0.000=F", "Site2 | 2024/01/05  |  5.477=T", "Site2 | 2024/01/06  |  0.000=F" }, Rows(f));
                F<DataGridView>(f, "dgRunResults").CurrentCell = F<DataGridView>(f, "dgRunResults")[0, 0];
                Call(f, "btnShowChart_Click");
                Assert.NotNull(F<ChartDirector.WinChartViewer>(f, "chartEDS").Chart);
            }
            // The newest file in the working directory whose name contains "Pattern_" is taken as
            // the run's output.
            string results = Directory.GetFiles(Environment.CurrentDirectory).Where(n => n.Contains("Pattern_")).OrderBy(File.GetLastWriteTime).Last();
            Assert.Contains("2024/01/06 04:30:00,0.500,", File.ReadAllText(results));
        }

        /// <summary>
        /// Rows 0 and 1 are Site1's detected and undetected days and rows 2 and 3 are Site2's; they
        /// are marked with different buttons, so each of the four outcomes is counted once.
        /// </summary>
        [Fact]
        public void MarkingResultsScoresTruePositivesNegativesAndFalseOnes()
        {
            using (var f = Run(3, false, false, "Site1", "Site2"))
            {
                var grid = F<DataGridView>(f, "dgRunResults");
                foreach (int row in new[] { 0, 1, 2, 3 })
                {
                    grid.CurrentCell = grid[0, row];
                    Call(f, row < 2 ? "button3_Click" : "button4_Click");
                }
                Assert.Equal("TP:1     TN:1     FP:1     FN:1", F<Label>(f, "lblResults").Text);
            }
        }

        // The box rescores with the threshold on screen, as the T/F buttons do
        [Fact]
        public void ShowTriggeredOnlyRescoresWithTheThresholdOnScreen()
        {
            using (var f = Run(3, false, false, "Site1"))
            {
                // Raising the threshold above the run's 5.477 leaves no row detected, so the
                // rescore counts no TP or FP.
                F<TextBox>(f, "txtDWTTreshold").Text = "6";
                F<DataGridView>(f, "dgRunResults").CurrentCell = F<DataGridView>(f, "dgRunResults")[0, 0];
                Call(f, "button3_Click");
                // Checking and unchecking the box makes the window rescore twice; the counts must
                // come out the same as after the T/F button.
                F<CheckBox>(f, "cbShowOnlyTriggered").Checked = true;
                F<CheckBox>(f, "cbShowOnlyTriggered").Checked = false;
                Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { pm.TP, pm.TN, pm.FP, pm.FN });
            }
        }

        // The exports take the folder of the file chosen in the save dialog
        [Fact]
        public void ResultsReportAndMatchDatesGoToTheChosenFiles()
        {
            // A fresh random temp folder, so the count of .bmp files below sees only this test's
            // output.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            using (var f = Run(3, false, false, "Site1"))
            {
                Answering(SaveAs(Path.Combine(dir, "report.csv")), () => Call(f, "btnSaveResultsToFiles_Click"));
                // The match-dates export asks a question, which is answered Yes, besides the save
                // dialog.
                Answering(SaveAs(Path.Combine(dir, "dates.csv"), "Yes"), () => Call(f, "btnCSVSaveMatchDates_Click"));
            }
            Assert.Contains("Site1 | 2024/01/05  |  5.477,", File.ReadAllText(Path.Combine(dir, "report.csv")));
            Assert.Equal(new[] { "Site1 | 2024/01/05  |  5.477", "Site1 | 2024/01/06  |  0.000" }, File.ReadAllLines(Path.Combine(dir, "dates.csv")));
            // Two bitmaps are written next to the chosen files.
            Assert.Equal(2, Directory.GetFiles(dir, "*.bmp").Length);
            Directory.Delete(dir, true);
        }

        // Cancelling the choice of a new classification file leaves the file chosen before as it is
        [Fact]
        public void CancellingANewClassificationFileKeepsTheEarlierOne()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            using (var f = new frmPatterns(site.Owner, pm))
            {
                f.Show();
                Answering(SaveAs(file), () => Call(f, "SelectNewTargetFile"));
                // A marker is appended so the test can tell whether the second, cancelled choice
                // rewrote the file.
                File.AppendAllText(file, "row");
                Answering(m => All(m).OfType<Button>().First(b => b.Text.TrimStart('&') == "Cancel").PerformClick(), () => Call(f, "SelectNewTargetFile"));
            }
            Assert.EndsWith("row", File.ReadAllText(file));
            File.Delete(file);
        }

        // Under a decimal comma the curve and the manual scale are stored, and a pattern without properties is updated
        [Fact]
        public void PatternIsSavedUnderADecimalCommaAndUpdatedWithoutProperties()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // French culture formats decimals with a comma, e.g. 2.5 as "2,5".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                AddSpikePattern();
                // Clearing Properties in the database means the manager built next reads a pattern
                // with no properties.
                site.Sql.Exec("EDSPatterns", "update PatternsList set Properties = NULL");
                // A second manager reloads the list from the database, so the pattern it edits
                // carries the null properties.
                var other = new PatternsManager(site.Owner);
                var p = other.PatternsList.Last();
                p.YAxisManualMax = 2.5;
                Assert.True(other.UpdatePattern(p));
                Assert.Equal(2.5, other.PatternsList.Last().YAxisManualMax);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StopEndsTheRun()
        {
            // The queued stop runs during the run, so no session results are kept.
            using (var f = Run(3, false, true, "Site1", "Site2"))
                Assert.Empty(pm.PatternSessionResults);
        }

        [Fact]
        public void AutomaticScanSettingsAreSavedAndLoaded()
        {
            // The first window saves the schedule and the second, built fresh, must read it back.
            using (var f = new frmPatterns(site.Owner, pm))
            {
                F<RadioButton>(f, "rbScanAtFixed").Checked = true;
                F<NumericUpDown>(f, "Scan_Schedule_Hour").Value = 5;
                Call(f, "btnSaveSetUp_Click");
            }
            using (var f = new frmPatterns(site.Owner, pm))
            {
                Assert.True(F<RadioButton>(f, "rbScanAtFixed").Checked);
                Assert.Equal(5, F<NumericUpDown>(f, "Scan_Schedule_Hour").Value);
            }
        }

        // The run writes AutoRunResults by the threshold on screen and clears the old rows of its target model
        [Fact]
        public void RunWithDatabaseUpdateReplacesTheTargetsOldResults()
        {
            // An old Site2 result from 01:00 is seeded so the run has a previous row to clear.
            site.Sql.Exec("EDSPatterns", "insert into AutoRunResults (PatternTag, Measurement, ModelName, StartTimeStamp, EndTimeStamp) values ('POSITIVE_SPIKE', 'CL', 'Site2', '2024/01/05 01:00:00', '2024/01/05 02:00:00')");
            Run(3, true, false, "Site2").Dispose();
            Assert.Equal(1, Convert.ToInt32(Scalar("EDSPatterns", "select count(*) from AutoRunResults")));
            // The one remaining row starts 01:40, five hours before the 06:40 spike sample,
            // matching the pattern's 31-sample window.
            Assert.Equal(new DateTime(2024, 1, 5, 1, 40, 0), Scalar("EDSPatterns", "select StartTimeStamp from AutoRunResults"));
        }

        // The data filter reads the events of the target model, not of the pattern's model
        [Fact]
        public void TriggeredEventsOnlyFilterUsesTheTargetModelsEvents()
        {
            // A closed Site2 event covering the first half of the 5th; filter option 0 has to read
            // it from Site2 for the spike to stay in the results.
            site.Sql.Exec("Site2", "insert into ModelEvents (PendingTimeStamp, CloseTimeStamp, EventStatus) values ('2024/01/05 00:00:00', '2024/01/05 12:00:00', 4)");
            using (var f = Run(0, false, false, "Site2"))
                Assert.Equal(new[] { "Site2 | 2024/01/05  |  5.477=T", "Site2 | 2024/01/06  |  0.000=F" }, Rows(f));
        }

        // NEGATIVE_SPIKE scores the window's deviation against its sample (W_Sample) and flags the detection
        [Fact]
        public void NegativeSpikeIsDetectedWhereTheSampleDrops()
        {
            // Forty samples of 1.0 with one drop to 0.01 at index 5; the runner gets a 31-point
            // all-zero base curve and threshold 5.
            double[] data = Enumerable.Repeat(1.0, 40).ToArray();
            data[5] = 0.01;
            pm.DataFilteringOption = 3;
            pm.myCalcPatternWindowStatistics = new CalcPatternWindowStatistics(pm, "", "");
            var runner = new Patterns_Runner(pm, new double[31], data, data.Select((v, i) => Day5.AddMinutes(i)).ToArray(), 5, "Site1");
            Assert.True(runner.calcFit("NEGATIVE_SPIKE"));
            // Among the first eight positions, only index 5 is classed as a detection.
            Assert.Equal(new[] { 5 }, Enumerable.Range(0, 8).Where(runner.GetPatternClass));
            Assert.Equal(17.5, runner.GetPatternRusult(5), 1);
        }

        // The variable lookups read the named model
        [Fact]
        public void LimitsAreTakenFromTheNamedModel()
        {
            // Site2's value 12 differs from Site1's 14, so a lookup on the wrong model would fail.
            Assert.Equal(12, pm.myPatterns_External_Source.getLimitsForVarName("Site2", "CL")[0]);
        }

        // The automatic tab's Check all and UnCheck all set its models, whatever the manual tab's choice
        [Fact]
        public void AutomaticTabChecksAndUnchecksAllModels()
        {
            using (var f = new frmPatterns(site.Owner, pm))
            {
                f.Show();
                var models = F<CheckedListBox>(f, "clbTargetDatabasesAutmatic");
                F<RadioButton>(f, "rbCheckAll").Checked = true;
                // The manual tab's Check all is set first, to show it does not override the
                // automatic tab's choice.
                F<RadioButton>(f, "rbCheckAllAuto").Checked = true;
                Assert.Equal(models.Items.Count, models.CheckedItems.Count);
                F<RadioButton>(f, "rbUnCheckAllAuto").Checked = true;
                Assert.Empty(models.CheckedItems);
            }
        }

        // Date navigation charts the pattern chosen by a double-click
        [Fact]
        public void DateNavigationChartsTheDoubleClickedPattern()
        {
            AddSpikePattern();
            using (var f = new frmPatterns(site.Owner, pm))
            {
                f.Show();
                F<DataGridView>(f, "dgPatterns").CurrentCell = F<DataGridView>(f, "dgPatterns")[0, 0];
                f.GetType().GetMethod("dgPatterns_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                Assert.Equal(0, F<int>(f, "patternIndex"));
                F<DateTimePicker>(f, "StartTimeStamp").Value = TestSite.DataStart.AddDays(30);
                F<DateTimePicker>(f, "EndTimeStamp").Value = TestSite.DataStart.AddDays(31);
                Call(f, "btnDateBack_Click");
                // One day of 10-minute samples gives 24 × 6 + 1 = 145 points.
                Assert.Equal(145, pm.PatternRawData.Length);
            }
        }
    }
}
