/*
 * Builds a per-model summary of how many events in a date window ended with status 3 and how many
 * had any other status. AddModel collects database names first. FromDate and ToDate must also be
 * set before GetData runs. GetData then handles each name in turn: it opens a connection to that
 * database on the owner's server, runs one grouped count query, and appends one row of counts and
 * percentages. The connection, command, reader, query text and the data array are fields shared
 * across these steps and reused for every model.
 */
using System;
using System.Linq;
   using System.Threading;
using System.Data;
using System.Data.SqlClient;

using Definitions;
using System.Windows.Forms;
using System.Reflection;

namespace DetectorThinClient.Reports
{
    public class EventsCloseNoTrigger
    {
       
        /// <summary>
        /// Supplies the server name, database credentials and the log writer used by every method.
        /// </summary>
        private Program owner;
        /// <summary>
        /// Only the date part of FromDate and ToDate is used: the window runs from midnight of
        /// FromDate (inclusive) to midnight of ToDate (exclusive), so equal dates give zero counts.
        /// </summary>
        public DateTime FromDate;
        public DateTime ToDate;

        /// <summary>
        /// Starts with one null slot. If GetData runs before any AddModel call, that null name
        /// throws inside getOpenConnection and the table comes back with no rows.
        /// </summary>
        private string[] modelsList = new string[1];

        /// <summary>
        /// Slots: 0 is the total, 1 the status-3 count, 2 its share of the total, 3 the count of
        /// all other statuses, and 4 their share.
        /// </summary>
        private double[] data = new double[8];

        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;


        public DataTable Results = null;

        public bool  PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;

        public EventsCloseNoTrigger(Program obj)
        {
            owner = obj;

        }

        /// <summary>
        /// The first call fills the initial null slot, and later calls grow the array by one.
        /// Duplicate names are kept and produce duplicate rows.
        /// </summary>
        public void  AddModel(string modelName)
        {
            try
            {
                if(modelsList[0] == null)
                {
                 modelsList[0] = modelName;
                 return;
                }

                Array.Resize(ref modelsList, modelsList.Length + 1);
                modelsList[modelsList.Length - 1] = modelName;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
            }
        }

        /// <summary>
        /// Builds the same connection string as getOpenConnection, but returns false on failure
        /// instead of rethrowing.
        /// </summary>
        private bool buildConnectionStrings(string modelName)
        {
            // initial_catalog is the model name
            // the server is server name

            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new SqlConnection(connStr);
                con.Open();
                return true;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
                return false;
            }
        }


        /// <summary>
        /// Every cell is added as a formatted string. Null is returned only if building the table
        /// itself fails.
        /// </summary>
        public DataTable GetData()
        {
            try
            {
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Total Event");
                Results.Columns.Add("Before Trigger");
                Results.Columns.Add("% Before ");
                Results.Columns.Add("Triggered");
                Results.Columns.Add("% Triggered");

          

                for (int i = 0; i < modelsList.Length ; i++)
                {
                    // A fresh zeroed array is needed because slot 3 accumulates across reader
                    // rows.
                    data = new double[5];
                    // A model whose connection or query fails is skipped and gets no row.
                    try { getModelData1(i); } catch { continue; }
                    writeDataToResults(modelsList[i]);
                }

                return Results;
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
                return null;
            }
        }

        private void getModelData1(int modelIndex)
        {
     try
     {
            // Grouping by EventStatus makes the reader yield one row per distinct status.
            sqlcmd = "select EventStatus,count(*) as NN from ModelEvents with(nolock) where [PendingTimeStamp] >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") + "' and  [PendingTimeStamp] <' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "' group By EventStatus";
           
            getOpenConnection (modelsList[modelIndex]);
            getDataReader();
            while(dr.Read())
            {
                if ((int) dr["EventStatus"] == 3)
                {
                    data[1] = (int)dr["NN"];
                }
                else
                {
                // For example, status rows (1,4), (3,6) and (5,2) give data[1]=6 and
                // data[3]=4+2=6, so data[0]=12.
                data[3] = data[3] + (int) dr["NN"];
                }
            }
        data[0] = data[1] + data[3];

        dr.Close();
     }
     catch (Exception Ex)
     {
         owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
         throw;
     }
     
        }

        /// <summary>
        /// Disposes the previous model's connection before opening the next one. It rethrows so
        /// GetData can skip the model.
        /// </summary>
        private void getOpenConnection(string modelName)
        {
            try
            {

                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                if (con != null) con.Dispose();
                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
                throw;
            }
        }
        /// <summary>
        /// Depends on sqlcmd and con already being set by getModelData1 and getOpenConnection.
        /// </summary>
        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception Ex)
            {
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
                throw;
            }
        

        }

        private void writeDataToResults(string modelName)
        {
            try
            {
                // When the total is zero, slots 2 and 4 stay 0 and are shown as "0.0%".
                if (data[0] > 0)
                {
                    data[2] = data[1] / data[0];
                    data[4] = data[3] / data[0];

                }

                // The "%" format multiplies by 100, so 6/12 shows as "50.0%" and 1/3 as "33.33%".
                // Counts show as whole numbers.
                Results.Rows.Add(new object[] { modelName, data[0].ToString("####0"), data[1].ToString("####0"), data[2].ToString("#0.0#%"), data[3].ToString("####0"), data[4].ToString("#0.0#%") });
            }
            catch (Exception Ex)
            {
                // A failed row add is logged but not rethrown, so that model is simply missing
                // from the table.
                owner.myLogManager.AddLine2LogFile(Ex.Message, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, 4, "");
                
            }


        }
    }
}
