/*
 * Builds a per-model summary table that counts events by user and by system group classification
 * within a date window. For each name in Models it borrows and opens a database connection and
 * runs one grouped count query. It maps each classification code to one of four buckets through
 * parseGroupClass and adds one row per model to Results. Callers set FromDate, ToDate and Models
 * before RunReport and then read Results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using ChartDirector;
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




namespace DetectorThinClient
{
    public class GroupClassificationReport
    {
        Program owner;
        string htmlfileName;
        string ModelName;
        int ModelIndex;
        StreamWriter htmlfile;

        /// <summary>
        /// Inclusive bounds on PendingTimeStamp in RunReport's query, built into the query text
        /// when RunReport starts, so they must be set before calling it.
        /// </summary>
        public DateTime FromDate;
        public DateTime ToDate;
        public bool FilterFromDate;
        public bool FilterToDate;

       private SqlDataReader dr = null;

        int connidx = -1;
        string _shtml = "";
        
        /// <summary>
        /// Rebuilt on each RunReport: site name, total, four user buckets and four system buckets,
        /// all as text columns.
        /// </summary>
        public DataTable Results = null;
        /// <summary>
        /// Each name is passed to the database manager to get a connection and yields at most one
        /// row in Results.
        /// </summary>
        public List<string> Models = new List<string>();
          
        public GroupClassificationReport(Program obj)
        {
            owner = obj;
            
        }
        /// <summary>
        /// Maps group classification codes 0 to 18 to buckets 1 to 4, which RunReport stores as
        /// False, Ignore, Other and True. Code 7 gives bucket 1 (False) and code 2 gives bucket 4
        /// (True). Any code outside 0 to 18 returns 0, which no bucket counts.
        /// </summary>
        private int  parseGroupClass(int _class)
        {
            try
            {
                switch (_class)
                {
                    case 0:
                        {
                            return (2);
                        }
                    case 1:
                        {
                            return (3);
                        }
                    case 2:
                        {
                            return (4);
                        }
                    case 3:
                        {
                            return (3);
                        }
                    case 4:
                        {
                            return (3);
                        }
                    case 5:
                        {
                            return (3);
                        }
                    case 6:
                        {
                            return (3);
                        }
                    case 7:
                        {
                            return (1);
                        }
                    case 8:
                        {
                            return (1);
                        }
                    case 9:
                        {
                            return (4);
                        }
                    case 10:
                        {
                            return (4);
                        }
                    case 11:
                        {
                            return (3);
                        }
                    case 12:
                        {
                            return (4);
                        }
                    case 13:
                        {
                            return (4);
                        }


                    case 14:
                        {
                            return (4);
                        }
                    case 15:
                        {
                            return (2);
                        }
                    case 16:
                        {
                            return (2);
                        }
                    case 17:
                        {
                            return (1);
                        }
                    case 18:
                        {
                            return (2);
                        }
                            

                }
                

            }
             catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            return (0);
        }
        /// <summary>
        /// Always returns true; errors are only logged. An exception stops the loop, so later
        /// models get no row and Results keeps the rows added so far.
        /// </summary>
        public bool RunReport()
        {
          

            int _conIDX = -1;
            // The same query text is sent on each model's connection. Grouping by both
            // classifications gives one count per pair, so a single row can add to both a user
            // bucket and a system bucket.
            string SQLString = " select count(*) as Counting, SystemEventGroupClassification , EventGroupClassification from ModelEvents where PendingTimeStamp >= '" + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "' and PendingTimeStamp <= '" + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
               
           string SQLString2=" group by SystemEventGroupClassification,EventGroupClassification ";
            SqlDataReader tempReader = null;
            // Four buckets each, indexed by parseGroupClass result minus one and reset after each
            // model.
            int[] userClassification = new int[4];
           int[] systemClassification = new int[4];
            int langIndex = 0;
           
             int _userGroupClass = 0;
            int _systemGroupClass = 0;
             int total = 0;
            string[] xRow = new string[10];
             try
            {
                Results = new DataTable();
                Results.Columns.Add("SiteName");
                Results.Columns.Add("Total");
                Results.Columns.Add("User False");
                Results.Columns.Add("User Ignore");
                Results.Columns.Add("User Other");
                Results.Columns.Add("User True");
                Results.Columns.Add("System False");
                Results.Columns.Add("System Ignore");
                Results.Columns.Add("System Other");
                Results.Columns.Add("System True");


                for (int ik = 0; ik < Models.Count; ik++)
                {
                    // The connection is freed at the end of each iteration whether opening or
                    // querying succeeded or not.
                    _conIDX = owner.myDBManager.GetFreeDBConn("GroupClassificationreport_"+Models.ElementAt(ik), Models.ElementAt(ik));

                    if (owner.myDBManager.OpenDBConn(_conIDX, "GroupClassificationreport_" + Models.ElementAt(ik)))
                    {
                      if(  owner.myDBManager.GetDataReader(SQLString+SQLString2, _conIDX, ref tempReader))
                        {
                           
                            // A model whose connection or query fails gets no row in Results.
                            if (tempReader != null)
                            {

                                xRow[0] = Models.ElementAt(ik);
                                
                                while(tempReader.Read())
                                {
                                    // A null or 0 user classification is skipped here and is not
                                    // added to the total. Rows (count 5, system 3, user 0) and
                                    // (count 2, system 0, user 7) give total 2, User False 2 and
                                    // System Other 5.
                                    if((tempReader["EventGroupClassification"]!=DBNull.Value)&&(!tempReader["EventGroupClassification"].ToString().Equals("0")))
                                    { 
                                     _userGroupClass =Convert.ToInt32( tempReader["EventGroupClassification"].ToString());

                                        langIndex = parseGroupClass(_userGroupClass);
                                    
                                        // Added before bucketing, so a code outside 0 to 18 raises
                                        // the total without raising any user bucket.
                                        total = total + Convert.ToInt32(tempReader["Counting"].ToString());
                                    switch (langIndex)
                                        {   
                                            case 1:
                                                {
                                                    userClassification[0] = userClassification[0] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                    break;
                                                }
                                            case 2:
                                                {

                                                    userClassification[1] = userClassification[1] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                    break;
                                                }
                                            case 3:
                                                {

                                                    userClassification[2] = userClassification[2] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                    break;
                                                }
                                            case 4:
                                                {

                                                    userClassification[3] = userClassification[3] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                    break;
                                                }
                                        }

                                    }
                                        // The system side is counted independently of the user
                                        // side and never changes the total.
                                        if ((tempReader["SystemEventGroupClassification"] != DBNull.Value) && (!tempReader["SystemEventGroupClassification"].ToString().Equals("0")))
                                        {
                                            _systemGroupClass = Convert.ToInt32(tempReader["SystemEventGroupClassification"].ToString());
                                            langIndex = parseGroupClass(_systemGroupClass);
                                        switch (langIndex)
                                            {
                                                case 1:
                                                    {

                                                        systemClassification[0] = systemClassification[0] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                        break;
                                                    }
                                                case 2:
                                                    {

                                                        systemClassification[1] = systemClassification[1] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        systemClassification[2] = systemClassification[2] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                        break;
                                                    }
                                                case 4:
                                                    {
                                                        systemClassification[3] = systemClassification[3] + Convert.ToInt32(tempReader["Counting"].ToString());
                                                        break;

                                                    }

                                            }
                                        }
                                }

                                
                                // xRow is reused for every model; Rows.Add copies the values into
                                // a new row, and xRow[0] is overwritten for the next model.
                                xRow[1] = total.ToString();
                                xRow[2]=userClassification[0].ToString();
                                xRow[3]=userClassification[1].ToString();
                                xRow[4]=userClassification[2].ToString();
                                xRow[5]=userClassification[3].ToString();

                                xRow[6]=systemClassification[0].ToString();
                                xRow[7]=systemClassification[1].ToString();
                                xRow[8]=systemClassification[2].ToString();
                                xRow[9]=systemClassification[3].ToString();

                                Results.Rows.Add(xRow);
                                // Counters and total are reset so the next model starts from zero.
                                userClassification[0] = 0;
                                userClassification[1] = 0;
                                userClassification[2] = 0;
                                userClassification[3] = 0;

                                systemClassification[0] = 0;
                                systemClassification[1] = 0;
                                systemClassification[2] = 0;
                                systemClassification[3] = 0;
                                total = 0;
                         }
                        }
                    }
                    owner.myDBManager.FreeDBConn(_conIDX);
                }
            }
             catch (Exception ex)
            {
                // Logged at level 4; the caller still receives true.
                owner.myLogManager.AddLine2LogFile(ex.Message,GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            return (true);
        }
    }
}
