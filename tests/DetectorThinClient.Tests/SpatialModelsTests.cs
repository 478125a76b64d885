/*
 * Tests for the SPA console frmSpatialModelView and the chart, editor, map and list forms it leads
 * to. The constructor seeds objects 9101 to 9103, their published rows, current and historic
 * alarms, and 144 rows each in Predictions_09101 and Triplet_09102. It then shows the console
 * filtered to cluster SpaTest and refreshes it. Helpers read private fields and call private
 * methods by reflection. TakenSlots counts the database manager's used connection slots, and
 * several tests compare that count before and after an action. Dispose closes every form whose
 * name starts with "frmSP" and removes all rows with ids above 9100, both tables and the report
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DetectorThinClient.GUI;
using Xunit;

namespace DetectorThinClient.Tests
{
    // The SPA console, its charts, alarms and reports over a pair (9101, Site2 -> Site1, CL), a triplet (9102)
    // and an object of another cluster (9103), seeded in SpatialModels for each test and removed after it.
    [Collection("Site")]
    public class SpatialModelsTests : IDisposable
    {
        /// <summary>
        /// Fixed path of the HTML that UpdateReports writes; tests read it and Dispose deletes it.
        /// </summary>
        const string Report = "C:\\DetectorThinClient\\SPAReport.html";
        readonly TestSite site;
        readonly frmSpatialModelView view;

        /// <summary>
        /// Builds one SQL batch so the whole seed is sent in one Exec call.
        /// </summary>
        public SpatialModelsTests(TestSite site)
        {
            this.site = site;
            var sql = new StringBuilder(
                "insert into SPAObjects (Id, SPAObjectType, SPADescription, SPAXMLDetails, SPAStatus, SPACluster, SPA_Regim, StationAName, StationBName, StationCName, SPAMeasurement1, SPAMeasurement2, LastLearningTimestamp) values "
                + "(9101, 1, 'Test pair', '<SpatialModelLink><Lag>20</Lag></SpatialModelLink>', 1, 'SpaTest', 1, 'Site2', 'Site1', null, 'CL', 'CL', '2023/12/20 00:00:00'),"
                + "(9102, 2, 'Test triplet', '<SpatialModelLink><Lag>5</Lag></SpatialModelLink>', 1, 'SpaTest', 1, 'Site2', 'Site1', 'Site3', 'CL', 'CL', null),"
                + "(9103, 1, 'Other pair', null, 1, 'Other', 1, 'Site1', 'Site2', null, 'CL', 'CL', null);"
                + "insert into PublishPairs values (9101, 'SpaTest', 1, 5, 'Site2', 'Site1', '0', 'mg/l', 'CL', '2024/01/02 00:00:00', 0.3, 0.7, 0.5, 0.55, 0.1, 10, 0.01, 'Remark', 20, 0);"
                + "insert into PublishTriplets values (9102, 'SpaTest', 2, 5, 'Site2', 'Site1', 'Site3', '2024/01/02 00:00:00', 3, 1.2, 1.1, 0, 0.01, 'Test triplet', 'CL');"
                + "insert into SPA_Current_Alarms values (9101, 'Pair alarm', 'Site2', 'Site1', null, '2024/01/02 00:00:00', '2024/01/02 00:20:00', '2024/01/02 01:00:00', 60, 1, 0, 0, 0, 0, 'Note'),"
                + "(9103, 'Other alarm', 'Site1', 'Site2', null, '2024/01/02 00:00:00', '2024/01/02 00:20:00', '2024/01/02 01:00:00', 60, 1, 0, 0, 0, 0, 'Note');"
                + "insert into SPA_Historical_Alarms values (9101, 1, 'Pair alarm', 'CL', 'Site2', 'Site1', null, '2024/01/01 10:00:00', '2024/01/01 10:05:00', '2024/01/01 10:10:00', '2024/01/01 10:10:00', 10, 1, 0, 0, 0, 0),"
                + "(9101, 1, 'T alarm', 'CL', 'Site2', 'Site1', null, '2024/01/02 10:00:00', '2024/01/02 10:05:00', '2024/01/02 10:30:00', '2024/01/02 10:30:00', 30, 0, 0, 0, 0, 1);"
                + "CREATE TABLE Predictions_09101 (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, ActualValue float NULL, PredictedValue float NULL, LowLimit float NULL, HighLimit float NULL, AlarmAgeMinutes int NULL);"
                + "CREATE TABLE Triplet_09102 (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, Calc_T float NULL, AVG_T float NULL, Critical_T float NULL, AlarmAgeMinutes int NULL);");
            // Predictions run at 10-minute steps from DataStart; every 12th row (i = 0, 12, ...
            // 132, twelve rows) has actual 0.7, above the 0.6 limit, with alarm age 10.
            for (int i = 0; i < 144; i++)
                sql.AppendFormat("insert into Predictions_09101 (TimeStamp, ActualValue, PredictedValue, LowLimit, HighLimit, AlarmAgeMinutes) values ('{0:yyyy/MM/dd HH:mm:ss}', {1}, 0.5, 0.4, 0.6, {2});"
                    + "insert into Triplet_09102 (TimeStamp, Calc_T, AVG_T, Critical_T, AlarmAgeMinutes) values ('{3:yyyy/MM/dd HH:mm:ss}', {4}, 1, 3, 0);",
                    TestSite.DataStart.AddMinutes(10 * i), i % 12 == 0 ? 0.7 : 0.5, i % 12 == 0 ? 10 : 0, DateTime.Now.AddHours(-i), 1 + i % 3);
            site.Sql.Exec("SpatialModels", sql.ToString());
            // Shown first, because PerformClick acts only on a button that can be selected.
            view = new frmSpatialModelView(site.Owner);
            view.Show();
            F<ComboBox>(view, "cmbCluster").SelectedItem = "SpaTest";
            F<Button>(view, "btnRefreshSpatialModelData").PerformClick();
        }

        public void Dispose()
        {
            // Copied to an array first, since disposing a form removes it from OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name.StartsWith("frmSP")).ToArray())
                f.Dispose();
            view.Dispose();
            site.Sql.Exec("SpatialModels", "delete from SPAObjects where Id > 9100; delete from PublishPairs where id > 9100; delete from PublishTriplets where id > 9100;"
                + "delete from SPA_Current_Alarms where Object_Id > 9100; delete from SPA_Historical_Alarms where Object_Id > 9100; DROP TABLE Predictions_09101; DROP TABLE Triplet_09102");
            File.Delete(Report);
        }

        /// <summary>
        /// Reads a public or private instance field; a wrong name makes GetField return null and
        /// the call throw.
        /// </summary>
        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Arguments are passed through unchanged, so event handlers here are called with (null,
        /// null).
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Tabs used below: 0 pairs, 1 triplets, 2 panel board, 3 alarms.
        /// </summary>
        void Tab(int index)
        {
            F<TabControl>(view, "tbSPAControl").SelectedIndex = index;
        }

        /// <summary>
        /// The number of true entries in the database manager's connUsed array.
        /// </summary>
        int TakenSlots() => F<bool[]>(site.Owner.myDBManager, "connUsed").Count(u => u);

        [Fact]
        public void ConsoleListsPairsAndTriplets()
        {
            DataGridView pairs = F<DataGridView>(view, "dgSpatialModelPairs");
            // Columns 0 to 5 of the first pair row: id, cluster, type text, published status,
            // station A and station B.
            Assert.Equal(new object[] { "9101", "SpaTest", "PAIR", "5", "Site2", "Site1" }, Enumerable.Range(0, 6).Select(c => pairs[c, 0].Value));
            Tab(1);
            // Column 13 of the triplet grid holds the description.
            Assert.Equal("Test triplet", F<DataGridView>(view, "dgSpatialModelTriplets")[13, 0].Value);
        }

        [Fact]
        public void ConsoleOpensOnEmptyPairsAndGivesItsSlotsBack()
        {
            // With no published pairs the console must still open, and closing it must return
            // every slot it took.
            site.Sql.Exec("SpatialModels", "delete from PublishPairs where id > 9100");
            int slots = TakenSlots();
            using (var empty = new frmSpatialModelView(site.Owner))
                empty.Show();
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void TripletsFilterByMeasurementAndGiveTheirSlotBack()
        {
            // A PH triplet in the same cluster, so the CL filter must drop it and keep 9102.
            site.Sql.Exec("SpatialModels", "insert into PublishTriplets (id, SPA_Cluster, SPA_Status, Critical_T, Last_T, Average_T, Measurement) values (9104, 'SpaTest', 5, 3, 1, 1, 'PH')");
            Tab(1);
            int slots = TakenSlots();
            F<CheckBox>(view, "cbFilterByMeasurment").Checked = true;
            F<ComboBox>(view, "cmbMeasurement").SelectedItem = "CL";
            F<Button>(view, "btnRefreshSpatialModelData").PerformClick();
            Assert.Equal(new object[] { "9102" }, F<DataGridView>(view, "dgSpatialModelTriplets").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void RefreshGivesItsSlotBackOnAPairNotYetPredictedAndListsTripletsUnderAnUnselectedFilter()
        {
            // A published pair with none of its prediction fields filled; refreshing must still
            // return its slot.
            site.Sql.Exec("SpatialModels", "insert into PublishPairs (id, SPA_Cluster, SPA_ObjectType, SPA_Status, StationA, StationB) values (9104, 'SpaTest', 1, 5, 'Site1', 'Site2')");
            int slots = TakenSlots();
            F<Button>(view, "btnRefreshSpatialModelData").PerformClick();
            Assert.Equal(slots, TakenSlots());
            Tab(1);
            // Source filtering switched on with no station chosen must still list the triplet.
            F<CheckBox>(view, "cbFilterBySource").Checked = true;
            F<Button>(view, "btnRefreshSpatialModelData").PerformClick();
            Assert.Equal(new object[] { "9102" }, F<DataGridView>(view, "dgSpatialModelTriplets").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
        }

        [Fact]
        public void ShowButtonOpensTheSelectedPairInTheEditor()
        {
            // Opens the editor on the selected first pair; Single also checks that exactly one
            // editor is open.
            F<Button>(view, "btnShowSM").PerformClick();
            using (frmSpatialModelEditor editor = Application.OpenForms.OfType<frmSpatialModelEditor>().Single())
                Assert.Equal("Test pair", editor.Controls.Find("txtLinkDetails", true)[0].Text);
        }

        [Fact]
        public void ConsoleKeepsItsWidthOnLayout()
        {
            // Two layout passes in a row must leave the width unchanged.
            int width = view.Width;
            view.PerformLayout();
            view.PerformLayout();
            Assert.Equal(width, view.Width);
        }

        static ChartDirector.XYChart Chart(Form f)
        {
            // The chart last drawn in the form's private viewer.
            return (ChartDirector.XYChart)F<ChartDirector.WinChartViewer>(f, "theChart").Chart;
        }

        static int Points(ChartDirector.XYChart c, int layer)
        {
            // Reads the private data array of the first dataset on the layer at the given z index.
            return F<double[]>(c.getLayerByZ(layer).getDataSetByZ(0), "Data").Length;
        }

        [Fact]
        public void PairChartsDrawTheirData()
        {
            Call(view, "btnSPACharts_Click", null, null);
            frmSPACharts charts = Application.OpenForms.OfType<frmSPACharts>().Single();
            // Each of the four chart types must draw at least one point.
            for (int type = 0; type < 4; type++)
            {
                F<ComboBox>(charts, "cmbChartType").SelectedIndex = type;
                F<Button>(charts, "btnGenerateCharts").PerformClick();
                Assert.True(Points(Chart(charts), 0) > 0, "chart " + type);
            }
        }

        [Fact]
        public void TripletChartsDrawAverageTOnTheRightAxis()
        {
            Tab(1);
            Call(view, "btnSPACharts_Click", null, null);
            var chart = Chart(Application.OpenForms.OfType<frmSPATripletCharts>().Single());
            // One point for each of the 144 triplet rows.
            Assert.Equal(144, Points(chart, 0));
            // Exactly one dataset named Average T, bound to the second y axis.
            Assert.Same(chart.yAxis2(), Enumerable.Range(0, chart.getLayerCount()).Select(i => chart.getLayerByZ(i).getDataSetByZ(0))
                .Single(d => F<string>(d, "Name") == "Average T").getUseYAxis());
        }

        [Fact]
        public void PairForcedViolationHistogramKeepsItsLongestRun()
        {
            Call(view, "btnSPACharts_Click", null, null);
            frmSPACharts charts = Application.OpenForms.OfType<frmSPACharts>().Single();
            F<CheckBox>(charts, "cbForceLimits").Checked = true;
            F<ComboBox>(charts, "cmbChartType").SelectedIndex = 3;
            F<Button>(charts, "btnGenerateCharts").PerformClick();
            // The histogram's second entry counts the 12 readings at 0.7.
            Assert.Equal(new double[] { 0, 12 }, F<double[]>(Chart(charts).getLayerByZ(0).getDataSetByZ(0), "Data"));
        }

        [Fact]
        public void TripletForcedViolationHistogramKeepsItsLongestRun()
        {
            Tab(1);
            Call(view, "btnSPACharts_Click", null, null);
            frmSPATripletCharts charts = Application.OpenForms.OfType<frmSPATripletCharts>().Single();
            F<CheckBox>(charts, "cbForceLimits").Checked = true;
            // Limits are changed by -30 before the histogram is drawn.
            F<NumericUpDown>(charts, "SPALimitsChange").Value = -30;
            F<ComboBox>(charts, "cmbChartType").SelectedIndex = 1;
            F<Button>(charts, "btnGenerateCharts").PerformClick();
            // 48 equals the number of seeded rows whose Calc_T is 3 (i % 3 == 2, 48 of 144).
            Assert.Equal(new double[] { 48 }, F<double[]>(Chart(charts).getLayerByZ(0).getDataSetByZ(0), "Data"));
        }

        [Fact]
        public void PanelBoardFollowsThePublishedPair()
        {
            Tab(2);
            // Clicking a pair cell adds its panel to the board.
            Call(view, "dataGridView1_CellContentClick", null, null);
            FlowLayoutPanel board = F<FlowLayoutPanel>(view, "flpSPAObjects");
            site.Sql.Exec("SpatialModels", "update PublishPairs set ActualValue = 0.65 where id = 9101");
            // After the published actual changes, an update must redraw the single panel with
            // 0.65.
            Call(view, "doUpdateScreen");
            Assert.Contains("Actual: 0.65", F<Label>(board.Controls.Cast<Control>().Single(), "lblValues").Text);
            site.Sql.Exec("SpatialModels", "delete from PublishPairs where id = 9101");
            // Once the published pair is gone, the next update removes its panel.
            Call(view, "doUpdateScreen");
            Assert.Empty(board.Controls);
        }

        [Fact]
        public void CurrentAlarmsListOnlyTheClusterObjects()
        {
            Tab(3);
            DataGridView alarms = F<DataGridView>(view, "dgSPACurrentAlarms");
            // Alarm 9103 belongs to cluster Other, so only the SpaTest pair alarm is listed.
            Assert.Equal(new[] { "Pair alarm" }, alarms.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            // Columns 5 to 8: a null station C shows as "-", then duration, end time and note.
            Assert.Equal(new object[] { "-", "60", "2024/01/02 01:00:00", "Note" }, Enumerable.Range(5, 4).Select(c => alarms[c, 0].Value));
        }

        [Fact]
        public void HistoricAlarmsList()
        {
            // Chosen before the alarms tab opens, so the tab loads historic alarms.
            F<RadioButton>(view, "rbHistoricAlarms").Checked = true;
            Tab(3);
            DataGridView alarms = F<DataGridView>(view, "dgSPACurrentAlarms");
            // The type texts are listed, not the stored alarm names; the two rows differ in their
            // last column.
            Assert.Equal(new[] { "SPA Pair alarm limits", "SPA Triplet T alarm" }, alarms.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
        }

        [Theory]
        [InlineData(1, "<td>1</td></tr><tr>Total Rows : 2")]
        [InlineData(2, "<td>9101</td><td>Test pair</td>")]
        [InlineData(3, "<td>Total Events</td><td>2</td><td>0</td><td>0</td><td>0</td><td>1</td>")]
        [InlineData(4, "<td>9101</td><td>Site2</td><td>Site1</td><td>1</td>")]
        [InlineData(5, "<td>SpaTest</td><td>1</td>")]
        [InlineData(6, "<td>CL</td><td>1</td>")]
        [InlineData(7, "<td>UNKNOWN</td><td>1</td>")]
        [InlineData(8, "<td>9101</td><td>1</td><td>0</td><td>0</td><td>0</td><td>1</td><td>0</td>")]
        [InlineData(9, "<td>Site1</td><td>1</td><td>0</td><td>1</td><td>0</td><td>0</td><td>0</td><td>0</td><td>2</td>")]
        [InlineData(10, "<td>Lag</td><td>20</td>")]
        [InlineData(11, "Total rows in table 2")]
        [InlineData(12, "<td>9101</td><td>0</td><td>1</td>")]
        [InlineData(13, "<td>9101</td><td>Test pair</td><td>0.02</td>")]
        [InlineData(14, "<td>9101</td><td>Test pair</td><td>12</td>")]
        public void ReportWritesItsHtml(int number, string expected)
        {
            // The week covers both historic alarms on 2024/01/01 and 2024/01/02, and the report is
            // limited to source Site2.
            F<DateTimePicker>(view, "dtStartDate").Value = new DateTime(2023, 12, 31);
            F<DateTimePicker>(view, "dtEndDate").Value = new DateTime(2024, 1, 7);
            F<CheckBox>(view, "cbFilterBySource").Checked = true;
            F<ComboBox>(view, "cmbSourceStation").SelectedItem = "Site2";
            // Report number n sits at combo index n - 1.
            F<ComboBox>(view, "ReportsCombo").SelectedIndex = number - 1;
            view.UpdateReports();
            string html = File.ReadAllText(Report);
            // The trailing space keeps "Report No. 1 " from matching report 10 to 14.
            Assert.Contains("Report No. " + number + " ", html);
            Assert.Contains(expected, html);
        }

        [Fact]
        public void ReportsKeepADescriptionWithAComma()
        {
            // A comma in the description must not split the row of reports 13 and 14 (indexes 12
            // and 13).
            site.Sql.Exec("SpatialModels", "update SPAObjects set SPADescription = 'Test, pair' where Id = 9101");
            F<DateTimePicker>(view, "dtStartDate").Value = new DateTime(2023, 12, 31);
            F<DateTimePicker>(view, "dtEndDate").Value = new DateTime(2024, 1, 7);
            F<ComboBox>(view, "ReportsCombo").SelectedIndex = 12;
            view.UpdateReports();
            Assert.Contains("<td>9101</td><td>Test, pair</td><td>0.02</td>", File.ReadAllText(Report));
            F<ComboBox>(view, "ReportsCombo").SelectedIndex = 13;
            view.UpdateReports();
            Assert.Contains("<td>9101</td><td>Test, pair</td><td>12</td><td>12</td><td>0</td>", File.ReadAllText(Report));
        }

        [Fact]
        public void Report10WithoutObjectsGivesItsSlotBack()
        {
            // With every seeded object gone, report 10 must still return its slot.
            site.Sql.Exec("SpatialModels", "delete from SPAObjects where Id > 9100");
            F<ComboBox>(view, "ReportsCombo").SelectedIndex = 9;
            int slots = TakenSlots();
            view.UpdateReports();
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void UnfinishedReport9QueryCountsTheIntervalAndReport8CsvHasLines()
        {
            // The reports class is built directly with server, database, log, date range, database
            // manager and a temporary output file.
            object r = Activator.CreateInstance(typeof(frmSpatialModelView).Assembly.GetType("DetectorThinClient.GUI.SPA_Reports"),
                site.Owner.myDBManager.ServerName, "SpatialModels", site.Owner.myLogManager, new DateTime(2023, 12, 31), new DateTime(2024, 1, 7), site.Owner.myDBManager, Path.GetTempFileName());
            // The last of the five filters is the cluster; the others are left empty.
            Call(r, "SetFilters", "", "", "", "", "SpaTest");
            Assert.Equal(new[,] { { "Pair alarm", "1" } }, (string[,])Call(r, "GetSqlDataReport9", "10"));
            // Report_8 writes its CSV to a by-reference parameter, which reflection copies back
            // into csv[0].
            object[] csv = { "" };
            r.GetType().GetMethod("Report_8").Invoke(r, csv);
            Assert.Contains("\n9101,1,0,0,0,1,0,\n", (string)csv[0]);
        }

        [Fact]
        public void RunAndPauseAllChangeTheObjectsState()
        {
            // Visiting the triplet tab and coming back fills both grids before the state changes.
            Tab(1);
            Tab(0);
            // With false only the first row, 9101, changes; with true the triplet 9102 is also
            // paused, giving "2,2".
            Call(view, "doPauseModel", 0, false);
            Call(view, "doPauseModel", 0, true);
            Assert.Equal("2,2", Status());
            // Running row 0 without the all flag sets only 9101 to 1.
            Call(view, "doRunModel", 0, false);
            Assert.Equal("1,2", Status());
        }

        string Status()
        {
            var dt = new System.Data.DataTable();
            // Statuses are ordered by Id, so the result reads as 9101 then 9102.
            site.Owner.myDBManager.GetDataTable("select SPAStatus from SPAObjects where Id in (9101, 9102) order by Id", ref dt, "SpatialModels");
            return string.Join(",", dt.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void MapOpensTheConsoleAndShowsThePushedPair()
        {
            using (frmMap map = new frmMap(site.Owner))
            {
                // Registering the map lets the console push the selected link to it.
                site.Owner.fMap = map;
                F<ToolStripMenuItem>(map, "mnuSpatialModels").PerformClick();
                // The menu opens a second console beside the one the constructor opened.
                Assert.Equal(2, Application.OpenForms.OfType<frmSpatialModelView>().Count());
                Call(view, "dgSpatialModelPairs_CellMouseClick", null, null);
                // A click on the first pair row must show its link, with lag 20, in the map's
                // status bar.
                Assert.Equal("SPA link: Site1 -> Site2 (20)", F<ToolStripStatusLabel>(map, "lblSPALink").Text);
            }
        }

        [Fact]
        public void MapOpensTheSpaObjectsList()
        {
            using (frmMap map = new frmMap(site.Owner))
            {
                F<ToolStripMenuItem>(map, "mnuSPAObjects").PerformClick();
                // The objects list must include triplet 9102 with its third station, Site3, in
                // column 4.
                Assert.Contains(F<DataGridView>(Application.OpenForms.OfType<frmSPAmodel>().Single(), "SPAgrid").Rows.Cast<DataGridViewRow>(),
                    r => "9102".Equals(r.Cells[0].Value) && "Site3".Equals(r.Cells[4].Value));
            }
        }
    }
}
