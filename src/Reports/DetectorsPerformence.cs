/*
 * Builds an HTML report of alarm detector performance from the ModelEvents table and opens it in a
 * viewer window. RunReport drives everything: it opens the StreamWriter held in htmlfile and
 * writes the page header. It then writes three tables in order, each filled by one query method
 * per AlarmType value, with a row-writer method that appends to the same open writer. Every query
 * borrows a connection index from owner.myDBManager and releases it on its normal return paths.
 * Each method catches its own exceptions, logs them through owner.myLogManager at level 4 and
 * returns false or nothing.
 */
using System;
using System.IO;
using ChartDirector;
using System.Data.SqlClient;
using System.Collections;
using Definitions;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace DetectorThinClient.Reports
{
    /// <summary>
    /// One instance is tied to one output file and model name, both fixed at construction; each
    /// RunReport call reopens htmlfileName with a new StreamWriter, which overwrites the file.
    /// </summary>
    public class DetectorsPerformence
    {
        private Program owner;
        private string htmlfileName;
        private string ModelName;
        private StreamWriter htmlfile;
        /// <summary>
        /// Connection index used only by getMinMaxDates, with -1 meaning none was obtained; the
        /// other query methods keep their own local index.
        /// </summary>
        private int connidx = -1;


        public DetectorsPerformence(Program obj, string filename,string Modeln)
        {
            owner = obj;
            htmlfileName = filename;
            ModelName = Modeln;
        }
        /// <summary>
        /// Writes the whole report and returns true once the viewer is shown, or false if an
        /// exception reaches this level. detailedByDetector and DetectorsTypeList affect only the
        /// third table: a detector gets a detail row when the flag is true and its enum name
        /// appears in the list as an exact string.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> DetectorsTypeList, bool detailedByDetector)
        {
            Int32[] detectorsCountTotal;
            Int32[] results = new Int32[5];
            string[,] resultsStr = new string[1, 2];
            DateTime minDate = new DateTime();
            DateTime maxDate = new DateTime();
            bool result = false;

            try
            {
                htmlfile = new StreamWriter(htmlfileName);
                // The header shows the actual first and last PendingTimeStamp of matching events
                // when any exist, otherwise the requested range. getMinMaxDates looks only at
                // Eventstatus 4, while the first table also counts statuses 1, 2, 6 and 7, so the
                // printed range can be narrower than the events tallied below.
                result = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                if (result == true)
                {
                    writeHeader(minDate, maxDate);
                }
                else
                {
                    writeHeader(fromDate, toDate);
                }
                htmlfile.WriteLine("<H3> Detectors by classification </H3>");
                writeTableHeader();

                // Column totals for the first table; index i holds UserClassification i, in the
                // same order as the columns written by writeTableHeader.
                detectorsCountTotal = new Int32[5];
                //Part1
                foreach (AlarmType alarmVal in Enum.GetValues(typeof(AlarmType)))
                {
                    // A fresh zeroed array per detector: if the query fails before filling it, the
                    // row prints zeros instead of repeating the previous detector's numbers.
                    results = new Int32[5];
                    getDetectorResults_Part1(fromDate, toDate, alarmVal, ref results);
                    addLine2Report(alarmVal, results);
                    for (int i = 0; i < 5; i++)
                    {
                        // The SQL tests AlarmFlages as a bit mask, so an event with several
                        // detector bits set is counted under each of those detectors, and these
                        // totals can exceed the number of distinct events.
                        detectorsCountTotal[i] = detectorsCountTotal[i] + results[i];
                    }

                }
                addTotalLine2Report(detectorsCountTotal);
                htmlfile.WriteLine("</table>");

                //Part 2
                htmlfile.WriteLine("<H3> Detectors by group classification </H3>");
                writeTableHeader3();

                // The group table uses 18 slots, but only indexes 0 to 16 are printed; slot i
                // holds EventGroupClassification i + 1.
                detectorsCountTotal = new Int32[18];
                foreach (AlarmType alarmVal in Enum.GetValues(typeof(AlarmType)))
                {
                    results = new Int32[18];
                    getDetectorResults_Part2(fromDate, toDate, alarmVal, ref results);
                    addLine2Report_Part2(alarmVal, results);
                    for (int i = 0; i < 18; i++)
                    {
                        detectorsCountTotal[i] = detectorsCountTotal[i] + results[i];
                    }

                }
                addTotalLine2Report_Part2(detectorsCountTotal);
                htmlfile.WriteLine("</table>");

                htmlfile.WriteLine("<h3>Detailed results</h3>");

                htmlfile.WriteLine("<H3> Group Classification Descriptions </H3>");
                htmlfile.WriteLine("--------------------------------------------<p>");
                // Legend for the numbered columns, listing values 0 to 17 with their
                // EventGroupClassification member names; Enum.GetName returns null for a value
                // with no member, which concatenates as an empty name.
                for (int i = 0; i <= 17; i++)
                {
                    htmlfile.WriteLine(i.ToString() + " - " + 
                        Enum.GetName(typeof(EventGroupClassification), i)+"<p>");
                }
                htmlfile.WriteLine("--------------------------------------------<p>");


                // The detail table's header is written even when detailedByDetector is false,
                // which leaves that table with no rows.
                writeTableHeader2();
                foreach (AlarmType alarmVal in Enum.GetValues(typeof(AlarmType)))
                {
                    if (detailedByDetector == true)
                    {
                        // Reset for each detector so keys counted for an earlier detector never
                        // carry over; getDetectorDetailedResults replaces this array only after it
                        // parses at least one row.
                        resultsStr = new string[1, 2];
                        if (DetectorsTypeList.Contains(alarmVal.ToString()))
                        {
                            getDetectorDetailedResults(fromDate, toDate, alarmVal, ref resultsStr);
                            addDetailLine2Report(alarmVal, resultsStr);
                        }
                    }

                }


                htmlfile.WriteLine("</table>");

                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                // The writer is flushed and closed before the file name is handed to
                // frmXMLDisplay, so every buffered line is on disk by then.
                htmlfile.Flush();
                htmlfile.Close();
                frmXMLDisplay xmlview = new frmXMLDisplay(htmlfileName, true, owner);
                xmlview.Show();
                xmlview.Text = htmlfileName;
                xmlview.StartPosition = FormStartPosition.CenterScreen;
                xmlview.BringToFront();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception stops the rest of the report; the partly written file stays as it
                // is and no viewer opens.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Fetches the earliest and latest PendingTimeStamp among status 4 events with EventDetails
        /// longer than 5 bytes, strictly inside the range. Returns false and leaves minDate and
        /// maxDate untouched when no connection is free, the query fails, or no row matches, since
        /// MIN and MAX then come back as DBNull.
        /// </summary>
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, 
                                   ref DateTime minDate, ref DateTime maxDate)
        {
            string sqlSTR = "";
            bool bres;
            SqlDataReader dr = null;

            try
            {
                sqlSTR = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";
                // Dates go into the SQL text as yyyy/MM/dd HH:mm:ss literals, and both bounds are
                // exclusive, so an event stamped exactly at fromDate or toDate is left out.
                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5 ";

                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }

                bres = owner.myDBManager.GetDataReader(sqlSTR,connidx, ref dr);
                if (bres == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                // An aggregate query without GROUP BY returns exactly one row, so one Read is
                // enough.
                dr.Read();

                if (dr["MinDate"] == DBNull.Value || dr["MaxDate"] == DBNull.Value)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }



        /// <summary>
        /// Opens the first table and writes its header row. The five count columns must stay in the
        /// order of results indexes 0 to 4 used by addLine2Report and addTotalLine2Report.
        /// RunReport writes the closing table tag.
        /// </summary>
        private void writeTableHeader()
        {
            try
            {
                string shtml = "<table border='1' BORDERCOLOR=GRAY>";
                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Detector</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Not classified</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>False</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Ignor</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Other</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>True</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Total</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Accurecy</th>";
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Header for the group table: Detector, then columns numbered 1 to 17, then Total. Column
        /// n shows results[n - 1] from getDetectorResults_Part2.
        /// </summary>
        private void writeTableHeader3()
        {
            try
            {
                string shtml = "<table border='1'  BORDERCOLOR=GRAY>";
                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 15%;'>Detector</th>";
                for (int i = 1; i <= 17; i++)
                {
                    shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 5%;'>" + i.ToString() + "</th>";
                }
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 5%;'>Total</th>";


                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Header for the two-column table that addDetailLine2Report fills.
        /// </summary>
        private void writeTableHeader2()
        {
            try
            {
                string shtml = "<table border='1' BORDERCOLOR=GRAY>";
                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Detector</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Details</th>";
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Counts events flagged by the given detector, grouped by UserClassification, over
        /// statuses 1, 2, 4, 6 and 7 inside the exclusive date range. results is replaced with a
        /// new 5-slot array only once the reader is open. Each group's count is stored at its
        /// classification index, and a NULL classification goes to slot 0. A classification outside
        /// 0 to 4 throws an index exception, which is logged and returns false, with the slots
        /// filled so far kept.
        /// </summary>
        private bool getDetectorResults_Part1(DateTime fromDate, DateTime toDate, AlarmType detector, ref Int32[] results)
        {
            string sqlSTR = "";
            SqlDataReader dr = null;
            int freeDBCIdx = -1;
            int classification;
            int nCount;

            try
            {

                // AlarmFlages & value > 0 treats each AlarmType value as a bit mask: for a
                // detector value of 4, flags 6 (binary 110) match and flags 9 (binary 1001) do
                // not.
                sqlSTR = "Select count(*) as nCount, UserClassification  from [dbo].[ModelEvents] with(nolock) where AlarmFlages >0 and AlarmFlages &";
                sqlSTR = sqlSTR + ((int)detector).ToString() + ">0 and (Eventstatus = 1 or Eventstatus = 2 or Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7)";
                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5 ";
                sqlSTR = sqlSTR + " group by UserClassification";


                freeDBCIdx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (freeDBCIdx == -1)
                {
                    return false;
                }
                bool bres = owner.myDBManager.GetDataReader(sqlSTR, freeDBCIdx, ref dr);
                if (bres == false)
                {
                    owner.myDBManager.FreeDBConn(freeDBCIdx);
                    return false;
                }
                results = new Int32[5];

                while (dr.Read())
                {
                    if (dr["UserClassification"] != DBNull.Value)
                    {
                        classification = (int)dr["UserClassification"];
                    }
                    else
                    {
                        classification = 0;
                    }
                    nCount = (int)dr["nCount"];
                    results[classification] = nCount;
                }
                owner.myDBManager.FreeDBConn(freeDBCIdx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Counts events flagged by the detector, grouped by EventGroupClassification, over
        /// statuses 4, 6 and 7 inside the exclusive range. Group value n is stored at results[n -
        /// 1]; for example, a row with nCount 12 and group 3 sets results[2] = 12. A group value
        /// above 18 throws an index exception, which is logged and returns false.
        /// </summary>
        private bool getDetectorResults_Part2(DateTime fromDate, DateTime toDate, AlarmType detector, ref Int32[] results)
        {
            string sqlSTR = "";
            SqlDataReader dr = null;
            int freeDBCIdx = -1;
            int classification;
            int nCount;

            try
            {

                sqlSTR = "Select count(*) as nCount, EventGroupClassification  from [dbo].[ModelEvents] with(nolock) where EventGroupClassification is not null ";
                sqlSTR = sqlSTR + " and AlarmFlages & " + ((int)detector).ToString() + ">0 ";
                sqlSTR += " and (Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7)";
                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5 ";
                sqlSTR = sqlSTR + " group by EventGroupClassification";


                freeDBCIdx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (freeDBCIdx == -1)
                {
                    return false;
                }
                bool bres = owner.myDBManager.GetDataReader(sqlSTR, freeDBCIdx, ref dr);
                if (bres == false)
                {
                    owner.myDBManager.FreeDBConn(freeDBCIdx);
                    return false;
                }
                results = new Int32[18];

                while (dr.Read())
                {
                    if (dr["EventGroupClassification"] != DBNull.Value)
                    {
                        classification = (int)dr["EventGroupClassification"];
                    }
                    else
                    {
                        classification = 0;
                    }
                    nCount = (int)dr["nCount"];
                    // Group 0 has no column in the table, so its count is dropped instead of being
                    // written to index -1.
                    if (classification >= 1)
                    {
                        results[classification - 1] = nCount;
                    }

                }
                owner.myDBManager.FreeDBConn(freeDBCIdx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Tallies how often each Alarm Key appears in the EventDetails XML of status 4 events
        /// flagged by the detector. The tally is returned sorted by key, as rows of {key, count}
        /// strings. Select * fetches whole rows, but only EventDetails is read.
        /// </summary>
        private bool getDetectorDetailedResults(DateTime fromDate, DateTime toDate, AlarmType detector, ref string[,] resultsStr)
        {
            string sqlSTR = "";
            SqlDataReader dr = null;
            int freeDBCIdx = -1;
            bool bres;
            string eventdetails;
            XmlDocument xmlDoc = new XmlDocument();
            string key;
            int count;
            SortedList<string, int> correlationResults = new SortedList<string, int>();

            try
            {

                sqlSTR = "Select * from [dbo].[ModelEvents] with(nolock) where (AlarmFlages &";
                sqlSTR = sqlSTR + ((int)detector).ToString() + ")>0 and Eventstatus =4 ";
                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5";

                freeDBCIdx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (freeDBCIdx == -1)
                {
                    return false;
                }
                bres = owner.myDBManager.GetDataReader(sqlSTR, freeDBCIdx, ref dr);
                if (bres == false)
                {
                    owner.myDBManager.FreeDBConn(freeDBCIdx);
                    return false;
                }


                while (dr.Read())
                {
                    if (dr["EventDetails"] != DBNull.Value)
                    {
                        eventdetails = (string)dr["EventDetails"];
                        if (eventdetails.Equals("") == false)
                        {
                            // A row whose EventDetails is not well-formed XML is logged and
                            // skipped, so one bad row does not end the tally. LoadXml replaces
                            // whatever the reused xmlDoc held before.
                            try
                            {
                                xmlDoc.LoadXml(eventdetails);
                            }
                            catch (XmlException xex)
                            {
                                owner.myLogManager.AddLine2LogFile(xex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                                continue;
                            }
                            // The path is relative to the document, so it matches Key elements
                            // under Alarm elements directly below a root element named
                            // EventDetails; any other root yields no keys.
                            foreach (XmlNode node in xmlDoc.SelectNodes("EventDetails/Alarm/Key"))
                            {
                                key = node.InnerText;
                                // The count is read, the entry removed and then re-added with
                                // count + 1, so each key appears once.
                                if (correlationResults.ContainsKey(key))
                                {
                                    correlationResults.TryGetValue(key, out count);
                                    correlationResults.Remove(key);
                                    correlationResults.Add(key, count + 1);
                                }
                                else
                                {
                                    correlationResults.Add(key, 1);
                                }
                            }
                            // The output array is rebuilt from the running totals after every
                            // parsed row, so after the loop it reflects all rows: keys A, A and B
                            // across two events end as {A, 2}, {B, 1}.
                            resultsStr = new string[correlationResults.Count, 2];
                            int idx = 0;
                            foreach (string transKey in correlationResults.Keys)
                            {
                                correlationResults.TryGetValue(transKey, out count);
                                resultsStr[idx, 0] = transKey;
                                resultsStr[idx, 1] = count.ToString();
                                idx++;
                            }
                        }

                    }
                }
                owner.myDBManager.FreeDBConn(freeDBCIdx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Writes one detector row with five classification counts, their sum, and an accuracy of 1
        /// minus the share in slot 1, the False column. For counts 2, 1, 0, 0, 7 the sum is 10 and
        /// the accuracy is 1 - 1/10 = 0.90. A zero sum leaves the accuracy cell blank, which avoids
        /// dividing by zero.
        /// </summary>
        private void addLine2Report(AlarmType detector, Int32[] results)
        {
            string shtml = "";
            int sum = 0;

            try
            {
                sum = results[0] + results[1] + results[2] + results[3] + results[4];

                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[0].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[1].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[2].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[3].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[4].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + sum.ToString() + "</dt>";

                if (sum > 0)
                {
                    shtml = shtml + "<td align='Center'>" + (1.0 - ((double)results[1] / sum)).ToString("0.00") + "</dt>";
                }
                else
                {
                    shtml = shtml + "<td align='Center'> </dt>";
                }
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Uses the same layout and accuracy formula as addLine2Report but applies them to the
        /// column totals. The total accuracy therefore weights each detector by its event count
        /// instead of averaging the per-row figures.
        /// </summary>
        private void addTotalLine2Report(Int32[] results)
        {
            string shtml = "";
            int sum = 0;

            try
            {
                sum = results[0] +
                      results[1] +
                      results[2] +
                      results[3] +
                      results[4];

                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>Totals</dt>";
                shtml = shtml + "<td align='Center'>" + results[0].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[1].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[2].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[3].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[4].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + sum.ToString() + "</dt>";

                if (sum > 0)
                {
                    shtml = shtml + "<td align='Center'>" + (1.0 - ((double)results[1] / sum)).ToString("0.00") + "</dt>";
                }
                else
                {
                    shtml = shtml + "<td align='Center'> </dt>";
                }
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Prints and sums the first 17 slots, matching header columns 1 to 17; slot 17 of the
        /// 18-slot array is neither printed nor counted in the total.
        /// </summary>
        private void addLine2Report_Part2(AlarmType detector, Int32[] results)
        {
            string shtml = "";
            int sum = 0;

            try
            {
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                for (int i = 0; i <= 16; i++)
                {
                    shtml = shtml + "<td align='Center'>" + results[i].ToString() + "</dt>";
                    sum = sum + results[i];
                }
                shtml = shtml + "<td align='Center'>" + sum.ToString() + "</dt>";
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Totals row for the group table, printed and summed over the same 17 slots as
        /// addLine2Report_Part2.
        /// </summary>
        private void addTotalLine2Report_Part2(Int32[] results)
        {
            string shtml = "";
            int sum = 0;

            try
            {
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>Totals</dt>";
                for (int i = 0; i < 17; i++)
                {
                    shtml = shtml + "<td align='Center'>" + results[i].ToString() + "</dt>";
                    sum = sum + results[i];
                }
                shtml = shtml + "<td align='Center'>" + sum.ToString() + "</dt>";


                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Lists each key with its count in brackets in one cell, for example "A[2],    B[1],    ".
        /// Length of a two-dimensional array counts every element, so Length / 2 is the number of
        /// key rows: two keys give Length 4 and two iterations.
        /// </summary>
        private void addDetailLine2Report(AlarmType detector, string[,] resultsStr)
        {
            string shtml = "";
            string strvalues = "";

            try
            {
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                for (int i = 0; i < resultsStr.Length / 2; i++)
                {
                    strvalues = strvalues + resultsStr[i, 0].ToString() + "[" + resultsStr[i, 1].ToString() + "],    ";
                }
                
                shtml = shtml +"<td>" + strvalues + "</td>";
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Starts the HTML document and body, then writes the title, site and server, generation
        /// time and covered range. A fromDate in 1950 or earlier prints "All history" instead of
        /// the range. RunReport closes the body and html elements.
        /// </summary>
        private bool writeHeader(DateTime fromDate, DateTime toDate)
        {

            try
            {
                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title>  Report 2 : EDS - Model Detectors performance</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1>Report 2 : EDS - Model Detectors performence</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                if (fromDate.Year > 1950)
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
