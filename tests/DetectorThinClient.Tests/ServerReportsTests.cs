/*
 * Seeds two site databases with events, alert policies, a model parameter and processing rows,
 * opens frmServerReports on the shared fixture owner, and runs each report through its private
 * controls and handlers via reflection. The tests then check rows of the report grid. The
 * constructor seeds the event data for every test, but scripts the EDSPatternsTasks hit-ratio rows
 * once, guarded by a static flag. Dispose removes the seeded rows by timestamp cutoff and marker
 * values, so later tests see the fixture as it was. Run sets the report, the models and the date
 * range the same way each time, and Row finds a grid row by its leading cells. Some tests also
 * check that a report leaves no extra open connections or taken DBManager slots behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DetectorThinClient.Tests
{
    // frmServerReports as frmMap's Tools menu opens it; the rows below are put in Site1/Site2 for March-April 2031 and removed after each test.
    [Collection("Site")]
    public class ServerReportsTests : IDisposable
    {
        /// <summary>
        /// Static, because xUnit builds a new instance for every test; the flag keeps the hit-ratio
        /// rows from being inserted again.
        /// </summary>
        static bool patternsTasks;
        readonly TestSite site;
        readonly frmServerReports form;

        /// <summary>
        /// The TestSite comes from the "Site" collection fixture, so every test in the collection
        /// shares its databases and owner.
        /// </summary>
        public ServerReportsTests(TestSite site)
        {
            this.site = site;
            if (!patternsTasks)
            {
                site.Script("EDSPatternsTasks", "EDSPatternsTasks.sql");
                // Site1 gets two hit-ratio rows and Site2 one; report 17 reads them.
                site.Sql.Exec("EDSPatternsTasks", "insert into RulesHitRatio values ('Site1',1,2,2,1);insert into RulesHitRatio values ('Site1',1,2,3,0);insert into RulesHitRatio values ('Site2',1,1,1,0)");
                patternsTasks = true;
            }
            // A shared insert prefix; each Event call supplies one values tuple.
            const string ev = "insert into ModelEvents (PendingTimeStamp, TriggerTimeStamp, CloseTimeStamp, EventStatus, UserClassification, SystemClassification, EventGroupClassification, SystemEventGroupClassification, EventDetails) values ";
            // Site1 gets four events with statuses 4 to 7, a CL detector with history 3,1,0,4,2
            // and weekly counts 5|6|7, a PH detector with no history, indicator parameter 977 set
            // to VE, and three ModelData rows processed 10, 45 and 90 minutes after their
            // timestamps.
            site.Sql.Exec("Site1", ev + Event("03/10", 4, "4", "4", "10", "10", "CL", "VAR_OUT_OF_USER_LIMITS") + ";" + ev + Event("03/12", 5, "1", "null", "7", "2", "PH", "VAR_ROC") + ";"
                + ev + Event("04/05", 6, "null", "3", "null", "1", "CL", "VAR_OUT_OF_STATSTICAL_LIMITS") + ";" + ev + Event("03/20", 7, "4", "null", "10", "12", "TU", "VAR_OUT_OF_USER_LIMITS") + ";"
                + Detector(1, "CL", "3,1,0,4,2", "'5|6|7'") + Detector(16, "PH", "null,null,null,null,null", "null")
                + "insert into ModelParameters values (977, 'MODEL_INDICATORS', 'VE');"
                + "insert into ModelData (TimeStamp, LastProcessTime) values ('2031/03/02 00:00:00', '2031/03/02 00:10:00');insert into ModelData (TimeStamp, LastProcessTime) values ('2031/03/02 00:10:00', '2031/03/02 00:55:00');"
                + "insert into ModelData (TimeStamp, LastProcessTime) values ('2031/03/02 00:20:00', '2031/03/02 01:50:00')");
            // Site2 gets two CL events, one of which has every classification null, and a CL
            // detector with history 1,0,0,0,0.
            site.Sql.Exec("Site2", ev + Event("04/20", 4, "3", "3", "12", "12", "CL", "VAR_OUT_OF_USER_LIMITS") + ";" + ev + Event("04/10", 3, "null", "null", "null", "null", "CL", "VAR_ROC") + ";"
                + Detector(1, "CL", "1,0,0,0,0", "null"));
            form = new frmServerReports(site.Owner);
            // Showing the form creates its controls, which the reflected handlers work on.
            form.Show();
        }

        /// <summary>
        /// Builds an event pending at 08:00, triggered at 08:10 and closed at 08:50 on the given
        /// day. The class arguments go into the SQL as they are, so the text null becomes a
        /// database NULL. The alarm description is the key, a space, then the type.
        /// </summary>
        static string Event(string day, int status, string user, string system, string group, string systemGroup, string key, string type)
        {
            string t = "'2031/" + day + " 08:";
            return "(" + t + "00:00', " + t + "10:00', " + t + "50:00', " + status + ", " + user + ", " + system + ", " + group + ", " + systemGroup + ", '<EventDetails><Alarm><Key>" + key
                + "</Key><AlarmTypeKey>" + type + "</AlarmTypeKey><TriggerTimeStamp>2031/" + day + " 08:10:00</TriggerTimeStamp><Description>" + key + " " + type + "</Description></Alarm></EventDetails>')";
        }

        /// <summary>
        /// UserClassification 77 marks every seeded policy for removal in Dispose. History holds
        /// five comma-separated counts, and perWeek is a raw SQL literal, either quoted or null.
        /// </summary>
        static string Detector(int type, string key, string history, string perWeek)
        {
            return "insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, History_TP, History_FP, History_FN, History_NC, History_OT, CountPerWeek, UserClassification) values ("
                + type + ", '" + key + "', 0, " + history + ", " + perWeek + ", 77);";
        }

        public void Dispose()
        {
            form.Dispose();
            for (int i = 0; i < 2; i++)
                site.Owner.myDataRepository.Models[i].myAlertPolicyManager = null; // loaded by the detectors' learning of reports 3 and 6
            // The cutoff lies before every seeded timestamp, and 77 and 977 mark the policy and
            // parameter rows, so rows that were there before stay.
            foreach (string db in new[] { "Site1", "Site2" })
                site.Sql.Exec(db, "delete from ModelEvents where PendingTimeStamp >= '2031/01/01';delete from ModelAlertPolicy where UserClassification = 77;delete from ModelParameters where ParameterId = 977;delete from ModelData where TimeStamp >= '2031/01/01'");
        }

        /// <summary>
        /// Reads a field of the form by name, public or private, and casts it to the requested
        /// control type.
        /// </summary>
        T F<T>(string name) => (T)typeof(frmServerReports).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Counts the true entries of DBManager.connUsed; tests compare this before and after a run
        /// to see that every slot taken was handed back.
        /// </summary>
        int TakenSlots() => ((bool[])typeof(DBManager).GetField("connUsed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site.Owner.myDBManager)).Count(u => u);

        // the stand-in's connections still open once the idle pooled ones are closed
        int OpenConnections()
        {
            // Closing the idle pooled connections first leaves only connections still held open in
            // the count.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            // Counts established TCP connections to the test database server's port.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Count(c => c.RemoteEndPoint.Port == site.Sql.Port && c.State == TcpState.Established);
        }

        /// <summary>
        /// Invokes a private event handler with a null sender and empty arguments, as a click
        /// would.
        /// </summary>
        void Call(string method) => typeof(frmServerReports).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        // picks the report, checks the models, sets both dates and runs it; report 3's pick shows a message box, so its handler is taken off first
        DataGridView Run(int report, params string[] checkedModels)
        {
            ComboBox list = F<ComboBox>("cmbReportsList");
            if (report == 3)
                list.SelectedIndexChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "cmbReportsList_SelectedIndexChanged");
            // The list is zero-based, so report n sits at index n - 1.
            list.SelectedIndex = report - 1;
            CheckedListBox models = F<CheckedListBox>("cblModels");
            // With no models named, both sites are checked.
            foreach (string m in new[] { "Site1", "Site2" })
                models.SetItemChecked(models.Items.IndexOf(m), checkedModels.Length == 0 || checkedModels.Contains(m));
            // This range takes in every seeded event and processing row.
            F<DateTimePicker>("dtFromDate").Value = new DateTime(2031, 3, 1);
            F<DateTimePicker>("dtToDate").Value = new DateTime(2031, 4, 30, 23, 0, 0);
            // The check boxes switch the date filters on.
            F<CheckBox>("cbFromDate").Checked = true;
            F<CheckBox>("cbToDate").Checked = true;
            Call("btnRunAllModels_Click");
            return F<DataGridView>("dgReport");
        }

        /// <summary>
        /// Turns each row into strings, with null cells as "", and returns the first row whose
        /// leading cells equal the given values in order; First throws when none matches, which
        /// fails the test.
        /// </summary>
        static string[] Row(DataGridView grid, params string[] first)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray())
                .First(v => first.Select((f, i) => f == v[i]).All(b => b));
        }

        [Fact]
        public void MapToolsMenuOpensTheServerReportsWithTheModels()
        {
            using (frmMap map = new frmMap(site.Owner))
            {
                ((ToolStripMenuItem)typeof(frmMap).GetField("mnuServerReports", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map)).PerformClick();
                // Single, excluding the form built in the constructor, proves that the menu opened
                // exactly one new report window.
                using (frmServerReports opened = Application.OpenForms.OfType<frmServerReports>().Single(f => f != form))
                {
                    CheckedListBox models = (CheckedListBox)opened.Controls.Find("cblModels", true)[0];
                    Assert.Equal(new[] { "Site1", "Site2" }, models.Items.Cast<string>());
                }
            }
        }

        [Fact]
        public void Report1CountsEventsByUserClassUnderTheirColumns()
        {
            // The expected counts follow the user classes seeded in the constructor: 4, 1, none
            // and 4 for Site1, and 3 and none for Site2.
            DataGridView grid = Run(1);
            Assert.Equal(new[] { "Site1", "4", "1", "1", "0", "0", "2" }, Row(grid, "Site1"));
            Assert.Equal(new[] { "Site2", "1", "0", "0", "0", "1", "0" }, Row(grid, "Site2"));
        }

        [Fact]
        public void Report2KeepsTheLastMonthAndItsTrueCount()
        {
            // Site1's events fall three in March and one in April, so the month rows hold 3 and 1.
            DataGridView grid = Run(2, "Site1");
            Assert.Equal(new[] { "Site1", "2031/3", "3", "0", "1", "0", "0", "2" }, Row(grid, "Site1", "2031/3"));
            Assert.Equal(new[] { "Site1", "2031/4", "1", "1", "0", "0", "0", "0" }, Row(grid, "Site1", "2031/4"));
        }

        [Fact]
        public void Report3WritesTheTotalBeforeTheDetectorCountsAndLearnsTheDetectors()
        {
            DateTime before = DateTime.Now.AddSeconds(-1);
            DataGridView grid = Run(3);
            // The 10 is the sum of the CL detector's history, 3 + 1 + 0 + 4 + 2, placed before the
            // separate counts.
            Assert.Equal(new[] { "Site1", "VAR_OUT_OF_USER_LIMITS", "CL", "10", "3", "1", "0", "2", "4" }, Row(grid, "Site1", "VAR_OUT_OF_USER_LIMITS"));
            Assert.Equal(new[] { "Site2", "VAR_OUT_OF_USER_LIMITS", "CL", "1", "1", "0", "0", "0", "0" }, Row(grid, "Site2"));
            // Running report 3 also stamps the model's detector-performance validation time; the
            // one second taken off allows for clock granularity.
            Assert.True(site.Owner.myDataRepository.Models[0].ValidateDate_DetectorPerformence > before);
        }

        [Fact]
        public void Report4SplitsTheWeeksAndGreysTheCurrentWeek()
        {
            DataGridView grid = Run(4);
            // The weekly literal 5|6|7 is split into one column per week; the cell after it is
            // empty.
            Assert.Equal(new[] { "Site1", "VAR_OUT_OF_USER_LIMITS", "CL", "5", "6", "7", "" }, Row(grid, "Site1").Take(7));
            DataGridViewColumn grey = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DefaultCellStyle.BackColor == System.Drawing.Color.LightGray);
            // The grey column is the current week, numbered 1 + DayOfYear / 7 with integer
            // division, e.g. day 10 gives week 2.
            Assert.Equal((1 + DateTime.Now.DayOfYear / 7).ToString(), grey.HeaderText);
        }

        [Fact]
        public void Report4GivesAShorterRowOnlyItsOwnWeeks()
        {
            site.Sql.Exec("Site1", Detector(2, "PH", "null,null,null,null,null", "'8'"));
            // A policy with the single weekly count 8 fills only its first week column and leaves
            // the next ones empty.
            Assert.Equal(new[] { "Site1", "VAR_OUT_OF_STATSTICAL_LIMITS", "PH", "8", "", "" }, Row(Run(4, "Site1"), "Site1", "VAR_OUT_OF_STATSTICAL_LIMITS").Take(6));
        }

        [Fact]
        public void Report4ExportsItsOwnTableToCsv()
        {
            Run(4);
            string file = Path.Combine(Path.GetTempPath(), "ServerReport4.csv");
            File.Delete(file);
            // The export handler takes the full file path from this text box.
            F<TextBox>("txtOutputFolder").Text = file;
            // Export2CSV ends with a message box; close it as soon as it waits
            EventHandler close = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
            Application.Idle += close;
            try { Call("btnExport4Excel_Click"); }
            finally { Application.Idle -= close; }
            string[] lines = File.ReadAllLines(file);
            // The header lists the model, detector and variable columns, then one column per week.
            Assert.StartsWith("Model Name,Detector,Variable,1,2,3,", lines[0]);
            Assert.StartsWith("Site1,VAR_OUT_OF_USER_LIMITS,CL,5,6,7,", lines[1]);
        }

        [Fact]
        public void Report5CountsUnobservedAndUnclassifiedEvents()
        {
            DataGridView grid = Run(5, "Site1");
            Assert.Equal(new[] { "Site1", "1", "0", "0", "2", "4", "1", "2" }, Row(grid, "Site1"));
        }

        [Fact]
        public void Report6TotalsEachDetectorPerSite()
        {
            DataGridView grid = Run(6);
            // Each site's row for this detector totals its history: 10 for Site1 and 1 for Site2.
            Assert.Equal(new[] { "VAR_OUT_OF_USER_LIMITS", "CL", "CL", "10", "1" }, Row(grid, "VAR_OUT_OF_USER_LIMITS"));
        }

        [Fact]
        public void Report6TakesTheSemanticNameFromTheSiteItself()
        {
            Func<string, XmlDocument> xml = name => { var d = new XmlDocument(); d.LoadXml("<DralaLiaModel><Variables><Variable><Name>CL</Name><SemanticName>" + name + "</SemanticName></Variable></Variables></DralaLiaModel>"); return d; };
            var models = site.Owner.myDataRepository.Models;
            XmlDocument[] kept = { models[0].Modelxml, models[1].Modelxml };
            models[0].Modelxml = xml("Chlorine 1");
            models[1].Modelxml = xml("Chlorine 2");
            // Only Site2 is checked, so the semantic name must come from the second model's XML;
            // finally puts back the original XML.
            try { Assert.Equal("Chlorine 2", Row(Run(6, "Site2"), "VAR_OUT_OF_USER_LIMITS")[2]); }
            finally { models[0].Modelxml = kept[0]; models[1].Modelxml = kept[1]; }
        }

        [Fact]
        public void Report6KeepsVariablesWithoutSemanticNameApart()
        {
            // A PH detector of the same type whose history sums to 5.
            site.Sql.Exec("Site1", Detector(1, "PH", "1,1,1,1,1", "null"));
            var models = site.Owner.myDataRepository.Models;
            XmlDocument kept = models[0].Modelxml;
            models[0].Modelxml = new XmlDocument();
            models[0].Modelxml.LoadXml("<DralaLiaModel><Variables><Variable><Name>CL</Name><SemanticName></SemanticName></Variable><Variable><Name>PH</Name><SemanticName></SemanticName></Variable></Variables></DralaLiaModel>");
            try
            {
                DataGridView grid = Run(6, "Site1");
                // With both semantic names empty, CL and PH stay in separate rows, holding 10 and
                // 5.
                Assert.Equal(new[] { "VAR_OUT_OF_USER_LIMITS", "CL", "", "10" }, Row(grid, "VAR_OUT_OF_USER_LIMITS", "CL"));
                Assert.Equal(new[] { "VAR_OUT_OF_USER_LIMITS", "PH", "", "5" }, Row(grid, "VAR_OUT_OF_USER_LIMITS", "PH"));
            }
            finally { models[0].Modelxml = kept; }
        }

        [Fact]
        public void Report7CountsEventsPerGroup()
        {
            string[] row = Row(Run(7), "Site1");
            // Only some columns are checked: the model name, then columns 1, 2, 9 and 12.
            Assert.Equal(new[] { "Site1", "4", "1", "1", "2" }, new[] { row[0], row[1], row[2], row[9], row[12] });
        }

        [Fact]
        public void Report8BucketsTheProcessDelays()
        {
            // The lags of 10, 45 and 90 minutes land one per bucket, so each holds 1 of 3 rows,
            // 33.33%.
            Assert.Equal(new[] { "Site1", "3", "1", "33.33%", "1", "33.33%", "1", "33.33%" }, Row(Run(8), "Site1"));
        }

        [Fact]
        public void Report9CountsEventsClosedBeforeTrigger()
        {
            // One of Site2's two events is counted, shown as 50.0%.
            Assert.Equal(new[] { "Site2", "2", "1", "50.0%", "1", "50.0%" }, Row(Run(9), "Site2"));
        }

        [Fact]
        public void ReportsOpeningTheirOwnConnectionsCloseThem()
        {
            int open = OpenConnections();
            // Each of these reports must leave the number of open connections where it was before
            // the run.
            foreach (int report in new[] { 1, 3, 4, 5, 8, 9 })
            {
                Run(report);
                Assert.Equal(open, OpenConnections());
            }
        }

        [Fact]
        public void Report10FlagsTheModelIndicators()
        {
            DataGridView grid = Run(10);
            // The VE indicator comes from parameter 977 seeded in Site1.
            Assert.Equal(new[] { "Site1", "VE", "1", "", "", "1", "" }, Row(grid, "Site1"));
            Assert.Equal(new[] { "Totals", "", "1", "0", "0", "1", "0" }, Row(grid, "Totals"));
        }

        [Fact]
        public void Report11CountsEachEventOnceInTheTotal()
        {
            int slots = TakenSlots();
            // Report 11 must also hand back every DBManager slot it takes.
            Assert.Equal(new[] { "Site1", "3", "1", "0", "0", "2", "0", "0", "1", "3" }, Row(Run(11), "Site1"));
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void Report12ListsTheAlarmsOfEachEvent()
        {
            DataGridView grid = Run(12);
            // Site1 lists four rows, one for each of its events, which carry a single alarm
            // apiece.
            Assert.Equal(4, grid.Rows.Cast<DataGridViewRow>().Count(r => "Site1".Equals(r.Cells[0].Value)));
            // Parsing and reformatting the cell compares the time without depending on how the
            // grid formats it.
            Assert.Equal("2031/04/20 08:00:00", DateTime.Parse(Row(grid, "Site2")[2]).ToString("yyyy/MM/dd HH:mm:ss"));
            // The description built by Event: key, space, type.
            Assert.Equal("CL VAR_OUT_OF_USER_LIMITS", Row(grid, "Site2")[5]);
        }

        [Fact]
        public void Report13CountsUserLimitEventsPerVariable()
        {
            // the fixture's model XML numbers its variables from 0, which parseXML does not load, so Site1's names are given here
            var models = site.Owner.myDataRepository.Models;
            Definitions.Variable[] kept = models[0].Variables;
            // The names are swapped in only for this test and put back in finally.
            models[0].Variables = TestSite.Vars.Select(v => new Definitions.Variable { Name = v }).ToArray();
            try
            {
                DataGridView grid = Run(13);
                Assert.Equal(new[] { "Site1", "CL", "2", "1", "1", "_", "_" }, Row(grid, "Site1", "CL"));
                Assert.Equal(new[] { "Site1", "Total", "4", "2", "2", "_", "_" }, Row(grid, "Site1", "Total"));
            }
            finally { models[0].Variables = kept; }
        }

        [Fact]
        public void Report14ShowsEachModelsConfiguration()
        {
            Assert.Equal(new[] { "Site1", "Test site", "North", "1", "2023/12/01 00:00:00", "3", "0", "2", "0", "2024/01/03 00:00:00" }, Row(Run(14), "Site1"));
        }

        [Fact]
        public void Report15ComparesUserAndSystemGroups()
        {
            DataGridView grid = Run(15);
            // The equal user and system group pairs are 10/10 in Site1 and 12/12 in Site2, which
            // is why the comment below reports two equal classifications.
            Assert.Equal(new[] { "1", "1" }, new[] { Row(grid, "TRUE_Event")[11], Row(grid, "TRUE_Event")[13] });
            Assert.Equal("1", Row(grid, "Unknown_event")[13]);
            Assert.StartsWith("2 events out of 5 were equally classified", F<RichTextBox>("commentstxt").Text);
        }

        [Fact]
        public void Report16ListsEachEventWithBothClasses()
        {
            DataGridView grid = Run(16);
            // After skipping five cells, index 2 of the rest (cell 7 of the row) is dropped; the
            // first Site1 event shows group 10 for both user and system and True for their match.
            Assert.Equal(new[] { "10", "10", "True" }, Row(grid, "Site1").Skip(5).Where((v, i) => i != 2).ToArray());
            Assert.Equal(4, grid.Rows.Cast<DataGridViewRow>().Count(r => "Site1".Equals(r.Cells[0].Value)));
        }

        [Fact]
        public void Report17RatesCorrectClassificationsPerRule()
        {
            Assert.Equal(new[] { "Site1", "1", "2", "1", "3" }, Row(Run(17), "Site1"));
        }

        [Fact]
        public void Report17TotalsOnlyTheCheckedModels()
        {
            // With only Site1 checked, the last column falls from 3 to 2, so the total leaves out
            // Site2's hit-ratio row.
            Assert.Equal(new[] { "Site1", "1", "2", "1", "2" }, Row(Run(17, "Site1"), "Site1"));
        }
    }
}
