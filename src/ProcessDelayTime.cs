/*
 * Builds a per-model table of how long records in each model's modeldata table waited between
 * TimeStamp and LastProcessTime, in three bands: under 30, 30 to 60 and over 60 minutes. Callers
 * add database names with AddModel, set FromDate and ToDate, then call GetData. For each model,
 * GetData runs three count queries, each on a freshly opened connection built from
 * owner.myDBManager settings. It derives the middle band and the percentages in the shared data
 * array and appends one row to Results. Errors are logged through owner.myLogManager instead of
 * being thrown, so an affected count stays at zero.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    public class ProcessDelayTime
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;

        public DataTable Results = null;
        public bool PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;
        /// <summary>
        /// Starts with one empty slot that the first AddModel call fills; each later call grows the
        /// array by one, so the order of adding is the row order in Results.
        /// </summary>
        private string[] modelsList = new string[1];
        /// <summary>
        /// Per-model working values: 0 is the total, 1 is under 30, 3 is the middle band, 5 is over
        /// 60, and 2, 4 and 6 are their shares of the total. They are doubles so that the share
        /// division in writeDataToResults is not integer division.
        /// </summary>
        private double[] data = new double[8];
        public ProcessDelayTime(Program obj)
        {
            owner = obj;
        }
        public void AddModel(string modelName)
        {
            try
            {
                if (modelsList[0] == null)
                {
                    modelsList[0] = modelName;
                    return;
                }
                Array.Resize(ref modelsList, modelsList.Length + 1);
                modelsList[modelsList.Length - 1] = modelName;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }

        }
        private bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new SqlConnection(connStr);
                con.Open();
                 return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
                return false;
            }
        }
        public DataTable GetData()
        {
            try
            {
                // setup results records table
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Total records");
                Results.Columns.Add("Time < 30 Minutes");
                Results.Columns.Add("% 30 ");
                Results.Columns.Add("30 < Time < 60 ");
                Results.Columns.Add("% 60");
                Results.Columns.Add("Time > 60 ");
                Results.Columns.Add("% >60");

                for (int i = 0; i < modelsList.Length; i++)
                {
                    // Reset for each model, so a query that fails leaves zero instead of the
                    // previous model's count.
                    data = new double[8];
                    // Order matters: getModelData3 derives the middle band from the counts that
                    // the first two calls store.
                    getModelData1(i);
                    getModelData2(i);
                    getModelData3(i);
                    writeDataToResults(modelsList[i]);
                }
                return Results;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
                return null;
            }
        }
        private void getModelData1( int modelIndex)
        {
            try
            {
                // Both bounds are cut to midnight, so the window runs from the start of FromDate
                // up to, but not including, the start of ToDate.
                sqlcmd = "select count(*) as NN from modeldata with(nolock) where timestamp >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") + 
                         "' and TimeStamp<' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "'";
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                dr.Read();
                // count(*) comes back as a SQL int, so it is unboxed as int and then widened to
                // double.
                data[0] = (int)dr["NN"];
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void getModelData2(int modelIndex)
        {
            try
            {
                // DateDiff with n counts the minute boundaries between TimeStamp and
                // LastProcessTime.
                sqlcmd = "select count(*) as NN from modeldata with(nolock) where DateDiff(n, TimeStamp, LastProcessTime) < 30 and timestamp >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") +
                    "' and TimeStamp<' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "'";
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                dr.Read();
                data[1] = (int)dr["NN"];
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void getModelData3(int modelIndex)
        {
            try
            {
                sqlcmd = "select count(*) as NN from modeldata with(nolock) where DateDiff(n, TimeStamp, LastProcessTime) > 60 and timestamp >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") +
                     "' and TimeStamp<' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "'";
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                dr.Read();
                data[5] = (int)dr["NN"];
                // The middle band is the remainder, so records at exactly 30 or exactly 60 minutes
                // land here. Example: a total of 100, with 70 under 30 and 10 over 60, gives 20.
                data[3] = data[0] - data[1] - data[5];
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                // Closing a connection that the previous reader already closed does nothing, so
                // the old connection is always released before it is replaced.
                if (con != null) con.Close();
                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
                // Rethrown so that the calling getModelData method skips its query, logs the error
                // again and leaves its data slot at zero.
                throw;
            }
        }
        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                // CloseConnection makes the caller's dr.Close also close con. Errors are only
                // logged here, so the caller's following dr.Read fails and is logged by the
                // caller's own catch.
                dr = com.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void writeDataToResults(string modelName)
        {
            try
            {
                // Skips the shares when the total is zero or its query failed, which leaves them
                // at 0. Example: counts of 70, 20 and 10 out of 100 give 0.7, 0.2 and 0.1.
                if (data[0] > 0)
                {
                    data[2] = data[1]/data[0];
                    data[4] = data[3]/data[0];
                    data[6] = data[5]/data[0];
                }

                // The columns were added without a type, so every cell holds text. The ####0
                // format prints a whole number without grouping. The #0.0#% format multiplies by
                // 100, so 0.7 prints as 70.0% and 0.12345 as 12.35%.
                Results.Rows.Add(modelName, data[0].ToString("####0"),data[1].ToString("####0"), data[2].ToString("#0.0#%"), 
                                            data[3].ToString("####0"), data[4].ToString("#0.0#%"), 
                                            data[5].ToString("####0"), data[6].ToString("#0.0#%"));
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
    }
}
