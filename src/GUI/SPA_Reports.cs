/*
 * Builds numbered spatial-model reports as HTML text, each with a parallel CSV text handed back
 * through a ref parameter, from SQL queries against alarm, object and prediction tables. The
 * constructor fixes the database name, date window and output file, and SetFilters or
 * ClearStationFilters must then fill the five filter fields, because the reports test them with
 * Equals and a null filter throws. A typical report composes its SQL from the filters and dates,
 * records the text with write_command_to_file, takes a connection handle from GetFreeDBConn, reads
 * rows through GetDataReader, returns the handle with FreeDBConn and overwrites FileName through
 * write_to_file. The Report_ methods catch exceptions, log them through LogManager and return
 * whatever HTML they had built so far. GetSqlDataReport9 instead returns a plain string matrix for
 * a caller to lay out itself.
 */
using Definitions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Holds one report setup: database, time window, output file and filters. Produces a report
    /// each time a Report_ method is called. Apart from these fields no state survives between
    /// calls, so reports can run in any order once the filters are set.
    /// </summary>
    class SPA_Reports
    {

        /// <summary>
        /// Hands out connection handles through GetFreeDBConn and readers through GetDataReader.
        /// Every handle a report takes is given back with FreeDBConn once its reader is closed.
        /// </summary>
        private DBManager myDBManager;
        private string ServerName;
        /// <summary>
        /// Passed to every GetFreeDBConn call. Report_9 also splices it into a bracketed table
        /// qualifier inside the SQL text.
        /// </summary>
        private string DBName;
        private LogManager myLogManager;
        /// <summary>
        /// Both dates are written into SQL string literals with the "yyyy/MM/dd HH:mm:ss" format.
        /// Report_12 ignores EndDate and uses StartDate plus seven days instead.
        /// </summary>
        private DateTime StartDate;
        private DateTime EndDate;
        /// <summary>
        /// Each report that reaches write_to_file replaces this file's whole contents, so after
        /// several reports only the last one's HTML remains on disk.
        /// </summary>
        private string FileName;

        /// <summary>
        /// The five filters keep their values already escaped by SetFilters. An empty string means
        /// "no condition". A non-empty value is placed between single quotes in an equality test,
        /// so each filter selects one value.
        /// </summary>
        private string StationsAFilter;
        private string StationsBFilter;
        private string StationsCFilter;
        private string MeasurmentFilter;
        private string ClusterFilter;

        /// <summary>
        /// Stores the connection, logging and time-window settings only. The filter fields stay
        /// null until SetFilters or ClearStationFilters runs, and one of the two must be called
        /// before any report.
        /// </summary>
        public SPA_Reports(string server_name, string db_name, LogManager logger, DateTime start, DateTime end, DBManager myDB, string _FileName)
        {
            ServerName = server_name;
            DBName = db_name;
            myLogManager = logger;
            StartDate = start;
            EndDate = end;
            myDBManager = myDB;
            FileName = _FileName;
        }

        /// <summary>
        /// Doubles every single quote, so a value placed between quotes in SQL text reads back as
        /// the original characters. For example ab'c becomes ab''c. A null input is returned as
        /// null rather than throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Stores each argument through EscapeSql. Pass an empty string, not null, to switch a
        /// filter off. A null argument is stored as null, and the later Equals tests in the reports
        /// then raise NullReferenceException.
        /// </summary>
        public void SetFilters(string A, string B, string C, string Measurments, string Cluster)
        {
            StationsAFilter = EscapeSql(A);
            StationsBFilter = EscapeSql(B);
            StationsCFilter = EscapeSql(C);
            MeasurmentFilter = EscapeSql(Measurments);
            ClusterFilter = EscapeSql(Cluster);
        }

        /// <summary>
        /// Despite its name, this resets all five filters to empty, including measurement and
        /// cluster. Every report treats an empty filter as adding no condition, so afterwards a
        /// report selects across all stations, measurements and clusters.
        /// </summary>
        public void ClearStationFilters()
        {
            StationsAFilter = "";
            StationsBFilter = "";
            StationsCFilter = "";
            MeasurmentFilter = "";
            ClusterFilter = "";
        }

        /// <summary>
        /// Returns " in (value)" when the station-A filter is set and an empty string otherwise.
        /// For example, a filter of 5 gives " in (5)". The reports in this class call it to test
        /// whether the filter is set, then append their own equality clause using the raw field.
        /// </summary>
        public string AddStationAFilters()
        {
            string cond = "";


            if (!StationsAFilter.Equals(""))
            {
                cond += " in (" + StationsAFilter + ")";
            }

            return cond;
        }

        /// <summary>
        /// Same pattern as AddStationAFilters, applied to the measurement filter.
        /// </summary>
        public string AddMeasurmentsFilters()
        {
            string cond = "";


            if (!MeasurmentFilter.Equals(""))
            {
                cond += " in (" + MeasurmentFilter + ")";
            }

            return cond;
        }

        /// <summary>
        /// Same pattern as AddStationAFilters, applied to the cluster filter.
        /// </summary>
        public string AddClusterFilters()
        {
            string cond = "";


            if (!ClusterFilter.Equals(""))
            {
                cond += " in (" + ClusterFilter + ")";
            }

            return cond;
        }

        /// <summary>
        /// Same pattern as AddStationAFilters, applied to the station-B filter.
        /// </summary>
        public string AddStationBFilters()
        {
            string cond = "";


            if (!StationsBFilter.Equals(""))
            {
                cond += " in (" + StationsBFilter + ")";
            }

            return cond;
        }

        /// <summary>
        /// Same pattern as AddStationAFilters, applied to the station-C filter.
        /// </summary>
        public string AddStationCFilters()
        {
            string cond = "";

            if (!StationsCFilter.Equals(""))
            {
                cond += " in (" + StationsCFilter + ")";
            }

            return cond;
        }

        /// <summary>
        /// Expands one object's XML details into name/value rows for Report_10. For every child of
        /// a root element named SpatialModelLink, it emits a two-cell HTML row with the element
        /// name and its inner text. The inner text followed by a comma is appended to the caller's
        /// csv, and the final comma is then trimmed. For example, children
        /// &lt;A&gt;1&lt;/A&gt;&lt;B&gt;2&lt;/B&gt; add two rows and append "1,2". Malformed XML
        /// makes LoadXml throw. The exception is logged and the HTML is returned empty, with csv
        /// left as it was.
        /// </summary>
        public string parseSPAXML(string XML, ref string csv)
        {
            string html = "";
          
            try
            {
                var doc = new System.Xml.XmlDocument();
                // With no resolver, LoadXml does not fetch external resources such as DTDs or
                // entities named in the stored XML. Parsing relies only on the string itself.
                doc.XmlResolver = null;
                doc.LoadXml(XML);

                // SelectNodes on the document with a bare name matches only the root element. A
                // document whose root has a different name therefore produces no rows.
                foreach (System.Xml.XmlNode xn in doc.SelectNodes("SpatialModelLink"))
                {
                    foreach (System.Xml.XmlNode xn1 in xn.ChildNodes)
                    {
                        html += "<tr>";
                        html += "<td>" + xn1.Name +  "</td>";
                        html += "<td>" + xn1.InnerText + "</td>";
                        // Only the inner text goes to csv. The element names appear in the HTML
                        // and never in the CSV, so CSV column meaning depends on child order.
                        csv += xn1.InnerText + ",";
                        html += "</tr>";
                    }

                }

                // Cuts the text from the last comma onward, removing the separator left after the
                // final child: "1,2," becomes "1,2". If csv contains no comma at all, LastIndexOf
                // returns -1, Remove throws ArgumentOutOfRangeException, and the catch below logs
                // it.
                csv = csv.Remove(csv.LastIndexOf(','));

            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
            }

                return html;


        }

        /// <summary>
        /// Counts limit-violation alarms per Object_Tag whose duration in minutes falls in the band
        /// just below interval. The two DATEDIFF tests keep durations greater than interval minus
        /// 10 and at most interval. For example, interval "30" keeps durations 21 through 30.
        /// Station filters here match the StationA/B/C columns. The result has one row per tag:
        /// column 0 is the tag and column 1 is the count as text. If interval is not numeric,
        /// Convert.ToInt32 throws and the method returns null.
        /// </summary>
        public string [,] GetSqlDataReport9(string interval)
        {
            string[,] mat = null;
            try
            {
                // Both ends of the window are inclusive. An alarm must start at or after StartDate
                // and end at or before EndDate, so alarms still running at EndDate are excluded.
                string sqlData = "select " +
                                    "Object_Tag " +
                                    ",count(*) " +
                                    "from SPA_Historical_Alarms " +
                                    "where LimitsViolation = 1 and StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                    "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and DATEDIFF(minute, StartTimeStamp, EndTimeStamp) <=" + Convert.ToInt32(interval);

                // Only the non-empty test of the helper is used. The clause itself compares
                // StationA for equality with the stored filter.
                if (!AddStationAFilters().Equals(""))
                {
                    sqlData += " and StationA = '" + StationsAFilter + "'";
                }

                if (!AddStationBFilters().Equals(""))
                {
                    sqlData += " and StationB = '" + StationsBFilter + "'";
                }

                if (!AddStationCFilters().Equals(""))
                {
                    sqlData += " and StationC = '" + StationsCFilter + "'";
                }

                // The lower bound of the band is added last, after the filters, and GROUP BY must
                // stay at the very end of the text. Any clause added later has to go before this
                // line.
                sqlData += " and DATEDIFF(minute, StartTimeStamp, EndTimeStamp) > " + (Convert.ToInt32(interval) - 10) + " group by Object_Tag";

                // Rows are gathered into a list first because the reader does not report its row
                // count in advance. They are then copied into a fixed two-column array.
                List<string[]> rows = new List<string[]>();
                SqlDataReader reader = null;
                int conn = myDBManager.GetFreeDBConn("Report_9_interval", DBName);
                // If GetDataReader fails, nothing is read and the method returns a 0-by-2 matrix,
                // not null. Callers can tell "no rows" apart from an exception this way.
                if (myDBManager.GetDataReader(sqlData, conn, ref reader))
                {
                    while (reader.Read())
                        rows.Add(new string[] { reader[0].ToString(), reader[1].ToString() });
                    reader.Close();
                }
                myDBManager.FreeDBConn(conn);
                mat = new string[rows.Count, 2];
                for (int i = 0; i < rows.Count; i++)
                {
                    mat[i, 0] = rows[i][0];
                    mat[i, 1] = rows[i][1];
                }
                return mat;
            }
            catch (Exception ex)
            {
                // The exception is swallowed without logging. mat is only assigned after all rows
                // are read, so it is still null in every failure path.
                return mat;
            }
        }

        /// <summary>
        /// Lists object configuration from SPAObjects left-joined to PublishPairs, one table row
        /// per object, optionally narrowed by the five filters. The CSV starts with a fixed header
        /// line, followed by one line per object. The HTML ends with a total-rows line, and the
        /// page is also written to FileName.
        /// </summary>
        public string Report_1(ref string csv)
        {
            csv = "";
            // Tracks whether a WHERE keyword has been emitted yet. The first active filter opens
            // with "where" and each later one joins with "and". For example, station A and cluster
            // set give " where StationAName ='x' and SPACluster ='y'".
            bool AndAppend = false;
          
            
            // The report header stamps the local time at generation. It does not stamp the filter
            // window; this report has no date condition.
            string html = "<!DOCTYPE html>"+
           "<html>" +
            "<body>" +
               " <h1>Spatial Model Report No. 1 </h1>" +
                "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
              "<h2>Objects Parameters Configuration</h2>";

            int numRows;
            int count = 0;
            SqlDataReader reader = null;

            // The left join keeps objects with no PublishPairs entry. They still get a row, even
            // though the selected columns here all come from the object side.
            string sqlData = "select "+
                                 "a.Id" +
                                 ",SPAObjectType" +
                                 ",StationAName" +
                                 ",stationBName" +
                                 ",StationCName" +
                                 ",SPACluster" +
                                 ",SPAMeasurement1" +
                                 ",SPAMeasurement2" +
                                 ",SPAMeasurement3" +
                                 ",SPA_Regim" +
                                 ",DelayTime" +
                          " from " +
                             "SPAObjects as a left join PublishPairs as b on a.Id = b.id";

            // The measurement filter below compares SPAMeasurement1, while the alarm-based reports
            // compare SPAMeasurement2. The same filter value can therefore select different
            // objects in different reports.
            if (!AddStationAFilters().Equals(""))
            {
                sqlData += " where StationAName ='" + StationsAFilter + "'";
                AndAppend = true;
            }
            if (!AddStationBFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and StationBName ='" + StationsBFilter + "'";
                }
                else
                {
                    sqlData += " where StationBName ='" + StationsBFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddStationCFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and StationCName ='" + StationsCFilter + "'";
                }
                else
                {
                    sqlData += " where StationCName ='" + StationsCFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddMeasurmentsFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and SPAMeasurement1 ='" + MeasurmentFilter + "'";
                }
                else
                {
                    sqlData += " where SPAMeasurement1 ='" + MeasurmentFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddClusterFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and SPACluster ='" + ClusterFilter + "'";
                }
                else
                {
                    sqlData += " where SPACluster='" + ClusterFilter + "'";
                    AndAppend = true;
                }
            }
          
            // The SQL is recorded before the query runs, so the command file reflects this report
            // even if the query later fails.
            write_command_to_file(sqlData);


            try
            {
                // Receives the parsed SPAObjectType. Enum.TryParse resets it to the zero value on
                // failure, so an unrecognised stored value prints the zero member's name.
                Definitions.SPAObjects enumObj = 0;
                // numRows holds the handle returned by GetFreeDBConn. The same value must go to
                // GetDataReader and later to FreeDBConn.
                numRows = myDBManager.GetFreeDBConn("SPA_Report_1", DBName);

                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    // Without rows, no table, CSV header or closing tags are added. The returned
                    // page then stops after the headings, and csv stays empty.
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr><th>Id</th><th>SPAObjectType</th><th>StationAName</th><th>stationBName</th><th>StationCName</th><th>SPACluster</th><th>SPAMeasurement1</th><th>SPAMeasurement2</th>" +
                       "<th>SPAMeasurement3</th><th>SPA_Regim</th><th>DelayTime</th></tr>";

                        // Replaces the empty csv with a header whose column order matches the
                        // SELECT list. Each value below is placed by field index.
                        csv = "Id,SPAObjectType,StationAName,stationBName,StationCName,SPACluster,SPAMeasurement1,SPAMeasurement2,SPAMeasurement3,SPA_Regim,DelayTime\n";
                        while (reader.Read())
                        {
                            count++;
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // The object type column is shown by enum member name instead of
                                // its stored number, in both HTML and CSV.
                                if (reader.GetName(i).Equals("SPAObjectType") && !(reader[i] == DBNull.Value))
                                {
                                    Enum.TryParse(reader[i].ToString(), out enumObj);

                                    html += "<td>" + enumObj.ToString() + "</td>";
                                    csv += enumObj.ToString() ;
                                }
                                else
                                {
                                    // A missing station C is shown as "/", so objects without a
                                    // third station are visibly marked rather than left blank.
                                    if (reader.GetName(i).Equals("StationCName") && reader[i] == DBNull.Value)
                                    {
                                        html += "<td>" + "/" + "</td>";
                                        csv +="/";
                                    }
                                    else
                                    {
                                        // Any other NULL field adds no HTML cell and no CSV text.
                                        // The comma logic below still runs, so the CSV keeps an
                                        // empty slot at that position.
                                        if (!(reader[i] == DBNull.Value))
                                        {
                                            html += "<td>" + reader[i].ToString() + "</td>";
                                            csv += reader[i].ToString();
                                        }
                                    }

                                }

                                // A separator goes after every field except the last. Eleven
                                // fields therefore give ten commas per line, with no trailing
                                // comma.
                                if (i < reader.FieldCount - 1)
                                { 
                                    csv += ",";
                                }
                            }
                            csv += "\n";

                            html += "</tr>";
                        }
                        // The total is the number of rows read, counted in the loop above.
                        html += "<tr>" + "Total Rows : " + count.ToString() + "</tr>";

                        html += "</table>" + "<br/>" + "<br/>";
                        html += "</body></html>";
                        reader.Close();


                    }
                }
                // The handle is returned whether or not the reader was obtained. The exception
                // path skips this call.
                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
                return html;

            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }
        }


        /// <summary>
        /// Lists learning, testing and what-if timestamps for objects of SPAObjectType 1, with the
        /// same column order in HTML and CSV. The base query already contains WHERE, so every
        /// filter is appended with "and" and no AndAppend flag is needed.
        /// </summary>
        public string Report_2(ref string csv)
        {

            csv = "";
            string html = "<!DOCTYPE html>" +
            "<html>" +
             "<body>" +
                "<h1>Spatial Model Report No. 2 </h1>" +
                 "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                 "<h2>Learning and Validation Dates</h2>";
            int numRows;
            SqlDataReader reader = null;
            string sqlData = "select Id,SPADescription,LastLearningTimestamp,LastTestingTimestamp,LastWhatIfTimeStamp,RangeReduction from SPAObjects where SPAObjectType = 1 ";

            if (!AddStationAFilters().Equals(""))
            {
                sqlData += " and StationAName ='" + StationsAFilter + "'";
            }
            if (!AddStationBFilters().Equals(""))
            {
                sqlData += " and StationBName ='" + StationsBFilter + "'";
            }
            if (!AddStationCFilters().Equals(""))
            {
                sqlData += " and StationCName='" + StationsCFilter + "'";
            }
            if (!AddMeasurmentsFilters().Equals(""))
            {
                sqlData += " and SPAMeasurement1 ='" + MeasurmentFilter + "'";
            }
            if (!AddClusterFilters().Equals(""))
            {
                sqlData += " and SPACluster ='" + ClusterFilter + "'";
            }

            write_command_to_file(sqlData);
            try
            {
                numRows = myDBManager.GetFreeDBConn("SPA_Report_2", DBName);

                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr><th>Id</th><th>SPADescription</th><th>LastLearningTimestamp</th><th>LastTestingTimestamp</th><th>LastWhatIfTimestamp</th><th>RangeReduction</th></tr>";
                        csv = "Id,SPADescription,LastLearningTimestamp,LastTestingTimestamp,LastWhatIfTimestamp,RangeReduction\n";
                        while (reader.Read())
                        {
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // A NULL timestamp becomes an empty HTML cell and an empty CSV
                                // slot, keeping both outputs aligned with their headers.
                                if (!(reader[i] == DBNull.Value))
                                {
                                    html += "<td>" + reader[i].ToString() + "</td>";
                                    csv += reader[i].ToString();
                                }
                                else
                                {
                                    html += "<td></td>";
                                }
                                // A separator goes after every field except the last, so six
                                // fields give five commas per line.
                                if (i < reader.FieldCount - 1)
                                {
                                    csv += ",";
                                }
                            }
                            html += "</tr>";
                            csv += "\n";
                        }
                        html += "</table>" + "<br/>" + "<br/>";
                        html += "</body></html>";

                        reader.Close();
                    }
                }
                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

        }


        /// <summary>
        /// Totals the five alarm flags over closed events from the historical table and open events
        /// from the current table. It then adds a Total Events row where each column is closed plus
        /// open. For example, 4 closed and 2 open limit violations give 6.
        /// </summary>
        public string Report_3(ref string csv)
        {
            csv = "";
            string html = "<!DOCTYPE html>" +
           "<html>" +
            "<body>" +
               " <h1>Spatial Model Report No. 3 </h1>" +
                "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                "<h2>Total count of SPA Events</h2>" +
               "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
               " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

            int numRows;
            int numRows1;
            SqlDataReader reader = null;
            SqlDataReader reader1 = null;

            // These running totals are filled from both readers. Each column index maps to one
            // counter: 0 LimitsViolation, 1 PoorPrediction, 2 PoorSPALimits, 3 NoData, 4
            // Triplet_T_Value.
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;
            int Total_Triplet_T_Vlaue = 0;
            string sqlData;

            try
            {
                // The query aggregates without GROUP BY, so SQL returns exactly one row even when
                // nothing matches. In that case every sum is NULL, and the DBNull checks below
                // leave the totals at zero.
                sqlData = "SELECT " +
                        "sum(LimitsViolation) as LimitsViolation" +
                        ",sum(PoorPrediction) as PoorPrediction" +
                        ",sum(PoorSPALimits) as PoorSPALimits " +
                        ",sum(NoData) as NoData" +
                        ",sum(Triplet_T_Value) as Triplet_T_Value" +
                        " FROM SPA_Historical_Alarms as A, SPAObjects as B";

                // The comma-separated FROM list is an inner join through this condition. Alarms
                // whose Object_Id has no SPAObjects row are dropped.
                sqlData += " where A.Object_Id = B.Id ";

                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                              "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }
  
                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                sqlData += " and StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                  "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                sqlData += " and TriggerTimeStamp > '2000/01/01 00:00:00'";


                // Open events are read from the current-alarms table with only a lower bound on
                // StartTimeStamp. A still-open alarm has no end inside the window to test.
                string sqlData1 = "SELECT " +
                   "sum(LimitsViolation) as LimitsViolation" +
                   ",sum(PoorPrediction) as PoorPrediction" +
                   ",sum(PoorSPALimits) as PoorSPALimits " +
                   ",sum(NoData) as NoData " +
                   ",sum(Triplet_T_Value) as Triplet_T_Value" +
                   " FROM SPA_Current_Alarms as A,SPAObjects as B ";

                sqlData1 += " where A.Object_Id = B.Id ";

                sqlData1 += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData1 += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData1 += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData1 += " and A.StationC = '" + StationsCFilter + "' ";
                }
 
                if (!ClusterFilter.Equals(""))
                {
                    sqlData1 += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData1 += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // Two handles are taken at once because both readers stay open together. The
                // second reader is opened before the first one is closed.
                numRows = myDBManager.GetFreeDBConn("SPA_Report_3_historical", DBName);
                numRows1 = myDBManager.GetFreeDBConn("SPA_Report_3_Current", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (myDBManager.GetDataReader(sqlData1, numRows1, ref reader1))
                    {

                        // Both readers must report rows before either is read. Since each query
                        // returns its single aggregate row, this normally holds.
                        if (reader.HasRows && reader1.HasRows)
                        {
                            html += "<table border=\"1\">";
                            html += "<tr><th></th><th>Limits Violation</th><th>Poor Prediction</th>" +
                                "<th>Poor SPA Limits</th>" +
                                "<th>No Data</th>" +
                                "<th>Triplet_T_Vlaue</th></tr>";

                            // The CSV header starts with an empty cell so that the row labels
                            // "Closed Events" and "Open Events" sit in the first column.
                            csv += ",Limits Violation,Poor Prediction,Poor SPA Limits,No Data,Triplet_T_Vlaue\n";
                            while (reader.Read())
                            {
                                html += "<tr><td>" + " Closed Events " + "</td>";
                                csv += "Closed Events,";
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    if (!(reader[i] == DBNull.Value))
                                    {
                                        html += "<td>" + reader[i].ToString() + "</td>";
                                        csv += reader[i].ToString();
                                        if (i < reader.FieldCount - 1)
                                        {
                                            csv += ",";
                                        }
                                    }
                                    // The switch sends column i to its matching total. NULL sums
                                    // are skipped, so an empty source adds nothing.
                                    switch (i)
                                    {
                                        case 0:
                                            if (!(reader[i] == DBNull.Value))
                                            {
                                                Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                            }
                                            break;
                                        case 1:
                                            if (!(reader[i] == DBNull.Value))
                                            {
                                                Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                            }
                                            break;
                                        case 2:
                                            if (!(reader[i] == DBNull.Value))
                                            {
                                                Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                            }
                                            break;
                                        case 3:
                                            if (!(reader[i] == DBNull.Value))
                                            {
                                                Total_NoData += Convert.ToInt32(reader[i]);
                                            }
                                            break;
                                        case 4:
                                            if (!(reader[i] == DBNull.Value))
                                            {
                                                Total_Triplet_T_Vlaue += Convert.ToInt32(reader[i]);
                                            }
                                            break;
                                    }
                                }
                                csv += "\n";
                                html += "</tr>";
                            }
                            // The historical reader is closed here. The current reader is closed
                            // after its own loop.
                            reader.Close();

                            while (reader1.Read())
                            {
                                html += "<tr><td>" + " Open Events " + "</td>";
                                csv += "Open Events,";
                                for (int i = 0; i < reader1.FieldCount; i++)
                                {
                                    if (!(reader1[i] == DBNull.Value))
                                    {
                                        html += "<td>" + reader1[i].ToString() + "</td>";
                                        csv += reader1[i].ToString();
                                    }

                                    if (i < reader1.FieldCount - 1)
                                    {
                                        csv += ",";
                                    }

                                    // Open-event sums are added to the same counters as the closed
                                    // ones. After both loops each counter holds the combined
                                    // total.
                                    if (!(reader1[i] == DBNull.Value))
                                    {
                                        switch (i)
                                        {
                                            case 0:
                                                Total_LimitsViolation += Convert.ToInt32(reader1[i]);
                                                break;
                                            case 1:
                                                Total_PoorPrediction += Convert.ToInt32(reader1[i]);
                                                break;
                                            case 2:
                                                Total_PoorSPALimits += Convert.ToInt32(reader1[i]);
                                                break;
                                            case 3:
                                                Total_NoData += Convert.ToInt32(reader1[i]);
                                                break;
                                            case 4:
                                                Total_Triplet_T_Vlaue += Convert.ToInt32(reader1[i]);
                                                break;
                                        }
                                    }
                                }

                                html += "</tr>";

                                csv += "\n";
                            }
                            reader1.Close();
                        }


                        // The totals line is preceded by a blank CSV line. Both totals outputs are
                        // written whenever both readers were obtained, even if neither had rows.
                        csv += "\n";
                        html += "<tr><td>" + "Total Events" + "</td><td>" +
                            Total_LimitsViolation.ToString() + "</td><td>" +
                            Total_PoorPrediction.ToString() + "</td><td>" +
                            Total_PoorSPALimits.ToString() + "</td><td>" +
                            Total_NoData.ToString() + "</td><td>" +
                            Total_Triplet_T_Vlaue.ToString() +
                                  "</td></tr>";

                        csv += "Total Events," + Total_LimitsViolation.ToString() + "," +
                            Total_PoorPrediction.ToString() + "," + Total_PoorSPALimits.ToString() + "," + Total_NoData.ToString() + "," + Total_Triplet_T_Vlaue.ToString();

                        html += "</table>" + "<br/>" + "<br/>";
                        html += "</body></html>";

                    }

                }
                // Both handles are returned, in the order they were taken.
                myDBManager.FreeDBConn(numRows);
                myDBManager.FreeDBConn(numRows1);
                write_to_file(html);
                return html;

            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

        }


        /// <summary>
        /// Totals alarm flags per object and station pair from the historical table, grouped by
        /// StationA, StationB and Object_Id. A totals block follows the table. Header cells come
        /// from the reader's column names, so they are the SQL aliases and not fixed text.
        /// </summary>
        public string Report_4(ref string csv)
        {
            int numRows;
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;

            SqlDataReader reader = null;

            string sqlData = null;
            string html = "";

            try
            {
                csv = "";
                html = "<!DOCTYPE html>" +
                      "<html>" +
                        "<body>" +
                          " <h1>Spatial Model Report No. 4 </h1>" +
                         "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                         "<h2>Total count of SPA Events for Pairs</h2>" +
                        "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                        " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

                // Column order matters for the totals switch below: indices 0 to 2 are Object_Id,
                // StationA and StationB, and 3 to 6 are the four flag sums.
                sqlData =
                "select Object_Id,StationA,StationB,sum(LimitsViolation) as LimitsViolation,sum(PoorPrediction) as PoorPrediction,sum(PoorSPALimits) as PoorSPALimits," +
                "sum(NoData) as NoData from SPA_Historical_Alarms as A,SPAObjects as B ";

                sqlData += " where A.Object_Id = B.Id ";

                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and TriggerTimeStamp > '1900-01-01 00:00:00'";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // Every non-aggregated column in the SELECT list appears here, which SQL requires.
                // One output row is produced per distinct object and pair.
                sqlData += " group by A.StationA,A.StationB,A.Object_Id ";


                write_command_to_file(sqlData);

                numRows = myDBManager.GetFreeDBConn("SPA_Report_four", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";

                        html += "<tr>";
                        // GetName works before the first Read, so the header row can be built from
                        // the result's metadata while the data is still unread.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            html += "<th>" + reader.GetName(i) + "</th>";
                            csv += reader.GetName(i);
                            if (i < reader.FieldCount - 1)
                            {
                                csv += ",";
                            }
                        }
                        html += "</tr>";
                        csv += "\n";
                        while (reader.Read())
                        {
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // DBNull.ToString() yields an empty string, so NULL sums show as
                                // blank cells without a separate check.
                                html += "<td>" + reader[i].ToString() + "</td>";
                                csv += reader[i].ToString();
                                if (i < reader.FieldCount - 1)
                                {
                                    csv += ",";
                                }
                                // Only the four sum columns feed the totals. The identifier
                                // columns at indices 0 to 2 are skipped by the i >= 3 test.
                                if ((reader[i] != DBNull.Value) && (i >= 3))
                                {
                                    switch (i)
                                    {
                                        case 3:
                                            Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                            break;
                                        case 4:
                                            Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                            break;
                                        case 5:
                                            Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                            break;
                                        case 6:
                                            Total_NoData += Convert.ToInt32(reader[i]);
                                            break;
                                    }
                                }
                            }
                            csv += "\n";
                            html += "</tr>";
                        }
                    }
                }

                // The totals are appended even when the query returned no rows, so the CSV always
                // ends with a labelled totals line, zeros included.
                csv += "\n";

                csv += "total_LimitsViolation,total_PoorPrediction,total_PoorSPALimits,total_NoData\n";

                csv += Total_LimitsViolation.ToString() + "," + Total_PoorPrediction.ToString()
                     + "," + Total_PoorSPALimits.ToString() + "," + Total_NoData.ToString() + "\n";

                // Three empty header and data cells line the four totals up under the flag
                // columns, which start at index 3 of the main table.
                html += "<tr border=\"0\"></tr>" +
                            "<tr border=\"0\"></tr>" +
                            "<tr>" + "<th></th>" + "<th></th>" + "<th></th>" +
                            "<th>" + "Total_LimitsViolation" + "</th>" +
                            "<th>" + "Total_PoorPrediction" + "</th>" +
                            "<th>" + "Total_PoorSPALimits" + "</th>" +
                            "<th>" + "Total_NoData" + "</th></tr><tr>" +
                            "<td></td>" + "<td></td>" + "<td></td>" +
                            "<td>" + Total_LimitsViolation.ToString() + "</td>" +
                            "<td>" + Total_PoorPrediction.ToString() + "</td>" +
                            "<td>" + Total_PoorSPALimits.ToString() + "</td>" +
                            "<td>" + Total_NoData.ToString() + "</td>" +
                            "</tr></table>";
                html += "<br/>" + "<br/>" + "<br/>" + "</body></html>";
                reader.Close();

                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }


            return html;

        }


        /// <summary>
        /// Totals alarm flags per SPACluster from the historical table. The table has one row per
        /// cluster, followed by a totals block summed over all clusters.
        /// </summary>
        public string Report_5(ref string csv)
        {
            csv = "";
            string html = "<!DOCTYPE html>" +
           "<html>" +
            "<body>" +
               " <h1>Spatial Model Report No. 5 </h1>" +
                "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                "<h2>Total count of SPA Events for Cluster</h2>" +
               "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
               " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

            int numRows;
            SqlDataReader reader = null;
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;

            try
            {
                // Index 0 is the cluster name and indices 1 to 4 are the flag sums. The totals
                // switch relies on this order.
                string sqlData = "select " +
                "B.SPACluster" +
                 ",sum(A.LimitsViolation) as LimitsViolation" +
                 ",sum(A.PoorPrediction) as PoorPrediction" +
                 ",sum(A.PoorSPALimits) as PoorSPALimits" +
                 ",sum(A.NoData) as NoData ";

                sqlData += " from SPA_Historical_Alarms As A, SPAObjects as B ";

                sqlData += " where A.Object_Id = B.Id ";

                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                              "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and TriggerTimeStamp > '1901-01-01 00:00:00'";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // Grouping by cluster alone merges every object and pair that shares a cluster
                // into one row.
                sqlData += " Group by B.SPACluster" ;

                write_command_to_file(sqlData);

                numRows = myDBManager.GetFreeDBConn("SPA_Report_five", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr>";
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            html += "<th>" + reader.GetName(i) + "</th>";
                            csv += reader.GetName(i);

                            if (i < reader.FieldCount - 1)
                            {
                                csv += ",";
                            }
                        }
                        csv += "\n";

                        html += "</tr>";
                        while (reader.Read())
                        {
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                html += "<td>" + reader[i].ToString() + "</td>";
                                csv += reader[i].ToString();

                                if (i < reader.FieldCount - 1)
                                {
                                    csv += ",";
                                }
                                // The switch has no case for index 0, so the cluster name never
                                // reaches the totals even though it passes the DBNull test.
                                if (!(reader[i] == DBNull.Value))
                                {
                                    switch (i)
                                    {
                                        case 1:
                                            Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                            break;
                                        case 2:
                                            Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                            break;
                                        case 3:
                                            Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                            break;
                                        case 4:
                                            Total_NoData += Convert.ToInt32(reader[i]);
                                            break;
                                    }
                                }
                            }
                            csv += "\n";

                            html += "</tr>";
                        }
                    }
                }

                csv += "\n";

                csv += "total_LimitsViolation,total_PoorPrediction,total_PoorSPALimits,total_NoData\n";

                csv += Total_LimitsViolation.ToString() + "," + Total_PoorPrediction.ToString()
                    + "," + Total_PoorSPALimits.ToString() + "," + Total_NoData.ToString() + "\n";

                // A single leading empty cell aligns the totals under the four sum columns, which
                // follow the one cluster column.
                html += "<tr border=\"0\"></tr>" +
                            "<tr border=\"0\"></tr>" +
                            "<tr>" + "<th></th>" +
                            "<th>" + "Total_LimitsViolation" + "</th>" +
                            "<th>" + "Total_PoorPrediction" + "</th>" +
                            "<th>" + "Total_PoorSPALimits" + "</th>" +
                            "<th>" + "Total_NoData" + "</th></tr><tr>" +
                            "<td></td>" +
                            "<td>" + Total_LimitsViolation.ToString() + "</td>" +
                            "<td>" + Total_PoorPrediction.ToString() + "</td>" +
                            "<td>" + Total_PoorSPALimits.ToString() + "</td>" +
                            "<td>" + Total_NoData.ToString() + "</td>" +
                            "</tr></table>";
                html += "<br/>" + "<br/>" + "<br/>" + "</body></html>";
                reader.Close();
                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }
            return html;
        }


        /// <summary>
        /// Totals alarm flags per SPAMeasurement2 from the historical table, one row per
        /// measurement, followed by a totals block over all rows.
        /// </summary>
        public string Report_6(ref string csv)
        {
            csv = "";
            string html = "<!DOCTYPE html>" +
           "<html>" +
            "<body>" +
               " <h1>Spatial Model Report No. 6 </h1>" +
                "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                "<h2>Total count of SPA Events for Measurment</h2>" +
           "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
           " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

            int numRows;
            SqlDataReader reader = null;
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;

            try
            {
                string sqlData;
                // Aliasing SPAMeasurement2 as Measurment makes that alias the first header cell.
                // GetName returns the alias.
                sqlData = "select B.SPAMeasurement2 as Measurment, " +
                    "sum(A.LimitsViolation) as LimitsViolation, " +
                    "sum(A.PoorPrediction) as PoorPrediction," +
                    "sum(A.PoorSPALimits) as PoorSPALimits," +
                    "sum(A.NoData) as NoData" +
                    " from SPA_Historical_Alarms as A, SPAObjects as B ";

                sqlData +=
                    "where A.Object_Id = B.Id";

                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                 "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and a.TriggerTimeStamp > '2000/01/01 00:00:00'";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // GROUP BY has to name the underlying column, not the alias, because SQL resolves
                // GROUP BY before SELECT aliases.
                sqlData += " group by B.SPAMeasurement2 ";

                write_command_to_file(sqlData);

                numRows = myDBManager.GetFreeDBConn("SPA_Report_six", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr>";
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            html += "<th>" + reader.GetName(i) + "</th>";
                            csv += reader.GetName(i);

                            if (i < reader.FieldCount - 1)
                            {
                                csv += ",";
                            }
                        }
                        html += "</tr>";
                        csv += "\n";

                        while (reader.Read())
                        {
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                html += "<td>" + reader[i].ToString() + "</td>";
                                csv += reader[i].ToString();

                                if (i < reader.FieldCount - 1)
                                {
                                    csv += ",";
                                }

                                // Indices 1 to 4 are the four sums. Index 0, the measurement name,
                                // matches no case.
                                if (!(reader[i] == DBNull.Value))
                                {
                                    switch (i)
                                    {
                                        case 1:
                                            Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                            break;
                                        case 2:
                                            Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                            break;
                                        case 3:
                                            Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                            break;
                                        case 4:
                                            Total_NoData += Convert.ToInt32(reader[i]);
                                            break;
                                    }
                                }
                            }
                            html += "</tr>";
                            csv += "\n";
                        }
                    }
                }

                csv += "\n";

                csv += "total_LimitsViolation,total_PoorPrediction,total_PoorSPALimits,total_NoData\n";

                csv += Total_LimitsViolation.ToString() + "," + Total_PoorPrediction.ToString()
                    + "," + Total_PoorSPALimits.ToString() + "," + Total_NoData.ToString() + "\n";

                html += "<tr border=\"0\"></tr>" +
                            "<tr border=\"0\"></tr>" +
                            "<tr>" + "<th></th>" +
                            "<th>" + "Total_LimitsViolation" + "</th>" +
                            "<th>" + "Total_PoorPrediction" + "</th>" +
                            "<th>" + "Total_PoorSPALimits" + "</th>" +
                            "<th>" + "Total_NoData" + "</th></tr><tr>" +
                            "<td></td>" +
                            "<td>" + Total_LimitsViolation.ToString() + "</td>" +
                            "<td>" + Total_PoorPrediction.ToString() + "</td>" +
                            "<td>" + Total_PoorSPALimits.ToString() + "</td>" +
                            "<td>" + Total_NoData.ToString() + "</td>" +
                            "</tr></table>";
                html += "<br/>" + "<br/>" + "<br/>" + "</body></html>";
                reader.Close();
                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

            return html;

        }



        /// <summary>
        /// Totals alarm flags per site type, found by matching each alarm's StationB to a model
        /// name in a table of another database. Site types are shown by Definitions.SiteType member
        /// name, with a totals block after the table.
        /// </summary>
        public string Report_7(ref string csv)
        {
            int numRows;
            SqlDataReader reader = null;
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;

            string html = "";
            string sqlData = "";

            try
            {

                csv = "";
                html = "<!DOCTYPE html>" +
                      "<html>" +
                          "<body>" +
                           " <h1>Spatial Model Report No. 7 </h1>" +
                          "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                           "<h2>Total count of SPA Events for Site Type</h2>" +
                         "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                         " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

                sqlData = " select B.SiteType, " +
                          "sum(A.LimitsViolation) as LimitsViolation," +
                          "sum(A.PoorPrediction) as PoorPrediction," +
                          "sum(A.PoorSPALimits) as PoorSPALimits," +
                          "sum(A.NoData) as NoData ";

                // The three-part name reaches a table in a different database on the same server.
                // The connection's default database only covers the unqualified SPAObjects and
                // alarm tables.
                sqlData += " from SPA_Historical_Alarms as A ," +
                          "MindsetDetectorSystem.dbo.ModelsList as B, SPAObjects as C ";

                // The COLLATE clause makes SQL Server compare the two name columns under one
                // case-insensitive collation. This avoids a collation conflict when the databases
                // differ. Alarms with no matching model name drop out of the inner join.
                sqlData += " where A.StationB = B.ModelName collate SQL_Latin1_General_CP1_CI_AS " +
                            " and A.Object_Id = C.Id ";
                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "'" +
                                " and a.TriggerTimeStamp > '2000/01/01 00:00:00'";

                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and C.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and C.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // Alarms from every model that shares a site type merge into one row.
                sqlData += " group by B.SiteType ";

                write_command_to_file(sqlData);
                // Holds the parsed site type. Enum.TryParse overwrites it on each call, so the
                // UNKNOWN start value only matters before the first row.
                Definitions.SiteType SType = SiteType.UNKNOWN;

                numRows = myDBManager.GetFreeDBConn("SPA_Report_six", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr>";
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            html += "<th>" + reader.GetName(i) + "</th>";
                            csv += reader.GetName(i);
                            if (i < reader.FieldCount - 1)
                            {
                                csv += ",";
                            }
                        }
                        html += "</tr>";
                        csv += "\n";
                        while (reader.Read())
                        {
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // The site type column goes through Enum.TryParse. A value that
                                // does not parse adds neither an HTML cell nor CSV text, but the
                                // comma logic below still adds its separator.
                                if (reader.GetName(i).Equals("SiteType") && !(reader[i] == DBNull.Value))
                                {
                                    if (Enum.TryParse(reader[i].ToString(), out SType))
                                    {
                                        html += "<td>" + SType.ToString() + "</td>";
                                        csv += SType.ToString();
                                    }
                                }
                                else
                                {
                                    html += "<td>" + reader[i].ToString() + "</td>";
                                    csv += reader[i].ToString();
                                }

                                if (i < reader.FieldCount - 1)
                                {
                                    csv += ",";
                                }

                                // Index 0 is SiteType and indices 1 to 4 are the four sums that
                                // feed the totals.
                                if (!(reader[i] == DBNull.Value))
                                {
                                    if (!(reader[i] == DBNull.Value))
                                    {
                                        switch (i)
                                        {
                                            case 1:
                                                Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                                break;
                                            case 2:
                                                Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                                break;
                                            case 3:
                                                Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                                break;
                                            case 4:
                                                Total_NoData += Convert.ToInt32(reader[i]);
                                                break;
                                        }
                                    }
                                }
                            }
                            html += "</tr>";
                            csv += "\n";
                        }
                    }
                }

                csv += "\n";

                csv += "total_LimitsViolation,total_PoorPrediction,total_PoorSPALimits,total_NoData\n";

                csv += Total_LimitsViolation.ToString() + "," + Total_PoorPrediction.ToString()
                    + "," + Total_PoorSPALimits.ToString() + "," + Total_NoData.ToString() + "\n";

                html += "<tr border=\"0\"></tr>" +
                            "<tr border=\"0\"></tr>" +
                            "<tr>" + "<th></th>" +
                            "<th>" + "Total_LimitsViolation" + "</th>" +
                            "<th>" + "Total_PoorPrediction" + "</th>" +
                            "<th>" + "Total_PoorSPALimits" + "</th>" +
                            "<th>" + "Total_NoData" + "</th></tr><tr>" +
                            "<td></td>" +
                            "<td>" + Total_LimitsViolation.ToString() + "</td>" +
                            "<td>" + Total_PoorPrediction.ToString() + "</td>" +
                            "<td>" + Total_PoorSPALimits.ToString() + "</td>" +
                            "<td>" + Total_NoData.ToString() + "</td>" +
                            "</tr></table>";
                html += "<br/>" + "<br/>" + "<br/>" + "</body></html>";
                reader.Close();
                myDBManager.FreeDBConn(numRows);
                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }
        }


        /// <summary>
        /// Counts, per object, the historical alarms of object type 1 that fall into six flag
        /// patterns, labelled A to F in a legend table. Six queries share one base text and differ
        /// only in the pattern clause. Results are merged into a dictionary keyed by Object_Id, so
        /// one output row shows all six counts. Objects with no matching alarm in any pattern do
        /// not appear.
        /// </summary>
        public string Report_8(ref string csv)
        {

            string html = "";
            csv = "";
            int numRows;
            SqlDataReader reader = null;
            // Slot i holds the query for pattern i, and the same i is the position of that count
            // in each object's array and in the output columns.
            string[] sql_command = new string[6];
              
            // Maps Object_Id text to six counts kept as strings, so they can be written out
            // without conversion. A pattern with no rows for an object stays "0".
            Dictionary<string, string[]> object_dictionry = new Dictionary<string, string[]>();
            string[] Dictionry_value = { "0", "0", "0", "0", "0", "0" };
            string[] x;
            string[] tmp_arr = null;

            try
            {

                html = "<!DOCTYPE html>" +
                       "<html>" +
                       "<body>" +
                         " <h1>Spatial Model Report No. 8 </h1>" +
                         "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                         "<h2>Pairs vs Triplets alarms</h2>" +
                         "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                         " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

                html += "<table border=\"1\">";
                html += "<tr>" +
                       "<tr><td colspan=\"2\">Legend</td>" +
                       "<tr><td>A</td><td>LimitsViolation = 1 </td></tr>" +
                       "<tr><td>B</td><td> PoorPrediction = 1 </td></tr>" +
                       "<tr><td>C</td><td> PoorSPALimits = 1 </td></tr>" +
                       "<tr><td>D</td><td> No_Data = 1 </td></tr>" +
                       "<tr><td>E</td><td> Triplet_T_Value = 1 </td></tr> <tr>" +
                       "<td>F</td><td> (LimitsViolation + Triplet_T_Value + PoorPrediction + PoorSPALimits + NoData) >= 2 </td></tr>" +
                       "</table>" + "<br />" + "<br />";

                html += "<table border=\"1\" width=\"40%\" style=\"text-align:center\">";

                html += "<tr>" +
                        "<th>Id</th>" +
                        "<th>A</th>" +
                        "<th>B</th>" +
                        "<th>C</th>" +
                        "<th>D</th>" +
                        "<th>E</th>" +
                        "<th>F</th>" +
                        "</tr>";

                // The CSV header spells out each pattern in place of the letters A to F. It lists
                // them in the same slot order the queries fill.
                csv += "Id,LimitsViolation = 1, PoorPrediction = 1, PoorSPALimits = 1, NoData = 1 ,Triplet_T_Value = 1 ,(LimitsViolation + Triplet_T_Value + PoorPrediction + PoorSPALimits + No_Data) >= 2 \n";

                for (int i = 0; i < sql_command.Length; i++)
                {
                    // Each query groups by object and returns a count column named c. The merge
                    // loop below reads c and Object_Id by name.
                    sql_command[i] = "select A.Object_Id,B.Id,count(*) as c from[dbo].[SPA_Historical_Alarms] as A, [dbo].[SPAObjects] as B";
                    sql_command[i] += " where StartTimeStamp >= '" +
                        StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                        "' and EndTimeStamp <= '" +
                        EndDate.ToString("yyyy/MM/dd HH:mm:ss") +
                        "' and A.Object_Id = B.Id";

                    if (!StationsAFilter.Equals(""))
                    {
                        sql_command[i] += " and B.StationAName = '" + StationsAFilter + "' ";
                    }
            
                    if (!StationsBFilter.Equals(""))
                    {
                        sql_command[i] += " and B.StationBName = '" + StationsBFilter + "' ";
                    }

                    if (!StationsCFilter.Equals(""))
                    {
                        sql_command[i] += " and B.StationCName = '" + StationsCFilter + "' ";
                    }
 
                    if (!ClusterFilter.Equals(""))
                    {
                        sql_command[i] += " and B.SPACluster = '" + ClusterFilter + "' ";
                    }
                    // Unlike the alarm-based reports, the measurement filter here compares the
                    // alarm table's SPAMeasurement2. The station filters compare the object
                    // table's station names.
                    if (!MeasurmentFilter.Equals(""))
                    {
                        sql_command[i] += " and A.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                    }
                    // Patterns 0 to 3 require their own flag to be 1 and the other four flags to
                    // be 0, so each such alarm counts in one slot at most. Patterns 4 and 5 use
                    // different rules and can overlap the first four.
                    switch (i)
                    {
                        case 0:
                            sql_command[i] += " and A.LimitsViolation = 1 and " +
                                              "(A.PoorPrediction + A.PoorSPALimits + A.Triplet_T_Value + A.NoData) = 0 ";
                            break;

                        case 1:
                            sql_command[i] += " and A.PoorPrediction = 1 and " +
                                              "(A.LimitsViolation + A.PoorSPALimits + A.Triplet_T_Value + A.NoData) = 0 ";
                            break;
                        case 2:
                            sql_command[i] += " and A.PoorSPALimits = 1 and " +
                                              "(A.LimitsViolation + A.PoorPrediction + A.Triplet_T_Value + A.NoData) = 0 ";
                            break;
                        case 3:
                            sql_command[i] += " and A.NoData = 1 and " +
                                              "(A.LimitsViolation + A.PoorPrediction + A.Triplet_T_Value + A.PoorSPALimits) = 0 ";
                            break;

                        // Pattern 5 counts alarms with at least two of the five flags set. For
                        // example, LimitsViolation 1 and NoData 1 give a sum of 2, which
                        // qualifies.
                        case 5:
                            sql_command[i] += " and (A.Triplet_T_Value + A.LimitsViolation + A.PoorPrediction + A.NoData + A.PoorSPALimits) >= 2 ";
                            break;

                        // Pattern 4 needs no limit violation and a positive Triplet_T_Value. The
                        // other flags are not constrained.
                        case 4:
                            sql_command[i] += " and A.[LimitsViolation] = 0 and" +
                                              "(A.Triplet_T_Value) > 0 ";
                            break;
                    }

                    // This ending is appended last on purpose, so the object-type condition and
                    // GROUP BY close every variant after its pattern clause.
                    sql_command[i] += " and A.Object_Type = 1 group by A.Object_Id,B.Id";
                }




                // Each query takes its own handle, named with the pattern index, and gives it back
                // before the next query starts.
                for (int i = 0; i < sql_command.Length; i++)
                {
                    numRows = myDBManager.GetFreeDBConn("report_8_com_" + i, DBName);
                    if (myDBManager.GetDataReader(sql_command[i], numRows, ref reader))
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // An object seen for the first time is seeded with six "0"
                                // strings, so later patterns can fill their own slot without a
                                // missing-key check.
                                if (!object_dictionry.ContainsKey(reader["Object_Id"].ToString()))
                                {
                                    Dictionry_value = new string[6];
                                    Dictionry_value[0] = "0";
                                    Dictionry_value[1] = "0";
                                    Dictionry_value[2] = "0";
                                    Dictionry_value[3] = "0";
                                    Dictionry_value[4] = "0";
                                    Dictionry_value[5] = "0";
                                    object_dictionry.Add(reader["Object_Id"].ToString(), Dictionry_value);
                                }
                                // The array is copied and the key removed and re-added with the
                                // copy. Only slot i changes, and counts from earlier patterns are
                                // kept.
                                object_dictionry.TryGetValue(reader["Object_Id"].ToString(), out x);
                                tmp_arr = new string[6];
                                for (int j = 0; j < x.Length; j++)
                                {
                                    tmp_arr[j] = x[j];

                                }

                                // Each object appears at most once per query because of the GROUP
                                // BY, so assigning rather than adding is enough.
                                tmp_arr[i] = reader["c"].ToString();
                                object_dictionry.Remove(reader["Object_Id"].ToString());
                                object_dictionry.Add(reader["Object_Id"].ToString(), tmp_arr);


                            }

                        }
                    }
                                // Close runs whether or not a reader was obtained, before the
                                // handle is freed.
                                reader.Close();
                                myDBManager.FreeDBConn(numRows);


                }

                // Dictionary enumeration order is not guaranteed by .NET, so rows are not sorted
                // by Id. Each CSV line ends with a comma after the last count.
                foreach (KeyValuePair<string, string[]> kvp in object_dictionry)
                {
                    html += "<tr>" + "<td>" + kvp.Key + "</td>";
                    csv += kvp.Key+ ",";

                    for (int i = 0; i < kvp.Value.Length; i++)
                    {
                        html += "<td>" + kvp.Value[i] + "</td>";
                        csv += kvp.Value[i] + ",";

                    }
                    html += "</tr>";
                    csv += "\n";
                }



                html += "</table></body></html>";
                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

        }


        /// <summary>
        /// Builds a histogram of historical alarm durations per StationB with seven minute buckets
        /// and a row total. It relies on rows arriving sorted by station: it accumulates counts
        /// until the station changes, then writes one row. For example, durations 5, 15 and 75 for
        /// one station give 1,1,0,0,0,0,1 and a total of 3.
        /// </summary>
        public string Report_9(ref string csv)
        {
            
            string html = "";
            csv = "";
            int numRows = -1;
            // Bucket counts for the current station. Indices 0 to 6 match the header columns 0-10
            // through 60>.
            int[] tmp = new int [7];
            // Name of the station being accumulated. The empty start value marks that no station
            // has been seen yet, so no row is flushed on the first read.
            string tmp_name = "";
            SqlDataReader reader = null;

            int TotalSum = 0;
            try
            {
                html = "<!DOCTYPE html>" +
                "<html>" +
                 "<body>" +
                    "<h1>Spatial Model Report No. 9 </h1>" +
                     "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                     "<h2>Time Distribution of Events in Minutes</h2>" +
                     "<h3>Each cell contains count of events from a specific site with the column length in minutes</h3>";

                int num;
                string x;

                // DATEDIFF with n counts minute boundaries crossed, not elapsed seconds. 10:00:59
                // to 10:01:00 counts as 1. The "> 0" test drops alarms that start and end within
                // the same minute.
                x = "select [StationB],DATEDIFF(n,StartTimeStamp,EndTimeStamp) as TimeLen from [" + DBName + "].[dbo].[SPA_Historical_Alarms] as A, " +
                    "SPAObjects as B where A.Object_Id = B.Id and EndTimeStamp > '2020-01-01' and DATEDIFF(n, StartTimeStamp, EndTimeStamp) > 0";
                
                x +=  " and StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                              "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";


                if (!StationsAFilter.Equals(""))
                {
                    x += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    x += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    x += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    x += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    x += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // This ordering is required by the control-break loop. Without it, one station
                // could be split into several rows.
                x += " order by StationB,TimeLen";


                html += "<table border=\"1\">";
                // The first header cell is left empty because each data row starts with the
                // station name.
                html += "<tr><th></th><th>0-10</th><th>11-20</th><th>21-30</th><th>31-40</th><th>41-50</th><th>51-60</th><th>60></th><th>Total</th></tr>";
                csv += ",0-10,11-20,21-30,31-40,41-50,51-60,60>,Total\n";

                // The handle is taken before the SQL is recorded. The command file still receives
                // the text before the query executes.
                numRows = myDBManager.GetFreeDBConn("Report_9_sql", DBName);
                write_command_to_file(x);

                if (myDBManager.GetDataReader(x, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // When the station changes and a previous station exists, that
                            // station's row is written, its total computed, and the buckets
                            // cleared before the current row is counted.
                            if (!((reader["StationB"].ToString()).Equals(tmp_name)) && !tmp_name.Equals(""))
                            {
                                html += "<tr>" +
                                    "<td>"+ tmp_name + "</td>";
                                csv += tmp_name + ",";
                                for (int i = 0; i < tmp.Length; i++)
                                {
                                    html += "<td>" + tmp[i].ToString() + "</td>";
                                    TotalSum += tmp[i];
                                    csv += tmp[i].ToString() + ",";
                                }
                                html += "<td>" + TotalSum.ToString() + "</td>";
                                csv += TotalSum.ToString() + "\n";
                                TotalSum = 0;
                                html += "</tr>";


                                // Buckets are zeroed only after a flush, so counts carry across
                                // rows of the same station.
                                for (int i = 0; i < tmp.Length; i++)
                                {
                                    tmp[i] = 0;
                                }
                            }

                            // Column 1 is the TimeLen alias. It is read by position, converted
                            // through its string form, and placed into exactly one bucket by the
                            // bands below.
                            tmp_name = reader["StationB"].ToString();
                            num = Convert.ToInt32(reader[1].ToString());
                            // Boundaries are inclusive at the top of each band: 10 goes to 0-10,
                            // 11 to 11-20, and 60 to 51-60. Anything above 60 goes to the last
                            // bucket.
                            if (num <= 10)
                            {
                                tmp[0]++;
                            }

                            if (num > 10 && num <= 20)
                            {
                                tmp[1]++;
                            }

                            if (num > 20 && num <= 30)
                            {
                                tmp[2]++;
                            }

                            if (num > 30 && num <= 40)
                            {
                                tmp[3]++;
                            }

                            if (num > 40 && num <= 50)
                            {
                                tmp[4]++;
                            }

                            if (num > 50 && num <= 60)
                            {
                                tmp[5]++;
                            }

                            if (num > 60)
                            {
                                tmp[6]++;
                            }
                        }
                        // The loop only flushes when a station changes, so the last station is
                        // written here after reading ends.
                        html += "<tr>" +
                                 "<td>" + tmp_name + "</td>";
                        csv += tmp_name + ",";
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            html += "<td>" + tmp[i].ToString() + "</td>";
                            TotalSum += tmp[i];
                            csv += tmp[i].ToString() + ",";
                        }
                        html += "<td>" + TotalSum.ToString() + "</td>";
                        csv += TotalSum.ToString() + "\n";
                        TotalSum = 0;
                        html += "</tr>";
                    }
                }


                html += "</table>" + "<br/>" + "<br/>";
                html += "</body></html>";

                reader.Close();
                myDBManager.FreeDBConn(numRows);

                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }




        }


        /// <summary>
        /// Prints advanced parameters per object. Each object becomes its own two-column table of
        /// field name and value. The XML details column is expanded row by row through parseSPAXML,
        /// and each object becomes one CSV line after a fixed header.
        /// </summary>
        public string Report_10(ref string csv)
        {
            csv = "";
            string html = "<!DOCTYPE html>" +
            "<html>" +
             "<body>" +
                 "<h1>Spatial Model Report No. 10 </h1>" +
                  "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                 "<h2>Object Advanced Parameters</h2>";
            int numRows = -1;
            bool AndAppend = false;

            SqlDataReader reader = null;
            // Only three columns are read. The CSV header below names many more, and those values
            // come from the XML children of SPAXMLDetails in the order they appear.
            string sqlData = "select Id,SPADescription,SPAXMLDetails from SPAObjects";

            if (!AddStationAFilters().Equals(""))
            {
                sqlData += " where StationAName ='" + StationsAFilter + "'";
                AndAppend = true;
            }
            if (!AddStationBFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and StationBName ='" + StationsBFilter + "'";
                }
                else
                {
                    sqlData += " where StationBName='" + StationsBFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddStationCFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and StationCName ='" + StationsCFilter + "'";
                }
                else
                {
                    sqlData += " where StationCName='" + StationsCFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddMeasurmentsFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and SPAMeasurement1='" + MeasurmentFilter + "'";
                }
                else
                {
                    sqlData += " where SPAMeasurement1 ='" + MeasurmentFilter + "'";
                    AndAppend = true;
                }
            }
            if (!AddClusterFilters().Equals(""))
            {
                if (AndAppend)
                {
                    sqlData += " and SPACluster ='" + ClusterFilter + "'";
                }
                else
                {
                    sqlData += " where SPACluster ='" + ClusterFilter + "'";
                    AndAppend = true;
                }
            }

            write_command_to_file(sqlData);
            try
            {
                html += "<table border=\"1\">";


                // This assignment replaces the empty csv with the header. parseSPAXML and the loop
                // below then append to it in place.
                csv = "Id,SPADescription,SPAObjectType,StationAName,StationBName,StationCName,SPACluster,SPAStatus,SPAMeasurement1,SPAMeasurement2,SPAMeasurement3" +
                    ",SPAMeasurement1Units,SPAMeasurement2Units,SPAMeasurement3Units,MaximumTime_in_Minutes_Measurement_is_Constant,Valid_LowerLimit,Valid_HighLimit" +
                    ",LearningPeriodTypeForLag,LearningStartDateForLag,LearningEndDateForLag,LearningWindowSizeDaysForLag,SleepTimeMin,WindowsSize,LearningDaysForPrediction" +
                    ",Self_Learning_Lag,Pair_Index_Lag_Learning,SPA_DailyHoursGroup,SPA_DelayAfterRegimeChange,SPA_PairSensorProfile,BinSize_In_Minutes" +
                    ",Windows_Step,LagTime_Resolution,Minimum_Lag,Maximum_Lag,NR_Partitions_for_Flow_Time_Estimation,NN_NR_Segments,NN_Kernal_Size" +
                    ",Lower_Alpha,Upper_Alpha,Alarm_Delay,Triplet_Alpha_High,Triplet_Alpha_Low,Triplet_Gamma,Triplet_is_pivot,Triplet_Pair1_Name" +
                    ",Triplet_Pair2_Name,Triplet_T_Critical_Value\n";


                numRows = myDBManager.GetFreeDBConn("Report_10_sql", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        // Each object's fields are emitted as name/value rows. Id and
                        // SPADescription come first, followed by the expanded XML.
                        while (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // The XML column is matched by name rather than position, so the
                                // SELECT list order can change without breaking the expansion.
                                if (reader.GetName(i).Equals("SPAXMLDetails"))
                                {
                                    html += parseSPAXML(reader[i].ToString(), ref csv);
                                }
                                else
                                {
                                    html += "<tr>";
                                    html += "<td>" + reader.GetName(i) + "</td>";
                                    html += "<td>" + reader[i].ToString() + "</td>";
                                    csv += reader[i].ToString();
                                    // The comma after SPADescription is left for parseSPAXML's
                                    // values to follow. parseSPAXML trims its own trailing comma,
                                    // so each line ends on the last XML value.
                                    if(i < reader.FieldCount - 1)
                                    {
                                        csv += ",";
                                    }
                                    html += "</tr>";
                                }
                            }
                            // The object's table is closed and a new one opened at once for the
                            // next object. The page therefore ends with one extra empty table
                            // opener before the closing tags.
                            html += "</table>" + "<br/>" + "<br/>";

                            html += "<table border=\"1\">";
                            csv += "\n";
                        }
                        // The page is closed and written to FileName only when rows exist.
                        // Otherwise the returned HTML has headings and one open table, and nothing
                        // is written.
                        html += "</body></html>";
                        reader.Close();
                        write_to_file(html);
                    }
                }
                myDBManager.FreeDBConn(numRows);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }
        }
        /// <summary>
        /// Lists every historical alarm in the window with station, measurement, time and flag
        /// columns, ordered by start time and then StationB. Totals of the five flags and a row
        /// count follow. Only alarms whose StationB matches a model name in the other database's
        /// model list are included.
        /// </summary>
        public string Report_11(ref string csv)
        {

            
            int numRows;
            SqlDataReader reader = null;

            int count = 0;
            string html = "";
            string sqlData = "";
            int Total_LimitsViolation = 0;
            int Total_PoorPrediction = 0;
            int Total_PoorSPALimits = 0;
            int Total_NoData = 0;
            int Total_Triplet_T_Value = 0;

            try
            {

                csv = "";
                html = "<!DOCTYPE html>" +
                      "<html>" +
                       "<body>" +
                          " <h1>Spatial Model Report No. 11 </h1>" +
                           "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                           "<h2>Detailed Events List</h2>" +
                           "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                           " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";

                // SPACluster is selected twice, so it appears in two adjacent columns. The flag
                // columns therefore start at index 9, which the totals switch relies on.
                sqlData = " select A.Object_Id,A.StationA,A.StationB,C.SPAMeasurement2,A.StartTimeStamp,A.TriggerTimeStamp,A.EndTimeStamp,C.SPACluster,C.SPACluster,A.LimitsViolation,A.PoorPrediction,A.PoorSPALimits,A.NoData,A.Triplet_T_Value ";

                sqlData += " from SPA_Historical_Alarms as A ," +
                               "MindsetDetectorSystem.dbo.ModelsList as B, SPAObjects as C ";

                sqlData += " where A.StationB = B.ModelName collate SQL_Latin1_General_CP1_CI_AS " +
                             " and A.Object_Id = C.Id ";

                sqlData += " and  StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                "' and EndTimeStamp <= '" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and a.TriggerTimeStamp > '2000/01/01 00:00:00'";
                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and C.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and C.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }

                // Ordering by start time gives a chronological list. Alarms with the same start
                // time are ordered by station.
                sqlData += " order by A.StartTimeStamp, A.StationB ";

                write_command_to_file(sqlData);

                numRows = myDBManager.GetFreeDBConn("SPA_Report_eleven", DBName);

                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        html += "<table border=\"1\">";
                        html += "<tr>";
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            html += "<th>" + reader.GetName(i) + "</th>";
                            csv += reader.GetName(i);
                            if (i < reader.FieldCount - 1)
                            {
                                csv += ",";
                            }
                        }
                        html += "</tr>";
                        csv += "\n";

                        while (reader.Read())
                        {
                            count++;
                            html += "<tr>";
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                
                                html += "<td>" + reader[i].ToString() + "</td>";
                                // Every value, including the last one, is followed by a comma, so
                                // each CSV line ends with a trailing comma.
                                csv += reader[i].ToString() + ",";

                                // Indices 9 to 13 are the five flag columns. Earlier columns are
                                // identifiers and timestamps that never reach the totals.
                                if (!(reader[i] == DBNull.Value))
                                {
                                    switch (i)
                                    {
                                        case 9:
                                            Total_LimitsViolation += Convert.ToInt32(reader[i]);
                                            break;
                                        case 10:
                                            Total_PoorPrediction += Convert.ToInt32(reader[i]);
                                            break;
                                        case 11:
                                            Total_PoorSPALimits += Convert.ToInt32(reader[i]);
                                            break;
                                        case 12:
                                            Total_NoData += Convert.ToInt32(reader[i]);
                                            break;
                                        case 13:
                                            Total_Triplet_T_Value += Convert.ToInt32(reader[i]);
                                            break;
                                    }
                                }

                                
                            }
                            html += "</tr>";

                            csv += "\n";
                        }
                    }
                }
                html += "</table>" + "<br/>" + "<br/>";
                html +=  "<table border=\"1\">" +
                            "<tr>" +
                            "<th>" + "Total_LimitsViolation" + "</th>" +
                            "<th>" + "Total_PoorPrediction" + "</th>" +
                            "<th>" + "Total_PoorSPALimits" + "</th>" +
                            "<th>" + "Total_NoData" + "</th>" +
                            "<th>" + "Total_Triplet_T_Value" + "</th>" +
                            "</tr>" +
                            "<tr>" +
                            "<td>" + Total_LimitsViolation.ToString() + "</td>" +
                            "<td>" + Total_PoorPrediction.ToString() + "</td>" +
                            "<td>" + Total_PoorSPALimits.ToString() + "</td>" +
                            "<td>" + Total_NoData.ToString() + "</td>" +
                            "<td>" + Total_Triplet_T_Value.ToString() + "</td>" +
                            "</tr></table>" + "<br/>" + "<br/>";
                // count increments once per data row, so it equals the number of alarms listed.
                html += "Total rows in table " + count.ToString();
                html += "</body></html>";
                reader.Close();
                myDBManager.FreeDBConn(numRows);

                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

        }

        /// <summary>
        /// Counts limit-violation alarms per object and day of week over one week starting at
        /// StartDate, with daily totals at the bottom. Each alarm is placed by the weekday of its
        /// StartTimeStamp, and columns run Sunday to Saturday. For example, an alarm starting on
        /// Tuesday adds 1 to that object's third column and to the Tuesday total.
        /// </summary>
        public string Report_12(ref string csv)
        {
            // The column headers label StartDate plus 0 to 6 days as Sunday to Saturday, so any
            // other start day would mislabel them. The method shows a message and returns an empty
            // page without touching csv or the file.
            if(StartDate.DayOfWeek != DayOfWeek.Sunday)
            {
                System.Windows.Forms.MessageBox.Show("StartDate must be a Sunday.");
                return "";
            }
            int numRows;
            SqlDataReader reader = null;

            string html = "";
            string sqlData = "";
            // Maps Object_Id text to seven day counts, indexed like DayOfWeek from Sunday as 0 to
            // Saturday as 6.
            Dictionary<string, int[]> object_dictionry = new Dictionary<string, int[]>();
            int[] Dictionry_value = new int[7];
            int[] x;
            DateTime date;

            int[] tmp_arr = new int[7] ;
            // Per-day totals across all objects, incremented together with the object's own count.
            // Each total equals the sum of its column.
            int ContSunday = 0, ContMonday = 0, ContTuesday = 0, ContWednsday = 0, ContThursday = 0, ContFriday = 0, ContSaturday = 0;

            try
            {
                csv = "";

                html = "<!DOCTYPE html>" +
              "<html>" +
               "<body>" +
                  " <h1>Spatial Model Report No. 12 </h1>" +
                   "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                   "<h2>Detailed Events count per day</h2>" +
                   "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") + " - " + StartDate.AddDays(7).ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";


                html += "<table border=\"1\" width=\"40%\" style=\"text-align:center\">";




                html += "<tr>" +
                        "<th>" + "Object_Id" + "</th>" +
                        "<th>" + "Sunday " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Monday " + StartDate.AddDays(1).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Tuesday " + StartDate.AddDays(2).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Wednsday " + StartDate.AddDays(3).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Thursday " + StartDate.AddDays(4).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Friday " + StartDate.AddDays(5).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "<th>" + "Saturday " + StartDate.AddDays(6).ToString("yyyy/MM/dd HH:mm:ss") + "</th>" +
                        "</tr>";

                csv += "Object_Id,Sunday,Monday,Tuesday,Wednsday,Thursday,Friday,Saturday\n";

                // LimitsViolation != 0 keeps only alarms with that flag set. The other flags do
                // not matter here.
                sqlData = "select Object_Id,StartTimeStamp,TriggerTimeStamp from " +
                        " SPA_Historical_Alarms as A, SPAObjects as B where A.Object_Id = B.Id and TriggerTimeStamp > '1900-01-01' and LimitsViolation != 0 ";

                // The window is fixed at seven days from StartDate, and EndDate is not used.
                // Alarms ending after the week are excluded even if they started within it.
                sqlData += " and StartTimeStamp >= '" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                "' and EndTimeStamp <= '" + StartDate.AddDays(7).ToString("yyyy/MM/dd HH:mm:ss") + "'";
                if (!StationsAFilter.Equals(""))
                {
                    sqlData += " and A.StationA = '" + StationsAFilter + "' ";
                }

                if (!StationsBFilter.Equals(""))
                {
                    sqlData += " and A.StationB = '" + StationsBFilter + "' ";
                }

                if (!StationsCFilter.Equals(""))
                {
                    sqlData += " and A.StationC = '" + StationsCFilter + "' ";
                }

                if (!ClusterFilter.Equals(""))
                {
                    sqlData += " and B.SPACluster = '" + ClusterFilter + "' ";
                }
                if (!MeasurmentFilter.Equals(""))
                {
                    sqlData += " and B.SPAMeasurement2 = '" + MeasurmentFilter + "' ";
                }


                numRows = myDBManager.GetFreeDBConn("SPA_Report_twelve", DBName);

                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {

                            if (!object_dictionry.ContainsKey(reader["Object_Id"].ToString()))
                            {
                                Dictionry_value = new int[7];
                                Dictionry_value[0] = 0;
                                Dictionry_value[1] = 0;
                                Dictionry_value[2] = 0;
                                Dictionry_value[3] = 0;
                                Dictionry_value[4] = 0;
                                Dictionry_value[5] = 0;
                                Dictionry_value[6] = 0;
                                object_dictionry.Add(reader["Object_Id"].ToString(), Dictionry_value);
                            }
                            object_dictionry.TryGetValue(reader["Object_Id"].ToString(), out x);
                            // The stored array is copied, one day slot is incremented, and the key
                            // is removed and re-added with the copy. This keeps the earlier days'
                            // counts for that object.
                            tmp_arr = new int[7];
                            for (int j = 0; j < x.Length; j++)
                            {
                                tmp_arr[j] = x[j];

                            }

                            // The timestamp is converted through its string form using the current
                            // culture. Only the weekday is used, so the time of day does not
                            // matter.
                            date = Convert.ToDateTime(reader["StartTimeStamp"].ToString());
                            switch (date.DayOfWeek)
                            {
                                case DayOfWeek.Sunday:
                                    tmp_arr[0]++;
                                    ContSunday++;
                                    break;
                                case DayOfWeek.Monday:
                                    tmp_arr[1]++;
                                    ContMonday++;
                                    break;
                                case DayOfWeek.Tuesday:
                                    tmp_arr[2]++;
                                    ContTuesday++;
                                    break;
                                case DayOfWeek.Wednesday:
                                    tmp_arr[3]++;
                                    ContWednsday++;
                                    break;
                                case DayOfWeek.Thursday:
                                    tmp_arr[4]++;
                                    ContThursday++;
                                    break;
                                case DayOfWeek.Friday:
                                    tmp_arr[5]++;
                                    ContFriday++;
                                    break;
                                case DayOfWeek.Saturday:
                                    tmp_arr[6]++;
                                    ContSaturday++;
                                    break;
                            }

                            // Replacing the dictionary entry here is what persists the incremented
                            // count for the next row of the same object.
                            object_dictionry.Remove(reader["Object_Id"].ToString());
                            object_dictionry.Add(reader["Object_Id"].ToString(), tmp_arr);


                        }
                    }
                    // Close and FreeDBConn sit inside the success branch. When GetDataReader fails
                    // there is no reader to close, and the handle is not freed here.
                    reader.Close();
                    myDBManager.FreeDBConn(numRows);

                }

                // Each CSV line ends with a comma after the Saturday count. Row order follows
                // dictionary enumeration, which .NET does not guarantee.
                foreach (KeyValuePair<string, int[]> kvp in object_dictionry)
                {
                    html += "<tr>" + "<td>" + kvp.Key + "</td>";
                    csv += kvp.Key + ",";
                    for (int i = 0; i < kvp.Value.Length; i++)
                    {
                        html += "<td>" + kvp.Value[i].ToString() + "</td>";
                        csv += kvp.Value[i].ToString() + ",";
                    }
                    csv += "\n";
                    html += "</tr>";

                }

                // The totals line starts with an empty first field, placing the seven totals under
                // the day columns. It carries no trailing newline.
                csv += "," + ContSunday.ToString() + "," + ContMonday.ToString() +
                    "," + ContTuesday.ToString() + "," + ContWednsday.ToString() +
                    "," + ContThursday.ToString() + "," + ContFriday.ToString() + "," + ContSaturday.ToString();

                html += "<tr>" +
                           "<td>" + "Totals:" + "</td>" +
                           "<td>" + ContSunday.ToString() + "</td>" +
                           "<td>" + ContMonday.ToString() + "</td>" +
                           "<td>" + ContTuesday.ToString() + "</td>" +
                           "<td>" + ContWednsday.ToString() + "</td>" +
                           "<td>" + ContThursday.ToString() + "</td>" +
                           "<td>" + ContFriday.ToString() + "</td>" +
                           "<td>" + ContSaturday.ToString() + "</td>" +
                           "</tr>";



                html += "</table></body></html>";

                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }


        }

        /// <summary>
        /// For each object of SPAObjectType 1, computes the average and standard deviation of the
        /// relative prediction error over the window. It reads that object's own Predictions_
        /// table. The first query collects Id and description pairs, and a second query per object
        /// reads the statistics. csv is appended to, not reset, so the caller should pass an empty
        /// string.
        /// </summary>
        public string Report_13(ref string csv)
        {
            string html = "";
            string[] line;
            // Each entry is "Id,Description". The split below uses a limit of 2, so commas inside
            // a description stay part of it.
            List<string> id_decription = new List<string>();
            SqlDataReader reader = null;

            // The measurement filter compares SPAMeasurement1, as in the other object-list
            // reports.
            string sqlData1 = "select Id,SPADescription from SPAObjects where SPAObjectType = 1";

            double avg;
            double std;
            try
            {

                if (!AddStationAFilters().Equals(""))
                {
                    sqlData1 += " and StationAName ='" + StationsAFilter + "'";
                }
                if (!AddStationBFilters().Equals(""))
                {
                    sqlData1 += " and StationBName ='" + StationsBFilter + "'";
                }
                if (!AddStationCFilters().Equals(""))
                {
                    sqlData1 += " and StationCName='" + StationsCFilter + "'";
                }
                if (!AddMeasurmentsFilters().Equals(""))
                {
                    sqlData1 += " and SPAMeasurement1 ='" + MeasurmentFilter + "'";
                }
                if (!AddClusterFilters().Equals(""))
                {
                    sqlData1 += " and SPACluster ='" + ClusterFilter + "'";
                }


                csv += "Object_Id,AVG,STD\n";

                html = "<!DOCTYPE html>" +
               "<html>" +
                "<body>" +
                   " <h1>Spatial Model Report No. 13 </h1>" +
                    "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                    "<h2>Avg and Std of Actual and Predicted values</h2>" +
                    "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                    " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";


                html += "<table border=\"1\" width=\"40%\" style=\"text-align:center\">";

                html += "<th>" + "Object_Id" + "</th>" +
                     "<th>" + "Description" + "</th>" +
                     "<th>" + "AVG" + "</th>" +
                     "<th>" + "STD" + "</th>" +
                 "</tr>";

                int numRows = myDBManager.GetFreeDBConn("SPA_Report_13_ids", DBName);

                if (myDBManager.GetDataReader(sqlData1, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Collecting ids first lets the reader and handle be released before
                            // the per-object queries run.
                            id_decription.Add(reader[0].ToString() + "," + reader[1].ToString());

                        }
                    }
                    reader.Close();
                    myDBManager.FreeDBConn(numRows);
                }


                // One statistics query runs per collected object, each with its own handle, taken
                // and returned inside the loop.
                foreach (string id in id_decription)
                {
                    line = id.Split(new char[] { ',' }, 2);

                    // Relative error is |(Predicted - Actual) / Actual|. For example, predicted
                    // 110 and actual 100 give 0.10. SQL STDEV is the sample standard deviation, so
                    // a single row yields NULL.
                    sqlData1 = "select avg(abs((PredictedValue-ActualValue)/ActualValue)) as avg,stdev(abs((PredictedValue-ActualValue)/ActualValue)) as std from Predictions_" ;
                    // The id is zero-padded to five digits to form the table name. 7 becomes
                    // Predictions_00007, 42 becomes Predictions_00042, and 12345 or larger is used
                    // as is.
                    if (Convert.ToInt32(line[0]) < 10)
                    {
                        sqlData1 += "0000" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 10) && (Convert.ToInt32(line[0]) < 100))
                    {
                        sqlData1 += "000" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 100) && (Convert.ToInt32(line[0]) < 1000))
                    {
                        sqlData1 += "00" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 1000) && (Convert.ToInt32(line[0]) < 10000))
                    {
                        sqlData1 += "0" + line[0].ToString();
                    }
                    else
                    {
                        sqlData1 += line[0].ToString();
                    }


                 
                        // Both window ends are inclusive, matching the EndDate handling of the
                        // alarm queries.
                        sqlData1 += " where TimeStamp >='" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                     "' and TimeStamp <='" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                 

                    numRows = myDBManager.GetFreeDBConn("SPA_Report_13_ids", DBName);

                    if (myDBManager.GetDataReader(sqlData1, numRows, ref reader))
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // An aggregate query always returns one row. With no predictions
                                // in the window, or only one for the deviation, a value is NULL
                                // and both numbers fall back to -999.
                                if (reader[0] != DBNull.Value && reader[1] != DBNull.Value)
                                {
                                    avg = Convert.ToDouble(reader[0].ToString());
                                    std = Convert.ToDouble(reader[1].ToString());
                                }
                                else
                                {
                                    // -999 marks missing statistics in both outputs. Readers of
                                    // the report must treat it as "no data", not as an error
                                    // value.
                                    avg = -999;
                                    std = -999;
                                }
                                           

                                // Values are printed with two decimals in the current culture. For
                                // example, 0.1234 becomes 0.12.
                                html += "<tr>" +
                                        "<td>" + line[0] + "</td>" +
                                        "<td>" + line[1] + "</td>" +
                                        "<td>" + string.Format("{0:0.00}", avg) + "</td>" +
                                        "<td>" + string.Format("{0:0.00}", std) + "</td>" +
                                        "</tr>";

                                csv += line[0] + "," + line[1] + "," +
                                         string.Format("{0:0.00}", avg) + "," + string.Format("{0:0.00}", std) + "\n";
                            }

                        }
                        reader.Close();
                        myDBManager.FreeDBConn(numRows);

                    }


                }
                html += "</table></body></html>";


                write_to_file(html);
                return html;
            }
            catch(Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }
        }

        /// <summary>
        /// For each object of SPAObjectType 1, counts alarm episodes in its Predictions_ table over
        /// the window. It also counts how many episodes began outside soft limits, and of those how
        /// many were also outside the user limits from PublishPairs. Per-object rows are followed
        /// by a totals row.
        /// </summary>
        public string Report_14(ref string csv)
        {
            string html = "";
           

            int numRows;
            List<string[]> object_list = new List<string[]>();
            SqlDataReader reader = null;
         
            double high_limit, low_limit;
            // Armed means the next row with a non-zero AlarmAgeMinutes starts a new episode. A row
            // with "0" re-arms it, so consecutive alarm rows count once. For example, the sequence
            // 0, 5, 10, 0, 3 gives two episodes.
            bool foundOut = true;

            // The per-object counters are reset after each object's row is written. The Total
            // counters keep accumulating across all objects.
            int EventsCount = 0, TotalEvents = 0, ExceededSoftLimits = 0, TotalExceededSoftLimits = 0, ExceededUserLimits = 0, TotalExceededUserLimits = 0;
            string[] line;
            // The left join keeps objects with no PublishPairs entry. Their user limits read as
            // empty strings, which disables the limit checks below.
            string sqlData = "select a.Id,a.SPADescription,b.User_Low,b.User_High from SPAObjects as a left join PublishPairs as b on a.Id = b.id where SPAObjectType = 1";
            try
            {
                if (!AddStationAFilters().Equals(""))
                {
                    sqlData += " and a.StationAName ='" + StationsAFilter + "'";
                }
                if (!AddStationBFilters().Equals(""))
                {
                    sqlData += " and a.StationBName ='" + StationsBFilter + "'";
                }
                if (!AddStationCFilters().Equals(""))
                {
                    sqlData += " and a.StationCName='" + StationsCFilter + "'";
                }
                if (!AddMeasurmentsFilters().Equals(""))
                {
                    sqlData += " and a.SPAMeasurement1 ='" + MeasurmentFilter + "'";
                }
                if (!AddClusterFilters().Equals(""))
                {
                    sqlData += " and a.SPACluster ='" + ClusterFilter + "'";
                }

                csv += "Object_Id,Object Description,Events Count,Exceeded Soft Limits,Exceeded User Limits\n";
                html = "<!DOCTYPE html>" +
                      "<html>" +
                       "<body>" +
                          " <h1>Spatial Model Report No. 14 </h1>" +
                           "<h3>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>" +
                           "<h2>Sum of Events Per Object</h2>" +
                           "<h3>Time Period: " + StartDate.ToString("yyyy/MM/dd HH:mm:ss") + " - " + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "</h3>";


                html += "<table border=\"1\" width=\"40%\" style=\"text-align:center\">";

                html += "<th>" + "Object_Id" + "</th>" +
                     "<th>" + "Object Description" + "</th>" + "<th>" + "Events Count" + "</th>" +
                     "<th>" + "Exceeded Soft Limits" + "</th>" + "<th>" + "Exceeded User Limits" + "</th>"
                 + "</tr>";


                numRows = myDBManager.GetFreeDBConn("SPA_Report_13_ids", DBName);
                if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Slots are 0 Id, 1 description, 2 User_Low and 3 User_High. The
                            // per-object loop reads the limits by these positions.
                            object_list.Add(new string[] { reader[0].ToString(), reader[1].ToString(), reader[2].ToString(), reader[3].ToString() });

                        }
                    }

                }
                reader.Close();
                myDBManager.FreeDBConn(numRows);

                foreach (string[] id in object_list)
                {
                    line = id;
                    sqlData = "select id,TimeStamp,ActualValue,LowLimit,HighLimit,AlarmAgeMinutes from Predictions_";
                    // Same five-digit zero padding of the id as in Report_13. For example, id 315
                    // reads table Predictions_00315.
                    if (Convert.ToInt32(line[0]) < 10)
                    {
                        sqlData += "0000" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 10) && (Convert.ToInt32(line[0]) < 100))
                    {
                        sqlData += "000" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 100) && (Convert.ToInt32(line[0]) < 1000))
                    {
                        sqlData += "00" + line[0].ToString();
                    }
                    else if ((Convert.ToInt32(line[0]) >= 1000) && (Convert.ToInt32(line[0]) < 10000))
                    {
                        sqlData += "0" + line[0].ToString();
                    }
                    else
                    {
                        sqlData += line[0].ToString();
                    }


                    sqlData += " where TimeStamp >='" + StartDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                 "' and TimeStamp <='" + EndDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";

                    numRows = myDBManager.GetFreeDBConn("SPA_Report_13_ids", DBName);
                    if (myDBManager.GetDataReader(sqlData, numRows, ref reader))
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {

                                // Only the first row of an episode is counted and checked against
                                // limits. Later rows of the same episode only wait for
                                // AlarmAgeMinutes to return to "0".
                                if (foundOut && !(reader["AlarmAgeMinutes"].ToString().Equals("0")))
                                {
                                    foundOut = false;
                                    EventsCount++;

                                    // Limit checks run only when both user limits exist. Otherwise
                                    // the episode is counted but can exceed neither limit.
                                    if (!line[3].Equals("") && !line[2].Equals(""))
                                    {
                                        // Soft limits widen the stored limits by 10 percent. For
                                        // example, HighLimit 100 gives 110 and LowLimit 50 gives
                                        // 45.
                                        high_limit = (Convert.ToDouble(reader["HighLimit"].ToString()) * 1.1);
                                        low_limit = (Convert.ToDouble(reader["LowLimit"].ToString()) * 0.9);

                                        if (Convert.ToDouble(reader["ActualValue"].ToString()) > high_limit ||
                                           Convert.ToDouble(reader["ActualValue"].ToString()) < low_limit)
                                        {
                                            ExceededSoftLimits++;

                                            // User limits are checked only inside the soft-limit
                                            // branch, so an episode counts as exceeding user
                                            // limits only if it also exceeded the soft limits. For
                                            // example, actual 120 with soft high 110 and User_High
                                            // 115 counts in both.
                                            if (Convert.ToDouble(reader["ActualValue"].ToString()) > Convert.ToDouble(line[3]) ||
                                              Convert.ToDouble(reader["ActualValue"].ToString()) < Convert.ToDouble(line[2]))
                                            {
                                                ExceededUserLimits++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (reader["AlarmAgeMinutes"].ToString().Equals("0"))
                                    {
                                        foundOut = true;
                                    }
                                }
                                             
                            }

                            // The row is written only when the object's prediction query returned
                            // rows. Objects with no predictions in the window are left out of the
                            // table but may still appear in the totals as zero.
                            html += "<tr>" +
                                    "<td>" + line[0] + "</td>" +
                                    "<td>" + line[1] + "</td>" +
                                    "<td>" + EventsCount.ToString() + "</td>" +
                                    "<td>" + ExceededSoftLimits.ToString() + "</td>" +
                                    "<td>" + ExceededUserLimits.ToString() + "</td>" +
                                    "</tr>";

                            csv += line[0] + "," + line[1] + "," + EventsCount.ToString() + "," +
                                    ExceededSoftLimits.ToString() + "," + ExceededUserLimits.ToString() + "\n";


                            // Per-object counts are folded into the totals and then cleared, so
                            // the next object starts at zero.
                            TotalEvents += EventsCount;
                            TotalExceededUserLimits += ExceededUserLimits;
                            TotalExceededSoftLimits += ExceededSoftLimits;
                            ExceededUserLimits = 0;
                            EventsCount = 0;
                            ExceededSoftLimits = 0;

                        }
                        reader.Close();
                        myDBManager.FreeDBConn(numRows);
                    }
                     
                }

                html += "<tr>" + "<td></td>" + "<td>Total</td>" + "<td>" + TotalEvents.ToString() +
                            "</td>" + "<td>" + TotalExceededSoftLimits.ToString() + "</td>" + "<td>" + TotalExceededUserLimits.ToString() + "</td>" + "</tr>";

                csv += ",Total," + TotalEvents.ToString() +
                            "," + TotalExceededSoftLimits.ToString() + "," + TotalExceededUserLimits.ToString();


                html += "</table></body></html>";

 
                write_to_file(html);
                return html;
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
                return html;
            }

        }

        /// <summary>
        /// Replaces the whole output file with the given HTML encoded as UTF-16 little-endian.
        /// Failures such as a bad path are logged rather than thrown, so the caller still gets its
        /// HTML.
        /// </summary>
        public void write_to_file(string html)
        {
            try
            {
                File.WriteAllText(this.FileName, html,System.Text.Encoding.Unicode);

            }
            catch(Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Keeps a single text file holding only the most recent SQL command. An existing file is
        /// deleted before writing, so it never accumulates history. A missing directory or locked
        /// file raises an exception, which is logged, and the report continues.
        /// </summary>
        public void write_command_to_file(string sql)
        {
            try
            {
                string path = @"c:\temp\Sql_Command.txt";
                // Both branches end with a freshly created file containing one line. The append
                // flag has no effect because the file never exists when the writer opens it.
                if (!File.Exists(path))
                {
                    // Create a file to write to.
                    using (StreamWriter sw = new StreamWriter(@"c:\temp\Sql_Command.txt", true))
                    {
                        sw.WriteLine(sql);

                    }
                }
                else
                {


                    // Deleting first means the appending StreamWriter starts from an empty file,
                    // so the previous command is discarded.
                    File.Delete(@"c:\temp\Sql_Command.txt"); using (StreamWriter sw = new StreamWriter(@"c:\temp\Sql_Command.txt", true))
                    {
                        sw.WriteLine(sql);
                    }
                }
            }
            catch (Exception ex)
            {
                myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                (int)Definitions.ErrorLevel.Error, System.Threading.Thread.CurrentThread.Name);
            }
        }



    }
}
