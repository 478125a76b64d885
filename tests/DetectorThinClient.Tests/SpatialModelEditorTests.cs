/*
 * Tests for the spatial model editor form, run against the shared test site. Each test seeds
 * SPAObjects, PublishPairs and Predictions_NNNNN rows in the SpatialModels database and opens
 * frmSpatialModelEditor, either on an object id or on -1 for a new object. It then sets controls
 * found by name, invokes private click handlers through reflection, and checks both control text
 * and database rows. The constructor and Dispose add and remove a model version in Site1 and
 * Site2, the ModelData from LagStart on, and every cluster Test object with its published pair.
 * Learn seeds two lagged series and runs lag learning for three of the tests.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DetectorThinClient.GUI;
using Xunit;

namespace DetectorThinClient.Tests
{
    // The SPA editor as the SPA console opens it: (owner, id, id) for an object, (owner, -1, -1) for a new one.
    [Collection("Site")]
    public class SpatialModelEditorTests : IDisposable
    {
        /// <summary>
        /// Shared site of the "Site" collection, so these tests run one at a time with the other
        /// classes of that collection.
        /// </summary>
        readonly TestSite site;
        /// <summary>
        /// First timestamp of the data Learn seeds; Dispose deletes ModelData from 2024/02/01,
        /// which is this same instant.
        /// </summary>
        static readonly DateTime LagStart = new DateTime(2024, 2, 1);

        public SpatialModelEditorTests(TestSite site)
        {
            // Keeps the site, then writes one model version per site and clears the cached
            // variables of the matching repository model.
            this.site = site;
            // the model XML numbers its variables from 1 (DataRepository.parseXML fills Variables[No - 1])
            string xml = "<DralaLiaModel><Variables>" + string.Concat(TestSite.Vars.Select((v, i) => "<Variable><No>" + (i + 1) + "</No><Name>" + v
                + "</Name><VarRole>1</VarRole><Units>mg/l</Units><ValidLow>0</ValidLow><ValidHigh>14</ValidHigh></Variable>")) + "</Variables></DralaLiaModel>";
            // Models[i] is paired with database Site(i+1): i = 0 gives Site1 and Models[0], i = 1
            // gives Site2 and Models[1].
            for (int i = 0; i < 2; i++)
            {
                site.Sql.Exec("Site" + (i + 1), "insert into ModelVersions (TimeStamp, ModelXML) values ('2024/01/10 00:00:00', '" + xml + "')");
                site.Owner.myDataRepository.Models[i].Variables = null;
            }
        }

        /// <summary>
        /// Deletes by the same timestamp the constructor inserted, so other model versions are left
        /// alone.
        /// </summary>
        public void Dispose()
        {
            foreach (string s in new[] { "Site1", "Site2" })
                site.Sql.Exec(s, "delete from ModelVersions where TimeStamp = '2024/01/10 00:00:00';delete from ModelData where TimeStamp >= '2024/02/01'");
            // PublishPairs is cleared first because its subquery reads the ids from SPAObjects;
            // deleting the objects first would leave their published pairs behind.
            site.Sql.Exec("SpatialModels", "delete from PublishPairs where id in (select Id from SPAObjects where SPACluster = 'Test');delete from SPAObjects where SPACluster = 'Test'");
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match; it throws if no control
        /// has that name or if the control is of another type.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
        /// <summary>
        /// Invokes a private instance handler with a null sender and EventArgs.Empty; the handler
        /// must take exactly those two parameters.
        /// </summary>
        static void Call(Form f, string method) => f.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Opens a fresh SpatialModels connection for each query and disposes it; the result is the
        /// first column of the first row, or DBNull for a null value.
        /// </summary>
        object Scalar(string sql)
        {
            using (SqlConnection c = site.Sql.Open("SpatialModels"))
                return new SqlCommand(sql, c).ExecuteScalar();
        }

        /// <summary>
        /// A fully detailed pair: stored status 2 must show as PAUSE, the units come from the model
        /// XML, BinSize 20 and LearningPeriodTypeForLag 3 select their controls.
        /// </summary>
        [Fact]
        public void OpensAnExistingPairWithItsFieldsFilledAndRunsIt()
        {
            site.Sql.Exec("SpatialModels", "insert into SPAObjects (SPAObjectType, SPADescription, SPAStatus, SPACluster, SPA_Regim, StationAName, StationBName, StationCName, SPAMeasurement1, SPAMeasurement2, SPAMeasurement3, SPAXMLDetails) values "
                + "(1, 'Site1 to Site2', 2, 'Test', 0, 'Site1', 'Site2', '', 'CL', 'CL', '', '<SpatialModelLink><MaximumTime_in_Minutes_Measurement_is_Constant>60</MaximumTime_in_Minutes_Measurement_is_Constant><Valid_LowerLimit>0.1</Valid_LowerLimit><Valid_HighLimit>4</Valid_HighLimit>"
                + "<LearningPeriodTypeForLag>3</LearningPeriodTypeForLag><LearningStartDateForLag>2024-01-01T00:00:00</LearningStartDateForLag><LearningEndDateForLag>2024-01-03T00:00:00</LearningEndDateForLag><LearningWindowSizeDaysForLag>120</LearningWindowSizeDaysForLag>"
                + "<SleepTimeMin>10</SleepTimeMin><WindowsSize>90</WindowsSize><LearningDaysForPrediction>14</LearningDaysForPrediction><Self_Learning_Lag>true</Self_Learning_Lag><Pair_Index_Lag_Learning>0</Pair_Index_Lag_Learning><SPA_DailyHoursGroup>0</SPA_DailyHoursGroup>"
                + "<SPA_DelayAfterRegimeChange>30</SPA_DelayAfterRegimeChange><SPA_PairSensorProfile>1</SPA_PairSensorProfile><BinSize_In_Minutes>20</BinSize_In_Minutes><Windows_Step>30</Windows_Step><LagTime_Resolution>15</LagTime_Resolution><Minimum_Lag>0</Minimum_Lag>"
                + "<Maximum_Lag>120</Maximum_Lag><NR_Partitions_for_Flow_Time_Estimation>7</NR_Partitions_for_Flow_Time_Estimation><NN_NR_Segments>200</NN_NR_Segments><NN_Kernal_Size>0.05</NN_Kernal_Size><Lower_Alpha>0.01</Lower_Alpha><Upper_Alpha>0.01</Upper_Alpha>"
                + "<Alarm_Delay>15</Alarm_Delay><Triplet_Alpha_High>0.05</Triplet_Alpha_High><Triplet_Alpha_Low>0.05</Triplet_Alpha_Low><Triplet_Gamma>4</Triplet_Gamma><Triplet_is_pivot>false</Triplet_is_pivot><Triplet_Pair1_Name></Triplet_Pair1_Name>"
                + "<Triplet_Pair2_Name></Triplet_Pair2_Name><Triplet_T_Critical_Value>4</Triplet_T_Critical_Value></SpatialModelLink>')");
            // The highest Id is taken to be the row just inserted; tests in the collection do not
            // run concurrently.
            int id = Convert.ToInt32(Scalar("select max(Id) from SPAObjects"));
            // The predictions table name pads the id to five digits, for example 42 gives
            // Predictions_00042; the row is one hour old, so it falls inside a recent chart
            // window.
            site.Sql.Exec("SpatialModels", "insert into PublishPairs (id, SPA_Status) values (" + id + ", 5);CREATE TABLE Predictions_" + id.ToString("00000")
                + " (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, ActualValue float NULL, PredictedValue float NULL, LowLimit float NULL, HighLimit float NULL, AlarmAgeMinutes int NULL);"
                + "insert into Predictions_" + id.ToString("00000") + " (TimeStamp, ActualValue, PredictedValue, LowLimit, HighLimit) values ('" + DateTime.Now.AddHours(-1).ToString("yyyy/MM/dd HH:mm:ss") + "', 0.5, 0.52, 0.4, 0.6)");
            // Passing the id twice opens an existing object, as the console does.
            using (var f = new frmSpatialModelEditor(site.Owner, id, id))
            {
                Assert.Equal("Site1 to Site2", Ctl<TextBox>(f, "txtLinkDetails").Text);
                Assert.Equal("PAUSE", Ctl<TextBox>(f, "txtModelStatus").Text);
                Assert.Equal(new[] { "Site2", "CL", "mg/l", "4", "Test" }, new[] { Ctl<ComboBox>(f, "cmbStationB").Text, Ctl<ComboBox>(f, "cmbSensorB").Text,
                    Ctl<Label>(f, "lblSensorBUnits").Text, Ctl<TextBox>(f, "txtValidHigh").Text, Ctl<ComboBox>(f, "cmbCluster").Text });
                Assert.Equal(20, Ctl<NumericUpDown>(f, "BinSize").Value);
                Assert.True(Ctl<RadioButton>(f, "rbLearningType3").Checked);
                // The form is shown before the chart tab is chosen and the chart is refreshed.
                f.Show();
                Ctl<TabControl>(f, "tabControl1").SelectedIndex = 2;
                Call(f, "btnRefershChart_Click");
                var row = Ctl<DataGridView>(f, "dgResults").Rows[0];
                // Cells 1 to 4 hold low limit, high limit, predicted and actual, formatted to two
                // decimals: 0.4 becomes "0.40".
                Assert.Equal(new object[] { "0.40", "0.60", "0.52", "0.50" }, new[] { row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value });
                // Run writes SPAStatus 1 straight away; pausing and then saving must bring it back
                // to 2 while PublishPairs keeps its 5.
                Call(f, "btnSetSM_RUN_Click");
                Assert.Equal(1, Convert.ToInt32(Scalar("select SPAStatus from SPAObjects where Id = " + id)));
                Call(f, "btnSetSM_PAUSE_Click");
                Call(f, "btnSave_Click");
                // the published status is the SPA server's: the console lists the pair while it stays 5
                Assert.Equal(new[] { 2, 5 }, new[] { Convert.ToInt32(Scalar("select SPAStatus from SPAObjects where Id = " + id)), Convert.ToInt32(Scalar("select SPA_Status from PublishPairs where id = " + id)) });
                // Cleared before the using block disposes the form, as every test here does after
                // its last action.
                f.A_changeWasMade = false;
            }
            // The table is dropped only after the form that read it is disposed.
            site.Sql.Exec("SpatialModels", "DROP TABLE Predictions_" + id.ToString("00000"));
        }

        /// <summary>
        /// An object whose XML holds only Lag: saving must leave that XML as it was, and a
        /// prediction row with only an actual value still gets a grid row.
        /// </summary>
        [Fact]
        public void AnObjectWithoutItsDetailsKeepsThemAndListsPredictionsWithoutValues()
        {
            site.Sql.Exec("SpatialModels", "insert into SPAObjects (SPAObjectType, SPADescription, SPAStatus, SPACluster, SPA_Regim, StationAName, StationBName, SPAMeasurement1, SPAMeasurement2, SPAXMLDetails) values "
                + "(1, 'Site1 to Site2', 2, 'Test', 0, 'Site1', 'Site2', 'CL', 'CL', '<SpatialModelLink><Lag>20</Lag></SpatialModelLink>')");
            int id = Convert.ToInt32(Scalar("select max(Id) from SPAObjects"));
            string table = "Predictions_" + id.ToString("00000");
            site.Sql.Exec("SpatialModels", "CREATE TABLE " + table + " (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, ActualValue float NULL, PredictedValue float NULL, LowLimit float NULL, HighLimit float NULL, AlarmAgeMinutes int NULL);"
                + "insert into " + table + " (TimeStamp, ActualValue) values ('" + DateTime.Now.AddHours(-1).ToString("yyyy/MM/dd HH:mm:ss") + "', 0.5);"
                + "insert into " + table + " (TimeStamp, ActualValue, PredictedValue, LowLimit, HighLimit) values ('" + DateTime.Now.AddHours(-2).ToString("yyyy/MM/dd HH:mm:ss") + "', 0.5, 0.52, 0.4, 0.6)");
            using (var f = new frmSpatialModelEditor(site.Owner, id, id))
            {
                f.Show();
                // Button.PerformClick acts only on a button that can be selected, which is why the
                // form is shown first.
                Ctl<Button>(f, "btnSave").PerformClick();
                Assert.Equal("<SpatialModelLink><Lag>20</Lag></SpatialModelLink>", Scalar("select SPAXMLDetails from SPAObjects where Id = " + id));
                Ctl<TabControl>(f, "tabControl1").SelectedIndex = 2;
                Call(f, "btnRefershChart_Click");
                // The grid's placeholder new row is excluded, so 2 counts just the two seeded
                // rows.
                Assert.Equal(2, Ctl<DataGridView>(f, "dgResults").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                f.A_changeWasMade = false;
            }
            site.Sql.Exec("SpatialModels", "DROP TABLE " + table);
        }

        [Fact]
        public void StationsListHoldsTheLastModel()
        {
            // as after a refresh in which a model before the last was paused: no spare slot at the end
            Array.Resize(ref site.Owner.myDataRepository.Models, 2);
            // The original length is restored even on failure; Array.Resize fills the added third
            // slot with null.
            try
            {
                // A new object (-1, -1) must still list both sites, including the one held in the
                // now last slot.
                using (var f = new frmSpatialModelEditor(site.Owner, -1, -1))
                    Assert.Equal(new object[] { "Site1", "Site2" }, Ctl<ComboBox>(f, "cmbStationA").Items.Cast<object>());
            }
            finally { Array.Resize(ref site.Owner.myDataRepository.Models, 3); }
        }

        // Site2 measures at time t what Site1 measured at t - 30 minutes.
        frmSpatialModelEditor Learn(int profile)
        {
            // A fixed seed makes the series the same on every run.
            var rnd = new Random(5);
            // 3 * 144 values are three days at 10-minute steps (144 a day), each between 0.3 and
            // 1.3.
            double[] cl = Enumerable.Range(0, 3 * 144).Select(i => 0.3 + rnd.NextDouble()).ToArray();
            // Site1 gets cl[i] and Site2 gets cl[i - 3], three steps of 10 minutes, which is 30
            // minutes later; starting at i = 3 keeps i - 3 in range.
            for (int s = 0; s < 2; s++)
            {
                var sql = new StringBuilder();
                // The first row is at LagStart + 30 minutes and the last, i = 431, is at LagStart
                // + 4310 minutes.
                for (int i = 3; i < cl.Length; i++)
                    sql.AppendFormat("insert into ModelData (TimeStamp, Status, UserTag, CL) values ('{0:yyyy/MM/dd HH:mm:ss}', 0, 0, {1});", LagStart.AddMinutes(10 * i), s == 0 ? cl[i] : cl[i - 3]);
                site.Sql.Exec("Site" + (s + 1), sql.ToString());
            }
            // The form is returned shown and still open; the caller disposes it.
            var f = new frmSpatialModelEditor(site.Owner, -1, -1);
            f.Show();
            Ctl<ComboBox>(f, "cmbLinkType").SelectedIndex = 0;
            Ctl<ComboBox>(f, "cmbStationA").SelectedItem = "Site1";
            Ctl<ComboBox>(f, "cmbStationB").SelectedItem = "Site2";
            Ctl<ComboBox>(f, "cmbSensorA").SelectedItem = "CL";
            Ctl<ComboBox>(f, "cmbSensorB").SelectedItem = "CL";
            // The profile index selects the sensor pair profile; the tests pass 1 and 2.
            Ctl<ComboBox>(f, "cmbPairSensorsProfile").SelectedIndex = profile;
            Ctl<TextBox>(f, "txtValidLow").Text = "0";
            Ctl<TextBox>(f, "txtValidHigh").Text = "14";
            // The learning period covers all three seeded days.
            Ctl<DateTimePicker>(f, "fromLearningDateForLag").Value = LagStart;
            Ctl<DateTimePicker>(f, "toLearningDateForLag").Value = LagStart.AddDays(3);
            Call(f, "btnLinkLearn_Click");
            return f;
        }

        /// <summary>
        /// Learning must find the 30-minute lag built into the data and predict the last day
        /// closely.
        /// </summary>
        [Fact]
        public void LearnsTheFlowTimeOfTwoStationsAndShowsItsPredictions()
        {
            using (var f = Learn(1))
            {
                Assert.Equal("30", Ctl<TextBox>(f, "txtSelectedDelayTime").Text);
                // the day before the learning period's end, every bin: predicted (column 3) against actual (column 4)
                var rows = Ctl<DataGridView>(f, "dgResults").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow);
                // More than 90 of the day's 144 bins must have predicted and actual values within
                // 0.02; a null cell would make the parse throw.
                Assert.True(rows.Count(r => Math.Abs(double.Parse((string)r.Cells[4].Value) - double.Parse((string)r.Cells[3].Value)) < 0.02) > 90);
                f.A_changeWasMade = false;
            }
        }

        [Fact]
        public void DescribeWritesNothingWhenItsFolderDialogIsCancelled()
        {
            // A new, empty folder, so any file found afterwards must have been written by the
            // handler.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // On each idle of the message loop, closes every visible modal form in
            // Application.OpenForms, so a modal opened by the handler returns instead of waiting
            // for a user.
            EventHandler cancel = (s, e) => Application.OpenForms.Cast<Form>().Where(d => d.Modal && d.Visible).ToList().ForEach(d => d.Close());
            using (var f = Learn(1))
            {
                ((FolderBrowserDialog)f.GetType().GetField("folderBrowserDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).SelectedPath = dir;
                // Subscribed only around the call and removed in finally, so later tests are not
                // closing forms.
                Application.Idle += cancel;
                try { Call(f, "btnDescribedPredictionModelstoDirectory_Click"); }
                finally { Application.Idle -= cancel; }
                f.A_changeWasMade = false;
            }
            // Directory.Delete fails on a folder that is not empty, so it runs after the check.
            Assert.Empty(Directory.GetFiles(dir));
            Directory.Delete(dir);
        }

        [Fact]
        public void SavesTheLearnedPairAndReopensIt()
        {
            // The working directory is moved to a temporary folder for the test and restored in
            // finally.
            string dir = Environment.CurrentDirectory, tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmp);
            Environment.CurrentDirectory = tmp;
            try
            {
                int id;
                using (var f = Learn(2)) // "2 - Difference sensors": nearest neighbours
                {
                    Ctl<TextBox>(f, "txtLinkDetails").Text = "Learned pair";
                    Ctl<ComboBox>(f, "cmbCluster").Text = "Test";
                    Call(f, "btnSave_Click");
                    // Saving a new object assigns its id, which the form shows in lblId.
                    id = int.Parse(Ctl<Label>(f, "lblId").Text);
                    f.A_changeWasMade = false;
                }
                Assert.Equal("Site2", Scalar("select StationBName from SPAObjects where Id = " + id));
                // Saving writes no published pair; publishing is left to the SPA server.
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from PublishPairs where id = " + id)));
                // The learned model is written to a fixed absolute folder, named from the
                // five-digit id.
                Assert.True(File.Exists("c:\\SPA_Objects\\SPA_" + id.ToString("00000") + ".bin"));
                // Reopening by id must bring back the description, station, sensor and the learned
                // 30-minute delay.
                using (var f = new frmSpatialModelEditor(site.Owner, id, id))
                {
                    f.Show();
                    Assert.Equal(new[] { "Learned pair", "Site2", "CL", "30" }, new[] { Ctl<TextBox>(f, "txtLinkDetails").Text, Ctl<ComboBox>(f, "cmbStationB").Text,
                        Ctl<ComboBox>(f, "cmbSensorB").Text, Ctl<TextBox>(f, "txtSelectedDelayTime").Text });
                    f.A_changeWasMade = false;
                }
                // Saving created the predictions table for the new id, so it is dropped here.
                site.Sql.Exec("SpatialModels", "DROP TABLE Predictions_" + id.ToString("00000"));
            }
            finally
            {
                Environment.CurrentDirectory = dir;
                Directory.Delete(tmp, true);
            }
        }
    }
}
