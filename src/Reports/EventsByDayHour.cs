/*
 * Counts events in one model database's ModelEvents table by weekday and hour of day, writes the
 * grid as an HTML page and opens it in a viewer form. RunReport sets the order: open the output
 * file, read the earliest and latest pending timestamps for the header, and write the header. It
 * then opens a filtered reader, tallies each row into the 7-by-24 eventsCount array, builds the
 * table markup in shtml and writes it out in closeTable. The reader dr and the pooled connection
 * index connidx stay in fields from getDataReader until processData drains the reader and frees
 * the connection.
 */
using System;
using ChartDirector;
using System.Data.SqlClient;
using Definitions;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;


namespace DetectorThinClient.Reports
{
    public class EventsByDayHour
    {
        private Program owner;
        private string htmlfileName;
        private string ModelName;
        /// <summary>
        /// Opened at the start of RunReport and closed by it on success, after a failed query, and
        /// in its catch block.
        /// </summary>
        private StreamWriter htmlfile;
        private List<string> detectorsTypeList;
        private List<string> variablesList;
        /// <summary>
        /// Opened by getDataReader and drained by processData; getMinMaxDates uses a local reader
        /// of the same name instead.
        /// </summary>
        private SqlDataReader dr = null;
        /// <summary>
        /// Pooled connection index from GetFreeDBConn, -1 when none was free; the value set by
        /// getDataReader stays held until processData frees it.
        /// </summary>
        int connidx = -1;

        /// <summary>
        /// Only closeTable writes this markup to the file.
        /// </summary>
        string shtml = "";
        /// <summary>
        /// Inclusive bounds, in minutes, on the time from PendingTimeStamp to CloseTimeStamp;
        /// RunReport passes both to getDataReader.
        /// </summary>
        public Int32 LowLimitTime = 0;
        public Int32 UpperLimitTime = 99999;
        /// <summary>
        /// Indexed first by day of week, 0 for Sunday through 6 for Saturday as DayOfWeek numbers
        /// them, then by hour 0 to 23.
        /// </summary>
        public int[,] eventsCount = new int[7, 24];

        public EventsByDayHour(Program obj, string filename, string Modeln)
        {
            owner = obj;
            htmlfileName = filename;
            ModelName = Modeln;
        }
        /// <summary>
        /// Returns true only once the table is written and the viewer is open; any exception is
        /// logged and yields false.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> FiltersList, string classificationFilter, string eventGroup)
        {
            DateTime minDate = new DateTime();
            DateTime maxDate = new DateTime();
            bool result = false;

            try
            {
                htmlfile = new StreamWriter(htmlfileName);
                // With no matching rows, MIN and MAX come back as NULL, the DateTime cast in
                // getMinMaxDates throws, it returns false, and the requested range is printed
                // instead.
                result = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                if (result == true)
                {
                    writePageHeader(minDate, maxDate);
                }
                else
                {
                    writePageHeader(fromDate, toDate);
                }
               
                // On failure the page keeps only its header.
                if (getDataReader(fromDate, toDate, LowLimitTime, UpperLimitTime, classificationFilter) == false)
                {
                    htmlfile.Close();
                    return false;
                }
                // Counts must be filled before writeResults2html reads them, the header markup
                // must precede the rows in shtml, and only closeTable puts shtml into the file.
                processData();
                writeTableHeader();
                writeResults2html();
                closeTable();
                htmlfile.Close();
                // The writer is already closed here, so the viewer sees the complete file.
                frmXMLDisplay xmlview = new frmXMLDisplay(htmlfileName, true, owner);
                xmlview.Show();
                xmlview.Text = htmlfileName;
                xmlview.StartPosition = FormStartPosition.CenterScreen;
                xmlview.BringToFront();
                return true;
            }
            catch (Exception ex)
            {
                // The null-conditional call covers a StreamWriter constructor that threw before
                // htmlfile was ever assigned.
                htmlfile?.Close();
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Reads the earliest and latest PendingTimeStamp of status-4 events with over 5 bytes of
        /// EventDetails strictly between the two dates.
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
                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5";
                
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
                // An aggregate without GROUP BY yields one row even when nothing matches, so the
                // Read result is not checked.
                dr.Read();

                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connidx);
                return false;
            }
        }

        /// <summary>
        /// A fromDate in 1950 or earlier, such as a default DateTime of year 1, prints All history
        /// instead of the range; returns false only when writing throws.
        /// </summary>
        bool writePageHeader(DateTime fromDate, DateTime toDate)
        {
            try
            {
                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title>  Report 6 : EDS - Events By Days/Hours</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1> Report 6 : EDS - Events By Days/Hours</h1>");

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

        /// <summary>
        /// On success the reader stays open in dr and connidx stays held, so processData must
        /// follow to drain it and free the connection.
        /// </summary>
        bool getDataReader(DateTime fromDate, DateTime toDate, int fromTimeSpan, int toTimeSpan, string classificationFilter)
        {
            string sqlSTR = "";
            try
            {
                sqlSTR = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 OR  Eventstatus = 5 OR Eventstatus = 6 OR Eventstatus = 7)";

                sqlSTR = sqlSTR + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlSTR = sqlSTR + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // Pending at 10:00 and closed at 10:45 gives 45 minutes, inside the default 0 to
                // 99999; a NULL CloseTimeStamp makes both comparisons unknown, so such rows are
                // left out.
                sqlSTR = sqlSTR + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
                sqlSTR = sqlSTR + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + toTimeSpan.ToString();

                sqlSTR += " and EventDetails is not null ";
                sqlSTR += " and DATALENGTH(EventDetails) > 5 ";

                // Must not be null here; only a parenthesised integer list is applied, so "(4, 6)"
                // adds "and EventStatus in (4, 6)" while "4,6" adds nothing.
                if (!classificationFilter.Equals(""))
                {
                    if (Regex.IsMatch(classificationFilter, @"^\s*\(\s*\d+(\s*,\s*\d+)*\s*\)\s*$"))
                    {
                        sqlSTR = sqlSTR + " and EventStatus in " + classificationFilter;
                    }
                }


                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);
                if (connidx == -1)
                {
                    return false;
                }

                bool bres = owner.myDBManager.GetDataReader(sqlSTR, connidx, ref dr);
                if (bres == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// A row pending on a Wednesday at 14:30 gives DayOfWeek 3 and hour 14, so eventsCount[3,
        /// 14] goes up by one.
        /// </summary>
        private bool processData()
        {
            int hourOfDay = 0;
            int dayOfWeek = 0;
            DateTime dateTime = new DateTime();


            try
            {
                while (dr.Read())
                {
                    dateTime = (DateTime)dr["PendingTimeStamp"];
                    hourOfDay = dateTime.Hour;
                    dayOfWeek = (int)dateTime.DayOfWeek;
                    eventsCount[dayOfWeek, hourOfDay]++;
                }
                dr.Close();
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
        /// One row per hour 0 to 23 with seven day counts, Sunday first, and the hour's sum, then a
        /// final row of per-day sums from colTotal; "##0" still prints zero as 0.
        /// </summary>
        private void writeResults2html()
        {
            int rowTotal;
            int[] colTotal = new int[7];

            try
            {


                for (int i = 0; i < 24; i++)
                {
                    shtml = shtml + "<tr>";
                    shtml = shtml + "<td  align=\"center\">";
                    shtml = shtml + i.ToString();
                    shtml = shtml + "</td>";
                    rowTotal = 0;
                    for (int j = 0; j < 7; j++)
                    {
                        shtml = shtml + "<td>";
                        // Day is the first index, so [j, i] reads day j at hour i while the table
                        // lays hours down and days across.
                        shtml = shtml + eventsCount[j, i].ToString("##0");
                        rowTotal = rowTotal + eventsCount[j, i];
                        shtml = shtml + "</td>";
                        colTotal[j] = colTotal[j] + eventsCount[j, i];
                    }
                    shtml = shtml + "<td>";
                    shtml = shtml + rowTotal.ToString("##0");
                    shtml = shtml + "</td>";
                    shtml = shtml + "</tr>";
                }
                shtml = shtml + "<tr>";
                shtml = shtml + "<td  align=\"center\">";
                shtml = shtml + "Total";
                shtml = shtml + "</td>";
                for (int j = 0; j < 7; j++)
                {
                    shtml = shtml + "<td>";
                    shtml = shtml + colTotal[j].ToString("##0");
                    shtml = shtml + "</td>";
                }
                shtml = shtml + "</tr>";

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Day columns follow DayOfWeek order, Sunday first, matching the first index of
        /// eventsCount.
        /// </summary>
        private void writeTableHeader()
        {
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Writes the whole collected markup in one call and flushes it; RunReport closes the
        /// writer afterwards.
        /// </summary>
        private void closeTable()
        {
            try
            {
                shtml = shtml + "</table>";
                shtml = shtml + "</P>";

                htmlfile.WriteLine(shtml);
                htmlfile.Flush();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }

        }

    }

}
