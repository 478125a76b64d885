/*
 * Builds a table of weekly event counts stored for each alert policy in every model's
 * ModelAlertPolicy table. Callers add database names with AddModel and then call GetData, which
 * creates model, detector and variable columns plus 52 week columns. For each model, getModelData
 * opens a connection to that database and runs the query through getDataReader into the shared
 * reader. writeDataToResults then turns every row that has a CountPerWeek value into one table row
 * by splitting that value on '|'. The connection is closed after each model, and each method logs
 * its own exceptions.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Reflection;

namespace DetectorThinClient.Reports
{
    public class ReportEventPerWeek
    {

        #region variable
        /// <summary>
        /// Supplies the server name, database credentials and log manager used for every connection
        /// and error handler.
        /// </summary>
        private Program owner;

        public DateTime FromDate;
        public DateTime ToDate;

        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        /// <summary>
        /// Set by getModelData and run on con by getDataReader.
        /// </summary>
        private string sqlcmd;

        
        private int CurrentYear;
        private int CurrentMonth;

        public DataTable Results = null;

        public Boolean PerMonth = false;

        /// <summary>
        /// Holds one null slot until the first AddModel call fills it, and grows by one for each
        /// later name.
        /// </summary>
        private string[] modelsList = new string[1];

        #endregion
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
                }
                else
                {

                    Array.Resize(ref modelsList, modelsList.Length + 1);

                    modelsList[modelsList.Length - 1] = modelName;

                }
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");
            }

        }
        private bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";

                con = new SqlConnection(connStr);
                con.Open();
                return true;
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");

                return false;
            }

        }
        public DataTable GetData()
        {
            try
            {
                Results = new DataTable();
                
                // All columns are untyped, so the string array built for each policy row can be
                // added directly.
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Detector");
                Results.Columns.Add("Variable");

                // Week columns are named 1 to 52 and fill positions 3 to 54 of each row.
                for (int i = 1; i <= 52; i++)
                {
                    Results.Columns.Add(i.ToString());
                }

                // Each model's rows are appended in turn. A failure for one model is logged inside
                // getModelData, and the loop goes on to the next.
                for (int i = 0; i < modelsList.Length; i++)
                {
                    getModelData(i);
                }

                return Results;
            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");
                return null;
            }
        }


        private void getModelData(int modelIndex)
        {
            try
            {
                // Reads every column of every policy row; writeDataToResults picks AlarmTypeKey,
                // AlertKey and CountPerWeek by name.
                sqlcmd = "select * from ModelAlertPolicy with(nolock)";

                getOpenConnection (modelsList[modelIndex]);
                getDataReader();
                if (modelsList[modelIndex] != null)
                    writeDataToResults(modelsList[modelIndex]);
           
           

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                 4, "");
            }
            finally
            {
                // Runs even when reading fails, so this model's connection is closed before the
                // next model opens its own.
                if (con != null)
                    con.Close();
            }

        }
        private void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";

                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception e)
            {

                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");

            }
        }
        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                // No CloseConnection behaviour here; the finally block in getModelData closes con
                // instead.
                dr = com.ExecuteReader();

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");
            }
        }
        private void writeDataToResults(string modelName)
        {
            String[] values;
            string temp;
            // 55 slots: model name, detector, variable and 52 weeks.
            string[] data= new string[55];

            try
            {

                if (dr!=null)
                {
                    while (dr.Read())
                    {
                        // A fresh array for each row, so week cells left empty by a short
                        // CountPerWeek are null rather than holding values from the previous row.
                        data = new string[55];
                        data[0] = modelName;
                        // The numeric key is shown as its Definitions.AlarmType name. Enum.GetName
                        // gives null for a value the enum does not define.
                        data[1] = Enum.GetName(typeof(Definitions.AlarmType), (int)dr["AlarmTypeKey"]);
                        data[2] = (string)dr["AlertKey"];

                        // Policies with a null CountPerWeek are skipped entirely and produce no
                        // row.
                        if (dr["CountPerWeek"] != System.DBNull.Value)
                        {
                            temp = (string)dr["CountPerWeek"];
                            // Example: "3|0|5" puts 3, 0 and 5 in weeks 1, 2 and 3 and leaves the
                            // other week cells empty.
                            values = temp.Split(Convert.ToChar("|"));
                            for (int i = 0; i<values.Length;i++)
                            {
                                // Values past the 52nd are dropped, so the index never passes the
                                // last week column.
                                if (i + 3 < data.Length)
                                {
                                    data[i + 3] = values[i];
                                }
                            }
                            // The string array is taken as the row's values, one entry per column
                            // in order.
                            Results.Rows.Add(data);
                        }

                    }
                }
                dr.Close();

            }
            catch (Exception e)
            {
                owner.myLogManager.AddLine2LogFile(e.Message, GetType().Name, MethodInfo.GetCurrentMethod().Name,
                4, "");
            }
        }


    }
}
