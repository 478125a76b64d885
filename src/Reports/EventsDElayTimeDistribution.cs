/*
 * Builds an HTML report of how long alarms last in one model database and then opens it in a
 * display form. RunReport first calls getDetectorDetailedResults, which reads events with status
 * 4, 6 or 7 in a time range and parses the XML alarm list of each event. That call fills two
 * shared arrays: the alarm durations in minutes for each detector type and key, and a 72-bin
 * histogram of those durations in 5-minute steps. RunReport then creates the file and writes the
 * header, using getMinMaxDates to show the actual event range when one is found. It then writes
 * one percentile row per detector and appends the histogram table through displayHistogram.
 * Connections come from the owner's database manager and are given back with FreeDBConn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Definitions;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Security.Cryptography;
using System.Reflection;
using System.Threading;
using System.Data.SqlClient;

namespace DetectorThinClient.Reports
{
    public class EventsDElayTimeDistribution
    {
        /// <summary>
        /// Supplies the database manager, the server name and the log manager.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Path of the HTML file, which each successful RunReport overwrites and then opens for
        /// display.
        /// </summary>
        private string htmlfileName;
        /// <summary>
        /// Name of the model database that both queries take a connection for; it is also shown in
        /// the report header.
        /// </summary>
        string ModelName;
        System.IO.StreamWriter htmlfile;
        /// <summary>
        /// Holds one entry per distinct detector type and key, each with that pair's alarm
        /// durations in whole minutes; it is rebuilt at the start of each
        /// getDetectorDetailedResults call.
        /// </summary>
        private AlarmDelayTimeStatistics[] alarmDelayTimeStatistics;
        
        /// <summary>
        /// Bin i counts alarms lasting from i*5 minutes up to (i+1)*5 minutes, and the last bin
        /// also takes every longer alarm.
        /// </summary>
        private AlarmDelayTimeHistogram[] alarmDelayTimeHistogram;
        /// <summary>
        /// Index of the connection taken by getMinMaxDates; -1 means none was free.
        /// </summary>
        private int connidx = -1;


        /// <summary>
        /// The histogram is created here and not in RunReport, so its counts build up over repeated
        /// RunReport calls on the same object unless initHistogram is called between them.
        /// </summary>
        public EventsDElayTimeDistribution(Program obj, string filename, string Modeln)
        {
            try
            {
                owner = obj;
                htmlfileName = filename;
                initHistogram();
                ModelName = Modeln;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// 72 bins of 5 minutes cover the first six hours, and replacing the array discards all
        /// earlier counts.
        /// </summary>
        public void initHistogram()
        {
            try
            {
                alarmDelayTimeHistogram = new AlarmDelayTimeHistogram[72];
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns false without touching the output file when the alarm query fails, and returns
        /// false after logging on any later error. The userClassification and groups arguments are
        /// passed through to the query filters.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> DetectorsTypeList, string userClassification, string groups)
        {
            int[] count = new int[5];
            string[,] data = new string[1, 2];
            int iDEL;
            string sDEL;
            TimeSpan temp_taken_span;
            DateTime globalminTime = default(DateTime);
            DateTime globalmaxTime = default(DateTime);

              
            bool resultMinMaxDates = false;

            try
            {
                //getting all of the alarms data
            
                if (!getDetectorDetailedResults(fromDate, toDate, userClassification, groups))
                {
                    return false;
                }

               // The file is created only after the data has been read, so a failed query leaves
               // any earlier report in place.
               htmlfile = new System.IO.StreamWriter(htmlfileName);
               // The header shows the first and last status-4 event times when that query finds
               // any, and otherwise shows the requested range.
               resultMinMaxDates = getMinMaxDates(fromDate, toDate, ref globalminTime, ref globalmaxTime);
               if (resultMinMaxDates)
               {
                   writeHeader(globalminTime, globalmaxTime);
               }
               else
               {
                   writeHeader(fromDate, toDate);
               }
                writeTableHeader();



                // Slot 0 is the placeholder made in getDetectorDetailedResults; its keys are null,
                // so it never gets delays and this null test skips it.
                for (int j = 0; j < alarmDelayTimeStatistics.Length; j++)
                {

                    if (alarmDelayTimeStatistics[j].Delays != null)
                    {
                        // Sorting in ascending order lets each percentile be read as a plain index
                        // into the array.
                        Array.Sort(alarmDelayTimeStatistics[j].Delays);

                        sDEL = "<tr>";
                        sDEL += "<td align='left'>" + alarmDelayTimeStatistics[j].AlarmTypeKey + "</td>";
                        sDEL += "<td align='left'>" + alarmDelayTimeStatistics[j].Key + "</td>";
                        // The "###,###" format prints 1500 as 1,500. The count is never 0 here,
                        // because each entry is created with one delay.
                        sDEL += "<td align='center'>" + alarmDelayTimeStatistics[j].Delays.Length.ToString("###,###") + "</td>";


                        // The index is floor(p * count), which stays below count for any p under
                        // 1. With 10 delays the median is index 5, 60% is index 6 and 90% is index
                        // 9. The 95%, 99%, 99.5% and 99.9% columns are also index 9, the same as
                        // Max. With one delay, every column shows that delay.
                        iDEL = (int)(0.50 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        // The minutes are split into days, hours and minutes, so 1505 minutes
                        // prints as 01.01:05.
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.60 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.70 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.80 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.90 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.95 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.99 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        iDEL = (int)(0.995 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";


                        iDEL = (int)(0.999 * alarmDelayTimeStatistics[j].Delays.Length);
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";

                        // The last element of the sorted array is the longest duration.
                        iDEL = alarmDelayTimeStatistics[j].Delays.Length - 1;
                        // 0-23:59:00
                        temp_taken_span = new TimeSpan(0, alarmDelayTimeStatistics[j].Delays[iDEL], 0);
                        sDEL += "<td align='right'>" + temp_taken_span.Days.ToString("00") + "." + temp_taken_span.Hours.ToString("00") + ":"
                                                        + temp_taken_span.Minutes.ToString("00") + "</td>";
                        sDEL += "</tr>";
                        // Each row is flushed as it is written, so rows written before a later
                        // failure stay in the file.
                        htmlfile.WriteLine(sDEL);
                        htmlfile.Flush();
                    }
                }

                // Ends the percentile table before the histogram table starts.
                htmlfile.WriteLine("</table>");


                // displaying the histogram

                displayHistogram();

               
               htmlfile.WriteLine("</body>");
               htmlfile.WriteLine("</html>");

               htmlfile.Flush();
               // Closing flushes and releases the file before the form is given its path.
               htmlfile.Close();


                //_______________________________________________________________
                //              .. open report in browser ..
                frmXMLDisplay fT = new frmXMLDisplay(htmlfileName, true, owner);
                // Show does not wait for the form, so RunReport returns true while the report is
                // still on screen.
                fT.Show();
                fT.Text = htmlfileName;
                fT.StartPosition = FormStartPosition.CenterScreen;
                fT.BringToFront();



               
                return true;

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false; 
            }
        }
        
        /// <summary>
        /// Returns false when no connection is free, the query fails or no event matches, and
        /// minDate and maxDate then keep their values. Only status-4 events whose EventDetails are
        /// longer than 5 bytes count, so this range can be narrower than the data read by
        /// getDetectorDetailedResults, which also takes statuses 6 and 7.
        /// </summary>
        private bool getMinMaxDates (DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
   
            string sqlCmd = "";
            bool bres;
            SqlDataReader dr = null;
            try
            {
                sqlCmd = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";
                sqlCmd = sqlCmd + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlCmd = sqlCmd + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlCmd += " and EventDetails is not null ";
                sqlCmd += " and DATALENGTH(EventDetails) > 5 " ;

                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", this.ModelName);
                if (connidx == -1)
                {
                    return false;
                }

                bres = owner.myDBManager.GetDataReader(sqlCmd, connidx, ref dr);
                if (!bres)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                // An aggregate query without GROUP BY returns exactly one row, so one Read is
                // enough. MIN and MAX come back as NULL when nothing matches.
                dr.Read();

                if (dr["MinDate"] == DBNull.Value || dr["MaxDate"] == DBNull.Value)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];

                // The connection goes back to the manager before the method returns, so later
                // queries can take it.
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Returns false when no connection is free or the query fails; otherwise returns true with
        /// the statistics array and the histogram filled.
        /// </summary>
        private bool getDetectorDetailedResults(DateTime fromDate, DateTime toDate, string userClassification, string groups)
        {
            string sqlCmd = "";
            SqlDataReader dr = null;
            int connIdx = -1;
            bool bres;
            string edetails;
            XmlDocument xmldoc = new XmlDocument();
            string eventid = "";
            
            // Slot 0 is a placeholder with null keys, and new detector pairs are added after it.
            alarmDelayTimeStatistics = new AlarmDelayTimeStatistics[1];
            

            string typeAlarm = "";
            string key = "";
            DateTime StartTime = default(DateTime);
            DateTime EndTime = default(DateTime);
            TimeSpan dt;
            bool foundSet;
            int imin = 0;
            string skey = "";
            int ioldval = 0;

            try
            {
                // Both time bounds are exclusive, and PendingTimeStamp is compared to the full
                // time of day.
                sqlCmd = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7 )";
                sqlCmd = sqlCmd + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlCmd = sqlCmd + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                // The filter text is inserted as given after IN, so the caller must pass a
                // complete list in parentheses such as (1,2). An empty string drops the filter.
                if (!userClassification.Equals(""))
                {
                    sqlCmd = sqlCmd + " and UserClassification" + " In " + userClassification;
                }

                if(!groups.Equals(""))
                {
                    sqlCmd = sqlCmd + " and EventGroupClassification" + " In " + groups;
                }

                connIdx = owner.myDBManager.GetFreeDBConn("getDetectorResults", this.ModelName);
                if (connIdx == -1)
                {
                    return false;
                }
                bres = owner.myDBManager.GetDataReader(sqlCmd, connIdx, ref dr);
                if (!bres)
                {
                    owner.myDBManager.FreeDBConn(connIdx);
                    return false;
                }
                while (dr.Read())
                {
                    eventid = ((int)dr["Id"]).ToString();

                    // Events with no XML are skipped and add nothing to either table.
                    if (dr["EventDetails"] == DBNull.Value)
                    {
                        continue;
                    }
                    edetails = (string)dr["EventDetails"];

                    if (edetails.Equals(""))
                    {
                        continue;
                    }

                    // One XmlDocument is reused, and LoadXml replaces its content for each event.
                    // A malformed string throws, which ends the whole read and makes the method
                    // return false.
                    xmldoc.LoadXml(edetails);

                    // Each Alarm element gives one duration, so an event with several Alarm
                    // elements adds several.
                    foreach (XmlNode xnode in xmldoc.SelectNodes("EventDetails/Alarm"))
                    {
                        // A field missing from an Alarm keeps its value from the previous alarm,
                        // because these variables are declared outside the loops.
                        foreach (XmlNode alarmNode in xnode.ChildNodes)
                        {
                            // got detector node
                            if (alarmNode.Name.Equals("AlarmTypeKey"))
                            {
                                typeAlarm = alarmNode.InnerText.Trim();
                            }
                            if (alarmNode.Name.Equals("Key"))
                            {
                                key = alarmNode.InnerText.Trim();
                            }

                            if (alarmNode.Name.Equals("StartTimeStamp"))
                            {
                                StartTime = DateTime.Parse(alarmNode.InnerText.Trim());
                            }

                            if (alarmNode.Name.Equals("EndTimeStamp"))
                            {
                                EndTime = DateTime.Parse(alarmNode.InnerText.Trim());
                            }

                        }


                        if (key.Equals("CL") && typeAlarm.Equals("ROC"))
                        {
                            Console.WriteLine("Stop");
                        }
                       

                        // The difference is truncated to whole minutes when stored, so 17.8
                        // minutes becomes 17. An end time before the start time gives a negative
                        // value.
                        dt = EndTime - StartTime;
                        foundSet = false;
                        // search the array for this kind of vib
                        
                        for (int k = 0; k < alarmDelayTimeStatistics.Length; k++)
                        {
                            if (alarmDelayTimeStatistics[k].AlarmTypeKey != null && alarmDelayTimeStatistics[k].Key != null && alarmDelayTimeStatistics[k].AlarmTypeKey.Equals(typeAlarm) && alarmDelayTimeStatistics[k].Key.Equals(key))
                            {
                                // Growing the array by one copies it for every alarm, so the cost
                                // rises with the number of alarms per pair.
                                Array.Resize(ref alarmDelayTimeStatistics[k].Delays, alarmDelayTimeStatistics[k].Delays.Length + 1);
                                alarmDelayTimeStatistics[k].Delays[alarmDelayTimeStatistics[k].Delays.Length - 1] = (int)dt.TotalMinutes;
                                foundSet = true;
                            }
                        }
                        if (!foundSet)
                        {
                            Array.Resize(ref alarmDelayTimeStatistics, alarmDelayTimeStatistics.Length + 1);
                            alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].AlarmTypeKey = typeAlarm;
                            alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Key = key;
                            alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays = new int[1];
                            alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays[alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays.Length - 1] = (int)dt.TotalMinutes;
                        }


                        // Calculate the histogram
                        imin = (int)(dt.TotalMinutes / 5);
                        // Example: 17 minutes gives bin 3 (15-20), 500 minutes gives 100 and is
                        // clamped to the last bin 71, and negative durations fall into bin 0.
                        if (imin < 0) imin = 0;
                        if (imin > 71) imin = 71;
                        alarmDelayTimeHistogram[imin].Count ++;
                        // The detail key joins type and key with a bar, so type T and key K give
                        // T|K.
                        skey = typeAlarm + "|" + key;

                        // Each bin keeps a count per detail key in sorted order; the list is
                        // created when the first alarm lands in the bin.
                        if (alarmDelayTimeHistogram[imin].DetectorsDeails == null)
                        {
                            alarmDelayTimeHistogram[imin].DetectorsDeails = new SortedList<string, int>();
                            Console.WriteLine(1);
                            alarmDelayTimeHistogram[imin].DetectorsDeails.Add(skey, 1);
                        }
                        else
                        {
                            
                            if (!alarmDelayTimeHistogram[imin].DetectorsDeails.ContainsKey(skey))
                            {
                                Console.WriteLine(4);
                                alarmDelayTimeHistogram[imin].DetectorsDeails.Add(skey, 1);
                            }
                            else
                            {
                                Console.WriteLine(2);
                                // The count is read, increased and stored back by removing and
                                // then re-adding the key.
                                alarmDelayTimeHistogram[imin].DetectorsDeails.TryGetValue(skey, out ioldval);
                                ioldval++;
                                Console.WriteLine(3);
                                alarmDelayTimeHistogram[imin].DetectorsDeails.Remove(skey);
                                alarmDelayTimeHistogram[imin].DetectorsDeails.Add(skey, ioldval);
                            } 
                        }

                    }// end of for each alarm node
                  
                }// end of while dr read
                

                // On success the connection is given back here; on failure the catch block below
                // closes the reader and gives the connection back.
                owner.myDBManager.FreeDBConn(connIdx);
                return true;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // Each resource is released only if it was obtained, because the failure may
                // happen before the query ran.
                if (dr != null && !dr.IsClosed) dr.Close();
                if (connIdx != -1) owner.myDBManager.FreeDBConn(connIdx);
                return false;
            }
        }

       
        /// <summary>
        /// Writes the opening HTML through the explanatory line, and writeTableHeader then starts
        /// the table, so the call order in RunReport must be kept. Logs the error and returns false
        /// if writing fails.
        /// </summary>
        private bool writeHeader(DateTime fromDate, DateTime toDate)
        {
            try
            {

                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title>  Report 3 : EDS - Model Detectors time delay distribution</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1>Report 3 : EDS - Model Detectors time delay distribution</h1>");
                htmlfile.WriteLine("<h4>Site:" + this.ModelName + "     [ Server:" + owner.myDBManager.ServerName   + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A date that was never set has year 1, so any range that starts in 1950 or
                // earlier is labelled as all history.
                if (fromDate.Year > 1950)
                {
                    // regular filters

                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }
                htmlfile.WriteLine("Columns 4-10 give the amount of delay time needed (Day.Hour:Minutes) to eliminate the selected % of alerts <br>");
          
              

                return true;
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
       }

        /// <summary>
        /// Defines 13 columns, matching the 13 cells in each RunReport row: type, key, count, nine
        /// percentile columns starting with the median, and Max.
        /// </summary>
        private void writeTableHeader()
        {
            try
            {
                
                string sline = "<table border='1'  BORDERCOLOR=GRAY>";

                sline += "<tr>";
                sline += "<th bgcolor='#EEEEEE' style='width: 30%;'>Detector</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>Key</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>Count</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>Median</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>60%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>70%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>80%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>90%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>95%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>99%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>99.5%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>99.9%</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>Max</th>";

                sline += "</tr>";
                htmlfile.WriteLine(sline);
                htmlfile.Flush();
            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Writes all 72 bins, including empty ones, as a single string at the end. The last row is
        /// labelled 355-360 but also counts longer alarms.
        /// </summary>
        private void displayHistogram()
        {
            try
            {
                htmlfile.WriteLine("<h4>Detectors histogram by time and type</h4>");

                string sline = "<table border='1'  BORDERCOLOR=GRAY>";

                sline += "<tr>";
                sline += "<th bgcolor='#EEEEEE' style='width: 10%;'>Time(min)</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 5%;'>Count</th>";
                sline += "<th bgcolor='#EEEEEE' style='width: 80%;'>Details</th>";
                sline += "</tr>";


                for (int i = 0; i < alarmDelayTimeHistogram.Length; i++)
                {
                    sline += "<tr>";

                    sline += "<td>";
                    // Each bin is labelled with its lower and upper minute bounds, so bin 3 shows
                    // 15-20.
                    sline += (i * 5).ToString() + "-" + ((i+1) * 5).ToString() ;
                    sline += "</td>";

                    sline += "<td>";
                    sline += alarmDelayTimeHistogram[i].Count.ToString();
                    sline += "</td>";


                    if (alarmDelayTimeHistogram[i].DetectorsDeails != null)
                    {
                        sline += "<td>";
                        // Entries appear in the sorted key order of the list, each followed by its
                        // count in parentheses.
                        foreach (KeyValuePair<string, int> xn in alarmDelayTimeHistogram[i].DetectorsDeails)
                        {
                            sline += xn.Key + "(" + xn.Value.ToString() + ") ";
                        }
                        sline += "</td>";
                    }
                    else
                    {
                        sline += "<td></td>";
                    }
          
                    sline += "</tr>";
                }

                sline += "</table>";

                htmlfile.WriteLine(sline);
                htmlfile.Flush();

            }
            catch (System.Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }


        }


        
    }
}
