/*
 * Drives the model window's Charts tab against a seeded Site1 database and checks charts, exports,
 * rule marks, colour settings and event classification through the ChartsViewer's private
 * controls. xUnit builds a new instance per test, so the constructor seeds Site1, opens frmModel
 * on its Charts tab and starts a timer that answers or closes modal dialogs, and Dispose deletes
 * the seeded rows and restores the repository models. Tests reach controls and internal state by
 * field name through F, pick variables, dates and a chart type with Select, then click the
 * viewer's buttons and compare the log, the DBManager connection slots, the dialog list or the
 * database afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinChartViewer = ChartDirector.WinChartViewer;
using DralaLia.Panels;
using Xunit;

namespace DetectorThinClient.Tests
{
    // The model window's charts tab: chart types over Site1's data, the bitmap export and the event classification.
    [Collection("Site")]
    public class ChartsViewerTests : IDisposable
    {
        readonly TestSite site;
        readonly frmModel window;
        readonly ChartsViewer cv;
        // Modal dialogs are answered by OnDialog, or closed and listed in dialogs (none may block the run).
        readonly Timer timer = new Timer { Interval = 200 };
        readonly System.Collections.Generic.List<string> dialogs = new System.Collections.Generic.List<string>();
        Func<Form, bool> OnDialog;
        /// <summary>
        /// Snapshot of the repository models taken before the window opens, copied back in Dispose.
        /// </summary>
        readonly Definitions.ModelProperties[] models;

        public ChartsViewerTests(TestSite site)
        {
            this.site = site;
            // Seeds 144 samples 20 minutes apart from TestSite.DataStart into ModelMulti and
            // ModelDensity, with values that cycle with the sample index.
            var sql = new System.Text.StringBuilder();
            for (int i = 0; i < 288; i += 2)
                sql.AppendFormat("insert into ModelMulti values ('{0:yyyy/MM/dd HH:mm:ss}', {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, '*');insert into ModelDensity values ('{0:yyyy/MM/dd HH:mm:ss}', {2}, {9}, {10}, {11});",
                    TestSite.DataStart.AddMinutes(10 * i), i % 100, (i % 50) / 50.0, i % 7, i % 13, 5 + i % 11, i % 9, i % 5, i % 3, 0.4 + (i % 20) / 100.0, 6.8 + (i % 30) / 100.0, 0.3 + (i % 24) / 100.0);
            // One event triggered at 2024/01/01 10:10, whose SystemDetails text the classification
            // test expects in the dialog and whose trigger time heads the events list.
            sql.Append("insert into ModelEvents (PendingTimeStamp, TriggerTimeStamp, CloseTimeStamp, EventStatus, EventSeverity, AlarmFlages, EventDetails, SystemDetails, UserDetails, UserClassification) values ('2024/01/01 10:00:00', '2024/01/01 10:10:00', '2024/01/01 12:00:00', 2, 3, 1, '<EventDetails><Alarm><Key>CL</Key><AlarmTypeKey>VAR_OUT_OF_USER_LIMITS</AlarmTypeKey></Alarm></EventDetails>', 'CL out of user limits', '', 0);");
            // One manual quality sample, read back by the raw data test, and two alert policy rows
            // that the no-policy test deletes.
            sql.Append("insert into ManualQualitySamples values ('2024/01/02 08:00:00', 3, 0.45, 0.6, 0.3);insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, P1) values (256, 'BM', 1, 4);insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, P1) values (128, 'BAD', 1, 8);");
            // A model version with three variables whose user limits are 0.1 to 10 (the histogram
            // axis range) and one rule, "CL > 0.55", offered for marking.
            sql.Append("insert into ModelVersions (TimeStamp, ModelXML) values ('2023/12/02 00:00:00', '<DralaLiaModel><Header><InputDataFile>Site1</InputDataFile></Header><Variables>");
            for (int i = 0; i < 3; i++)
                sql.Append("<Variable><No>" + (i + 1) + "</No><Name>" + TestSite.Vars[i] + "</Name><VarRole>1</VarRole><Units>mg/l</Units><ValidLow>0</ValidLow><ValidHigh>14</ValidHigh><UserLow>0.1</UserLow><UserHigh>10</UserHigh><SemanticName>" + TestSite.Vars[i] + "</SemanticName></Variable>");
            sql.Append("</Variables><Rules><Rule><Id>1</Id><Tag>R1</Tag><Logic>CL > 0.55</Logic></Rule></Rules></DralaLiaModel>');");
            site.Sql.Exec("Site1", sql.ToString());
            timer.Tick += (o, e) =>
            {
                // The open forms are copied with ToList before any is closed, since closing a form
                // changes Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (OnDialog == null || !OnDialog(f)) { dialogs.Add(f.GetType().Name + " " + f.Text); f.Close(); }
                }
            };
            timer.Start();
            // Array.Clone is shallow: it keeps the original model objects, so Dispose can put them
            // back into the first two slots if the window replaced entries.
            models = (Definitions.ModelProperties[])site.Owner.myDataRepository.Models.Clone();
            window = new frmModel(site.Owner, "Site1", 0);
            window.Show();
            var tabs = (TabControl)window.Controls.Find("tabModel", true)[0];
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == "Charts");
            cv = tabs.SelectedTab.Controls.OfType<ChartsViewer>().First();
        }

        public void Dispose()
        {
            timer.Dispose();
            window.Dispose();
            Array.Copy(models, site.Owner.myDataRepository.Models, 2);
            // Removes everything the constructor seeded and what tests wrote: the UserTag set by
            // classification and the colour scales in both the Site1 and MindsetDetectorSystem
            // databases.
            site.Sql.Exec("Site1", "delete from ModelVersions where TimeStamp = '2023/12/02 00:00:00';delete from ModelEvents;delete from ModelMulti;delete from ModelDensity;delete from ManualQualitySamples;delete from ModelAlertPolicy;delete from VarColorScale;update ModelData set UserTag = 0");
            site.Sql.Exec("MindsetDetectorSystem", "delete from VarColorScale");
        }

        /// <summary>
        /// Reads an instance field by name, public or not; a name missing on the runtime type makes
        /// GetField return null and the call throw NullReferenceException.
        /// </summary>
        static T F<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o); }

        /// <summary>
        /// Counts log lines from ChartsViewer or ColorScaleManager in today's log file, 0 when it
        /// does not exist; tests compare counts before and after a click, so only new entries
        /// matter.
        /// </summary>
        int LoggedErrors()
        {
            string log = Path.Combine(site.Owner.myLogManager.LogFolder, "DetectorThinClient_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            return File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains("ChartsViewer.") || l.Contains("ColorScaleManager")) : 0;
        }

        /// <summary>
        /// Number of DBManager connection slots marked in use; an unchanged count after a click
        /// shows every slot taken was given back.
        /// </summary>
        int TakenSlots() { return F<bool[]>(site.Owner.myDBManager, "connUsed").Count(u => u); }

        /// <summary>
        /// Checks exactly the listed variables, switches to history mode and sets a window from
        /// 2023/12/04 to 2024/01/03 that covers the seeded event and manual sample; the chart type
        /// is set last.
        /// </summary>
        void Select(int chartType, params string[] vars)
        {
            var clb = F<CheckedListBox>(cv, "clbVars");
            for (int i = 0; i < clb.Items.Count; i++) clb.SetItemChecked(i, vars.Contains(clb.Items[i].ToString()));
            F<RadioButton>(cv, "rbHistoryChart").Checked = true;
            F<DateTimePicker>(cv, "dtStartTime").Value = new DateTime(2023, 12, 4);
            F<DateTimePicker>(cv, "dtEnddate").Value = new DateTime(2024, 1, 3);
            F<ComboBox>(cv, "cmbChartType").SelectedIndex = chartType;
        }

        [Theory]
        [InlineData(0, "CL,PH")]
        [InlineData(1, "CL,PH")]
        [InlineData(2, "CL,PH")]
        [InlineData(3, "CL,PH")]
        [InlineData(5, "CL,PH")]
        [InlineData(7, "CL")]
        [InlineData(8, "CL")]
        [InlineData(9, "CL")]
        [InlineData(10, "CL")]
        [InlineData(11, "CL")]
        [InlineData(12, "CL")]
        [InlineData(14, "CL,PH")]
        [InlineData(15, "CL,PH")]
        [InlineData(17, "CL")]
        [InlineData(18, "CL")]
        public void EachChartTypeDrawsTheModelData(int chartType, string vars)
        {
            Select(chartType, vars.Split(','));
            int errors = LoggedErrors(), slots = TakenSlots();
            var viewer = F<WinChartViewer>(cv, "theChart");
            // Cleared first so that the image assertion can only pass on a chart drawn by this
            // click.
            viewer.Chart = null;
            F<Button>(cv, "btnRefershChart").PerformClick();
            Assert.Equal(errors, LoggedErrors());
            Assert.Equal(slots, TakenSlots());
            Assert.Empty(dialogs);
            Assert.NotNull(viewer.Image);
        }

        [Fact]
        public void HistogramAxisShowsEveryLabelItWasGiven()
        {
            Select(7, "CL");
            F<Button>(cv, "btnRefershChart").PerformClick();
            ChartDirector.Axis axis = ((ChartDirector.XYChart)F<WinChartViewer>(cv, "theChart").Chart).xAxis();
            // Five ticks spread evenly over the seeded user range 0.1 to 10: step (10 - 0.1) / 4 =
            // 2.475, so 0.1, 2.575, 5.05, 7.525 and 10 print as 00.10, 02.58, 05.05, 07.53 and
            // 10.00.
            Assert.Equal(new[] { "00.10", "02.58", "05.05", "07.53", "10.00" }, F<System.Collections.Generic.List<double>>(axis, "Ticks").Select(t => axis.getFormattedLabel(t)));
        }

        [Fact]
        public void RawDataListsTheEventsAndTheManualSamples()
        {
            Select(0, "CL");
            F<CheckBox>(cv, "cbShowManualSamples").Checked = true;
            F<Button>(cv, "btnRefershChart").PerformClick();
            Assert.StartsWith("2024/01/01 10:10   ,", F<CheckedListBox>(cv, "lstEvents").Items[0].ToString());
            // The seeded sample's 0.6 shows under clmTotalCL and its 0.45 under clmFreeCL.
            Assert.Equal(new object[] { "2024/01/02", "0.60", "0.45" }, new[] { "clmDate", "clmTotalCL", "clmFreeCL" }.Select(c => F<DataGridView>(cv, "dgSamples")[c, 0].Value));
        }

        [Theory]
        [InlineData(0, "CL")]
        [InlineData(5, "CL,PH")]
        [InlineData(7, "CL")]
        [InlineData(12, "CL")]
        public void CreatePdfSavesTheChartAsBitmap(int chartType, string vars)
        {
            Select(chartType, vars.Split(','));
            string file = Path.Combine(Path.GetTempPath(), "chart" + Guid.NewGuid().ToString("N") + ".bmp");
            F<SaveFileDialog>(cv, "saveFileDialog1").FileName = file;
            // Presses Save in the modal save dialog; the preset FileName decides where the bitmap
            // goes.
            OnDialog = f => { f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick(); return true; };
            F<Button>(cv, "btnCreatePDF").PerformClick();
            // A bitmap file begins with the two ASCII characters BM.
            Assert.Equal("BM", new string(File.ReadAllText(file).Take(2).ToArray()));
            File.Delete(file);
        }

        [Theory]
        [InlineData(17, "CL")]
        [InlineData(9, "CL")]
        [InlineData(1, "CL,PH")]
        public void CancellingCreatePdfWritesNoFile(int chartType, string vars)
        {
            Select(chartType, vars.Split(','));
            string file = Path.Combine(Path.GetTempPath(), "chart" + Guid.NewGuid().ToString("N") + ".bmp");
            F<SaveFileDialog>(cv, "saveFileDialog1").FileName = file;
            // Presses Cancel, so the viewer must not write the preset file.
            OnDialog = f => { f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(); return true; };
            F<Button>(cv, "btnCreatePDF").PerformClick();
            Assert.False(File.Exists(file));
        }

        [Theory]
        [InlineData(17, "CL", false)]
        [InlineData(0, "CL", true)]
        [InlineData(5, "CL,PH", false)]
        public void AMeasurementWithoutValueLeavesTheChartDrawn(int chartType, string vars, bool validOnly)
        {
            // A ModelData row with PH and TU but no CL value, removed in finally so the following
            // tests never see it.
            site.Sql.Exec("Site1", "insert into ModelData (TimeStamp, Status, UserTag, PH, TU) values ('2024/01/01 12:05:00', 0, 0, 7, 0.3)");
            try
            {
                Select(chartType, vars.Split(','));
                F<CheckBox>(cv, "cbShowValidOnly").Checked = validOnly;
                int errors = LoggedErrors();
                F<WinChartViewer>(cv, "theChart").Chart = null;
                F<Button>(cv, "btnRefershChart").PerformClick();
                Assert.Equal(errors, LoggedErrors());
                Assert.NotNull(F<WinChartViewer>(cv, "theChart").Chart);
            }
            finally { site.Sql.Exec("Site1", "delete from ModelData where TimeStamp = '2024/01/01 12:05:00'"); }
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void ChartsOfAModelWithoutAlertPolicyUseTheDefaultLimit(int chartType)
        {
            // No restore is needed: Dispose clears ModelAlertPolicy anyway and the next test's
            // constructor seeds it again.
            site.Sql.Exec("Site1", "delete from ModelAlertPolicy");
            Select(chartType, "CL");
            int errors = LoggedErrors();
            F<WinChartViewer>(cv, "theChart").Chart = null;
            F<Button>(cv, "btnRefershChart").PerformClick();
            Assert.Equal(errors, LoggedErrors());
            Assert.NotNull(F<WinChartViewer>(cv, "theChart").Chart);
        }

        [Fact]
        public void ClassifyingTheCheckedEventStoresItInModelEventsAndModelData()
        {
            Select(0, "CL");
            F<Button>(cv, "btnRefershChart").PerformClick();
            var events = F<CheckedListBox>(cv, "lstEvents");
            events.SetItemChecked(events.FindString("2024/01/01 10:10"), true);
            string systemDescription = null;
            OnDialog = f =>
            {
                // Only the classification dialog is answered here; any other modal returns false,
                // so the timer closes and records it, which is how the message box after the
                // second click lands in dialogs.
                if (!(f is frmClassifiyEvent c)) return false;
                systemDescription = c.txtSystemDescription.Text;
                ((RadioButton)c.Controls.Find("rbTrue", true)[0]).Checked = true;
                c.cmbEventGroupClassification.SelectedIndex = (int)Definitions.EventGroupClassification.Site_work;
                c.txtUserDescription.Text = "Pipe works";
                ((Button)c.Controls.Find("btnUpdate", true)[0]).PerformClick();
                return true;
            };
            int slots = TakenSlots();
            F<Button>(cv, "btnTagHistoricalRecords").PerformClick();
            F<Button>(cv, "btnTagHistoricalRecords").PerformClick(); // without overwrite the second one updates nothing and says so
            Assert.Equal(slots, TakenSlots());
            Assert.Contains(dialogs, d => d.StartsWith("MessageBoxForm"));
            Assert.Equal("CL out of user limits", systemDescription); // from SystemDetails, not the classification time
            using (var c = site.Sql.Open("Site1"))
            {
                var cmd = c.CreateCommand();
                cmd.CommandText = "select UserClassification, EventGroupClassification, UserDetails, (select count(*) from ModelData where UserTag = 4) from ModelEvents where SystemDetails = 'CL out of user limits'";
                using (var r = cmd.ExecuteReader())
                {
                    r.Read();
                    // Both classification columns read 4, the user text is wrapped in UserDetails
                    // XML, and 12 ModelData rows carry UserTag 4.
                    Assert.Equal(new object[] { 4, 4, "<UserDetails><UserFreeText>Pipe works</UserFreeText><Patterns /></UserDetails>", 12 }, new[] { r[0], r[1], r[2], r[3] });
                }
            }
        }

        [Fact]
        public void FirstAndLastDateButtonsReadTheModelDatabase()
        {
            Select(0, "CL");
            // The first-date button sets the start to the first seeded sample, the next-window
            // button moves it 30 days on, and the last-date button sets the end to two days after
            // the start of the data.
            F<Button>(cv, "btnGetFirstDate").PerformClick();
            Assert.Equal(TestSite.DataStart, F<DateTimePicker>(cv, "dtStartTime").Value);
            F<Button>(cv, "btnShiftWindowNext").PerformClick();
            Assert.Equal(TestSite.DataStart.AddDays(30), F<DateTimePicker>(cv, "dtStartTime").Value);
            F<Button>(cv, "btnGetLastDate").PerformClick();
            Assert.Equal(TestSite.DataStart.AddDays(2), F<DateTimePicker>(cv, "dtEnddate").Value);
        }

        [Fact]
        public void ColourSelectionIsKeptInVarColorScale()
        {
            Select(0, "CL");
            OnDialog = f =>
            {
                // The cast assumes the colour dialog is the only modal opened during this test.
                var c = (frmColorSelection)f;
                c.lblSelectedColor.BackColor = System.Drawing.Color.Red;
                c.txtMaximum.Text = "5";
                ((Button)c.Controls.Find("btnOK", true)[0]).PerformClick();
                return true;
            };
            cv.updateColorBox();
            F<TabControl>(cv, "tbChartsParameters").SelectedIndex = 1;
            F<Button>(cv, "btnColorVar1").PerformClick();
            // Red is stored as the hex string FF0000, and the chosen maximum 5 reaches both the
            // scale list and the txtHigh1 box.
            Assert.Contains(cv.myColorScaleManager.VarColorScaleList, v => v.VarName == "CL" && v.VarColor == "FF0000" && v.MaxValue == 5);
            Assert.Equal("5", F<TextBox>(cv, "txtHigh1").Text);
        }

        [Fact]
        public void TheModelRulesAreOfferedForMarkingAndGiveTheirSlotBack()
        {
            // The combo lists the Logic text of each rule in the seeded model version.
            Assert.Equal(new object[] { "CL > 0.55" }, F<ComboBox>(cv, "selectMarkByRule").Items.Cast<object>());
            Select(0, "CL");
            F<ComboBox>(cv, "selectMarkByRule").SelectedIndex = 0;
            F<DateTimePicker>(cv, "dtEnddate").Value = TestSite.DataStart.AddMinutes(50); // CL stays under 0.55 in the first hour
            int slots = TakenSlots();
            F<Button>(cv, "btnRefershChart").PerformClick();
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void ARuleMarkEnclosesTheSampleWhereTheRuleHolds()
        {
            Select(0, "CL");
            F<ComboBox>(cv, "selectMarkByRule").SelectedIndex = 0;
            F<DateTimePicker>(cv, "dtEnddate").Value = TestSite.DataStart.AddMinutes(60); // CL goes over 0.55 at 01:00, the last of the seven samples
            F<Button>(cv, "btnRefershChart").PerformClick();
            var axis = ((ChartDirector.XYChart)F<WinChartViewer>(cv, "theChart").Chart).xAxis();
            // A single zone from x 5 to x 7, with the colour value given, surrounds index 6, the
            // seventh sample, where the rule first holds.
            Assert.Equal(new double[] { 5, 7, 0xA8A8A8 }, Assert.Single(F<System.Collections.Generic.List<double[]>>(axis, "Zones")));
        }
    }
}
