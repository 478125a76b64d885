/*
 * Counts model events with status 4 to 7 by weekday and hour of their pending time, writes the
 * counts as an HTML grid and opens it in a display form. RunReport first asks the database for the
 * earliest and latest matching pending times to label the page. It then opens a reader over the
 * filtered events, which processData drains into the 7-by-24 eventsCount array before releasing
 * the connection. The table is built up in the shtml field by writeTableHeader and
 * writeResults2html and reaches the file only in closeTable, so the three must run in that order.
 * The reader and the connection index are fields shared between getDataReader and processData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using System.Diagnostics;
using Definitions;
using DetectorThinClient.Reports;
using DetectorThinClient.GUI;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;

namespace DetectorThinClient
{
    public class EventsByDayHour
    {
        private Program owner;
        private String htmlfileName;
        private StreamWriter htmlfile;
        /// <summary>
        /// Opened by getDataReader, then read to the end and closed by processData.
        /// </summary>
        private SqlDataReader dr = null;
        private List<String> detectorsTypeList;
        private List<String> variablesList;
        private String ModelName;
        private int ModelIndex;
        /// <summary>
        /// Accumulates the whole table markup until closeTable writes it.
        /// </summary>
        private String shtml = "";
        /// <summary>
        /// Both query methods store their connection index here. The value left for processData to
        /// free is the one from getDataReader.
        /// </summary>
        private int connidx = -1;
        /// <summary>
        /// Minimum event duration in whole minutes from PendingTimeStamp to CloseTimeStamp,
        /// inclusive. Callers can set it before RunReport.
        /// </summary>
        public int LowLimitTime = 0;
        /// <summary>
        /// Maximum event duration in minutes, inclusive.
        /// </summary>
        public int UpperLimitTime = 99999;
        /// <summary>
        /// The first index is the DayOfWeek value, 0 for Sunday to 6 for Saturday; the second index
        /// is the hour, 0 to 23.
        /// </summary>
        public int[,] eventsCount = new int[7, 24];

        //******************
        // C'tor
        //******************
        public EventsByDayHour(Program obj, String filename, String Mname, int Mindex)
        {
            owner = obj;
            ModelName = Mname;
            ModelIndex = Mindex;
            htmlfileName = filename;
        }

        //*************************************************
        //  Run the Report
        //*************************************************
        public bool RunReport(DateTime fromDate, DateTime toDate, List<String> FiltersList, String classificationFilter, String eventGroup)
        {
            // The page header shows the actual first and last matching pending times when
            // getMinMaxDates finds them, otherwise the requested range. Only a failing
            // getDataReader stops the report. After the reader opens, the table is written and
            // shown whatever processData returns.
            DateTime minDate = new DateTime();
            DateTime maxDate = new DateTime();
            bool ret = false;

            try
            {
                htmlfile = new StreamWriter(htmlfileName);

                ret = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                if (ret)
                {
                    ret = writePageHeader(minDate, maxDate);
                }
                else
                {
                    ret = writePageHeader(fromDate, toDate);
                }

                // The duration bounds come from the public fields, not from the parameters.
                ret = getDataReader(fromDate, toDate, LowLimitTime, UpperLimitTime, classificationFilter);
                if (!ret)
                {
                    htmlfile.Close();
                    return false;
                }

                ret = processData();

                writeTableHeader();
                writeResults2html();
                closeTable();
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
                // The null-conditional call also covers a failure in the StreamWriter constructor
                // itself, when no writer exists.
                htmlfile?.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //*********************************************************
        // Get Events minimum and maximum dates from the database
        //*********************************************************
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            // Runs an aggregate over status-4 events pending strictly between the two dates whose
            // EventDetails is longer than 5 bytes. When no row matches, MIN and MAX come back NULL
            // and the DateTime cast throws. The catch then logs, frees the connection and returns
            // false, and RunReport falls back to the requested range.
            String sql = "";
            bool ret;
            SqlDataReader dr = null;

            try
            {
                sql = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5";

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

                // An aggregate query without GROUP BY always yields one row, so a single Read is
                // enough.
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

        //***************************
        // Write the page header
        //***************************
        private bool writePageHeader(DateTime fromDate, DateTime toDate)
        {
            // A fromDate in 1950 or earlier is treated as an unrestricted range and printed as
            // "All history"; DateTime.MinValue is one such value.
            try
            {
                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title>  Report 6 : EDS - Events By Days/Hours</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1> Report 6 : EDS - Events By Days/Hours</h1>");
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.ServerName + "]</h4>");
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //****************************************************************************************************
        //  Get as datareader
        //****************************************************************************************************
        private bool getDataReader(DateTime fromDate, DateTime toDate, int fromTimeSpan, int toTimeSpan, String classificationFilter)
        {
            // Builds the event query with these filters: status 4, 5, 6 or 7; pending time
            // strictly inside the range; duration between fromTimeSpan and toTimeSpan inclusive,
            // counted by DateDiff as minute boundaries crossed; and non-empty EventDetails. On
            // success the connection stays held and the reader stays open in the dr field for
            // processData.
            String sql = "";
            try
            {
                sql = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 OR  Eventstatus = 5 OR Eventstatus = 6 OR Eventstatus = 7)";
                sql = sql + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sql = sql + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
                sql = sql + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + toTimeSpan.ToString();
                sql = sql + " and EventDetails is not null ";
                sql = sql + " and DATALENGTH(EventDetails) > 5 ";

                // An empty string means no classification filter.
                if (!classificationFilter.Equals(""))
                {
                    // The filter is appended only when it is a parenthesised list of integers,
                    // such as "(1, 3,12)". Anything else, such as "(1,a)" or "1,2", is logged and
                    // ends the report.
                    if (!Regex.IsMatch(classificationFilter, @"^\s*\(\s*\d+(\s*,\s*\d+)*\s*\)\s*$"))
                    {
                        owner.myLogManager.AddLine2LogFile("Invalid classification filter", this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                        return false;
                    }
                    sql = sql +  " and UserClassification in " + classificationFilter;
                }

                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);
                if (connidx == -1)
                {
                    return false;
                }

                bool ret = owner.myDBManager.GetDataReader(sql, connidx, ref dr);
                if (!ret)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
               
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //****************************************************************************************************
        //  Process Data
        //****************************************************************************************************
        private bool processData()
        {
            // Adds each row to eventsCount by weekday and hour of PendingTimeStamp, then closes
            // the reader and frees the connection. For example, an event pending on a Wednesday at
            // 14:30 adds one to eventsCount[3, 14]. Counts are added to whatever the array already
            // holds.
            DateTime PendingTimeStamp = new DateTime();

            try
            {
                while (dr.Read())
                {
                    // Unboxing requires a non-null PendingTimeStamp. A null value throws, the
                    // error is logged, and the reader is left open.
                    PendingTimeStamp = (DateTime)dr["PendingTimeStamp"];
                    int hour = PendingTimeStamp.Hour;
                    int dayOfWeek = ((int)PendingTimeStamp.DayOfWeek);
                    eventsCount[dayOfWeek, hour] = eventsCount[dayOfWeek, hour] + 1;
                }

                dr.Close();
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        //****************************************************************************************************
        // Write the results to HTML file
        //******************************************************************************************************
        private void writeResults2html()
        {
            // Appends one row per hour from 0 to 23, holding a cell per weekday and the row total,
            // then a Total row with each weekday's sum over all hours. For example, if hour 9 has
            // 2 events on Monday and 1 on Friday, its row shows 0,2,0,0,0,1,0 with total 3. The
            // "##0" format still prints a zero count as 0.
            int total = 0;
            int[] daysCount = new int[7];

            try
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    shtml = shtml + "<tr>";
                    shtml = shtml + "<td  align=\"center\">";
                    shtml = shtml + hour.ToString();
                    shtml = shtml + "</td>";
                    total = 0;
                    for(int day = 0; day < 7; day++)
                    {
                        shtml = shtml + "<td>";
                        shtml = shtml + eventsCount[day, hour].ToString("##0");
                        total = total + eventsCount[day, hour];

                        shtml = shtml + "</td>";

                        daysCount[day] = daysCount[day] + eventsCount[day, hour];
                    }

                    shtml = shtml + "<td>";
                    shtml = shtml + total.ToString("##0");
                    shtml = shtml + "</td>";
                    shtml = shtml + "</tr>";
                }

                shtml = shtml + "<tr>";
                shtml = shtml + "<td  align=\"center\">";
                shtml = shtml + "Total";
                shtml = shtml + "</td>";
                for (int day = 0; day < 7; day++)
                {
                    shtml = shtml + "<td>";
                    shtml = shtml + daysCount[day].ToString("##0");
                    shtml = shtml + "</td>";
                }
                shtml = shtml + "</tr>";
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //************************************
        ///  Write Table Header
        //************************************
        private void writeTableHeader()
        {
            // Opens with a horizontal rule and a paragraph, then starts the table and its header
            // row. The day columns run Sunday first, matching DayOfWeek and the first index of
            // eventsCount.
            try
            {
                shtml = shtml + "<hr width = '100%' >";
                shtml = shtml + "<p>";
                shtml = shtml + "<table border='1'  BORDERCOLOR=GRAY>";

                shtml = shtml + "<tr>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Hour</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Sun</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Mon</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Tue</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Wed</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Thr</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Fri</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Sat</th>";
                shtml = shtml + "<th bgcolor='#EEEEEE' style='width: 10%;'>Total</th>";

                shtml = shtml + "</tr>";
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        //************************************
        ///  Close Table
        //************************************
        private void closeTable()
        {
            // Closes the table and paragraph, then writes the whole accumulated shtml in one
            // WriteLine and flushes. RunReport closes the file afterwards.
            try
            {
                shtml = shtml + "</table>";
                shtml = shtml + "</P>";

                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
