/*
 * Builds a per-model table of weekly alert counts read from each model's ModelAlertPolicy table.
 * Callers add database names with AddModel and then call GetData. GetData creates three label
 * columns and 52 week columns. For each model it opens a connection, reads every policy row and
 * turns each row that has a CountPerWeek value into one result row. The connection, command and
 * reader sit in fields shared by these steps, and each model's connection is disposed before the
 * next model is read. Errors are logged through owner.myLogManager instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    public class ReportEventPerWeek
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;
        private int CurrentYear;
        private int CurrentMonth;
        public DataTable Results = null;
        public bool PerMonth = false;
        /// <summary>
        /// Starts with one empty slot that the first AddModel call fills; each later call appends
        /// one element.
        /// </summary>
        private string[] modelsList = new string[1];

        public ReportEventPerWeek(Program obj)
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
                Results.Columns.Add("Detector");
                Results.Columns.Add("Variable");
                // The week columns are named 1 to 52. With the three label columns, this makes the
                // 55 cells that writeDataToResults fills for each row.
                for (int i = 1; i <= 52; i++)
                {
                    Results.Columns.Add(i.ToString());
                }
                for (int i = 0; i < modelsList.Length; i++)
                {
                    getModelData(i);

                }
                return Results;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
                return null;
            }
        }
        private void getModelData(int modelIndex)
        {
            try
            {
                sqlcmd = "select * from ModelAlertPolicy with(nolock)";

                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                // If no model was added, the single slot is still null. The connection steps then
                // fail and are logged, and this check keeps the null name out of the results.
                if (modelsList[modelIndex] != null)
                {
                    writeDataToResults(modelsList[modelIndex]);
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
            finally
            {
                // Runs even after an error, so each model gets a new connection. Setting con to
                // null stops a later pass from disposing the same object again.
                if (con != null)
                {
                    con.Dispose();
                    con = null;
                }
            }
        }
        private void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                // Failures are logged and not rethrown, so getModelData still goes on to
                // getDataReader, which logs its own failure.
                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
        private void writeDataToResults(string modelName)
        {
            string tmps;
            string[] vals = new string[1];
            // Holds three label cells plus 52 week cells, matching the Results columns. It is
            // reused for every row because Rows.Add copies the values into the new row.
            string[] arr = new string[55];
            try
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        arr[0] = modelName;
                        // AlarmTypeKey is read as an int and shown by its Definitions.AlarmType
                        // name; Enum.GetName returns null for a value the enum does not define.
                        arr[1] = Enum.GetName(typeof(Definitions.AlarmType), (int)dr["AlarmTypeKey"]);
                        arr[2] = (string)dr["AlertKey"];
                        // Clears the week cells left from the previous row, so a shorter list
                        // leaves the later weeks empty.
                        Array.Clear(arr, 3, arr.Length - 3);
                        // Policy rows without weekly counts produce no result row.
                        if (dr["CountPerWeek"] != DBNull.Value)
                        {
                            tmps = (string)dr["CountPerWeek"];
                            // The pipe-separated counts fill the week columns in order. Example:
                            // 3|0|5 puts 3, 0 and 5 in weeks 1 to 3, and the bound check below
                            // drops any value past the 52nd.
                            vals = tmps.Split('|');
                            for (int idx = 0; idx < vals.Length; idx++)
                            {
                                if ((idx + 3) < arr.Length)
                                {
                                    arr[idx + 3] = vals[idx];
                                }
                            }

                            Results.Rows.Add(arr);
                        }
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, Definitions.lib.MyLogManager.ERROR, "");
            }
        }
    }
}
