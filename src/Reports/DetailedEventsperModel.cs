/*
 * Gathers closed-out events from several model databases into one DataTable. RunReport builds a
 * ModelEvents query for the FromDate to ToDate window and, when the owning form's text filter is
 * checked, adds one LIKE condition per word. It then borrows and opens a connection for each name
 * in Models and appends a row per matching event. getEventDesc pulls every Description element
 * from an event's XML: the first fills the event's own row, and each further one becomes a
 * continuation row with "_" in the other columns. FromDate, ToDate and Models must be set before
 * RunReport, which recreates Results on every call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using ChartDirector;



namespace DetectorThinClient.Reports
{
    public class DetailedEventsperModel
    {
        private SqlDataReader dr = null;
        private Program owner;
        private frmServerReports server_owner;     
        private string htmlfileName;
        private string ModelName;
        private int ModelIndex;
        StreamWriter htmlfile = null;
        /// <summary>
        /// Inclusive bounds on PendingTimeStamp, embedded in the query as text.
        /// </summary>
        public DateTime FromDate;
        public DateTime ToDate;
        public bool FilterFromDate;
        public bool FilterToDate;
        private int connidx = -1;

        private string _shtml = "";
        /// <summary>
        /// Six string columns: site, event id, three timestamps and one description; null until
        /// RunReport runs.
        /// </summary>
        public DataTable Results = null;
        /// <summary>
        /// Each name picks the database connection to borrow and is also written as the SiteName of
        /// that model's rows.
        /// </summary>
        public List<string> Models = new List<string>();

      

        public DetailedEventsperModel(Program obj, frmServerReports rpt)
        {
            owner = obj;
            server_owner = rpt;
        }

        public bool RunReport()
        {
            int connidx = -1;
            string selectStr = " select Id,PendingTimeStamp,TriggerTimeStamp,CloseTimeStamp,EventDetails from ModelEvents with(nolock) ";
            // Keeps events whose EventStatus is at least 4 and whose EventDetails is longer than 5
            // bytes.
            string whereStr = " where EventStatus >= 4 and DATALENGTH(EventDetails) > 5 and PendingTimeStamp >= '" + this.FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and PendingTimeStamp <= '" + this.ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "' ";

            string filterbytext = " CAST(EventDetails as nvarchar(max)) LIKE ";
            
            string[] conditions;


            string query;
                      
            query = selectStr + whereStr;

            SqlDataReader dr = null;

            string[] tmpRow = new string[6]; 
            
            try
            {
                this.Results = new DataTable();

                this.Results.Columns.Add("SiteName");
                this.Results.Columns.Add("Id");
                this.Results.Columns.Add("PendingTimeStamp");
                this.Results.Columns.Add("TriggerTimeStamp");
                this.Results.Columns.Add("CloseTimeStamp");
                this.Results.Columns.Add("EventDetails");

                string[] splitted;

                if (this.server_owner.cbtextfilter.Checked)
                {
                    // Words are split on single spaces and all must match. For "pump high" the
                    // query gains LIKE '%pump%' and LIKE '%high%'. Single quotes are doubled so a
                    // word stays inside its SQL literal, and doubled spaces give an empty word
                    // whose '%%' matches everything.
                    conditions = this.server_owner.txtfilterbytext.Text.Split(' ');                  
                    query+= " and (";

                    for (int i = 0; i < conditions.Length; i++)
                    {
                        query += filterbytext+ "'%" + conditions[i].Replace("'", "''") + "%' ";
                        if (i < conditions.Length-1) query+= " and ";
                    }
                    
                    query+= ")";
                }

                for (int mdlidx = 0; mdlidx < this.Models.Count; mdlidx++)
                {
                    connidx = this.owner.myDBManager.GetFreeDBConn("GroupClassificationreport_"+this.Models.ElementAt(mdlidx),this.Models.ElementAt(mdlidx));
                    if (this.owner.myDBManager.OpenDBConn(connidx, "GroupClassificationreport_" + this.Models.ElementAt(mdlidx)))
                    {
                        // A model whose query fails is skipped and the loop moves to the next one.
                        if (!this.owner.myDBManager.GetDataReader(query, connidx, ref dr)) continue;
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                tmpRow = new string[6];
                                tmpRow[0] = this.Models.ElementAt(mdlidx);
                                tmpRow[1] = dr[0].ToString();
                                tmpRow[2] = dr[1].ToString();
                                tmpRow[3] = dr[2].ToString();
                                tmpRow[4] = dr[3].ToString();

                                // Every description from getEventDesc ends with '@', so the split
                                // leaves a trailing empty piece. For "A@B@", A goes in the event's
                                // row, B gets a continuation row, and the empty piece is skipped.
                                splitted = (this.getEventDesc(dr[4].ToString()).Split('@'));
                                tmpRow[5] = splitted[0];
                                this.Results.Rows.Add(tmpRow);

                                for (int i = 1; i < splitted.Length; i++)
                                {
                                    if (!splitted[i].Equals(String.Empty))
                                    {
                                        tmpRow = new string[6];
                                        tmpRow[0] = "_";
                                        tmpRow[1] = "_";
                                        tmpRow[2] = "_";
                                        tmpRow[3] = "_";
                                        tmpRow[4] = "_";
                                        tmpRow[5] = splitted[i];
                                        this.Results.Rows.Add(tmpRow);
                                    }
                                }
                            }
                            // The reader is closed and the connection released before the next
                            // model is queried.
                            dr.Close();
                            this.owner.myDBManager.FreeDBConn(connidx);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
            }
            // Returns true even after a logged exception; Results then holds the rows gathered up
            // to that point.
            return true;

            

        }

        /// <summary>
        /// Returns every Description element's inner XML, each followed by '@'. Line breaks become
        /// spaces and commas become semicolons, so each stays on one line without commas. If the
        /// XML fails to parse, the error is logged and the text gathered so far is returned, which
        /// is empty when LoadXml itself failed.
        /// </summary>
        private string getEventDesc(string xml)
        {
            string description = "";

            try
            { 
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList list = doc.GetElementsByTagName("Description");
                for (int i = 0; i < list.Count; i++)
                {
                    description += list[i].InnerXml.Replace('\r', ' ').Replace('\n',' ').Replace(',',';') + "@";
                }
                return description;
            }
            catch (Exception ex)
            {
                this.owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)LogManager.Log_Levels.LOG_ERROR, System.Threading.Thread.CurrentThread.Name);
            }
            return description;
        }


               
    }
}
