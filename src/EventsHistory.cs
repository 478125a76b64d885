/*
 * Builds an HTML events-history report for one model. It first runs the grouped events report and
 * keeps its HTML. It then opens the output file and writes a page header, dated by the earliest
 * and latest pending times found in the database or else by the requested range. Next it reads
 * events with status 4 to 7 through a pooled database connection and, for each event that passes
 * the alarm filter, appends header, classification and per-alarm detector tables to the shared
 * _shtml buffer. The grouped HTML is put ahead of the details, the file is closed, the reader and
 * connection are released, and the file is opened in a display form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using ChartDirector;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;


using  Definitions;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Net;
using static DetectorThinClient.Reports.Events;
using static DetectorThinClient.Reports.HouseKeeping;
using static DetectorThinClient.Reports.Alarms;
using static System.Net.WebRequestMethods;
using DetectorThinClient.Reports;
using static System.Net.Mime.MediaTypeNames;
using System.Collections;




namespace DetectorThinClient
{
    /// <summary>
    /// Holds the owning program, output path and model identity given at construction; RunReport is
    /// the entry point and the private methods are its helpers, sharing the dr reader and the
    /// _shtml buffer.
    /// </summary>
    public class EventsHistory
    {
        /// <summary>
        /// Supplies the database manager, the log manager and the data repository that every helper
        /// goes through.
        /// </summary>
        Program owner;
        string htmlfileName;
        string ModelName;
        int ModelIndex;
        /// <summary>
        /// Opened by RunReport before writePageHeader runs, since the header is written straight
        /// into it while the body is collected in _shtml.
        /// </summary>
        StreamWriter htmlfile;


        /// <summary>
        /// Filled by getDataReader and read row by row in RunReport; RunReport closes it at the end
        /// or in its catch.
        /// </summary>
        private SqlDataReader dr = null;

        /// <summary>
        /// Connection index shared by getMinMaxDates and getDataReader; getDataReader copies it
        /// into the caller's connIdx only once its reader is open.
        /// </summary>
        int connidx = -1;
        /// <summary>
        /// Detail-section buffer: RunReport resets it to the section heading after the page header,
        /// appends every event to it, and getQualityTime also appends to it.
        /// </summary>
        string _shtml = "";
        List<string> detectorsTypeList;
        List<string> variablesList;
        /// <summary>
        /// Minute bounds on the pending-to-close duration, passed both to the grouped report and to
        /// the detail query; the defaults 0 and 99999 leave the range wide, and callers change them
        /// before RunReport.
        /// </summary>
        public int LowLimitTime = 0;
        public int UpperLimitTime = 99999;
        /// <summary>
        /// Recreated on every RunReport so the grouped section always matches the current
        /// arguments.
        /// </summary>
        EventsGroups myEventsGroups;
        /// <summary>
        /// Only stores its arguments; ModelInx is later used to index owner.myDataRepository.Models
        /// in IsDensityVar, so it must match ModelN.
        /// </summary>
        public EventsHistory(Program obj, String filename, string ModelN, int ModelInx)
        {
            owner = obj;
            ModelName = ModelN;
            ModelIndex = ModelInx;
            htmlfileName = filename;
        }
        /// <summary>
        /// Returns true once the file is written and shown, and false if any step throws; the catch
        /// closes the writer and reader and frees the connection if connIdx is still set.
        /// userClassification and groups are parenthesized numeric lists for SQL IN clauses, and an
        /// empty string means no filter on that column.
        /// </summary>
        public bool RunReport(DateTime fromDate, DateTime toDate, List<string> FiltersList, string userClassification, string groups)
        {
            string eventDetailes = "";
            XmlDocument doc = new XmlDocument();
            string _eKey;
            string _eType="";
            string _SDateTime="";
            string _EDateTime="";
            string _Min="";
            string _Max="";
            string _TDateTime = "";
            string _shtml1 = "";
            XmlNode node;
            // Counter arrays are indexed by raw database values: CSeverityArray by severity 0 to
            // 3, CUarray by user classification 0 to 4, ClassArray by group classification with 20
            // slots.
            int [] CFarray= new int[5];
            int[] CUarray = new int[5];
            int[] ClassArray = new int[20];
            int[] CSeverityArray=new int[4];
            SortedList<String, int> myVariablesList = new SortedList<String, int>();
            SortedList<String, String> myDetectorsList = new SortedList<String, String>();

            TimeSpan ts;
            int timeSpan;
            int _class = 0;
            int row = 0;
            int severity = 0;
            // Filled by getMinMaxDates; they stay at DateTime.MinValue when that lookup fails.
            DateTime MinDate = DateTime.MinValue;
            DateTime MaxDate = DateTime.MinValue;
            bool datesExist = false;
            string _xml;
            string _triggeringItem;

            DateTime _QStartT = DateTime.MinValue, _QEndT = DateTime.MinValue;
            int connIdx = -1;
            try
            {
               // The grouped report runs first with the same filters, and its HTML is kept in _xml
               // so it can be placed before the details at the end.
               myEventsGroups = new EventsGroups(owner, htmlfileName, ModelName);
                myEventsGroups.RunReport(fromDate, toDate, FiltersList, LowLimitTime, UpperLimitTime, userClassification, groups);
                _xml = myEventsGroups._shtml;

                // StreamWriter(path) overwrites any existing file of that name.
                htmlfile = new StreamWriter(htmlfileName);
                // When the lookup succeeds, the header shows the actual first and last pending
                // times among matching events instead of the requested bounds; otherwise the
                // requested bounds are shown.
                datesExist = getMinMaxDates(fromDate, toDate, ref MinDate, ref MaxDate);

                if (datesExist)
                    writePageHeader(MinDate, MaxDate);
                else
                    writePageHeader(fromDate, toDate);
                
                 // The return value is not checked: if the reader could not be opened, dr is null
                 // or already closed, so dr.Read throws and control goes to the catch, which
                 // returns false.
                 getDataReader(fromDate, toDate, LowLimitTime, UpperLimitTime, ref connIdx, userClassification, groups);
                // Assignment rather than append, so anything left in the buffer from an earlier
                // run is discarded.
                _shtml = "<H1>Events details section</H1>";

                while (dr.Read())
                {
                  
                    ts = (DateTime)dr["TriggerTimeStamp"] - (DateTime)dr["PendingTimeStamp"];
                    // The query excludes rows with null EventDetails, so this normally loads the
                    // current event's alarm XML.
                    if (dr["EventDetails"] != DBNull.Value)
                    {
                        eventDetailes = (String)dr["EventDetails"];
                    }
                    // Only events whose alarms match every filter entry are reported; the row
                    // counter below numbers reported events only.
                    if (EventFilter(eventDetailes,FiltersList))
                    {
                        // Reset for each event so that one with no density or "*" alarms shows
                        // 0001/01/01 times and a zero quality total.
                        _QStartT = DateTime.MinValue;
                        _QEndT = DateTime.MinValue;
                        getQualityTime(eventDetailes, ref _QStartT, ref _QEndT);
                        
                        row++;
                        _shtml += "<hr>";
                        _shtml += "<H2>*****  Event Item *****</H2>";

                        _shtml += "<H3>Event header</H3>";
                    
                        // Index is the running number among reported events, while Event Id is the
                        // database key.
                        _shtml += "Index:" + row.ToString() + "<p>Event Id:" + ((int)dr["Id"]).ToString();

                        severity = (int)dr["EventSeverity"];

                        // Severity values outside 0 to 3 add neither a label nor a count.
                        switch(severity)
                        {
                            case 0:
                                {
                                    _shtml += "<p>Severity:None";

                                    CSeverityArray[0]++;

                                    break;
                                }
                           case 1:
                                {
                                    _shtml += "<p>Severity:Low";

                                    CSeverityArray[1]++;

                                    break;
                                }
                            case 2:
                                {
                                    _shtml += "<p>Severity:Medium";

                                    CSeverityArray[2]++;

                                    break;
                                }
                            case 3:
                                {
                                    _shtml += "<p>Severity:High";

                                    CSeverityArray[3]++;

                                    break;
                                }

                        }
                        _shtml += "</P>";            
                        // getEventHeader opens a table and its header row; the cells below fill
                        // one data row in the same column order.
                        _shtml += getEventHeader();
                        _shtml += "<tr>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["PendingTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["TriggerTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        _shtml += "<td align='left'>" + ((DateTime)dr["CloseTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + " </td>";
                        ts = (DateTime)dr["TriggerTimeStamp"] - (DateTime)dr["PendingTimeStamp"];
                        // The custom format "###" rounds to whole minutes and prints nothing for
                        // zero, so 12.6 minutes shows as 13 and anything under half a minute
                        // leaves the cell empty.
                        _shtml += "<td align='center'>" + ts.TotalMinutes.ToString("###") + " </td>";

                        ts = (DateTime)dr["CloseTimeStamp"] - (DateTime)dr["PendingTimeStamp"];

                        _shtml += "<td align='center'>" + ts.TotalMinutes.ToString("###") + " </td>";
                        // Total pending-to-close minutes, truncated toward zero.
                        timeSpan = (int)ts.TotalMinutes;
                        _shtml += "<td align='center'>" + _QStartT.ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                        _shtml += "<td align='center'>" + _QEndT.ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                        // Quality total is printed unformatted, so a 90-second span shows as 1.5.
                        ts = _QEndT - _QStartT;
                        _shtml += "<td align='center'>" + ts.TotalMinutes.ToString() + "</td>";
                        _shtml += "<tr>";

                        // Closes the event header table before the classification table starts.
                        _shtml += "</table>";
                         

                       _shtml += "<H3>Event classification</H3>";
                        _shtml += "</P>";
                        _shtml += getEventClassification();
                        _shtml += "<tr>";

                        // Null or 0 counts as not classified in CUarray[0]; codes 1 to 4 map to
                        // False, Ignor, Other and True, and any other code adds no cell to the
                        // row.
                        if ((dr["UserClassification"] == DBNull.Value)|| ((int)dr["UserClassification"]==0))
                        {
                          
                            _shtml += "<td align='left'> Not classified</td>";
                            CUarray[0]++;
                        }
                       
                        if (dr["UserClassification"] != DBNull.Value)
                        {
                            if ((int)dr["UserClassification"] == 1)
                            {                                
                                _shtml += "<td align='center'>False</td>";
                                CUarray[1]++;
                            }
                            if ((int)dr["UserClassification"] == 2)
                            {                                
                                _shtml += "<td align='center'>Ignor</td>";
                                CUarray[2]++;
                            }
                            if ((int)dr["UserClassification"] == 3)
                            {
                                _shtml += "<td align='center'>Other</td>";
                                CUarray[3]++;
                            }
                            if ((int)dr["UserClassification"] == 4)
                            {
                                _shtml += "<td align='center'>True</td>";
                                CUarray[4]++;
                            }
                        }

                        // A null group classification counts as 0; a value of 20 or more overruns
                        // ClassArray, and the report ends in the catch with false.
                        if (dr["EventGroupClassification"] != DBNull.Value)
                        {
                            _class = (int)dr["EventGroupClassification"]; 
                        }
                        else
                        {
                            _class = 0;
                        }
                        ClassArray[_class]++;
                        // Enum.GetName returns null for a value with no named member, so only the
                        // number is printed.
                        _shtml += "<td align='center'>" + _class.ToString() + "  " + Enum.GetName(typeof(Definitions.EventGroupClassification), _class) + "</td>";
                        if (dr["CLassificationTimeStamp"] != DBNull.Value)
                        {
                            _shtml += "<td align='center'>" + ((DateTime)dr["CLassificationTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss") + "</td>";
                        }
                        else
                        {
                            _shtml += "<td align='center'>*</td>";
                        }

                        // The system classification column is always written as "*".
                        _shtml += "<td align='center'>*</td>";                        
                        _shtml += "</tr>";
                        _shtml += "</table>";

                         _shtml += "<H3>Detectors activated during the event</H3>";
                        
                        _shtml += getDetectorsDetails();


                        // The alarm XML is parsed again here, after EventFilter and getQualityTime
                        // have each parsed it on their own.
                        if (dr["EventDetails"] != DBNull.Value)
                        {
                            eventDetailes = (String)dr["EventDetails"];

                            if (!(eventDetailes.Equals("")))
                            {
                                // The same XmlDocument is reused for every row; LoadXml replaces
                                // its whole content.
                                doc.LoadXml(eventDetailes);

                                XmlNodeList alarmNodeList = doc.SelectNodes("EventDetails/Alarm");
                                foreach (XmlNode alarmnode in alarmNodeList)
                                {
                                    _eKey = "";
                                    _eType = "";
                                    _SDateTime = "";
                                    _EDateTime = "";
                                    _Min = "";
                                    _Max = "";
                                    _TDateTime = "";

                                    _shtml += "<tr>";


                                    // Key, AlarmTypeKey, StartTimeStamp and EndTimeStamp are read
                                    // without a null check, so an alarm missing any of them throws
                                    // and the whole report returns false; the other elements are
                                    // optional.
                                    node = alarmnode.SelectSingleNode("Key");

                                    _eKey = node.InnerText;

                                    node = alarmnode.SelectSingleNode("AlarmTypeKey");
                                    _eType = node.InnerText;

                                    node = alarmnode.SelectSingleNode("StartTimeStamp");
                                    _SDateTime = node.InnerText;

                                    node = alarmnode.SelectSingleNode("TriggerTimeStamp");
                                    if (node != null)
                                    {
                                        _TDateTime = node.InnerText;
                                    }
                                    else
                                    {
                                        _TDateTime = "";
                                    }
                                    node = alarmnode.SelectSingleNode("EndTimeStamp");
                                    _EDateTime = node.InnerText;


                                    // Missing minimum or maximum values are shown as N/A rather
                                    // than as empty cells.
                                    node = alarmnode.SelectSingleNode("MinValue");
                                    if (node != null)
                                    {
                                        _Min = node.InnerText;
                                    }
                                    else
                                    {
                                        _Min = "N/A";
                                    }
                                    node = alarmnode.SelectSingleNode("MaxValue");
                                    if (node != null)
                                    {
                                        _Max = node.InnerText;
                                    }
                                    else
                                    {
                                        _Max = "N/A";
                                    }

                                    node = alarmnode.SelectSingleNode("Description");
                                    if (node != null)
                                    {
                                        _shtml1 = node.InnerText;
                                    }
                                    else
                                    {
                                        _shtml1 = "";
                                    }
                                    
                                                                      

                                  node = alarmnode.SelectSingleNode("TriggeringItem");
                                  
                                    if (node != null)
                                    {
                                        _triggeringItem = node.InnerText.ToLower();
                                    }
                                    else
                                    {
                                        _triggeringItem = "";
                                    }
  
 
                                    // A trigger time whose text holds "0001", the year of
                                    // DateTime.MinValue, is shown in white; any other text,
                                    // including an empty one from a missing element, is shown in
                                    // red.
                                    if (_TDateTime.Contains("0001"))
                                    {
                                        _shtml += "<td bgcolor='#FFFFFF' align='left'>" + _eType + "</td>";
                                    }
                                    else
                                    {
                                        _shtml += "<td bgcolor='#FF0000' align='left'>" + _eType + "</td>";
                                    }

                                    
                                    _shtml += "<td align='left'>" + _eKey + "</td>";
                                    _shtml += "<td align='left'>" + _SDateTime + "</td>";
                                    _shtml += "<td align='left'>" + _TDateTime + "</td>";
                                    _shtml += "<td align='left'>" + _EDateTime + "</td>";
                                    _shtml += "<td align='left'>" + _Min + "</td>";
                                    _shtml += "<td align='left'>" + _Max + "</td>";
                                    _shtml += "<td align='left'>" + _shtml1 + "</td>";
                                     _shtml += "</tr>";

                                }

                            }
                        }
                        // Closes the detector table opened by getDetectorsDetails after its alarm
                        // rows.
                        _shtml += "</table>";
                    }
                    
                }
               
                // The grouped summary comes first in the file, ahead of the detail section.
                _shtml = _xml + _shtml;
                               
                htmlfile.WriteLine(_shtml);
                htmlfile.Flush();
                // Closes the body and html elements that writePageHeader opened.
                htmlfile.WriteLine("</body>");
                htmlfile.WriteLine("</html>");
                htmlfile.Flush();           
                htmlfile.Close();
                // The reader and connection are released before the form is shown; connIdx is set
                // to -1 so that a failure while showing the form does not free the same connection
                // again in the catch.
                dr.Close();
                owner.myDBManager.FreeDBConn(connIdx);
                connIdx = -1;
                DetectorThinClient.Reports.frmXMLDisplay frmXMLDisplay = new DetectorThinClient.Reports.frmXMLDisplay(htmlfileName,true,owner);
                frmXMLDisplay.Show();
                frmXMLDisplay.Text = htmlfileName;
                frmXMLDisplay.StartPosition = FormStartPosition.CenterScreen;
                frmXMLDisplay.BringToFront();
               
                return true;
            }
            catch (Exception ex)
            {
                if (htmlfile != null)
                    htmlfile.Close();
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                if (connIdx != -1)
                    owner.myDBManager.FreeDBConn(connIdx);
                // Logged at level 4; the caller only sees the false result.
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Searches the model's variables in order for one flagged DensityVariable whose Name
        /// equals fieldName exactly (case-sensitive), setting index to its position or to -1. If
        /// the lookup throws, for example on a bad ModelIndex, it logs at level 5, returns false
        /// and leaves index as it was.
        /// </summary>
        public bool IsDensityVar(string fieldName, ref int index)
        {
            try
            {
                for (int ij = 0; ij < owner.myDataRepository.Models[ModelIndex].Variables.Length; ij++)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Variables[ij].DensityVariable)
                    {
                        if (owner.myDataRepository.Models[ModelIndex].Variables[ij].Name.Equals(fieldName))
                        {
                            index = ij;
                            return true;
                        }
                    }

                }
                index = -1;
                return false;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return(false);
            }
        }
        /// <summary>
        /// Finds the span covered by density-variable alarms and "*" alarms: the earliest
        /// StartTimeStamp and the latest EndTimeStamp. For alarms 10:00 to 10:20 and 09:50 to 10:10
        /// the result is 09:50 to 10:20. Alarms of other variables are ignored, and on an exception
        /// the refs keep whatever was set so far.
        /// </summary>
        private void getQualityTime(string _xml, ref DateTime StartQuality, ref DateTime EndQuality)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node;
            string _eKey = "";
            string _strStartD = "";
            string _strEndD = "";
            int _varIndex = -1;
            string _StartQuality = "";
            DateTime _tempDate;

            string _EndQuality = "";

            try
            {
                // Throws on empty or malformed XML, which is caught below and leaves both times at
                // the caller's DateTime.MinValue.
                doc.LoadXml(_xml);

                XmlNodeList alarmNodeList = doc.SelectNodes("EventDetails/Alarm");

                foreach (XmlNode alarmnode in alarmNodeList)
                {
                    // Writes into the shared report buffer, so each alarm in the event adds a row
                    // tag before that event's Index line.
                    _shtml += "<tr>";


                    node = alarmnode.SelectSingleNode("Key");

                     _eKey = node.InnerText;

                    node = alarmnode.SelectSingleNode("StartTimeStamp");
                    _strStartD = node.InnerText;

                     node = alarmnode.SelectSingleNode("EndTimeStamp");
                    _strEndD = node.InnerText;
                    if (IsDensityVar(_eKey, ref _varIndex) || _eKey.Equals("*"))
                    {
                        // The first matching alarm seeds both bounds, and the string copies mark
                        // that seeding has happened. An unparsable timestamp makes TryParse yield
                        // DateTime.MinValue, which then wins as the earliest start.
                        if (_StartQuality.Equals(""))
                        {
                            DateTime.TryParse( _strStartD, out StartQuality);
                            _StartQuality = _strStartD;
                        }
                        else
                        {
                            DateTime.TryParse(_strStartD, out _tempDate);
                            if (_tempDate.CompareTo(StartQuality) < 0)
                                { StartQuality = _tempDate; }
                         }
                        if (_EndQuality.Equals(""))
                        {
                            DateTime.TryParse(_strEndD, out EndQuality);
                            _EndQuality = _strEndD;
                        }
                        else
                        {
                            DateTime.TryParse(_strEndD, out _tempDate);
                            if (_tempDate.CompareTo(EndQuality) > 0)
                            { EndQuality = _tempDate; }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// filtersList entries have the form "key|type", and either side may be "*". The event
        /// passes only if every entry matched at least one alarm. With filters "A|X" and "*|Y",
        /// alarms (A,X) and (B,Y) pass, but (A,X) alone fails. An empty list passes everything, and
        /// an event with no alarms fails any non-empty list.
        /// </summary>
        private bool EventFilter(string xml, List<string> filtersList)
        {
            XmlDocument doc;
            XmlNode node;

            string _eKey = "";
            string _eType = "";

            String[] filterParts;
            int ii;
            bool[] filtersItemList;
            int counter = 0;
            try
            {

                if (filtersList.Count == 0)
                {
                    return (true);
                }
                // One flag per filter entry, kept across all alarms, so a flag once set stays set
                // and the result is an OR over alarms for each entry.
                filtersItemList = new bool[filtersList.Count];
                doc = new XmlDocument();

                doc.LoadXml(xml);

                //loop for alarm nodes
                XmlNodeList alarmNodeList = doc.SelectNodes("EventDetails/Alarm");
                foreach (XmlNode alarmnode in alarmNodeList)
                {

                    node = alarmnode.SelectSingleNode("Key");

                    _eKey = node.InnerText;

                    node = alarmnode.SelectSingleNode("AlarmTypeKey");
                    _eType = node.InnerText;



                    // loop for the filter list
                    counter = 0;
                    // counter advances with ii, so each flag lines up with its filter entry. Only
                    // the filter parts are trimmed; key and type are compared as read from the
                    // XML.
                    for (ii = 0; ii < filtersList.Count; ii++)
                    {
                        filterParts = filtersList[ii].Split('|');
                        // Exact key and type, wildcard key, and wildcard type are the three
                        // accepted matches; "*|*" matches only an alarm whose key or type is
                        // literally "*".
                        if (filterParts[0].ToString().Trim().Equals(_eKey) && filterParts[1].ToString().Trim().Equals(_eType))
                        {
                            filtersItemList[counter] = true;

                        }
                        if (filterParts[0].ToString().Trim().Equals("*") && filterParts[1].ToString().Trim().Equals(_eType))
                        {
                            filtersItemList[counter] = true;

                        }
                        if (filterParts[0].ToString().Trim().Equals(_eKey) && filterParts[1].ToString().Trim().Equals("*"))
                        {
                            filtersItemList[counter] = true;

                        }
                        counter++;
                    }
                }// end of loop for alarm nodes

                for (ii = 0; ii < filtersItemList.Length; ii++)
                {
                    if (filtersItemList[ii] == false)
                    { return (false); }
                }

                return (true);


            }
            catch (Exception ex)
            {
                // Malformed XML, or an entry without '|' that makes filterParts[1] out of range,
                // lands here and returns true, so the event is included.
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return (true);
            }
        }

        /// <summary>
        /// Writes the doctype, head and opening body into the file; RunReport writes the closing
        /// tags. A from date in 1950 or earlier, such as DateTime.MinValue, is treated as unset and
        /// prints "All history".
        /// </summary>
        private bool writePageHeader(DateTime fromDate, DateTime toDate)
        {
            try
            {
                htmlfile.WriteLine("<!DOCTYPE html>");

                htmlfile.WriteLine("<html>");
                htmlfile.WriteLine("<head>");
                htmlfile.WriteLine("<title>  Report 4 : EDS - Events History</title>");

                htmlfile.WriteLine("</head>");
                htmlfile.WriteLine("<body>");

                htmlfile.WriteLine("<h1> Report 4 : EDS - Events History</h1>");


                htmlfile.WriteLine("<h4>Site:" + ModelName + "     [ Server:" + owner.myDBManager.ServerName + "]</h4>");
                htmlfile.WriteLine("<h4>Report date:" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h4>");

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
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Appends a table header with per-classification count columns to the shared buffer; the
        /// table and its header row are left open.
        /// </summary>
        private void writeTableHeader()
        {
            try 
            {
                _shtml += "<hr width = '100%' >";
                _shtml += "<p>";


                _shtml += "<table border='1'  BORDERCOLOR=GRAY>";
                _shtml += "<tr>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Pending</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Trigger</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Close</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Delay(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 10%;'>Length(Min)</th>";
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>NC</th>"; // non classified events
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>FA</th>"; // false alarm
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>IG</th>"; // ignorr
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>OT</th>"; //other
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>TR</th>"; // true alarm
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>NC</th>"; // non classified events by system
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>OPE</th>"; // operation activity
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>O2Q</th>"; // operation lead to quality error
                _shtml += "<th bgcolor='#EEEEEE' style='width: 3%;'>QUA</th>"; // quality error
                _shtml += "<th bgcolor='#EEEEEE' style='width: 55%;'>Variable - Detector</th>";
                
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Uses a local _shtml that hides the field, so it returns the markup without touching the
        /// shared buffer. Its eight columns match the cells RunReport writes, and the trailing row
        /// tag opens that data row.
        /// </summary>
        private string getEventHeader()
        {
            string _shtml ="";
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
                return (_shtml);
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return ("");
            }
        }
        /// <summary>
        /// Four header columns; RunReport fills them with the user label, the group number and
        /// name, the classification date, and "*".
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
                return (_shtml);
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return ("");
            }
        }
        /// <summary>
        /// Eight columns matching the per-alarm cells in RunReport; the header row is closed but
        /// the table is left open until RunReport closes it after the alarm rows.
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
                return (_shtml);
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return ("");
            }
        }

        /// <summary>
        /// Reads the earliest and latest PendingTimeStamp of status-4 events strictly inside the
        /// range whose EventDetails is over 5 bytes. The detail query also takes statuses 5 to 7,
        /// so the header dates can differ from the listed events. It borrows its own connection and
        /// frees it before returning. If no rows match, MIN and MAX return NULL, the DateTime cast
        /// throws, and it returns false.
        /// </summary>
        private bool getMinMaxDates(DateTime fromDate, DateTime toDate, ref DateTime minDate, ref DateTime maxDate)
        {
            string SQLString = "";
            bool res;
            SqlDataReader tempreader = null;
             try
            {
                // SQL statement
                SQLString = "Select Min(PendingTimeStamp) as MinDate, Max(PendingTimeStamp) as MaxDate from [dbo].[ModelEvents] with(nolock) where Eventstatus = 4 ";

                // Dates go into the query as quoted yyyy/MM/dd HH:mm:ss literals for SQL Server to
                // convert.
                SQLString = SQLString + " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString = SQLString + " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                SQLString+=" and EventDetails is not null ";
                SQLString+=" and DATALENGTH(EventDetails) > 5";
                connidx = owner.myDBManager.GetFreeDBConn("getMinMaxDates", ModelName);

                if (connidx == -1)
                    return false;

                res=owner.myDBManager.GetDataReader(SQLString, connidx, ref tempreader);
               
                if (!res)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }
                tempreader.Read();
                minDate = (DateTime)tempreader["MinDate"];
                maxDate = (DateTime)tempreader["MaxDate"];


                owner.myDBManager.FreeDBConn(connidx);

                return true;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                owner.myDBManager.FreeDBConn(connidx);
                return false;
            }
        }
        /// <summary>
        /// Accepts only digits, commas, parentheses and spaces, so "(1, 2,4)" passes and "1;2"
        /// fails; an empty string passes, but callers check for empty first.
        /// </summary>
        private static bool isNumericList(string list)
        {
            foreach (char ch in list)
            {
                if (!((ch >= '0' && ch <= '9') || ch == ',' || ch == '(' || ch == ')' || ch == ' '))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds the detail query: status 4 to 7, PendingTimeStamp strictly inside the range,
        /// duration in minutes within [fromTimeSpan, toTimeSpan] inclusive, and EventDetails over 5
        /// bytes. On success dr holds the open reader and connIdx its connection, both of which the
        /// caller must release.
        /// </summary>
        private bool getDataReader( DateTime fromDate, DateTime toDate, int fromTimeSpan, int toTimeSpan, ref int connIdx, string userClassification, string groups)
        {
            string SQLString = "";
                       
            
            try
            {
                // Cleared first so that every failing return leaves -1 and the caller's cleanup
                // does not free a connection it never got.
                connIdx = -1;
               
                SQLString ="Select * from [dbo].[ModelEvents] with(nolock) where (Eventstatus = 4 OR Eventstatus = 5 OR Eventstatus = 6 OR Eventstatus = 7)";

               
               SQLString=SQLString+ " and PendingTimeStamp >'" + fromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
               SQLString=SQLString+ " and PendingTimeStamp <'" + toDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

               // DATEDIFF counts minute boundaries crossed, so 10:59:59 to 11:00:01 counts as 1
               // minute and 11:00:00 to 11:00:59 as 0.
               SQLString=SQLString+ " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) >=" + fromTimeSpan.ToString();
               SQLString=SQLString+ " and DateDiff(mi,PendingTimeStamp, CloseTimeStamp) <=" + toTimeSpan.ToString();
                SQLString += " and EventDetails is not null ";
                SQLString += " and DATALENGTH(EventDetails) > 5 ";

                // A list with other characters makes the method return false before any connection
                // is taken; otherwise the list text goes straight into the IN clause.
                if (!userClassification.Equals(""))
                {
                    if (!isNumericList(userClassification))
                        return false;
                    SQLString = SQLString + " and UserClassification In " + userClassification ;
                }
                if (!groups.Equals(""))
                {
                    if (!isNumericList(groups))
                        return false;
                    SQLString = SQLString + " and EventGroupClassification In " + groups;
                }

                
                connidx = owner.myDBManager.GetFreeDBConn("getDataReader", ModelName);

                if (connidx == -1)
                    return false;

             
                bool res=owner.myDBManager.GetDataReader(SQLString, connidx, ref dr);
                
                if (!res)
                {
                    owner.myDBManager.FreeDBConn(connidx);
                    return false;
                }

                connIdx = connidx;

                return true;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
