/*
 * Counts, for each registered model database, the ModelEvents rows whose PendingTimeStamp falls in
 * a date range, split into status 3 and all other statuses, and returns one table row per model
 * with counts and shares. AddModel collects the catalog names, and FromDate and ToDate must be set
 * before GetData runs. GetData walks the names in order. For each one, getModelData1 opens a
 * connection, runs the grouped query through getDataReader and fills the shared data array, which
 * writeDataToResults then turns into a row. The connection, command, reader and query text are
 * fields reused across models, so one instance handles one model at a time.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace DetectorThinClient

{
    public class EventsCloseNoTrigger         
    {
        Program owner;
        public DataTable Results = null;

        public bool PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;


        public DateTime FromDate;
        public DateTime ToDate;
        //--------------------------------
        string connStr;
        SqlDataReader dr;
        SqlConnection con;
        SqlCommand com;
        string sqlcmd;
        /// <summary>
        /// Starts with one empty slot, which AddModel fills before it ever grows the array.
        /// </summary>
        string[] modelsList = new string[1];
        /// <summary>
        /// Slots: 0 total, 1 status-3 count, 2 its share, 3 other-status count, 4 its share.
        /// </summary>
        double[] data = new double[8];



        public EventsCloseNoTrigger(Program obj)
        {
            owner = obj;
        }
        public void AddModel(string modelName)
        {
            try
            {
                // The first name goes into the initial empty slot, and each later name grows the
                // array by one, so call order becomes row order.
                if (modelsList[0] == null)
                {
                    modelsList[0] = modelName;
                }
                else
                {
                   Array.Resize<string>(ref modelsList, modelsList.Length + 1);
                    modelsList[modelsList.Length - 1] = modelName;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
            }

        }
        /// <summary>
        /// Opens con on the catalog named by the model, using the server and credentials from
        /// owner's DB manager, and returns false after logging if opening fails. Connection Timeout
        /// is in seconds.
        /// </summary>
        private bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new SqlConnection(connStr);
                con.Open();
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
                return false;
            }


        }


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

                // If AddModel was never called, the only entry is null, the Trim in
                // getOpenConnection throws, and that model is skipped, leaving a table with
                // headers only.
                for (int i = 0; i < modelsList.Length; i++)
                {
                    // data[3] is built with +=, so this reset keeps one model's counts from adding
                    // onto the next.
                    data = new double[5];                    
                    // A model whose query fails has already been logged inside getModelData1, gets
                    // no row, and the loop moves on.
                    try { getModelData1(i); } catch { continue; }
                    writeDataToResults(modelsList[i]);
                }

                
                return Results;


            }
            catch(Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
                return null;
            }

        }


        void getModelData1(int _modelIndex)
        {
            try
            {
                // Covers whole days from FromDate midnight up to but not including ToDate
                // midnight, so FromDate on the 1st and ToDate on the 3rd counts events on the 1st
                // and 2nd only.
                sqlcmd = "select EventStatus,count(*) as NN from ModelEvents with(nolock) where [PendingTimeStamp] >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") + "' and  [PendingTimeStamp] <' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "' group By EventStatus";
                                 
                getOpenConnection(modelsList[_modelIndex]);
                getDataReader();

                while (dr.Read())
                {
                    // Status 3 goes to the Before Trigger column, and every other status is summed
                    // into Triggered. The int casts rely on EventStatus being an int column and on
                    // COUNT(*) returning int.
                    if ((int)dr["EventStatus"] == 3)
                    {
                        data[1] = (int)dr["NN"];
                    }
                    else
                    {
                        data[3] = data[3] + (int)dr["NN"];
                    }

                }
                // For example, 30 rows with status 3 and 70 with other statuses give a total of
                // 100.
                data[0] = data[1] + data[3];


                dr.Close();



            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
                throw;

            }
            finally
            {
                // Runs on both success and failure, so each model's connection is closed before
                // the next model opens a new one in con.
                if (con != null) con.Close();
            }

        }
        void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new SqlConnection(connStr);
                con.Open();
        
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
                throw;
            }

        }
        /// <summary>
        /// Uses the sqlcmd and con set just before by getModelData1. Errors are logged here but not
        /// rethrown.
        /// </summary>
        void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
            }

        }

        void writeDataToResults(string modelName)
        {
            try
            {
                // With no events in range, the shares stay 0 instead of dividing by zero, and the
                // row shows 0.0%.
                if (data[0] > 0.0)
                {
                    data[2] = data[1] / data[0];
                    data[4] = data[3] / data[0];
                }
                // "#0.0#%" multiplies by 100, so 0.3 prints as 30.0% and 0.125 as 12.5%. "####0"
                // prints whole counts.
                Results.Rows.Add(modelName,
                data[0].ToString("####0"),
                data[1].ToString("####0"),
                data[2].ToString("#0.0#%"),
                data[3].ToString("####0"),
                data[4].ToString("#0.0#%"));

            }


           catch(Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, 4, "");
            }
        }
    }
}
