/*
 * Drives the reports tab of model 1 ("Site2") and checks fragments of the HTML each report writes.
 * The constructor seeds a detector marked by delay 777, two events marked by UserDetails
 * 'reports', and a model version with three variables; Dispose deletes exactly those rows by their
 * markers, clears the cached variables of model 1 and disposes any open XML display forms. Run
 * opens the model window, lets a test set controls, picks a report by index, prints, then reads
 * and deletes the file named in txtOutputFolder. Several tests compare TakenSlots before and after
 * reports to check that connection slots are released, including on empty or malformed data.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DetectorThinClient.GUI;
using Xunit;

namespace DetectorThinClient.Tests
{
    // The reports tab of Site2's model window: each report writes its HTML file from rows seeded here.
    [Collection("Site")]
    public class ReportsViewerTests : IDisposable
    {
        readonly TestSite site;
        /// <summary>
        /// Reports put cells on separate lines, so expected fragments are joined with the platform
        /// newline.
        /// </summary>
        static readonly string NL = Environment.NewLine;

        public ReportsViewerTests(TestSite site)
        {
            this.site = site;
            string ev = "insert into ModelEvents (PendingTimeStamp, TriggerTimeStamp, CloseTimeStamp, EventStatus, EventSeverity, AlarmFlages, UserClassification, EventGroupClassification, UserDetails, EventDetails) values ";
            // {0} fills both the start and the trigger time, and {1} fills the end time.
            string alarm = "<EventDetails><Alarm><AlarmTypeKey>VAR_OUT_OF_USER_LIMITS</AlarmTypeKey><Key>CL</Key><StartTimeStamp>{0}</StartTimeStamp><TriggerTimeStamp>{0}</TriggerTimeStamp><EndTimeStamp>{1}</EndTimeStamp></Alarm></EventDetails>";
            // {0} is the name, {1} the user high limit and {2} the number; every variable shares
            // the valid range 0 to 14 and the same statistics and tail limits.
            string var = "<Variable><No>{2}</No><Name>{0}</Name><ValidLow>0</ValidLow><ValidHigh>14</ValidHigh><UserLow>0.1</UserLow><UserHigh>{1}</UserHigh><StatisticsLow>0.2</StatisticsLow><StatisticsHigh>9</StatisticsHigh><TailLow>0.05</TailLow><TailHigh>0.95</TailHigh></Variable>";
            // First event: severity 2, classification 4, group 18, alarm lasting 25 minutes.
            // Second event: severity 1, classification 1, group 3, alarm lasting 7 minutes. In the
            // version, TU's user high is 0.505.
            site.Sql.Exec("Site2", "insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, Delay, BaseSeverity) values (1, 'CL', 1, 777, 2);"
                + ev + "('2024/01/01 05:00:00', '2024/01/01 05:10:00', '2024/01/01 06:00:00', 4, 2, 1, 4, 18, 'reports', '" + string.Format(alarm, "2024-01-01 05:00:00", "2024-01-01 05:25:00") + "');"
                + ev + "('2024/01/02 13:00:00', '2024/01/02 13:05:00', '2024/01/02 13:30:00', 4, 1, 1, 1, 3, 'reports', '" + string.Format(alarm, "2024-01-02 13:00:00", "2024-01-02 13:07:00") + "');"
                + "insert into ModelVersions (TimeStamp, ModelXML) values ('2024/01/02 00:00:00', '<DralaLiaModel><Header><CreateDate>2024-01-02T00:00:00</CreateDate></Header><Learning><TailSize>0.01</TailSize></Learning>"
                + "<Density><TotalRecords>289</TotalRecords><TotalFilterRecordsCount>280</TotalFilterRecordsCount><DensityRows>42</DensityRows><UncertaintyIndex>0.12</UncertaintyIndex><StabilityIndex>0.87</StabilityIndex></Density><Variables>"
                + string.Format(var, "CL", 12, 1) + string.Format(var, "PH", 10, 2) + string.Format(var, "TU", "0.505", 3) + "</Variables></DralaLiaModel>')");
        }

        public void Dispose()
        {
            site.Sql.Exec("Site2", "delete from ModelAlertPolicy where Delay = 777; delete from ModelEvents where UserDetails = 'reports'; delete from ModelVersions where TimeStamp = '2024/01/02 00:00:00'");
            // Clears the cached variables so the next model window reads them again from the
            // stored versions.
            site.Owner.myDataRepository.Models[1].Variables = null;
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is Reports.frmXMLDisplay).ToList())
                f.Dispose();
        }

        // Runs report index from the model window's reports tab and returns the HTML file it wrote.
        string Run(int index, Action<Func<string, Control>> setup = null)
        {
            // A new model window for every run, disposed afterwards, so no selection carries over
            // between reports.
            using (frmModel model = new frmModel(site.Owner, "Site2", 1))
            {
                model.Show();
                TabControl tabs = (TabControl)model.Controls.Find("tabModel", true)[0];
                ReportsViewer view = tabs.TabPages.Cast<TabPage>().First(p => p.Text == "Reports").Controls.OfType<ReportsViewer>().First();
                Func<string, Control> c = name => view.Controls.Find(name, true)[0];
                // Setup runs before the report is chosen, so it can set filters that the chosen
                // report keeps.
                setup?.Invoke(c);
                ((ComboBox)c("cmbReportType")).SelectedIndex = index;
                ((Button)c("btnPrint")).PerformClick();
                string file = c("txtOutputFolder").Text;
                // Opened with ReadWrite and Delete sharing so the file can be read and deleted
                // even if the report still holds it open.
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    string html = reader.ReadToEnd();
                    File.Delete(file);
                    return html;
                }
            }
        }

        /// <summary>
        /// Number of connection slots currently taken, counted as non-empty names.
        /// </summary>
        int TakenSlots() => site.Owner.myDBManager.dbConnNames.Count(n => !string.IsNullOrEmpty(n));

        // Report 4's status and group filters, left ticked when another report is chosen
        static void TickFilters(Func<string, Control> c, int status, int group)
        {
            ((ComboBox)c("cmbReportType")).SelectedIndex = 3;
            ((CheckBox)c("cbFilterByStatus")).Checked = true;
            ((CheckedListBox)c("clbUserClassification")).SetItemChecked(status, true);
            ((CheckBox)c("cbFilterByGroup")).Checked = true;
            ((CheckedListBox)c("clbGroups")).SetItemChecked(group, true);
        }

        [Fact]
        public void ConfigurationShowsTheDetectorsDelay()
        {
            // The seeded detector's delay of 777 must appear in the configuration report.
            Assert.Contains("Delay before trigger </dt><td align='left'>777</dt>", Run(0));
        }

        [Fact]
        public void ConfigurationListsADetectorAddedWithoutBaseSeverity()
        {
            // This row leaves BaseSeverity out, and the report must show NO_SEVERITY for it.
            site.Sql.Exec("Site2", "insert into ModelAlertPolicy ([AlarmTypeKey],[AlertKey],[Active],[Delay],[OperationWait],[DelayAfterClose],[NotificationPolicy],[P1],[P2],[p3]) values (1, 'TU', 0, 777, 15, 15, 0, 0, 0, 0)");
            Assert.Contains("Base severity </dt><td align='left'>NO_SEVERITY</dt>", Run(0));
        }

        [Fact]
        public void DetectionEfficiencyCountsByClassGroupAndKey()
        {
            // Two extra events with classification 0 and NULL and empty details, so the efficiency
            // counts include unclassified events.
            site.Sql.Exec("Site2", "insert into ModelEvents (PendingTimeStamp, EventStatus, AlarmFlages, UserClassification, UserDetails, EventDetails) values ('2024/01/01 07:00:00', 1, 1, 0, 'reports', '<EventDetails/>'), ('2024/01/01 08:00:00', 1, 1, NULL, 'reports', '<EventDetails/>')");
            string html = Run(1, c => ((ListBox)c("clbAlarmTypes")).SelectedItem = "VAR_OUT_OF_USER_LIMITS");
            string row = "<td align='Left'>VAR_OUT_OF_USER_LIMITS</dt>", cell = "<td align='Center'>{0}</dt>";
            Assert.Contains(row + string.Concat(new[] { 2, 1, 0, 0, 1, 4 }.Select(n => string.Format(cell, n))) + string.Format(cell, "0.75"), html);
            // Eighteen group columns, with groups 3 and 18 (the two seeded events) counted once
            // each, followed by a total of 2.
            Assert.Contains(row + string.Concat(Enumerable.Range(1, 18).Select(g => string.Format(cell, g == 3 || g == 18 ? 1 : 0))) + string.Format(cell, 2), html);
            // Key CL is counted twice, once for each seeded event.
            Assert.Contains(row + "<td>CL[2],    </td>", html);
        }

        [Fact]
        public void DelayDistributionFiltersTheTickedClassAndGroup()
        {
            // Index 3 and index 17 select classification 4 and group 18, so only the first event
            // remains; its 25-minute alarm falls in the 25-30 bucket.
            string html = Run(2, c => TickFilters(c, 3, 17));
            Assert.Contains("<td align='left'>VAR_OUT_OF_USER_LIMITS</td><td align='left'>CL</td><td align='center'>1</td><td align='right'>00.00:25</td>", html);
            Assert.Contains("<td>25-30</td><td>1</td><td>VAR_OUT_OF_USER_LIMITS|CL(1) </td>", html);
        }

        [Fact]
        public void EventsHistoryListsEachEventAndTheGroups()
        {
            string html = Run(3);
            Assert.Contains("Total count:2", html);
            // The CL cell must appear exactly twice, once per seeded event.
            Assert.Equal(2, html.Split(new[] { "<td align='left'>CL</td>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Severity:Medium", html);
        }

        [Fact]
        public void EventsHistoryGivesAnEventWithoutQualityAlarmsNoQualityTimes()
        {
            // The first event's alarm key becomes "*", and the report must then show one row with
            // times and 25 minutes and one row with empty times and 0.
            site.Sql.Exec("Site2", "update ModelEvents set EventDetails = replace(EventDetails, '<Key>CL</Key>', '<Key>*</Key>') where PendingTimeStamp = '2024/01/01 05:00:00'");
            string html = Run(3);
            Assert.Contains("<td align='center'>2024/01/01 05:00:00</td><td align='center'>2024/01/01 05:25:00</td><td align='center'>25</td>", html);
            Assert.Contains("<td align='center'>0001/01/01 00:00:00</td><td align='center'>0001/01/01 00:00:00</td><td align='center'>0</td>", html);
        }

        [Fact]
        public void VariableStatisticsOfTheData()
        {
            // Index 3 selects TU. Its 287 records cycle 0.3 + (i mod 24) / 100, giving a minimum
            // of 0.30 and a maximum of 0.3 + 23 / 100 = 0.53. Residues 21 to 23 occur 12 times
            // each up to i = 287, so 36 values lie above 0.505.
            string html = Run(4, c => ((ListBox)c("clbVars")).SetSelected(3, true));
            double avg = Enumerable.Range(1, 287).Average(i => 0.3 + (i % 24) / 100.0);
            Assert.Contains("<td>" + avg.ToString("0.00") + "</td>", html);
            Assert.Contains("<td>0.30</td>" + NL + "<td>0.53</td>", html);
            Assert.Contains("<td>287</td>" + NL + "<td>287</td>" + NL + "<td>251</td>", html); // 36 values above TU's user high
        }

        [Fact]
        public void VariableStatisticsOfAVariableWithoutValidDataAfterAnother()
        {
            // PH's valid range moves to 20-30, which none of the data reaches, so PH has no valid
            // values while CL, chosen before it, does.
            site.Sql.Exec("Site2", "update ModelVersions set ModelXML = replace(ModelXML, '<Name>PH</Name><ValidLow>0</ValidLow><ValidHigh>14</ValidHigh>', '<Name>PH</Name><ValidLow>20</ValidLow><ValidHigh>30</ValidHigh>') where TimeStamp = '2024/01/02 00:00:00'");
            string html = Run(4, c => { ((ListBox)c("clbVars")).SetSelected(1, true); ((ListBox)c("clbVars")).SetSelected(2, true); });
            Assert.Contains(string.Join(NL, "<td>287</td>", "<td>000</td>", "<td>000</td>", "<td>0.00</td>", "<td>0.00</td>"), html.Substring(html.IndexOf("Var name:PH")));
        }

        [Fact]
        public void EventsByDayHourFiltersByUserClassification()
        {
            // Index 0 and index 2 select classification 1 and group 3, matching the second event;
            // hour 13 shows it, and hour 5 stays empty.
            string html = Run(5, c => TickFilters(c, 0, 2));
            Assert.Contains("<td  align=\"center\">13</td><td>0</td><td>0</td><td>1</td>", html);
            Assert.Contains("<td  align=\"center\">5</td><td>0</td><td>0</td><td>0</td>", html);
        }

        [Fact]
        public void EventsByDayHourClosesItsFileAndFailsWithoutItsData()
        {
            string file = Path.GetTempFileName();
            DateTime from = new DateTime(2024, 1, 1), to = new DateTime(2024, 1, 3);
            // Called directly: a good site must succeed, and the file must then open exclusively,
            // which shows the report closed it.
            Assert.True(new EventsByDayHour(site.Owner, file, "Site2", 1).RunReport(from, to, new System.Collections.Generic.List<string>(), "", ""));
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // An unknown site and a path under a file (not a folder) must each make RunReport
            // return false.
            Assert.False(new EventsByDayHour(site.Owner, file, "NoSuchSite", 1).RunReport(from, to, new System.Collections.Generic.List<string>(), "", ""));
            Assert.False(new EventsByDayHour(site.Owner, Path.Combine(file, "report.html"), "Site2", 1).RunReport(from, to, new System.Collections.Generic.List<string>(), "", ""));
            File.Delete(file);
        }

        [Fact]
        public void ConfigurationOverADetectorWithoutSeverityGivesItsSlotBack()
        {
            // A NULL base severity must not leave the configuration report holding a slot.
            site.Sql.Exec("Site2", "insert into ModelAlertPolicy (AlarmTypeKey, AlertKey, Active, Delay, BaseSeverity) values (1, 'TU', 0, 777, NULL)");
            int slots = TakenSlots();
            Run(0);
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void StatisticalLimitsShowTheTailSizes()
        {
            // Tail sizes 0.05 and 0.95 and statistics limits 0.2 and 9 come from the seeded
            // variable XML.
            Assert.Contains(string.Join(NL, "<td>", "0.05", "</td>", "<td>", "0.2", "</td>", "<td>", "0.95", "</td>", "<td>", "9", "</td>"), Run(6));
        }

        [Fact]
        public void MultiParametersStabilityOfEachVersion()
        {
            // The density figures of the seeded version must appear in order.
            Assert.Contains(string.Join(NL, "289", "</td>", "<td>", "280", "</td>", "<td>", "42", "</td>", "<td>", "0.12", "</td>", "<td>", "0.87"), Run(7));
        }

        [Fact]
        public void VariablesChangesMarkTheChangedLimit()
        {
            // CL's user high of 12 must be shown highlighted in yellow.
            Assert.Contains(string.Join(NL, "<td>CL</td>", "<td>0.1</td>", "<td bgcolor='yellow'>12</td>"), Run(8));
        }

        [Fact]
        public void ReportsOverAMalformedEventGiveTheirSlotsBack()
        {
            // An event whose details XML is cut off after the opening tags.
            site.Sql.Exec("Site2", "insert into ModelEvents (PendingTimeStamp, EventStatus, AlarmFlages, UserClassification, UserDetails, EventDetails) values ('2024/01/02 20:00:00', 4, 1, 4, 'reports', '<EventDetails><Alarm>')");
            int slots = TakenSlots();
            // Report 1 must still list CL, and report 2 must fail without writing its file; in
            // both cases the slots must be given back.
            Assert.Contains("<td>CL[2],    </td>", Run(1, c => ((ListBox)c("clbAlarmTypes")).SelectedItem = "VAR_OUT_OF_USER_LIMITS"));
            Assert.Throws<FileNotFoundException>(() => Run(2));
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void ReportsReadingEventsAndVersionsGiveTheirSlotsBack()
        {
            int slots = TakenSlots();
            // Reports that read events and versions, run one after another, must leave the slot
            // count unchanged.
            foreach (int report in new[] { 5, 6, 8 })
                Run(report);
            Assert.Equal(slots, TakenSlots());
        }

        [Fact]
        public void ReportsOverARangeWithoutEventsGiveTheirSlotsBack()
        {
            int slots = TakenSlots();
            // Reports 1 to 5 over a later range that has no events, with TU selected for the
            // variable report.
            for (int report = 1; report <= 5; report++)
                Run(report, c =>
                {
                    ((CheckBox)c("cbFromDateMonitorFilter")).Checked = ((CheckBox)c("cbToDateMonitoredData")).Checked = true;
                    ((DateTimePicker)c("dtMinitoredFromDate")).Value = new DateTime(2030, 1, 1);
                    ((DateTimePicker)c("dtMinitoredToDate")).Value = new DateTime(2030, 2, 1);
                    ((ListBox)c("clbVars")).SetSelected(3, true);
                });
            Assert.Equal(slots, TakenSlots());
        }
    }
}
