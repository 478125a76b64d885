using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace DetectorThinClient
{
    /// <summary>
    /// A class that represents a user-to-system details data structure.
    /// 
    /// It contains information about the starting point for the data, the ending point of the data,
    /// the connection string, the SqlDataReader, the SqlConnection, the SqlCommand, the SQL command,
    /// the list of models, the resulting DataTable, and the scores.
    /// </summary>
    public class User2SystemClassDEtails
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;

        private string connStr;
        private SqlDataReader dr = null;
        private SqlConnection con = null;
        private SqlCommand com = null;
        private string sqlcmd;
        /// <summary>
        /// Filled the same way as in User2SystemClass: the first slot is empty until the first
        /// AddModel.
        /// </summary>
        private string[] modelsList = new string[1];
        public DataTable Results = null;
        private int[,] scores = new int[19, 19];

        /// <summary>
        /// Constructor for the User2SystemClassDEtails class.
        /// 
        /// This constructor creates a new instance of the User2SystemClassDEtails class and assigns
        /// the given object to the 'owner' field.
        /// 
        /// @param obj the object to assign to the 'owner' field
        /// </summary>
        public User2SystemClassDEtails(Program obj)
        {
            owner = obj;
        }
        /// <summary>
        /// Adds a model to the list of models.
        ///
        /// @param modelName The name of the model to add.
        /// </summary>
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
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, "");

                return;
            }
        }

        /// <summary>
        /// Gets the events of all added models from the database.
        ///
        /// @return The collected events as a DataTable, or null on error
        /// </summary>
        public DataTable GetData()
        {
            try
            {
                // Rebuilt on each call. The column order must match the indices 0 to 8 of the
                // values array built in getModelData.
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Event Id");
                Results.Columns.Add("Pending Time");
                Results.Columns.Add("Trigger Time");
                Results.Columns.Add("Close Time");
                Results.Columns.Add("User classification");
                // The trailing space is part of the column name, so any lookup by name must
                // include it.
                Results.Columns.Add("System classification "); 
                Results.Columns.Add("System Details");
                Results.Columns.Add("Limits Violated");

                // Each model gets its own connection. A failure inside one model is logged there,
                // and the loop goes on to the next model.
                for (int ModelIndex = 0; ModelIndex < modelsList.Length; ModelIndex++)
                {
                    getModelData(ModelIndex);
                }
                return Results;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, "");

                return null;
            }
        }
        /// <summary>
        /// Retrieves the model data from the database for a specific model index.
        ///
        /// @param modelIndex the index of the model
        /// @return void
        /// </summary>
        private void getModelData(int modelIndex)
        {
            string[] values;
            try
            {
                // The time of day is dropped from both dates. The range runs from midnight of
                // FromDate, inclusive, to midnight of ToDate, exclusive, so no event from ToDate's
                // own day is listed. For example, a FromDate of 10:30 on one day still starts at
                // 00:00 of that day.
                sqlcmd = "select * from modelevents with(NoLock)  where PendingTimeStamp >='" + FromDate.ToString("yyyy/MM/dd 00:00:00") + "' and PendingTimeStamp<' " + ToDate.ToString("yyyy/MM/dd 00:00:00") + "' and " + "EventStatus >=4 order by PendingTimeStamp ";

                // The connection and the reader are kept in fields that these two calls set, so
                // they must run in this order. Each call logs its own failure instead of throwing.
                this.getOpenConnection(modelsList[modelIndex]);
                this.getDataReader();
                while (dr.Read())
                {
                    values = new string[9];
                    values[0] = modelsList[modelIndex];
                    // These casts need Id to be an int and all three timestamps to be non-NULL. A
                    // NULL throws, which ends this model's rows, while the rows already added stay
                    // in Results.
                    values[1] = ((int)dr["Id"]).ToString();
                    values[2] = ((DateTime)dr["PendingTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    values[3] = ((DateTime)dr["TriggerTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    values[4] = ((DateTime)dr["CloseTimeStamp"]).ToString("yyyy/MM/dd HH:mm:ss");
                    if (dr["EventGroupClassification"] != System.DBNull.Value)
                    {
                        // Written as the numeric code. A NULL becomes a single space.
                        values[5] = ((int)dr["EventGroupClassification"]).ToString();
                    }
                    else 
                    { 
                        values[5] = " "; 
                    }
                    // The system columns are optional. When a column is absent, its cell stays
                    // null and shows empty for that row.
                    if (HasColumn(ref dr, "SystemEventGroupClassification"))
                    {
                        if (dr["SystemEventGroupClassification"] != System.DBNull.Value)
                        {
                            values[6] = dr["SystemEventGroupClassification"].ToString();
                        }
                        else
                        {
                            values[6] = " ";
                        }
                    }
                    if (HasColumn(ref dr, "SystemDetails"))
                    {
                        values[7] = dr["SystemDetails"].ToString();
                    }
                  
                    // True when EventDetails contains "user_limits" in any letter case. A NULL
                    // EventDetails converts to an empty string and gives False.
                    if (dr["EventDetails"].ToString().ToLower().Contains("user_limits"))
                    {
                        values[8] = "True";
                    }
                    else
                    {
                        values[8] = "False";
                    }
                    // Add rows    
                    DataRowCollection row = Results.Rows;
                    row.Add(values);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, "");
            }
            finally
            {
                // The connection is disposed after each model, so only one connection is open at a
                // time.
                if (con != null)
                {
                    con.Dispose();
                }
            }
        }
        /// <summary>
        /// Check if the given SqlDataReader has a column with the specified name.
        /// </summary>
        /// <param name="_dr">The SqlDataReader to check.</param>
        /// <param name="columnName">The name of the column to check for.</param>
        /// <returns>True if the column is found, false otherwise.</returns>
        public bool HasColumn(ref SqlDataReader _dr, string columnName)
        {
            // Column names are compared without regard to case.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Open a connection to the specified model.
        /// </summary>
        /// <param name="modelName">The name of the model to connect to.</param>
        /// <remarks>This method opens a connection to the specified model using the connection string built from the server name,
        /// model name, user name, and password. It also sets a connection timeout of 60 seconds.</remarks>
        private void getOpenConnection(string modelName)
        {
            try
            {
                // The catalog is the trimmed model name. The server comes from the owner, and the
                // SQL login comes from the DB manager.
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=60";

                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, "");
            }
        }
        /// <summary>
        /// Retrieves a data reader object for the given SQL command.
        /// </summary>
        /// <returns>A data reader object that contains the results of the SQL command.</returns>
        private void getDataReader()
        {
            try
            {
                com = new System.Data.SqlClient.SqlCommand(sqlcmd, con);
                // On failure this is logged, and dr keeps whatever it held before.
                dr = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogLevel.ERROR, "");
            }
        }
    }
}
