/*
 * Produces an HTML report of how long alarms lasted, from start to end timestamp, for one model
 * database, and then opens it in a viewer form. RunReport first calls getDetectorDetailedResults.
 * That method reads event rows, parses the XML alarm list of each row, groups the delays in
 * minutes by alarm type and key, and fills a 72-bin histogram of 5-minute buckets. RunReport then
 * writes the header, using the actual first and last event times from getMinMaxDates when that
 * query succeeds. It follows with one percentile row per group and the histogram table. Database
 * connections come from the owner's pool and are handed back with FreeDBConn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Xml;
using System.Windows.Forms;
using System.Threading;


namespace DetectorThinClient
{
    public class EventsDElayTimeDistribution
    {
        Program owner;
        string htmlfileName;
        string ModelName;
        int ModelIndex;

        /// <summary>
        /// Pool index held by getMinMaxDates, where -1 means no connection was obtained.
        /// getDetectorDetailedResults uses a local of the same name instead.
        /// </summary>
        int connidx = -1;

        /// <summary>
        /// Opened by RunReport and written by writeHeader, writeTableHeader and displayHistogram.
        /// Those methods must run after it is created and before RunReport closes it.
        /// </summary>
        System.IO.StreamWriter htmlfile;
        /// <summary>
        /// Rebuilt on every getDetectorDetailedResults call. It holds one entry per distinct
        /// AlarmTypeKey/Key pair, with that pair's delays in minutes.
        /// </summary>
        Definitions.AlarmDelayTimeStatistics[] alarmDelayTimeStatistics;
        /// <summary>
        /// One entry per 5-minute bin. getDetectorDetailedResults fills it and displayHistogram
        /// prints it.
        /// </summary>
        Definitions.AlarmDelayTimeHistogram[] alarmDelayTimeHistogram;

        //----------------------------------------------------


       

        public EventsDElayTimeDistribution(Program obj, string filename, string ModelN, int modelIndx)
        {
            // The histogram is allocated here and not in RunReport. Its counts therefore persist,
            // and add up, across RunReport calls on the same instance.
            try
            {
                owner = obj;
                ModelName = ModelN;
                ModelIndex = modelIndx;
                htmlfileName = filename;
                initHistogram();


            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }



        }
        /// <summary>
        /// Allocates 72 zeroed bins, where bin i covers delays from 5*i up to 5*i+5 minutes.
        /// getDetectorDetailedResults clamps longer delays into the last bin and negative delays
        /// into the first.
        /// </summary>
        public void initHistogram() //initializing histogram data
                                    //the total time period is 360 min, each bin i 5min. so 72 bins
        {
            try
            {
                alarmDelayTimeHistogram = new Definitions.AlarmDelayTimeHistogram[72];

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        //----------------------------------------------------
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> DetectorsTypeList, string userClassification, string groups)
        {
            int[] age = new int[5];
            string[,] LitigationArr = new string[1, 2];
            int retIdx;
            string outStr;
            TimeSpan ts;
            DateTime MinDate = new DateTime();
            DateTime MaxDate = new DateTime();

            bool retflag=false;


            try
            {





                // Data is gathered before the output file is created, so when the query fails no
                // file is opened and the method returns false.
                if (getDetectorDetailedResults(fromDate, toDate, userClassification, groups) == false)
                {
                    return false;
                }



                // StreamWriter creates the file at htmlfileName, or overwrites it if it exists.
                htmlfile = new System.IO.StreamWriter(htmlfileName);
                // When getMinMaxDates fails, for example because no row qualifies, the header
                // falls back to the requested range.
                retflag = getMinMaxDates(fromDate, toDate, ref MinDate, ref MaxDate);
                if (retflag == true)
                {
                    writeHeader(MinDate, MaxDate);
                }
                else
                {
                    writeHeader(fromDate, toDate);
                }


                writeTableHeader();

                



                // Only entries that received delays are printed; getDetectorDetailedResults never
                // assigns entry 0.
                for (int i = 0; i < alarmDelayTimeStatistics.Length; i++)
                {
                    if (alarmDelayTimeStatistics[i].Delays != null)
                    {

                        // Sorting ascending lets each percentile be read directly by index.
                        Array.Sort(alarmDelayTimeStatistics[i].Delays);

                        outStr = "<tr>";
                        outStr += "<td align='left'>" + alarmDelayTimeStatistics[i].AlarmTypeKey + "</td>";
                        outStr += "<td align='left'>" + alarmDelayTimeStatistics[i].Key + "</td>";
                        // The '###,###' format groups thousands, so 1234 prints as 1,234.
                        outStr += "<td align='center'>" + alarmDelayTimeStatistics[i].Delays.Length.ToString("###,###") + "</td>";
                        // The index is floor(p * n), which stays below n for every p under 1. With
                        // n = 10 the median is element 5, and the 95%, 99% and higher columns all
                        // land on element 9, the same as Max.
                        retIdx = (int)(.5 * alarmDelayTimeStatistics[i].Delays.Length);
                        // Minutes become a TimeSpan so they can print as Day.Hour:Minute; for
                        // example, 1500 minutes prints as 01.01:00.
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.6 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.7 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.8 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.9 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.95 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.99 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.995 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        retIdx = (int)(.999 * alarmDelayTimeStatistics[i].Delays.Length);
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";
                        // Max is the last element of the sorted list.
                        retIdx = alarmDelayTimeStatistics[i].Delays.Length - 1;
                        ts = new TimeSpan(0, (int)alarmDelayTimeStatistics[i].Delays[retIdx], 0);
                        outStr += "<td align='right'>" + ts.Days.ToString("00") + "." + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + "</td>";


                        outStr += "</tr>";

                        htmlfile.WriteLine(outStr);
                        htmlfile.Flush();


                    }

                }
                // Closes the delay table, so the histogram that follows forms a separate table.
                htmlfile.WriteLine("</table>");
                displayHistogram();
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                htmlfile.Flush();
                // The file is closed before the viewer form is created, so the form reads the
                // complete file.
                htmlfile.Close();
                DetectorThinClient.Reports.frmXMLDisplay frm1;
                frm1 = new DetectorThinClient.Reports.frmXMLDisplay(htmlfileName, true, owner);
                frm1.Show();
                frm1.Text = htmlfileName;
                frm1.StartPosition = FormStartPosition.CenterScreen;
                frm1.BringToFront();


                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a write failure, is logged and reported as false. If it
                // happens before the form is shown, the viewer is not opened.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        //---------------------------------------------
        //---------------------------------------------
        bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            string strSQL = "";
            bool ret;
            SqlDataReader dr = null;
            try
            {
                // Only status 4 events with EventDetails longer than 5 bytes count here, while the
                // detail query also takes statuses 6 and 7. Both time bounds are strict.
                strSQL = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";

                strSQL += " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " and EventDetails is not null ";
                strSQL += " and DATALENGTH(EventDetails) > 5";


              

                // Takes a pooled connection for this model. A result of -1 means none was free,
                // and the method returns false without setting the dates.
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                
                if (connidx == -1)
                {
                    return false;
                }
           
                ret = owner.myDBManager.GetDataReader(strSQL, connidx, ref dr);
                if (ret == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }


                // An aggregate query returns one row, so Read is not checked. With no matching
                // events both columns are NULL, the DateTime cast throws, and control goes to the
                // catch, which frees the connection.
                dr.Read();
                minDate = ((DateTime)dr["MinDate"]);
                maxDate = ((DateTime)dr["MaxDate"]);

                
                owner.myDBManager.FreeDBConn(connidx);

                return true;


            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connidx);
                return false;
            }

        }
        /// <summary>
        /// Returns false if no connection or reader can be had. Otherwise it consumes all rows, so
        /// a parse failure midway leaves the statistics and histogram partly filled and still
        /// returns false.
        /// </summary>
        bool getDetectorDetailedResults(DateTime fromDate, DateTime toDate, string userClassification, string groups)
        {
            string strSQL = "";

            SqlDataReader dr = null;

            int connidx = -1;
            bool ret;

            string xmlstr1;
            XmlDocument xmlDoc = new XmlDocument();

            string key = "";
            // Starts with one empty slot. New groups are appended after it, so index 0 stays
            // empty.
            alarmDelayTimeStatistics = new Definitions.AlarmDelayTimeStatistics[1];

            string AlarmTypeKey = "";
            string AlarmKey = "";
            DateTime StartTime = new DateTime();
            DateTime EndTime = new DateTime();
            
            TimeSpan ts;
            bool found;
            int ind;
            string histogramKey = "";
            int testName;

            //---------------------------------------------------

            
            testName = 0;
            try
            {
                strSQL = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7 )";


                strSQL += " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                strSQL += " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // userClassification and groups are inserted verbatim after IN, so callers pass a
                // ready list such as ('A','B'). An empty string skips that filter.
                if(!userClassification.Equals(""))
                {
                    strSQL = strSQL + " and UserClassification In " + userClassification;
                }
                if (!groups.Equals(""))
                {
                    strSQL = strSQL + " and EventGroupClassification In " + groups;
                }

                connidx = owner.myDBManager.GetFreeDBConn("getDetectorResults", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                ret = owner.myDBManager.GetDataReader(strSQL, connidx, ref dr);
                if (ret == false)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
               
                while (dr.Read())
                {
                    key = ((int)dr["Id"]).ToString();
                    

                    // Rows with NULL or empty EventDetails contribute nothing.
                    if (!(dr["EventDetails"] is System.DBNull))
                    {
                        xmlstr1 = (string)dr["EventDetails"];


                        if (xmlstr1.Equals("") == false)
                        {

                            // The same XmlDocument is reloaded for every row.
                            xmlDoc.LoadXml(xmlstr1);
                            // Only Alarm elements directly under the EventDetails root are read,
                            // and each one adds one delay.
                            foreach (XmlNode nd1 in xmlDoc.SelectNodes("EventDetails/Alarm"))
                            {
                                // The four values are not reset between alarms, so a missing child
                                // element leaves the previous alarm's value in place.
                                foreach (XmlNode nd2 in nd1.ChildNodes)
                                {
                                    if (nd2.Name.Equals("AlarmTypeKey"))
                                    {
                                        AlarmTypeKey = nd2.InnerText.Trim();
                                    }
                                    if (nd2.Name.Equals("Key"))
                                    {
                                        AlarmKey = nd2.InnerText.Trim();
                                    }
                                    if (nd2.Name.Equals("StartTimeStamp"))
                                    {
                                        // DateTime.Parse uses the current culture, so the text
                                        // must be in a form that culture accepts. A parse failure
                                        // ends the whole method through the catch.
                                        StartTime = DateTime.Parse(nd2.InnerText.Trim());
                                    }
                                    if (nd2.Name.Equals("EndTimeStamp"))
                                    {
                                        EndTime = DateTime.Parse(nd2.InnerText.Trim());
                                    }

                                }
                                if(AlarmKey.Equals("CL") && AlarmTypeKey.Equals("ROC"))
                                {
                                    Console.WriteLine("Stop");
                                }
                                // The delay is end minus start, and the int casts below truncate
                                // TotalMinutes toward zero, so 12 min 50 s counts as 12.
                                ts = EndTime - StartTime;
                                found = false;
                                // Linear search over all groups. Entries with null keys, such as
                                // slot 0, are skipped.
                                for (int i = 0; i < alarmDelayTimeStatistics.Length; i++)
                                {
                                    if (alarmDelayTimeStatistics[i].AlarmTypeKey != null && alarmDelayTimeStatistics[i].Key != null)
                                    {
                                        if (alarmDelayTimeStatistics[i].AlarmTypeKey.Equals(AlarmTypeKey) && alarmDelayTimeStatistics[i].Key.Equals(AlarmKey))
                                        {
                                            // Delays grows by one element for each matching alarm.
                                            Array.Resize(ref alarmDelayTimeStatistics[i].Delays, alarmDelayTimeStatistics[i].Delays.Length + 1);
                                            alarmDelayTimeStatistics[i].Delays[alarmDelayTimeStatistics[i].Delays.Length - 1] = (int)ts.TotalMinutes;
                                            found = true;
                                        }
                                    }
                                   

                                }
                                // A pair seen for the first time gets a new entry holding this
                                // single delay.
                                if (found == false)
                                {
                                    Array.Resize(ref alarmDelayTimeStatistics, alarmDelayTimeStatistics.Length + 1);
                                    alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].AlarmTypeKey = AlarmTypeKey;
                                    alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Key = AlarmKey;
                                    alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays = new int[1];
                                    alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays[alarmDelayTimeStatistics[alarmDelayTimeStatistics.Length - 1].Delays.Length - 1] = (int)ts.TotalMinutes;
                                }
                                {
                                    // The bin index comes from whole minutes. 12 minutes goes to
                                    // bin 2 (10-15); 400 minutes gives 80 and is clamped to 71,
                                    // and negative delays go to 0.
                                    ind = ((int)ts.TotalMinutes) / 5;
                                    if (ind < 0) ind = 0;
                                    if (ind > 71) ind = 71;
                                    alarmDelayTimeHistogram[ind].Count++;
                                    // The per-bin breakdown is keyed by 'AlarmTypeKey|Key', so the
                                    // same pair is counted separately in each bin it reaches.
                                    histogramKey = AlarmTypeKey + "|" + AlarmKey;

                                    // The SortedList is created on a bin's first alarm, which is
                                    // why displayHistogram checks for null.
                                    if (alarmDelayTimeHistogram[ind].DetectorsDeails == null)
                                    {
                                        alarmDelayTimeHistogram[ind].DetectorsDeails = new SortedList<string, int>();
                                        Console.WriteLine(1);
                                        alarmDelayTimeHistogram[ind].DetectorsDeails.Add(histogramKey,1);
                                    
                                    }
                                    else
                                    {
                                        if(!(alarmDelayTimeHistogram[ind].DetectorsDeails.ContainsKey(histogramKey)))
                                        {
                                            Console.WriteLine(4);
                                            alarmDelayTimeHistogram[ind].DetectorsDeails.Add(histogramKey, 1);
                                            continue;
                                        }
                                        Console.WriteLine(2);
                                        
                                        // The stored count is read, incremented and added back
                                        // under the same key.
                                        alarmDelayTimeHistogram[ind].DetectorsDeails.TryGetValue(histogramKey, out testName);
                                        testName++;
                                        Console.WriteLine(3);
                                        alarmDelayTimeHistogram[ind].DetectorsDeails.Remove(histogramKey);
                                        alarmDelayTimeHistogram[ind].DetectorsDeails.Add(histogramKey, testName);

                                    }
                                   



                                }

                            }
                        }
                    }
                    


                }

                // The connection is returned only after the reader has been fully consumed.
                owner.myDBManager.FreeDBConn(connidx);

                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // Frees only when a connection was actually obtained.
                if (connidx != -1)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                }
                return false;
            }
        }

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
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // A fromDate in 1950 or earlier, such as DateTime.MinValue, prints 'All history'
                // instead of a range.
                if (fromDate.Year > 1950)
                {
                    htmlfile.WriteLine("<h4>From date:" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "     to date:" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                }
                else
                {
                    htmlfile.WriteLine("<h4>All history</h4>");
                }
                htmlfile.WriteLine("Columns 4-10 give the amount of delay time needed (Day.Hour:Minutes) to eliminate the selected % of alerts <br>");
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Writes the opening table tag and 13 header cells, which must match the 13 cells
        /// RunReport writes per row. RunReport closes the table.
        /// </summary>
        private void writeTableHeader()
        {
            try
            {
                string strOut = "<table border='1'  BORDERCOLOR=GRAY>";
                strOut += "<tr>";

                strOut += "<th bgcolor='#EEEEEE' style='width: 30%;'>Detector</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>Key</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>Count</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>Median</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>60%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>70%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>80%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>90%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>95%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>99%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>99.5%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>99.9%</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>Max</th>";
                strOut += "</tr>";

                htmlfile.WriteLine(strOut);
                htmlfile.Flush();

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                
            }


        }
        /// <summary>
        /// Builds the whole histogram table in one string, with one row per bin in ascending time,
        /// and writes it once at the end.
        /// </summary>
        private void displayHistogram()
        {
            
            try
            {
                htmlfile.WriteLine("<h4>Detectors histogram by time and type</h4>");
                string strOut = "<table border='1'  BORDERCOLOR=GRAY>";
                strOut += "<tr>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 10%;'>Time(min)</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 5%;'>Count</th>";
                strOut += "<th bgcolor='#EEEEEE' style='width: 80%;'>Details</th>";
                strOut += "</tr>";

                for (int i = 0; i < alarmDelayTimeHistogram.Length; i++)
                {
                    
                    
                    strOut += "<tr>";
                    strOut += "<td>";
                    // Labels show the nominal range of the bin, so bin 3 prints 15-20. The last
                    // row, 355-360, also holds every longer delay.
                    strOut += (i * 5).ToString() + "-" + ((i + 1)*5).ToString();
                    strOut += "</td>";
                    strOut += "<td>";
                    strOut += alarmDelayTimeHistogram[i].Count.ToString();
                    strOut += "</td>";
                    if (alarmDelayTimeHistogram[i].DetectorsDeails != null)
                    {
                        strOut += "<td>";
                        // Pairs print in the SortedList's key order, each as key(count).
                        foreach(KeyValuePair<string,int> kvp in alarmDelayTimeHistogram[i].DetectorsDeails)
                        {
                            strOut += kvp.Key+"("+kvp.Value.ToString()+") ";
                        }
                        strOut += "</td>";
                    }
                    else
                    { strOut += "<td></td>";
                    }
                    strOut += "</tr>";

                }
                strOut += "</table>";
                htmlfile.WriteLine(strOut);
                htmlfile.Flush();


            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                
            }

            
        }
    }
}
