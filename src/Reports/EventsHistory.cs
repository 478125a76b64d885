/*
 * Builds an HTML events-history report for one model. It first runs an EventsGroups report and
 * keeps that report's HTML, then writes a page header to the output file. It then queries
 * ModelEvents through a pooled connection, leaving the open reader in the shared dr field, and
 * appends one detail block per event to the shared _shtml buffer from each row's columns and its
 * EventDetails XML. The calls must run in order: header, query, read loop, a single write of the
 * group HTML followed by the detail HTML, closing the file and reader, freeing the connection,
 * then opening a display form on the file. Errors are logged through the owner's log manager and
 * mostly reported as false, but EventFilter reports true when it fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Reflection;


namespace DetectorThinClient.Reports
{
    /// <summary>
    /// Holds the settings given at construction plus the writer, reader, connection index and HTML
    /// buffer that RunReport and its helpers share during a run.
    /// </summary>
    public class EventsHistory
    {

        /// <summary>
        /// Supplies the DB manager, log manager and data repository that every query, log line and
        /// density-variable lookup goes through.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Output path for the HTML file; it is also passed to EventsGroups and to the display
        /// form, and is used as that form's title.
        /// </summary>
        private string htmlfileName;
        private string ModelName;
        private int ModelIndex;
        /// <summary>
        /// Created in RunReport before writePageHeader runs, because writePageHeader writes
        /// straight to it.
        /// </summary>
        private StreamWriter htmlfile;
        private List<string> detectorsTypeList;
        private List<string> variablesList;
        /// <summary>
        /// Filled by getDataReader through a ref argument and read row by row in RunReport;
        /// getMinMaxDates uses its own local reader of the same name instead.
        /// </summary>
        private SqlDataReader dr = null;
        /// <summary>
        /// Index of the pooled connection most recently taken by getMinMaxDates or getDataReader;
        /// -1 means none was obtained.
        /// </summary>
        private int connidx = -1;
        private EventsGroups myEventsGroups;
        /// <summary>
        /// Accumulates the event detail HTML in RunReport, and getQualityTime and writeTableHeader
        /// also append to it; the whole buffer is written to the file in one go at the end.
        /// </summary>
        private string _shtml = "";
        /// <summary>
        /// Inclusive bounds, in minutes, on the Pending-to-Close length of an event; both
        /// EventsGroups and getDataReader receive them, so set them before RunReport.
        /// </summary>
        public int LowLimitTime = 0;
        public int UpperLimitTime = 99999;

        /// <summary>
        /// Only stores its arguments; no file or database work happens until RunReport.
        /// </summary>
        public EventsHistory(Program obj, string filename, string ModelN, int indx)
        {
            owner = obj;
            ModelName = ModelN;
            ModelIndex = indx;
            htmlfileName = filename;
   

        }
        /// <summary>
        /// FiltersList entries take the form "key|alarmType" and are ANDed by EventFilter;
        /// userClassification and groups are either empty or a parenthesized numeric list such as
        /// "(1,2)", which is inserted into the SQL IN clauses. The method returns true only once
        /// the file is written, resources are released and the display form is shown.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> FiltersList, string userClassification, string groups)
        {
            string xml = "";
            XmlDocument doc = new XmlDocument();
            string key, alarmtypekey, starttime, trigtime, endtime,minval,maxval,desc,TriggeringItem;
            XmlNode node;
            // Tallies per event: arrayClas is indexed by user classification 0 to 4,
            // arrayClasSystem by group classification, and arrayClasSeverity by severity 0 to 3.
            int[] arrayClas = new int[5];
            int[] arrayClasSystem = new int[20];
            int[] arrayClasSeverity = new int[4];
            SortedList<string, int> detectorsType = new  SortedList<string, int> ();
            SortedList<string, string> variableNames = new  SortedList<string, string> ();
            TimeSpan ts;
            int eventdelay;
            int EventGroupClassification = 0;
            int severity=0;
            int EventCounter = 0;
            DateTime qualitySTime = new DateTime();
            DateTime qualityETime = new DateTime();
            bool resultMinMaxDates;
            string temp_shtml;
            DateTime minDate=new DateTime(), maxDate = new DateTime();
            int index=-1;
          
            try
            {
                // The group report runs first with the same range, duration limits and
                // classification filters, so its tables and the detail section below cover the
                // same selection.
                myEventsGroups = new EventsGroups(this.owner, this.htmlfileName, this.ModelName, this.ModelIndex);
                myEventsGroups.RunReport(fromDate, toDate, FiltersList, LowLimitTime, UpperLimitTime, userClassification, groups);
                // Its HTML is kept here and prepended to the detail HTML after the loop, which
                // puts it after the page header in the file.
                temp_shtml = myEventsGroups._shtml;

                // StreamWriter(path) creates or overwrites the file, so each run replaces the
                // previous report.
                htmlfile = new StreamWriter(htmlfileName);
                //read min and Max date of the resuls set
                resultMinMaxDates = getMinMaxDates(fromDate, toDate, ref minDate, ref maxDate);
                // When the min/max query succeeds, the header shows the earliest and latest
                // PendingTimeStamp actually found; otherwise it shows the requested range.
                if (resultMinMaxDates)
                {
                    writePageHeader(minDate, maxDate);
                }
                else
                {
                    // No events in the date range / reported using the input range
                    writePageHeader(fromDate, toDate);
               
                }
                // Get events reangr from database without looking into EventsGroups (viewed in previous report tables) 
                getDataReader(fromDate, toDate, LowLimitTime, UpperLimitTime, ref index, userClassification, groups);

                // Resets the buffer before the loop. getDataReader sets index only on success, so
                // if it failed, index stays -1 and the catch block frees no connection.
                _shtml = "<H1>Events details section</H1>";
                while (dr.Read())
                {
                     ts = ((DateTime)dr["TriggerTimeStamp"] - (DateTime)dr["PendingTimeStamp"]);
                    // The query excludes null EventDetails, so xml normally holds this row's
                    // details; on a null it would keep the previous row's value.
                    if (!(dr["EventDetails"] is DBNull))
                    {
                        xml = (string)dr["EventDetails"];
                    }
                    // A row is reported only if every filter in FiltersList matches at least one
                    // of its alarms; with an empty list, every row passes.
                    if (EventFilter(xml, FiltersList))
                    {
                        // Reset to DateTime's default so that an event with no density or "*"
                        // alarms prints 0001/01/01 00:00:00 rather than the previous event's
                        // times.
                        qualitySTime = new DateTime();
                        qualityETime = new DateTime();
                        getQualityTime(xml, ref qualitySTime, ref qualityETime);

                        EventCounter++;
                        _shtml += "<hr>";
                        _shtml += "<H2>*****  Event Item *****</H2>";

                        _shtml += "<H3>Event header</H3>";

                        // EventCounter counts only rows that passed the filter, so Index runs 1,
                        // 2, 3 even when skipped rows lie between them.
                        _shtml += "Index:" + EventCounter + "<p>Event Id:" + (int)dr["Id"];
                        severity = (int)dr["EventSeverity"];
                        // A severity outside 0 to 3 writes no severity text and increments no
                        // counter.
                        switch (severity)
                        {
                            case 0:
                                _shtml += "<p>Severity:None";
                                arrayClasSeverity[0]++;
                                break;
                            case 1:
                                _shtml += "<p>Severity:Low";
                                arrayClasSeverity[1]++;
                                break;
                            case 2:
                                _shtml += "<p>Severity:Medium";
                                arrayClasSeverity[2]++;
                                break;
                            case 3:
                                _shtml += "<p>Severity:High";
                                arrayClasSeverity[3]++;
                                break;
                        }
                       
                        _shtml += "</P>";

                        // timeing events Header
                        _shtml += getEventHeader();

                  
                        _shtml += "<tr>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["PendingTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["TriggerTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["CloseTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        ts = ((DateTime)dr["TriggerTimeStamp"] - (DateTime)dr["PendingTimeStamp"]);
                        // The "###" format has no zero placeholder and rounds, so 2.6 minutes
                        // prints "3" and 0.3 minutes prints an empty cell.
                        _shtml += "<td align='center'>" + ts.TotalMinutes.ToString("###") + " </td>";
                        ts = ((DateTime)dr["CloseTimeStamp"] - (DateTime)dr["PendingTimeStamp"]);
                        _shtml += "<td align='center'>" +  ts.TotalMinutes.ToString("###") + " </td>";
                        eventdelay = (int)ts.TotalMinutes;
                        _shtml += "<td align='center'>" + qualitySTime.ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                        _shtml += "<td align='center'>" + qualityETime.ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                        // The quality total is printed unformatted in minutes: a 90-second span
                        // prints "1.5", and two default times print "0".
                        ts = qualityETime - qualitySTime;
                        _shtml += "<td align='center'>" + ts.TotalMinutes.ToString() + "</td>";
                        _shtml += "<tr>";
                        _shtml += "</table>";

                        _shtml += "<H3>Event classification</H3>";

                        // Event classification Header
                        _shtml += "</P>" + getEventClassification();

                        _shtml += "<tr>";
                        // DBNull and 0 both count as "Not classified"; the DBNull check comes
                        // first, so the int cast runs only on a non-null value.
                        if (dr["UserClassification"] is DBNull || (int)dr["UserClassification"] == 0)
                        {
                            
                            _shtml += "<td align='left'> Not classified</td>";
                            arrayClas[0]++;
                        }
                        
                        // Values 1 to 4 each write one labelled cell; any other non-null value
                        // writes no cell in this column.
                        if (!(dr["UserClassification"] is DBNull))
                        
                        {
                           
                            
                            if ((int)dr["UserClassification"] == 1)
                            {
                                
                                _shtml += "<td align='center'>False</td>";
                                arrayClas[1]++;
                            }
                            if ((int)dr["UserClassification"] == 2)
                            {
                                
                                _shtml += "<td align='center'>Ignor</td>";
                                arrayClas[2]++;
                            }
                            if ((int)dr["UserClassification"] == 3)
                            {
                                
                                _shtml += "<td align='center'>Other</td>";
                                arrayClas[3]++;
                            }
                            if ((int)dr["UserClassification"] == 4)
                            {
                                
                                _shtml += "<td align='center'>True</td>";
                                arrayClas[4]++;
                            }
                        }
                        // A null group classification is treated as 0, so it is counted and named
                        // like a stored 0.
                        if (!(dr["EventGroupClassification"] is DBNull))
                        {
                            EventGroupClassification = (int)dr["EventGroupClassification"];
                        }
                        else
                        {
                            EventGroupClassification = 0;
                        }

                        // The value indexes a 20-slot array, so a group classification outside 0
                        // to 19 throws, and the catch block then ends the whole report with false.
                        arrayClasSystem[EventGroupClassification]++;
                        // Enum.GetName returns null for a value the enum does not define, and
                        // concatenating null adds nothing, so only the number is shown.
                        _shtml += "<td align='center'>" +  EventGroupClassification.ToString() + "  " + Enum.GetName(typeof(Definitions.EventGroupClassification), (int)EventGroupClassification) + "</td>";


                        // Writes the classification timestamp when present and "*" otherwise; the
                        // fixed "*" after it fills the fourth header column.
                        if (!(dr["CLassificationTimeStamp"] is DBNull))
                         {
                           
                                _shtml += "<td align='center'>" + ((DateTime)dr["CLassificationTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                             }
                         else
                         {
                           
                            _shtml += "<td align='center'>" + "*" + "</td>";
                         }
                        _shtml += "<td align='center'>" + "*" + "</td>";
                        
                         _shtml += "</tr>";

                         _shtml += "</table>";
                        
                        _shtml += "<H3>Detectors activated during the event</H3>";

                        // detectors Details Header
                        _shtml += getDetectorsDetails();
                       
                        // doc is reused across rows; LoadXml replaces its content each time, and
                        // an empty details string skips the alarm rows, leaving only the table
                        // header.
                        if (!(dr["EventDetails"] is DBNull))
                        {
                            
                            xml = (string)dr["EventDetails"];
                            if (!xml.Equals(""))
                            {
                                // Each EventDetails/Alarm element becomes one row of the detectors
                                // table, with cells in the same order as the getDetectorsDetails
                                // header.
                                doc.LoadXml(xml);
                                foreach (XmlNode xmln in doc.SelectNodes("EventDetails/Alarm"))
                                {
                                    key = "";
                                    alarmtypekey = "";
                                    starttime = "";
                                    trigtime = "";
                                    endtime = "";
                                    desc = "";
                                 
                                    _shtml += "<tr>";
                                
                                    // Key, AlarmTypeKey, StartTimeStamp and EndTimeStamp are read
                                    // without null checks, so an alarm missing any of them throws
                                    // and aborts the report through the catch block.
                                    node = xmln.SelectSingleNode("Key");
                                    key = node.InnerText;
                                    node = xmln.SelectSingleNode("AlarmTypeKey");
                                    alarmtypekey = node.InnerText;
                                    node = xmln.SelectSingleNode("StartTimeStamp");
                                    starttime = node.InnerText;
                                    node = xmln.SelectSingleNode("TriggerTimeStamp");
                                    
                                    // The optional elements fall back as follows: a missing
                                    // trigger time or description gives an empty string, and a
                                    // missing MinValue or MaxValue gives "N/A".
                                    if (node != null)
                                        trigtime = node.InnerText;
                                    else
                                        trigtime = "";
                                    node = xmln.SelectSingleNode("EndTimeStamp");
                                    endtime = node.InnerText;
                                    node = xmln.SelectSingleNode("MinValue");
                                    if (node != null)
                                        minval = node.InnerText;
                                    else
                                        minval = "N/A";
                                    node = xmln.SelectSingleNode("MaxValue");
                                    if (node != null )
                                        maxval = node.InnerText;
                                    else
                                        maxval = "N/A";

                                    node = xmln.SelectSingleNode("Description");
                                    if (node != null)
                                        desc = node.InnerText;
                                    else
                                        desc = "";


                                    node = xmln.SelectSingleNode("TriggeringItem");
                                
                                    if (node != null)
                                    TriggeringItem = node.InnerText.ToLower();
                                    else
                                        TriggeringItem = "";

                                    // A trigger time containing "0001" gets a white type cell and
                                    // any other gets red; an empty trigger time does not contain
                                    // it, so it is shown red.
                                    if (trigtime.Contains("0001"))
                                    {
                                        _shtml += "<td bgcolor='#FFFFFF' align='left'>" + alarmtypekey + "</td>";
                                }
                                else
                                {
                                    _shtml += "<td bgcolor='#FF0000' align='left'>" + alarmtypekey + "</td>";
                                }
                                    _shtml += "<td align='left'>" + key + "</td>";
                                    _shtml += "<td align='left'>" + starttime + "</td>";
                                    _shtml += "<td align='left'>" + trigtime + "</td>";
                                    _shtml += "<td align='left'>" + endtime + "</td>";
                                    _shtml += "<td align='left'>" + minval + "</td>";
                                    _shtml += "<td align='left'>" + maxval + "</td>";
                                    _shtml += "<td align='left'>" + desc + "</td>";

                                    _shtml += "</tr>";

                                 


                                }//end inner foreach

                            }//end if(!xml.Equals(""))


                        } // end if (!(dr["EventDetails"] is DBNull))



                        _shtml += "</table>";
                   


                    }//end if filter


                   


                }
                // The group report HTML goes first and the event details follow it, both written
                // as a single line after the page header.
                _shtml = temp_shtml + _shtml;
                htmlfile.WriteLine(_shtml);
                htmlfile.Flush();
              

                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                htmlfile.Flush();

                // The file is closed before the reader and the connection are released; index is
                // reset so later code cannot free the same connection again.
                htmlfile.Close();
                dr.Close();
                owner.myDBManager.FreeDBConn(index);
                index = -1;


                // The form is given the finished file's path; its second argument and owner are
                // passed on as they are.
                frmXMLDisplay fxmld = new frmXMLDisplay(htmlfileName, true, owner);
                fxmld.Show();
                fxmld.Text = htmlfileName;
                fxmld.StartPosition = FormStartPosition.CenterScreen;
                fxmld.BringToFront();

                return true;

            }
            catch (Exception er)
            {

               
               
                // Releases only what was actually reached: the writer if it was opened, the reader
                // if the query ran, and the connection if index was set.
                if (htmlfile != null)
                    htmlfile.Close();
                if (dr != null)
                    dr.Close();
                if (index != -1)
                    owner.myDBManager.FreeDBConn(index);
               
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Linear search over the variables of the model at ModelIndex; a match needs
        /// DensityVariable set and an exact, case-sensitive name match, and index receives the
        /// position or -1.
        /// </summary>
        public bool IsDensityVar(string fieldName, ref int index)
        {

            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[this.ModelIndex].Variables.Length; i++)
                {

                        if (owner.myDataRepository.Models[this.ModelIndex].Variables[i].DensityVariable == true && owner.myDataRepository.Models[this.ModelIndex].Variables[i].Name.Equals(fieldName))
                        {
                        index = i;
                            return true;
                        }

                }
                // Reached only when no variable matched, so callers can rely on index being -1
                // whenever the result is false and no exception occurred.
                index = -1;
                return false;
            }
            catch (Exception er)
            {
                // On an exception, index keeps whatever value it had and false is returned, so
                // getQualityTime treats that key as a non-density alarm.
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 5, System.Threading.Thread.CurrentThread.Name);
                return false;
            }



        }

        //Get quality start and end time from events xml
        private void getQualityTime(string _xml, ref DateTime StartQuality, ref DateTime EndQuality)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node;
            string key = "";
            string starttime = "";
            string endtime = "";
            int index = -1;
            string StartQualityStringTemp = "";
            DateTime dstarttime;
            string EndQualityStringTemp = "";
            DateTime dendtime;


            try
            {
                // Computes the earliest StartTimeStamp and the latest EndTimeStamp over the alarms
                // whose Key is a density variable or "*". Example: alarms spanning 10:05 to 10:20
                // and 10:00 to 10:30 give a start of 10:00, an end of 10:30 and a total of 30
                // minutes.
                doc.LoadXml(_xml);
             
                foreach (XmlNode xmln in doc.SelectNodes("EventDetails/Alarm"))
                {
                    _shtml += "<tr>";

                    node = xmln.SelectSingleNode("Key");
                    key = node.InnerText;
                    node = xmln.SelectSingleNode("StartTimeStamp");
                    starttime = node.InnerText;
                    node = xmln.SelectSingleNode("EndTimeStamp");
                    endtime = node.InnerText;
                    // Alarms with other keys are ignored entirely, so if none qualifies, both ref
                    // values keep the defaults set by the caller.
                    if (IsDensityVar(key, ref index) || key.Equals("*"))
                    {

                        // The saved raw strings act as "first value seen" flags; if the first
                        // qualifying alarm has an empty time string, the next alarm is treated as
                        // the first again.
                        if (StartQualityStringTemp.Equals(""))
                        {
                            DateTime.TryParse(starttime, out StartQuality);
                            StartQualityStringTemp = starttime;
                        }
                        else
                        {
                            DateTime.TryParse(starttime, out dstarttime);
                            // A TryParse failure leaves the default DateTime, which compares
                            // earlier than any real start and so becomes the quality start.
                            if(dstarttime.CompareTo(StartQuality)<0)
                            {
                                StartQuality = dstarttime;
                            }
                        }

                        if (EndQualityStringTemp.Equals(""))
                        {
                            DateTime.TryParse(endtime, out EndQuality);
                            EndQualityStringTemp = endtime;
                        }
                        else
                        {
                            DateTime.TryParse(endtime, out dendtime);
                            if (dendtime.CompareTo(EndQuality) > 0)
                            {
                                EndQuality = dendtime;
                            }
                        }
                    }




                }// end fo foreach

             
            }
            catch (Exception er)
            {
                 // Errors are only logged; the ref values keep whatever had been set before the
                 // failure, and the report continues.
                 owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name,MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
            }



        }
        //Summary:
        //   check if the event matches the filter
        private bool EventFilter(string xml, List<string> filtersList)
        {

            XmlDocument doc;
            XmlNode node;
            string key = "";
            string alarmtypekey = "";
            string[] arrayd2;
            bool[] foundFlags;
            int index = 0;
            
            
            
            try
            {
                // An empty filter list lets every event through without parsing its XML.
                if (filtersList.Count == 0)
                {
                    return true;
                }
                else
                
                {

                    // One flag per filter, in list order; a flag is set once any alarm satisfies
                    // that filter, and it stays set.
                    foundFlags = new bool[filtersList.Count];
                
                
                    doc = new XmlDocument();
                    doc.LoadXml(xml);
                    foreach (XmlNode xmln in doc.SelectNodes("EventDetails/Alarm"))
                    {

                        node = xmln.SelectSingleNode("Key");
                        key = node.InnerText;
                        node = xmln.SelectSingleNode("AlarmTypeKey");
                        alarmtypekey = node.InnerText;
                        index = 0;
                        foreach (string str in filtersList)
                        {
                            arrayd2 = str.Split('|');
                            // The filter halves are trimmed but the alarm values are not, and all
                            // comparisons are case-sensitive, so " T1 |High" matches key "T1" but
                            // not "t1".
                            if (arrayd2[0].ToString().Trim().Equals(key) && arrayd2[1].ToString().Trim().Equals(alarmtypekey))
                            {
                                foundFlags[index] = true;
                            }

                            // A "*" key matches any alarm of the given type, and at the next check
                            // a "*" type matches any type for the given key. "*|*" matches only an
                            // alarm whose key or type is literally "*".
                            if (arrayd2[0].ToString().Trim().Equals("*") && arrayd2[1].ToString().Trim().Equals(alarmtypekey))
                            {
                                foundFlags[index] = true;
                            }

                            if (arrayd2[0].ToString().Trim().Equals(key) && arrayd2[1].ToString().Trim().Equals("*"))
                            {
                                foundFlags[index] = true;
                            }
                            index++;
                        }
                    }


                    // Every filter must be satisfied. Example: filters "T1|High" and "*|Low" pass
                    // an event whose alarms are (T1,High) and (T2,Low), but fail one that has only
                    // (T1,High).
                    for (int i = 0; i < foundFlags.Length; i++)
                    {
                        if (foundFlags[i] == false)
                            return false;
                    }

                    return true;
                }
            }
            catch (Exception er)
            {
               
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                // Any failure here, including malformed XML or a filter with no '|', is logged and
                // the event is kept rather than dropped.
                return true;

            }
           
        }
        //Summary:
        //  write page header to the report
        private bool writePageHeader(DateTime fromDate, DateTime toDate)
        {
            try
            {

                // Writes the document opening and the open body tag; RunReport closes the body and
                // html tags after the detail HTML.
                htmlfile.WriteLine("<!DOCTYPE html>");
                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");

                htmlfile.WriteLine("<title>  Report 4 : EDS - Events History</title>");
                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");
                htmlfile.WriteLine("<h1> Report 4 : EDS - Events History</h1>");
                // The server name comes from the DB manager, and the report date is taken at the
                // moment this runs.
                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");
                // Dates in 1950 or earlier print "All history" instead of a range; a date after
                // 1950 in either position prints the explicit range.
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
            catch (Exception er)
            {
               
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
           
        }
        //Summary:
        //  write table header to the report
        private void writeTableHeader()
        {
            try
            {

                // Appends to the shared _shtml buffer instead of the file, so its output appears
                // wherever that buffer is written.
                _shtml += "<hr width = '100%' >";
                _shtml += "<p>";
                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Pending</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Trigger</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Close</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Delay(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Length(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>NC</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>FA</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>IG</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>OT</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>TR</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>NC</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>OPE</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>O2Q</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>QUA</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 55%;'>Variable - Detector</th>";
            

            }
            catch(Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name,4, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns the eight header cells for an event's timing table; the local _shtml hides the
        /// field, so the shared buffer is untouched, and RunReport adds the data row and closes the
        /// table.
        /// </summary>
        private string getEventHeader()
        {
            string _shtml = "";


            try
            {
                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Pending</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Trigger</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Close</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Delay(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Length(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Quality Start Time</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Quality End Time</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Quality total time</th>";

                _shtml += "<tr>";

                return _shtml;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }

        /// <summary>
        /// Returns a four-column header; RunReport then writes four cells per row: user
        /// classification, group classification number and name, classification date, and "*".
        /// </summary>
        private string getEventClassification()
        {
            string _shtml = "";


           
            try
            {
                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>User classification</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Sub classification</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Classification Date</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>System classification(Min)</th>";
 
                _shtml += "<tr>";

                return _shtml;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }

        /// <summary>
        /// Returns the eight-column detectors header, which matches the cells RunReport writes for
        /// each EventDetails alarm; RunReport closes the table after the last alarm.
        /// </summary>
        private string getDetectorsDetails()
        {
            string _shtml = "";



            try
            {
                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Detector type</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Detector key</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Start time</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Trigger time</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>End time</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Minimum</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Maximum</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 30%;'>Details</th>";
                _shtml += "</tr>";
                return _shtml;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return "";
            }
        }

        //Make a query to get min and max date for the resuyl set
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            // Applies the same status, date and non-empty-details conditions as getDataReader, but
            // not the duration, user classification or group conditions, so the header range can
            // span events the detail section leaves out.
            string cmdStr = "";
            bool result;
            SqlDataReader dr = null;
            try
            {
                // Both date bounds are exclusive and are embedded as yyyy/MM/dd HH:mm:ss text
                // literals.
                cmdStr = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";
                cmdStr = cmdStr + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                cmdStr = cmdStr + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                cmdStr = cmdStr + " and EventDetails is not null ";
                cmdStr = cmdStr + " and DATALENGTH(EventDetails) > 5";
                // Stored in the shared connidx field, so the catch block can free it when a later
                // step fails.
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);
                if (connidx == -1)
                {
                    return false;
                }
                result = owner.myDBManager.GetDataReader(cmdStr, connidx, ref dr);

                if (!result)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                dr.Read();
                // If no rows match, MIN and MAX return NULL, and casting DBNull to DateTime throws
                // InvalidCastException; the catch then returns false and RunReport falls back to
                // the requested range.
                minDate = (DateTime)dr["MinDate"];
                maxDate = (DateTime)dr["MaxDate"];
                owner.myDBManager.FreeDBConn(connidx);
                return true;
            }
            catch (Exception er)
            {
                // Frees the connection only when one was taken, so -1 is never passed to
                // FreeDBConn here.
                if (dr != null)
                    dr.Close();
                if (connidx != -1)
                    owner.myDBManager.FreeDBConn(connidx);
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }


        }

        //Get result set from query wit hall filter applied, the resultset will be read and processed from the caller
        private bool getDataReader(DateTime fromDate, DateTime toDate, int fromTimeSpan, int toTimeSpan, ref int conIdx, string userClassification, string groups)
        {
            string cmdStr = "";

            try
            {
                // Starts at -1 so that on any failure RunReport sees no connection to free.
                conIdx = -1;
                cmdStr = "Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4)";
                cmdStr = cmdStr + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                cmdStr = cmdStr + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                
                // DateDiff(mi, ...) counts minute boundaries crossed and both bounds are
                // inclusive: with 5 and 60, an event from 10:00:59 to 10:05:00 counts as 5 minutes
                // and is kept.
                cmdStr = cmdStr + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
                cmdStr = cmdStr + " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + toTimeSpan.ToString();
                cmdStr = cmdStr + " and EventDetails is not null ";
                cmdStr = cmdStr + " and DATALENGTH(EventDetails) > 5 ";
                // Empty strings skip the condition; a non-empty list is rejected, making the
                // method return false, if IsNumericList refuses it, and otherwise is appended
                // verbatim after IN.
                if (!userClassification.Equals(""))
                {
                    if (!IsNumericList(userClassification))
                        return false;
                    cmdStr = cmdStr + " and UserClassification In " + userClassification;
                }
                if (!groups.Equals(""))
                {
                    if (!IsNumericList(groups))
                        return false;
                    cmdStr = cmdStr + " and EventGroupClassification In " + groups;
                }

                //Get db connction
                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);
                // With no free connection, conIdx stays -1 and dr is not assigned by this call.
                if (connidx == -1)
                {
                    return false;
                }

                bool result = owner.myDBManager.GetDataReader(cmdStr, connidx, ref dr);

                if (!result)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                // On success, the reader stays open in dr; the caller reads it, closes it and
                // frees this connection index.
                conIdx = connidx;
                return true;

            }
            catch (Exception er)
            {
               
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

        }

        //Accept only a list of integer values such as "(1,2,3)"
        private bool IsNumericList(string list)
        {
            // Checks each character only: digits, commas, parentheses, spaces and minus signs
            // pass, whatever their order, and an empty string passes too.
            foreach (char ch in list)
            {
                if (!(ch >= '0' && ch <= '9') && ch != ',' && ch != '(' && ch != ')' && ch != ' ' && ch != '-')
                    return false;
            }
            return true;
        }
     
       

    }
}
