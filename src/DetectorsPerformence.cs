/*
 * Builds an HTML performance report on one model's events, broken down by detector, and opens it
 * in a display form. RunReport must run first: it opens the StreamWriter in htmlfile, which every
 * write helper shares. It writes the page header, using the event date range read from the
 * database or, if that lookup fails, the requested range. It then writes three tables. For each
 * AlarmType value, query helpers count matching ModelEvents rows through a connection borrowed
 * from owner.myDBManager and freed afterwards, and the add-line helpers write one row each while
 * RunReport adds up column totals. The detailed table lists how often each Alarm Key appears in
 * the XML details of each selected detector's events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using Definitions;
using DetectorThinClient.Reports;
using DetectorThinClient.GUI;
using System.Xml.Linq;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;

namespace DetectorThinClient
{
    public class DetectorsPerformence
    {
        /// <summary>
        /// Supplies the database manager, the log manager and the server name used by every method
        /// here.
        /// </summary>
        private Program owner;
        private String htmlfileName;
        private String ModelName;
        private int ModelIndex;
        /// <summary>
        /// Opened by RunReport; every header and row helper writes to it, so they can only be
        /// called after RunReport has created it.
        /// </summary>
        private StreamWriter htmlfile;
        /// <summary>
        /// Connection index borrowed by getMinMaxDates; -1 means GetFreeDBConn had none to give.
        /// </summary>
        private int connidx = -1;

        //*************************************************
        // C'tor
        //*************************************************
        public DetectorsPerformence(Program obj, String filename, String mname, int Index)
        {
            owner = obj;
            ModelName = mname;
            ModelIndex = Index;
            htmlfileName = filename;
        }

        //*************************************************
        //  Run the Report
        //*************************************************
        public bool RunReport(DateTime fromDate, DateTime toDate, List<String> DetectorsTypeList, bool detailedByDetector)
        {
            // Five counters, one per user classification column of the first table, in the order
            // Not classified, False, Ignor, Other, True.
            int[] results = new int[5] { 0, 0, 0, 0, 0 };
            int[] allDetectorsResults = null;
            string[,] results2 = new string[1, 2];
            DateTime minDate = new DateTime();
            DateTime maxDate = new DateTime();
            bool ret = false;

            try
            {
                htmlfile = new StreamWriter(htmlfileName);

                // Looks up the first and last matching event timestamps inside the requested range
                // so the header shows the period that actually holds data.
                ret = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                if (ret)
                {
                    ret = writeHeader(minDate, maxDate);
                }
                else
                {
                    ret = writeHeader(fromDate, toDate);
                }

                htmlfile.WriteLine("<H3> Detectors by classification </H3>");

                writeTableHeader();

                allDetectorsResults = new int[5];
                // Each AlarmType value is used as a bit mask against AlarmFlages, so an event
                // flagged for several detectors is counted in each of their rows and therefore
                // more than once in the totals row.
                foreach (AlarmType detectorType in Enum.GetValues(typeof(AlarmType)))
                {
                    // A fresh zeroed array per detector means a query that fails before reading
                    // leaves a row of zeros rather than the previous detector's counts.
                    results = new int[5] { 0, 0, 0, 0, 0 };
                    ret = getDetectorResults_Part1(fromDate, toDate, detectorType, ref results);
                    addLine2Report(detectorType, results);
                    // Adds this detector's row into the column totals; for example rows
                    // {2,1,0,0,3} and {1,0,0,0,0} give totals {3,1,0,0,3}.
                    for (int i = 0; i < 5; i++)
                    {
                        allDetectorsResults[i] = allDetectorsResults[i] + results[i];
                    }

                }
                addTotalLine2Report(allDetectorsResults);

                htmlfile.WriteLine("</table>");

                htmlfile.WriteLine("<H3> Detectors by group classification </H3>");

                writeTableHeader3();

                // The second table has 18 group columns; group n is stored at index n-1.
                allDetectorsResults = new int[18];
                foreach (AlarmType detectorType in Enum.GetValues(typeof(AlarmType)))
                {
                    results = new int[18];
                    ret = getDetectorResults_Part2(fromDate, toDate, detectorType, ref results);
                    addLine2Report_Part2(detectorType, results);
                    for (int i = 0; i < 18; i++)
                    {
                        allDetectorsResults[i] = allDetectorsResults[i] + results[i];
                    }

                }
                addTotalLine2Report_Part2(allDetectorsResults);

                htmlfile.WriteLine("</table>");

                htmlfile.WriteLine("<h3>Detailed results</h3>");
                htmlfile.WriteLine("<H3> Group Classification Descriptions </H3>");
                htmlfile.WriteLine("--------------------------------------------<p>");
                // Prints a legend for values 0 to 18; Enum.GetName returns null for a value with
                // no enum member, and the line then shows only the number and the dash.
                for (int i = 0; i <= 18; i++)
                {
                    htmlfile.WriteLine(i.ToString()+ " - " + Enum.GetName(typeof(EventGroupClassification), i) + "<p>");
                }   
                htmlfile.WriteLine("--------------------------------------------<p>");           
                writeTableHeader2();
                // Detail rows are written only when detailedByDetector is set and the detector's
                // enum name appears in DetectorsTypeList; otherwise this table has just its
                // header.
                foreach (AlarmType detectorType in Enum.GetValues(typeof(AlarmType)))
                {
                    if (detailedByDetector)
                    {
                        // A new one-row array per detector keeps one detector's keys from carrying
                        // into the next row.
                        results2 = new string[1, 2];
                        if (DetectorsTypeList.Contains(detectorType.ToString()))
                        {
                            ret = getDetectorDetailedResults(fromDate, toDate, detectorType, ref results2);
                            addDetailLine2Report(detectorType, results2);
                        }
                    }
                }
                htmlfile.WriteLine("</table>");

                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");

                // The file is flushed and closed before the display form opens it by name.
                htmlfile.Flush();
                htmlfile.Close();

                frmXMLDisplay f = new frmXMLDisplay(htmlfileName, true, owner);
                f.Show();
                f.Text = htmlfileName;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.BringToFront();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends the report, is logged at level 4 with the class, method and
                // thread names, and makes RunReport return false.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //*********************************************************
        // Get Events minimum and maximum dates from the database
        //*********************************************************
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            String sql = "";
            bool ret;
            SqlDataReader dr = null;

            try
            {
                // Only status 4 events whose EventDetails holds more than 5 bytes count, and both
                // date bounds are strict (> and <).
                sql = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5";

                // Borrows a pooled connection; every return path after this point frees it.
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }

                ret = owner.myDBManager.GetDataReader(sql, connidx, ref dr);
                if (!ret)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                // An aggregate query always returns one row, but when nothing matches, Min and Max
                // are NULL and the DateTime cast throws. The catch then frees the connection and
                // returns false, so RunReport prints the requested range instead.
                dr.Read();
                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];

                owner.myDBManager.FreeDBConn(connidx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connidx);
                return false;
            }
        }

        //*************************************************
        // Write the page Table Header for the first table
        //*************************************************
        private void writeTableHeader()
        {
            try
            {
                // Opens the first table; RunReport writes the data rows and the closing table tag.
                // The column order matches results indexes 0 to 4, followed by Total and accuracy.
                String shtml = "<table border='1' BORDERCOLOR=GRAY>";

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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***************************************************
        // Write the page Table Header for the group classification table
        //***************************************************
        private void writeTableHeader3()
        {
            try
            {
                String shtml = "<table border='1'  BORDERCOLOR=GRAY>";

                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 15%;'>Detector</th>";
                // Headers 1 to 18 match the group columns, with group i held at results index i-1.
                for (int i = 1; i <= 18; i++)
                {
                    shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 5%;'>"+ i.ToString() +"</th>";
                }
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 5%;'>Total</th>";
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //************************************************
        // Write the page Table Header for the detailed results table
        //************************************************
        private void writeTableHeader2()
        {
            try
            {
                String shtml = "<table border='1' BORDERCOLOR=GRAY>";

                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Detector</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 50%;'>Details</th>";

                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //**************************************************
        // Get data from the database, first part of results
        //**************************************************
        private bool getDetectorResults_Part1(DateTime fromDate, DateTime toDate, AlarmType detector, ref int[] results )
        {
            String sql = "";
            SqlDataReader dr = null;
            int idx;

            idx = -1;

            try
            {
                // Counts this detector's events for statuses 1, 2, 4, 6 and 7, grouped so that
                // each distinct UserClassification value, NULL included, gives one row.
                sql = "Select count(*) as nCount, UserClassification  from [dbo].[ModelEvents] with(nolock) where AlarmFlages >0 and AlarmFlages &" + ((int)(detector)).ToString()+ ">0 and (Eventstatus = 1 or Eventstatus = 2 or Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7)";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5 ";

                sql = sql + " group by UserClassification ";

                idx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (idx == -1)
                {
                    return false;
                }

                bool ret = owner.myDBManager.GetDataReader(sql, idx, ref dr);
                if (!ret)
                {
                    owner.myDBManager.FreeDBConn(idx);
                    return false;
                }

                // Replaces the caller's array. The classification value is used directly as an
                // index, so it must be 0 to 4; any other value throws, and the catch logs it and
                // returns false.
                results = new int[5];
                
                int curClass;
                int curCount;

                while (dr.Read())
                {
                    // NULL classifications go into column 0. Adding with += merges them with a
                    // stored 0 row, so rows (NULL,3) and (0,2) give results[0] = 5.
                    if (dr["UserClassification"] != DBNull.Value)
                    {
                        curClass = (int)dr["UserClassification"];
                    }
                    else
                    {
                        curClass = 0;
                    }
                    curCount = (int)dr["nCount"];
                    results[curClass] += curCount;
                }


                owner.myDBManager.FreeDBConn(idx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //**************************************************
        // Get data from the database, second part of results
        //**************************************************
        private bool getDetectorResults_Part2(DateTime fromDate, DateTime toDate, AlarmType detector, ref int[] results)
        {
            String sql = "";
            SqlDataReader dr = null;
            int idx;

            idx = -1;

            try
            {
                // Unlike the first table, this counts only statuses 4, 6 and 7, and only rows
                // whose EventGroupClassification is set.
                sql = "Select count(*) as nCount, EventGroupClassification  from [dbo].[ModelEvents] with(nolock) where EventGroupClassification is not null ";
                sql = sql + " and AlarmFlages & " + ((int)(detector)).ToString() + ">0 ";
                sql = sql + " and (Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7)";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5 ";
                sql = sql + " group by EventGroupClassification";

                idx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (idx == -1)
                {
                    return false;
                }

                bool ret = owner.myDBManager.GetDataReader(sql, idx, ref dr);
                if (!ret)
                {
                    owner.myDBManager.FreeDBConn(idx);
                    return false;
                }

                // Eighteen slots, one for each group value from 1 to 18.
                results = new int[18];

                int curClass;
                int curCount;

                while (dr.Read())
                {
                    if (dr["EventGroupClassification"] != DBNull.Value)
                    {
                        curClass = (int)dr["EventGroupClassification"];
                    }
                    else
                    {
                        curClass = 0;
                    }
                    curCount = (int)dr["nCount"];
                    // Values below 1 are dropped. Group n lands at index n-1, so group 18 goes to
                    // index 17. Plain assignment is enough because the group by gives one row per
                    // value.
                    if (curClass >= 1)
                    {
                        results[curClass - 1] = curCount;
                    }                    
                }


                owner.myDBManager.FreeDBConn(idx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //**************************************************
        // Get data from the database
        //**************************************************
        private bool getDetectorDetailedResults(DateTime fromDate, DateTime toDate, AlarmType detector, ref string[,] resultsStr)
        {
            String sql = "";
            SqlDataReader dr = null;
            int idx;
            bool ret;
            String data;
            XmlDocument doc = new XmlDocument();
            String oneIssue;
            int curCount;
            // Maps each Alarm Key text to how many times it occurs; SortedList keeps the keys in
            // order, so the output is listed alphabetically.
            SortedList<string, int> Issues = new SortedList<string, int>();

            idx = -1;

            try
            {
                // Only status 4 events are read, and every column of each event row is fetched.
                sql = "Select * from [dbo].[ModelEvents] with(nolock) where (AlarmFlages &" + ((int)(detector)).ToString() + ")>0 and Eventstatus =4 ";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5";

                idx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (idx == -1)
                {
                    return false;
                }

                ret = owner.myDBManager.GetDataReader(sql, idx, ref dr);
                if (!ret)
                {
                    owner.myDBManager.FreeDBConn(idx);
                    return false;
                }

                int loopIdx = 0;

                // Each row's EventDetails is parsed into the same XmlDocument; text that is not
                // valid XML is logged and the row is skipped.
                while (dr.Read())
                {
                    if (dr["EventDetails"] != DBNull.Value)
                    {
                        data = (string)dr["EventDetails"];

                        if (!data.Equals(""))
                        {
                            try
                            {
                                doc.LoadXml(data);
                            }
                            catch (XmlException xex)
                            {
                                owner.myLogManager.AddLine2LogFile(xex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                                continue;
                            }

                            // Selects Key elements under Alarm elements under a root element named
                            // EventDetails; documents with another root contribute nothing.
                            XmlNodeList issuesNodeList = doc.SelectNodes("EventDetails/Alarm/Key");

                            foreach (XmlNode node in issuesNodeList)
                            {
                                oneIssue = node.InnerText;
                                // Removing the key and adding it back raises its count by one; for
                                // example the keys A, B, A give {A:2, B:1}.
                                if (Issues.ContainsKey(oneIssue))
                                {
                                    Issues.TryGetValue(oneIssue, out curCount);
                                    Issues.Remove(oneIssue);
                                    Issues.Add(oneIssue, curCount+1);
                                }
                                else
                                {
                                    Issues.Add(oneIssue, 1);
                                }
                            }

                            // The output array is rebuilt from the running totals after every
                            // parsed row, so after the loop it holds counts across all rows. If no
                            // row parses, the caller's array stays as it was.
                            resultsStr = new string[Issues.Count,2];

                            loopIdx = 0;
                            foreach (string key in Issues.Keys)
                            {
                                Issues.TryGetValue(key, out curCount);
                                resultsStr[loopIdx,0] = key;
                                resultsStr[loopIdx,1] = curCount.ToString();
                                loopIdx++;
                            }
                        }
                    }
                }
                
                owner.myDBManager.FreeDBConn(idx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //***********************
        // Add line to the report
        //***********************
        private void addLine2Report(AlarmType detector, int[] results)
        {
            string shtml;
            int total = 0;

            try
            {
                // Total is the sum of all five classification columns.
                total = results[0] + results[1] + results[2] + results[3] + results[4];

                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[0].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[1].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[2].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[3].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[4].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + total.ToString() + "</dt>";
                if (total > 0)
                {
                    // Accuracy is 1 minus the False share of the total; for example 5 False out of
                    // 20 gives 0.75.
                    shtml = shtml + "<td align='Center'>" + ((double)(1-((double)results[1] / (double)total))).ToString("0.00") + "</dt>";
                }
                else
                {
                    // A zero total would make the ratio 0/0, which is NaN, so the cell is left
                    // blank instead.
                    shtml = shtml + "<td align='Center'> </dt>";
                }

                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***********************
        // Add total line to the report
        //***********************
        private void addTotalLine2Report(int[] results)
        {
            string shtml;
            int total = 0;

            try
            {
                // Applies the same formula to the summed columns, so the overall accuracy is
                // weighted by event counts rather than being an average of the row accuracies.
                total = results[0] + results[1] + results[2] + results[3] + results[4];

                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>Totals</dt>";
                shtml = shtml + "<td align='Center'>" + results[0].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[1].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[2].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[3].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + results[4].ToString() + "</dt>";
                shtml = shtml + "<td align='Center'>" + total.ToString() + "</dt>";
                if (total > 0)
                {
                    shtml = shtml + "<td align='Center'>" + ((double)(1 - ((double)results[1] / (double)total))).ToString("0.00") + "</dt>";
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***********************
        // Add line to the report
        //***********************
        private void addLine2Report_Part2(AlarmType detector, int[] results)
        {
            string shtml;
            int total = 0;
            
            try
            {
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                // Writes all 18 group cells, indexes 0 to 17, and sums them for the Total cell.
                for (int i = 0; i <= 17; i++)
                {
                    shtml = shtml + "<td align='Center'>" + results[i].ToString() + "</dt>";
                    total = total + results[i];
                }
                shtml = shtml + "<td align='Center'>" + total.ToString() + "</dt>";
                
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***********************
        // Add total line to the report
        //***********************
        private void addTotalLine2Report_Part2(int[] results)
        {
            string shtml;
            int total = 0;
         
            try
            {
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>Totals</dt>";
                // Same layout as the detector rows, applied to the column sums built up in
                // RunReport.
                for (int i = 0; i < 18; i++)
                {
                    shtml = shtml + "<td align='Center'>" + results[i].ToString() + "</dt>";
                    total = total + results[i];
                }
                shtml = shtml + "<td align='Center'>" + total.ToString() + "</dt>";
              
                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***********************
        // Add line to the report
        //***********************
        private void addDetailLine2Report(AlarmType detector, String[,] resultsStr)
        {
            string shtml;
            String tmp;

            try
            {
                tmp = "";
                shtml = "<tr>";
                shtml = shtml + "<td align='Left'>" + detector.ToString() + "</dt>";
                // Length counts every element of the two-column array, so halving it gives the row
                // count: 3 rows make Length 6, and the loop runs 3 times.
                for (int i = 0; i < resultsStr.Length/2; i++)
                {
                    // Each entry is written as key[count] followed by a separator, so {A,2},{B,1}
                    // renders as "A[2],    B[1],    ".
                    tmp = tmp + resultsStr[i, 0].ToString() + "[" + resultsStr[i, 1].ToString() + "],    ";                   
                }
                shtml = shtml + "<td>" + tmp + "</td>";

                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //***********************
        // Write the page header
        //***********************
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
                // The server name shown comes from the database manager.
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A from date in 1950 or earlier is treated as an unbounded range and printed as
                // All history.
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
