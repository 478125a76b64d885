/*
 * Builds per-site tables of how many model events touched each variable within a date range,
 * reading the ModelEvents table of a database named after each selected model. A caller fills
 * Models with model names, sets FromDate and ToDate, then calls RunReport or RunReport1 and reads
 * the rows left in Results. RunReport opens its own SqlConnection per model through
 * buildConnectionStrings, pulls matching event rows and classifies each one by parsing the XML in
 * EventDetails with Contain_event_with_variable. RunReport1 instead borrows connections from the
 * owner's DB manager and lets SQL Server do the counting in one query per variable. Both log any
 * exception through the owner's log manager and return false, possibly leaving a partly filled
 * Results table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace DetectorThinClient.Reports
{
    public class SelectedDetectorsCountbyEvent
    {
        /// <summary>
        /// Supplies the server name, credentials, model and variable repository, DB connection
        /// manager and log writer that the methods here rely on.
        /// </summary>
        Program owner;
        frmServerReports server_owner;
        /// <summary>
        /// Names of the models to report on; each is compared by exact, case-sensitive equality
        /// with repository model names and is also used as the database to open.
        /// </summary>
        public List<string> Models = new System.Collections.Generic.List<string>();
        string htmlfileName;
        string ModelName;
        int ModelIndex;
        StreamWriter htmlfile;
        /// <summary>
        /// Inclusive bounds on PendingTimeStamp in every query; they are written into the SQL text
        /// in yyyy/MM/dd HH:mm:ss form, so fractions of a second are dropped.
        /// </summary>
        public DateTime FromDate;
        public DateTime ToDate;
        public bool FilterFromDate;
        public bool FilterToDate;
        string connStr;
        /// <summary>
        /// The command and connection fields are shared across RunReport's steps:
        /// buildConnectionStrings replaces con and each query reuses it. The reader field is
        /// shadowed by locals of the same name in both report methods.
        /// </summary>
        System.Data.SqlClient.SqlDataReader dr = null;
        System.Data.SqlClient.SqlCommand com;
        System.Data.SqlClient.SqlConnection con;



        int connidx = -1;
        string _shtml = "";
        /// <summary>
        /// Output of the last run; each run replaces it with a new table, with seven columns after
        /// RunReport and five after RunReport1.
        /// </summary>
        public DataTable Results = null;

        /// <summary>
        /// Stores the two owners only; no database work happens until a report method is called.
        /// </summary>
        public SelectedDetectorsCountbyEvent(Program obj, frmServerReports rpt)
        {
            owner = obj;
            server_owner = rpt;
        }

        /// <summary>
        /// Assembles a connection string from the owner's server name, the given model name as
        /// catalog and the DB manager's user name and password, with a 60-second connect timeout,
        /// then opens it into con. Any failure, such as an unknown catalog or a rejected login, is
        /// logged and returns false so the caller skips that model.
        /// </summary>
        bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=60";
                con = new System.Data.SqlClient.SqlConnection(connStr);
                con.Open();
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return false;
            }
        }
        /// <summary>
        /// For each selected model, adds one row per named variable (all events, user-limit events,
        /// the rest), then a No Data row, a No Comm row and a Total row, in that order. Models
        /// appear in the order of the Models list. SQL only narrows rows by a text match on the
        /// key; Contain_event_with_variable decides how each row is counted.
        /// </summary>
        public bool RunReport()
        {
            // sqlcmd1 and sqlcmd2 wrap a variable name so LIKE matches details containing
            // <Key>name</Key>, e.g. variable P1 gives '%<Key>P1</Key>%'; only events with
            // EventStatus of 4 or more in the range qualify.
            string sqlcmd1 = "select * from ModelEvents with(nolock) where CAST(EventDetails as nvarchar(max)) LIKE '%<Key>";
            string sqlcmd2 = "</Key>%' and PendingTimeStamp >= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and EventStatus >=4 ";

            // Counts every event in the range whose details mention NO_DATA anywhere, regardless
            // of variable; feeds the No Data row.
            string sqlcmd3 = "select * from ModelEvents with(nolock) where CAST(EventDetails as nvarchar(max)) LIKE '%NO_DATA%' and PendingTimeStamp >= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and EventStatus >=4 ";
            // Counts events where either classification column equals 6, with the same range and
            // status limits; feeds the No Comm row.
            string sqlcmd4 = "select * from ModelEvents with(nolock) where PendingTimeStamp >= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and (EventGroupClassification = 6 or SystemEventGroupClassification = 6) and EventStatus >=4 ";

            string sqlcmd;

            System.Data.SqlClient.SqlDataReader dr = null;
            // Each result row is a fresh seven-element array: site, variable, events total, user
            // limits, other, no data, communication, with "_" in columns that do not apply to that
            // row.
            string[] a = new string[7];
            int n = 0;
            int tu = 0;
            int trans = 0;
            int ttran = 0;
            int rc_detector = 0;
            int total_events = 0;
            int total_tu = 0;
            int total_other = 0;
            int total_tran = 0;


            try
            {

                Results = new DataTable();
                Results.Columns.Add("SiteName");
                Results.Columns.Add("Variable");
                Results.Columns.Add("Events Total");
                Results.Columns.Add("User Limits Total");
                Results.Columns.Add("Other");
                Results.Columns.Add("No Data");
                Results.Columns.Add("Communication");

                // The outer loop follows Models and the inner loop finds the repository entry of
                // the same name, so a name listed twice is reported twice and a name with no entry
                // adds nothing.
                for (int Select = 0; Select < Models.Count; Select++)
                {
                    for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                    {
                        if (owner.myDataRepository.Models[i].Name != null)
                            if (owner.myDataRepository.Models[i].Name != null)
                            {
                                if (Models[Select].Equals(owner.myDataRepository.Models[i].Name))
                                {
                                    // If this model's database cannot be opened, the model
                                    // contributes no rows at all, not even a Total row.
                                    if (buildConnectionStrings(Models[Select]))
                                    {
                                        // Counters restart per model so totals never carry across
                                        // sites.
                                        n = 0;
                                        total_tu = 0;
                                        total_other = 0;
                                        total_tran = 0;
                                        total_events = 0;
                                        rc_detector = 0;
                                        tu = 0;
                                        trans = 0;
                                        ttran = 0;

                                        // With no variable list present, getVarScemanticName is
                                        // called for this model index first; if Variables is still
                                        // null afterwards, the Length access throws and the run
                                        // ends in the catch.
                                        if (owner.myDataRepository.Models[i].Variables == null)
                                            owner.myDataRepository.getVarScemanticName(i, " ");
                                        for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                                        {
                                            if (owner.myDataRepository.Models[i].Variables[j].Name != null)
                                            {
                                                n = 0;
                                                rc_detector = 0;
                                                tu = 0;
                                                trans = 0;
                                                ttran = 0;
                                                // Single quotes in the name are doubled so the name
                                                // stays inside the SQL string literal.
                                                sqlcmd = sqlcmd1 + owner.myDataRepository.Models[i].Variables[j].Name.Replace("'", "''") + sqlcmd2;
                                                com = new System.Data.SqlClient.SqlCommand(sqlcmd, con);
                                                dr = com.ExecuteReader();
                                                if (dr != null)
                                                {
                                                    // One row can raise both counters when its XML holds
                                                    // a fired USER_LIMITS alarm and a fired alarm of
                                                    // another type for this variable; a row whose only
                                                    // alarm for the variable has the unset trigger time
                                                    // raises neither.
                                                    while (dr.Read())
                                                    {
                                                        if (Contain_event_with_variable(dr["EventDetails"].ToString(), owner.myDataRepository.Models[i].Variables[j].Name, "USER_LIMITS", true))
                                                            tu++;
                                                        if (Contain_event_with_variable(dr["EventDetails"].ToString(), owner.myDataRepository.Models[i].Variables[j].Name, "USER_LIMITS", false))
                                                            ttran++;
                                                    }
                                                    // Example: 3 rows with a user-limit alarm and 2 with
                                                    // another type give n = 5, User Limits 3 and Other 5
                                                    // - 3 = 2, which always equals ttran.
                                                    n = tu + ttran;
                                                    a = new string[7];
                                                    a[0] = owner.myDataRepository.Models[i].Name;
                                                    a[1] = owner.myDataRepository.Models[i].Variables[j].Name;
                                                    a[2] = n.ToString();
                                                    a[3] = tu.ToString();
                                                    a[4] = (Convert.ToInt32(n) - Convert.ToInt32(tu)).ToString();
                                                    a[5] = "_";
                                                    a[6] = "_";
                                                    rc_detector++;
                                                    Results.Rows.Add(a);
                                                    total_events = total_events + n;
                                                    total_tu = total_tu + tu;
                                                    total_other = total_other + Convert.ToInt32(n) - Convert.ToInt32(tu);
                                                    tu = 0;
                                                    // The reader must be closed before the next
                                                    // ExecuteReader on the same connection, since a
                                                    // SqlConnection allows one open reader unless
                                                    // multiple active result sets are requested, which
                                                    // this connection string does not do.
                                                    dr.Close();
                                                }
                                            }
                                        }

                                        // No Data and No Comm are counted per model, not per
                                        // variable, so they appear only in their own rows and are
                                        // not added into the Total row.
                                        com = new System.Data.SqlClient.SqlCommand(sqlcmd3, con);
                                        dr = com.ExecuteReader();
                                        if (dr != null)
                                        {
                                            while (dr.Read())
                                            {
                                                trans++;
                                            }
                                        }
                                        // Closed here for the same reason, before sqlcmd4 runs.
                                        dr.Close();
                                        a = new string[7];
                                        a[0] = owner.myDataRepository.Models[i].Name;
                                        a[1] = "No Data";
                                        a[2] = "_";
                                        a[3] = "_";
                                        a[4] = "_";
                                        a[5] = trans.ToString();
                                        a[6] = "_";
                                        trans = 0;
                                        Results.Rows.Add(a);


                                        com = new System.Data.SqlClient.SqlCommand(sqlcmd4, con);
                                        dr = com.ExecuteReader();
                                        if (dr != null)
                                        {
                                            while (dr.Read())
                                            {
                                                total_tran++;
                                            }
                                        }
                                        a = new string[7];
                                        a[0] = owner.myDataRepository.Models[i].Name;
                                        a[1] = "No Comm";
                                        a[2] = "_";
                                        a[3] = "_";
                                        a[4] = "_";
                                        a[5] = "_";
                                        a[6] = total_tran.ToString();
                                        total_tran = 0;
                                        Results.Rows.Add(a);
                                        dr.Close();
                                        // Total sums only the per-variable rows: events, user
                                        // limits and other.
                                        a = new string[7];
                                        a[0] = owner.myDataRepository.Models[i].Name;
                                        a[1] = "Total";
                                        a[2] = total_events.ToString();
                                        a[3] = total_tu.ToString();
                                        a[4] = total_other.ToString();
                                        a[5] = "_";
                                        a[6] = "_";
                                        Results.Rows.Add(a);
                                        total_events = 0;
                                        total_tu = 0;
                                        total_other = 0;

                                    }
                                }
                            }
                        // Runs after every repository entry, matched or not; closing an already
                        // closed SqlConnection does nothing, so it only takes effect after a
                        // matched model's queries.
                        if (con != null)
                            con.Close();
                    }


                }
                return true;
            }
            catch (Exception ex)
            {
                // A query failure ends the whole run with false; rows already added stay in
                // Results.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return false;
            }
        }


        /// <summary>
        /// Parses one event's XML and reports whether any Alarm element in it concerns the variable
        /// and has fired. An alarm concerns the variable when its Key text contains var as a
        /// substring, so var P1 also matches a Key of P10. With include true the AlarmTypeKey must
        /// contain detector; with include false it must not. Returns at the first match, so a row
        /// counts at most once per call.
        /// </summary>
        private bool Contain_event_with_variable(string xml, string var, string detector, bool include)
        {
            try
            {
                string result = "";
                XmlNode my_Node_key;
                XmlNode my_Node_AlarmType;
                XmlNode my_Node_Triggered;
                XmlDocument my_Xmldoc = new XmlDocument();
                // A null XmlResolver stops LoadXml from fetching external entities or DTDs named
                // in the event text.
                my_Xmldoc.XmlResolver = null;
                my_Xmldoc.LoadXml(xml);
                XmlNodeList my_Nodelist = my_Xmldoc.GetElementsByTagName("Alarm");
                for (int i = 0; i < my_Nodelist.Count; i++)
                {
                    // SelectSingleNode with a bare name finds direct children of the Alarm only;
                    // if any of the three is absent, the InnerText access throws and the catch
                    // returns false for the whole row.
                    my_Node_AlarmType = my_Nodelist[i].SelectSingleNode("AlarmTypeKey");
                    my_Node_key = my_Nodelist[i].SelectSingleNode("Key");
                    my_Node_Triggered = my_Nodelist[i].SelectSingleNode("TriggerTimeStamp");
                    if (include == true)
                    {
                        // Alarms whose TriggerTimeStamp text is exactly 0001/01/01 00:00:00 never
                        // match.
                        if (my_Node_key.InnerText.Contains(var) && my_Node_AlarmType.InnerText.Contains(detector) && (my_Node_Triggered.InnerText.Equals("0001/01/01 00:00:00") == false))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if ((my_Node_key.InnerText.Contains(var) && (my_Node_AlarmType.InnerText.Contains(detector) == false)) && (my_Node_Triggered.InnerText.Equals("0001/01/01 00:00:00") == false))
                        {
                            return true;
                        }
                    }

                }
                // Also reached when the XML has no Alarm elements.
                return false;
            }
            catch (Exception ex)
            {
                // Malformed XML or a missing child node is logged and treated as no match, so the
                // row goes uncounted instead of stopping the report.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return false;
            }


        }
        /// <summary>
        /// Same test as Contain_event_with_variable with include true: true for the first Alarm
        /// whose Key contains var, whose AlarmTypeKey contains detector and whose trigger time is
        /// not the literal 0001/01/01 00:00:00. Its log entry also records the current thread's
        /// name.
        /// </summary>
        private bool Contain_event_with_variable1(string xml, string var, string detector)
        {
            try
            {
                string result = "";
                XmlNode my_Node_key;
                XmlNode my_Node_AlarmType;
                XmlNode my_Node_Triggered;
                XmlDocument my_Xmldoc = new XmlDocument();
                my_Xmldoc.XmlResolver = null;
                my_Xmldoc.LoadXml(xml);
                XmlNodeList my_Nodelist = my_Xmldoc.GetElementsByTagName("Alarm");
                for (int i = 0; i < my_Nodelist.Count; i++)
                {
                    my_Node_AlarmType = my_Nodelist[i].SelectSingleNode("AlarmTypeKey");
                    my_Node_key = my_Nodelist[i].SelectSingleNode("Key");
                    my_Node_Triggered = my_Nodelist[i].SelectSingleNode("TriggerTimeStamp");
                    if ((my_Node_key.InnerText.Contains(var) && my_Node_AlarmType.InnerText.Contains(detector)) && (my_Node_Triggered.InnerText.Equals("0001/01/01 00:00:00") == false))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Server-side counting variant: one query per variable returns three counts, rows hold
        /// only site, variable, total, user limits and no data, and each model ends with a Total
        /// row. Unlike RunReport there is no EventStatus filter, and USER_LIMITS and NO_DATA may
        /// match anywhere in the event text. Models follow repository order, so a name listed twice
        /// in Models is reported once.
        /// </summary>
        public bool RunReport1()
        {
            // sqlcmd1 to sqlcmd4 are stitched around the variable name three times into a SELECT
            // of three scalar subqueries named total, userlimits and nodata.
            string sqlcmd1 = "select(select count(*) from ModelEvents with(nolock) where CAST(EventDetails as nvarchar(max)) LIKE '%<Key>";
            string sqlcmd2 = "</Key>%' and PendingTimeStamp >= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' ) as total,(select count(*) from ModelEvents with(nolock) where CAST(EventDetails as nvarchar(max)) LIKE '%<Key>";
            string sqlcmd3 = "</Key>%' and CAST(EventDetails as nvarchar(max)) LIKE '%USER_LIMITS%' and PendingTimeStamp>= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp<='" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "') as userlimits,(select count(*) from ModelEvents with(nolock) where CAST(EventDetails as nvarchar(max)) LIKE '%<Key>";
            string sqlcmd4 = "</Key>%' and CAST(EventDetails as nvarchar(max)) LIKE '%NO_DATA%' and PendingTimeStamp>= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "' and PendingTimeStamp<='" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") +
                                                          "') as nodata";
            string sqlcmd;

            System.Data.SqlClient.SqlDataReader dr = null;
            string[] a = new string[5];
            int n = 0;
            int total_events = 0;
            int total_userlimits = 0;
            int total_nodata = 0;
            // Index of the connection borrowed from the DB manager, used to open, query and
            // release that same connection.
            int count = -1;

            try
            {

                Results = new DataTable();
                Results.Columns.Add("SiteName");
                Results.Columns.Add("Variable");
                Results.Columns.Add("Events Total");
                Results.Columns.Add("User Limits Total");
                Results.Columns.Add("No Data Total");

                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (Models.Contains(owner.myDataRepository.Models[i].Name))
                    {
                        // n counts rows within a model so only the model's first variable row
                        // carries the site name; later rows show "_".
                        n = 0;
                        total_events = 0;
                        total_userlimits = 0;
                        total_nodata = 0;
                        if (owner.myDataRepository.Models[i].Variables == null)
                            owner.myDataRepository.getVarScemanticName(i, " ");
                        for (int j = 0; j < owner.myDataRepository.Models[i].Variables.Length; j++)
                        {
                            if (owner.myDataRepository.Models[i].Variables[j].Name != null)
                            {

                                // Example: for P1 all three subqueries match '%<Key>P1</Key>%',
                                // the second also needing USER_LIMITS and the third NO_DATA in the
                                // same text.
                                sqlcmd = sqlcmd1 + owner.myDataRepository.Models[i].Variables[j].Name.Replace("'", "''") + sqlcmd2 + owner.myDataRepository.Models[i].Variables[j].Name.Replace("'", "''") + sqlcmd3 + owner.myDataRepository.Models[i].Variables[j].Name.Replace("'", "''") + sqlcmd4;


                                // A connection is borrowed and released per variable, tagged with
                                // the report and model name; if it cannot be opened, that variable
                                // gets no row and adds nothing to the totals.
                                count = owner.myDBManager.GetFreeDBConn("SelectedDetectorsCountbyEvent" + owner.myDataRepository.Models[i].Name, owner.myDataRepository.Models[i].Name);
                                if (owner.myDBManager.OpenDBConn(count, "SelectedDetectorsCountbyEvent" + owner.myDataRepository.Models[i].Name) == true)
                                {
                                    if (owner.myDBManager.GetDataReader(sqlcmd, count, ref dr) == true)
                                    {
                                        if (dr != null)
                                        {
                                            // A SELECT without FROM yields exactly one row, so the
                                            // loop runs once and one row per variable is added
                                            // after it.
                                            while (dr.Read())
                                            {
                                                a = new string[5];
                                                if (n == 0)
                                                {
                                                    a[0] = owner.myDataRepository.Models[i].Name;
                                                }
                                                else
                                                {
                                                    a[0] = "_";

                                                }
                                                a[1] = owner.myDataRepository.Models[i].Variables[j].Name;
                                                a[2] = dr["total"].ToString();
                                                a[3] = dr["userlimits"].ToString();
                                                a[4] = dr["nodata"].ToString();
                                                // Counts are parsed back from the strings just
                                                // stored to build the model totals.
                                                total_events = total_events + Convert.ToInt32(a[2]);
                                                total_userlimits = total_userlimits + Convert.ToInt32(a[3]);
                                                total_nodata = total_nodata + Convert.ToInt32(a[4]);
                                                n++;
                                            }

                                            Results.Rows.Add(a);
                                        }
                                    }
                                    // The reader is closed before the connection goes back to the
                                    // manager.
                                    dr.Close();
                                    owner.myDBManager.FreeDBConn(count);
                                }

                            }
                        }
                        // The Total row has "_" as its site and follows the model's variable rows;
                        // a model with no named variables still gets a Total row of zeros.
                        a = new string[5];
                        a[0] = "_";
                        a[1] = "Total";
                        a[2] = total_events.ToString();
                        a[3] = total_userlimits.ToString();
                        a[4] = total_nodata.ToString();
                        Results.Rows.Add(a);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the run with false, leaving earlier rows in Results.
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }

            return true;
        }
    }
}
