/*
 * Drives the client's site tools (all-measurements list, data classification, alarms center, site
 * icon, sensor tile details and rule editing) against a shared TestSite fixture. The fixture
 * supplies an owner object with a DB manager and a data repository, plus SQL helpers for two
 * databases, Site1 and Site2. Each test seeds rows, opens forms, finds their controls by name and
 * clicks menu items or buttons, then checks database rows and in-memory models. It undoes its
 * changes in a finally block. Several tests compare the count of taken connection slots before and
 * after an action to check that the action returns the connections it used.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppServerClient;
using Definitions;
using DetectorThinClient.GUI;
using DralaLia.GUI;
using Xunit;

namespace DetectorThinClient.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time. This matters because each test changes
    /// the shared databases and repository.
    /// </summary>
    [Collection("Site")]
    public class SiteToolsTests
    {
        readonly TestSite site;
        public SiteToolsTests(TestSite site) { this.site = site; }

        /// <summary>
        /// Searches all nested child controls for the name and takes the first match; it throws if
        /// there is none.
        /// </summary>
        static T F<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];
        /// <summary>
        /// Takes the most recently opened form of the type, the last one in OpenForms.
        /// </summary>
        static T Opened<T>() where T : Form => Application.OpenForms.OfType<T>().Last();
        /// <summary>
        /// Clicks a drop-down item, by item name, of the first top-level menu.
        /// </summary>
        static void Tool(frmMap map, string item) => ((ToolStripMenuItem)map.MainMenuStrip.Items[0]).DropDownItems[item].PerformClick();
        /// <summary>
        /// Reads DBManager's private connUsed array by reflection and counts the true entries.
        /// </summary>
        int TakenSlots() => ((bool[])typeof(DBManager).GetField("connUsed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site.Owner.myDBManager)).Count(u => u);
        /// <summary>
        /// Returns the first column of the first row; the connection is disposed afterwards.
        /// </summary>
        object Scalar(string db, string sql) { using (var c = site.Sql.Open(db)) return new SqlCommand(sql, c).ExecuteScalar(); }

        // Runs code that ends in a message box or dialog; each modal window is closed as soon as it waits.
        static Form lastModal;
        /// <summary>
        /// While a() waits in a modal window's message loop, Idle fires. The handler then closes
        /// every modal form and keeps the last one in lastModal for later checks. The list is
        /// copied first because closing a form changes OpenForms during the loop. The handler is
        /// removed in finally so that later tests are not affected.
        /// </summary>
        static void Modal(Action a)
        {
            EventHandler close = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { lastModal = f; f.Close(); } };
            Application.Idle += close;
            try { a(); } finally { Application.Idle -= close; }
        }

        // A model XML that DataRepository.parseXML takes (a header and variables numbered from 1), for the semantic names.
        void WithModelXml(Action a)
        {
            string xml = "<DralaLiaModel><Header><InputDataFile>ModelData</InputDataFile></Header><Variables>"
                + string.Concat(TestSite.Vars.Select((v, i) => "<Variable><No>" + (i + 1) + "</No><Name>" + v + "</Name><SemanticName>" + v + "</SemanticName></Variable>")) + "</Variables></DralaLiaModel>";
            // The array is cloned so that the repository's original model list can be restored in
            // finally.
            ModelProperties[] saved = (ModelProperties[])site.Owner.myDataRepository.Models.Clone();
            foreach (string db in new[] { "Site1", "Site2" })
                site.Sql.Exec(db, "insert into ModelVersions (TimeStamp, ModelXML) values ('2024/01/01 00:00:00', '" + xml + "')");
            try { a(); }
            finally
            {
                // This deletes the inserted rows by matching the <Header> tag that the XML above
                // contains.
                foreach (string db in new[] { "Site1", "Site2" })
                    site.Sql.Exec(db, "delete from ModelVersions where ModelXML like '%<Header>%'");
                site.Owner.myDataRepository.Models = saved;
            }
        }

        [Fact]
        public void AllMeasurementsListsLastValuesChlorineChangeAndMaintenanceAndTagsAWindow() => WithModelXml(() =>
        {
            DateTime now = DateTime.Now;
            site.Sql.Exec("Site1", "insert into ModelParameters values (74, 'LAST_MAINTENANCE_TIMESTAMP', '2023/12/31')");
            foreach (var r in new[] { Tuple.Create(-2.0, 0.4), Tuple.Create(-1.0, 0.4), Tuple.Create(-170.0, 0.6), Tuple.Create(-169.0, 0.6) })
                site.Sql.Exec("Site2", string.Format("insert into ModelData (TimeStamp, Status, UserTag, CL, PH, TU) values ('{0:yyyy/MM/dd HH:mm:ss}', 0, 0, {1}, 7, 0.3)", now.AddHours(r.Item1), r.Item2));
            try
            {
                Array.Reverse(site.Owner.myDataRepository.Models, 0, 2); // Site1, with no data in the windows, after Site2
                using (frmMap map = new frmMap(site.Owner))
                {
                    Tool(map, "mnuAllMeasurements");
                    using (frmAllMeasurements f = Opened<frmAllMeasurements>())
                    {
                        DataGridViewRow row = F<DataGridView>(f, "dgData").Rows[0];
                        Assert.Equal(new object[] { "Site1", "2024/01/03 00:00:00", "0.30" }, new[] { "clmModelName", "clmLastTimeStamp", "clmTU" }.Select(c => row.Cells[c].Value));
                        Assert.Equal(new DateTime(2023, 12, 31), DateTime.Parse((string)row.Cells["clmLastMaintenence"].Value));
                        // The grid's empty new-row placeholder is skipped. Site1 has no data in
                        // the windows, so its change is 0.000.
                        Assert.Equal(new[] { "Site2 0.200", "Site1 0.000" }, F<DataGridView>(f, "dgDelta").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
                        int slots = TakenSlots();
                        Assert.True(f.TagHistoricalData("Site1", new DateTime(2024, 1, 2, 8, 0, 0), new DateTime(2024, 1, 2, 9, 0, 0), "", 5, 0, 5));
                        Assert.True(f.UpdateParameters("Site1", 74, "2024/01/02"));
                        Assert.Equal(slots, TakenSlots());
                    }
                }
                Assert.Equal(7, Scalar("Site1", "select count(*) from ModelData where UserTag = 5 and Status = 5"));
                Assert.Equal(new DateTime(2024, 1, 2), DateTime.Parse((string)Scalar("Site1", "select ParameterValue from ModelParameters where ParameterId = 74")));
            }
            finally
            {
                // Clears the tags and the parameter row that this test wrote, then removes the
                // Site2 rows stamped after 2024/01/04.
                site.Sql.Exec("Site1", "update ModelData set UserTag = 0, Status = 0 where UserTag = 5; delete from ModelParameters where ParameterId = 74");
                site.Sql.Exec("Site2", "delete from ModelData where TimeStamp > '2024/01/04'");
            }
        });

        [Fact]
        public void AllMeasurementsSitesListHoldsAModelInTheLastSlot()
        {
            ModelProperties[] models = site.Owner.myDataRepository.Models;
            site.Owner.myDataRepository.Models = models.Take(2).ToArray();
            try
            {
                using (frmAllMeasurements f = new frmAllMeasurements(site.Owner))
                {
                    // loadSitesList is private, so it is invoked by reflection.
                    typeof(frmAllMeasurements).GetMethod("loadSitesList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    Assert.Equal(new object[] { "Site1", "Site2" }, F<ComboBox>(f, "cmbSitesList").Items.Cast<object>());
                }
            }
            finally { site.Owner.myDataRepository.Models = models; }
        }

        [Fact]
        public void ModelWindowClassifiesARangeAsMaintenance()
        {
            site.Sql.Exec("Site2", "insert into ModelParameters values (74, 'LAST_MAINTENANCE_TIMESTAMP', '2023/12/31 00:00:00')");
            try
            {
                using (frmModel m = new frmModel(site.Owner, "Site2", 1))
                {
                    ((ToolStripMenuItem)m.MainMenuStrip.Items["mnuClassifyData"]).PerformClick();
                    frmDataClassification f = Opened<frmDataClassification>();
                    F<DateTimePicker>(f, "dtTagFromDate").Value = new DateTime(2024, 1, 2, 10, 0, 0);
                    F<DateTimePicker>(f, "dtTagToDate").Value = new DateTime(2024, 1, 2, 11, 0, 0);
                    // The assertions expect index 5 to write UserTag and Status 5.
                    F<ComboBox>(f, "cmbTagValue").SelectedIndex = 5;
                    int slots = TakenSlots();
                    Modal(() => F<Button>(f, "btnClassify").PerformClick());
                    Assert.Equal(slots, TakenSlots());
                }
                Assert.Equal(7, Scalar("Site2", "select count(*) from ModelData where UserTag = 5 and Status = 5"));
                Assert.Equal(new DateTime(2024, 1, 2, 11, 0, 0), DateTime.Parse((string)Scalar("Site2", "select ParameterValue from ModelParameters where ParameterId = 74")));
            }
            finally { site.Sql.Exec("Site2", "update ModelData set UserTag = 0, Status = 0 where UserTag = 5; delete from ModelParameters where ParameterId = 74"); }
        }

        [Fact]
        public void ClassificationKeepsAnExistingStatusUnlessOverwriteIsTicked()
        {
            // One row in the range already has status 2 before classifying.
            site.Sql.Exec("Site2", "update ModelData set UserTag = 2, Status = 2 where TimeStamp = '2024/01/02 10:00:00'");
            try
            {
                // The false pass runs first. Without overwrite, the row with status 2 is left
                // alone and 6 of the 7 rows get tag 1; the true pass then retags all 7.
                foreach (bool overwrite in new[] { false, true })
                    using (frmDataClassification f = new frmDataClassification(site.Owner, "Site2", 1))
                    {
                        f.Show();
                        F<DateTimePicker>(f, "dtTagFromDate").Value = new DateTime(2024, 1, 2, 10, 0, 0);
                        F<DateTimePicker>(f, "dtTagToDate").Value = new DateTime(2024, 1, 2, 11, 0, 0);
                        F<ComboBox>(f, "cmbTagValue").SelectedIndex = 1;
                        F<CheckBox>(f, "cbIgrnorExistingStatus").Checked = overwrite;
                        Modal(() => F<Button>(f, "btnClassify").PerformClick());
                        Assert.Equal(overwrite ? 7 : 6, Scalar("Site2", "select count(*) from ModelData where UserTag = 1 and Status = 1"));
                    }
            }
            finally { site.Sql.Exec("Site2", "update ModelData set UserTag = 0, Status = 0 where TimeStamp between '2024/01/02 10:00:00' and '2024/01/02 11:00:00'"); }
        }

        [Fact]
        public void ClassificationWithAFailingConditionIsNoSuccess()
        {
            // done starts true, so the assertion shows that the call itself returned false.
            bool done = true;
            using (frmDataClassification f = new frmDataClassification(site.Owner, "Site2", 1))
            {
                F<CheckBox>(f, "cbCondition").Checked = true;
                // The condition names a column that the table lacks.
                Modal(() => done = f.TagHistoricalData(new DateTime(2024, 1, 2, 10, 0, 0), new DateTime(2024, 1, 2, 11, 0, 0), "NoSuchColumn = 1", 1, 1, "Site2"));
            }
            Assert.False(done);
        }

        [Fact]
        public void ClassificationWithoutATagWritesNothing()
        {
            bool done = true;
            using (frmDataClassification f = new frmDataClassification(site.Owner, "Site2", 1))
                Modal(() => done = f.TagHistoricalData(new DateTime(2024, 1, 2, 10, 0, 0), new DateTime(2024, 1, 2, 11, 0, 0), "", -1, -1, "Site2"));
            Assert.False(done);
            // Exec's count of affected rows must be 0, so no row was written with tag -1.
            Assert.Equal(0, site.Sql.Exec("Site2", "update ModelData set UserTag = 0, Status = 0 where UserTag = -1"));
        }

        [Fact]
        public void AlarmsCenterListsTheLatestOpenEventOfEachModel()
        {
            // Template with {0} for both timestamps and {1} for the description. Two Site1 events
            // are added: an older one with status 1 and severity 2, and a newer one with status 2
            // and severity 3.
            string xml = "<EventDetails><Alarm><AlarmTypeKey>VAR_OUT_OF_USER_LIMITS</AlarmTypeKey><Key>CL</Key><StartTimeStamp>{0}</StartTimeStamp><TriggerTimeStamp>{0}</TriggerTimeStamp><Description>{1}</Description></Alarm></EventDetails>";
            site.Sql.Exec("Site1", "insert into ModelEvents (PendingTimeStamp, EventStatus, EventSeverity, EventDetails) values ('2024/01/02 10:00:00', 1, 2, '" + string.Format(xml, "2024/01/02 10:00", "Older alarm")
                + "'), ('2024/01/02 12:00:00', 2, 3, '" + string.Format(xml, "2024/01/02 12:00", "CL too high") + "')");
            try
            {
                using (frmMap map = new frmMap(site.Owner))
                {
                    int slots = TakenSlots();
                    Tool(map, "mnuAlarmsCenter");
                    // The alarms center form is disposed before the report file is read.
                    Opened<frmErrorsCenter>().Dispose();
                    Assert.Equal(slots, TakenSlots());
                }
                string html = File.ReadAllText("C:\\DetectorThinClient\\Alarms\\Report.html");
                // The report row shows Site1 with severity 3 and the alarm key of the newer event
                // only.
                Assert.Contains("<td  bgcolor = '#FF8000'>Site1</td><td  bgcolor = '#FF8000'>3</td><td bgcolor = '#FF8000'>VAR_OUT_OF_USER_LIMITS</td><td bgcolor = '#FF8000'>CL</td>", html);
                Assert.Contains("CL too high", html);
                Assert.DoesNotContain("Older alarm", html);
            }
            finally { site.Sql.Exec("Site1", "delete from ModelEvents where EventDetails like '%alarm</Description>%' or EventDetails like '%CL too high%'"); }
        }

        [Fact]
        public void SiteIconShowsThePictureAndCaptionOfTheSelectedSite()
        {
            // the icons are read from C:\DetectorThinClient\Icons\..., which Mono takes as a file of the current folder
            string cwd = Environment.CurrentDirectory;
            // Points the current folder at the fixture's rundir; it is restored in finally.
            Environment.CurrentDirectory = System.IO.Path.Combine(site.Root, "rundir");
            using (frmMap map = new frmMap(site.Owner))
            try
            {
                map.Show();
                // Selects the first model so that the icon tool has a selected site.
                F<ListView>(map, "lvModels").Items[0].Selected = true;
                Tool(map, "mnuSiteIcon");
                using (IconInfo icon = Opened<IconInfo>())
                {
                    Assert.Equal("Regular Station - Ok", F<Label>(icon, "label1").Text);
                    Assert.NotNull(F<PictureBox>(icon, "pictureBox1").Image);
                }
            }
            finally { Environment.CurrentDirectory = cwd; }
        }

        [Fact]
        public void SensorTileDetailsListTheAlarmsOfItsVariable()
        {
            MDEventClient ev = new MDEventClient { ModelName = "Site1" };
            ev.Alarms.Add(new MDAlarm { VarName = "CL", TimeStamp = new DateTime(2024, 1, 2, 10, 0, 0), Severity = 2, Description = "CL too high" });
            ev.Alarms.Add(new MDAlarm { VarName = "PH", TimeStamp = new DateTime(2024, 1, 2, 10, 0, 0), Severity = 1, Description = "PH low" });
            using (SensorPanel tile = new SensorPanel(ev))
            {
                // Setting the name box to CL picks which variable's alarms the details list.
                tile.nametextbox.Text = "CL";
                // Details_Click is private, so it is invoked by reflection. The window it opens
                // modally is closed by Modal and kept in lastModal.
                Modal(() => typeof(SensorPanel).GetMethod("Details_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { F<Button>(tile, "Details"), EventArgs.Empty }));
            }
            // Only the CL alarm is listed, as timestamp, severity and description.
            using (AlarmsPerVariable details = (AlarmsPerVariable)lastModal)
                Assert.Equal(new[] { "2024/01/02 10:00:00|2|CL too high" },
                    details.lvAlarms.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
        }

        [Fact]
        public void RulesAreAddedUpdatedDeactivatedActivatedAndDeletedByRow()
        {
            Rule[] saved = site.Owner.myDataRepository.Models[1].Rules;
            // Replaces the model's rules with a one-element array; saved is restored in finally.
            site.Owner.myDataRepository.Models[1].Rules = new Rule[1];
            // A Site2 row with status 0 and empty logic is seeded before the edits.
            site.Sql.Exec("Site2", "insert into ModelRules (RuleTag, RuleDescription, RuleStatus, RuleLogic) values ('R0', 'removed rule', 0, '')");
            try
            {
                RulesEditMonitor rules = new RulesEditMonitor(site.Owner, "Site2", 1);
                Modal(() => rules.AddRule(new Rule { Tag = "R1", Description = "chlorine", Status = 1, Logic = "CL > 1" }));
                Modal(() => rules.AddRule(new Rule { Tag = "R2", Description = "acidity", Status = 1, Logic = "PH < 6" }));
                // id2 is taken as id1 + 1, the Id after R1's.
                int id1 = (int)Scalar("Site2", "select Id from ModelRules where RuleTag = 'R1'"), id2 = id1 + 1;
                Modal(() => rules.UpdateRule(0, new Rule { Tag = "R1", Description = "chlorine", Status = 1, Logic = "CL > 2" }, id1));
                Modal(() => rules.DeActivateRule(id1, 0));
                Modal(() => rules.DeleteRule(id2, 1));
                // In memory, after the update, deactivation and deletion, only R1 remains: status
                // 0 and logic CL > 2.
                Assert.Equal("R1 0 CL > 2", string.Join(";", site.Owner.myDataRepository.Models[1].Rules.Select(r => r.Tag + " " + r.Status + " " + r.Logic)));
                // R2's row is gone, while R0 and R1 remain, both with status 0.
                Assert.Equal("R0 0;R1 0 CL > 2", Rows());
                Modal(() => rules.ActivateRule(id1, 0));
                Assert.Equal(1, site.Owner.myDataRepository.Models[1].Rules[0].Status);
                Assert.Equal("R0 0;R1 1 CL > 2", Rows());
            }
            finally
            {
                site.Owner.myDataRepository.Models[1].Rules = saved;
                site.Sql.Exec("Site2", "delete from ModelRules where RuleTag in ('R0', 'R1', 'R2')");
            }
        }

        /// <summary>
        /// Joins the Site2 rules in Id order as "tag status logic", separated by ';'. Trim drops
        /// the trailing space of an empty logic, so R0 gives "R0 0".
        /// </summary>
        string Rows()
        {
            using (var c = site.Sql.Open("Site2"))
            using (var r = new SqlCommand("select RuleTag, RuleStatus, RuleLogic from ModelRules order by Id", c).ExecuteReader())
            {
                string s = "";
                while (r.Read()) s += (s == "" ? "" : ";") + (r[0] + " " + r[1] + " " + r[2]).Trim();
                return s;
            }
        }
    }
}
