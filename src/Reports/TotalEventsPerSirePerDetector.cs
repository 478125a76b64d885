/*
 * Builds a table of history counter totals for each alarm type and alert key, with one column per
 * model database. Callers register databases through AddModel and then call GetData4Report6, which
 * creates the columns and queries each database in turn. For each database the private steps share
 * the connection, command text and reader fields, so they must run in order: open the connection,
 * execute the query, then write rows, which closes the reader and connection. Rows from different
 * databases that describe the same alarm are merged, so each database fills its own column of a
 * shared row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DetectorThinClient.Reports
{
    public class TotalEventsPerSirePerDetector
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;
        /// <summary>
        /// Starts with one empty slot: AddModel fills slot 0 first and grows the array by one for
        /// each later call, so entries keep call order and that order fixes each database's column
        /// position.
        /// </summary>
        private string[] modelsList = new string[1];

        /// <summary>
        /// Replaced by a new table on each GetData4Report6 call.
        /// </summary>
        public DataTable Results = null;
        public bool PerMonth = false;
        public bool FilterFromDate = false;
        public bool FilterToDate = false;

        public TotalEventsPerSirePerDetector(Program obj)
        {
            owner = obj;
        }
        /// <summary>
        /// Adding "A" and then "B" gives ["A", "B"]: the first call fills the empty slot and the
        /// second resizes to length 2 and writes the last slot.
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
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Uses the owner's server name and the DB manager's credentials, with the trimmed model
        /// name as the catalog and a 900-second connect timeout. The opened connection is left in
        /// con for getDataReader and writeDataToResults; on failure the error is logged and con is
        /// not replaced.
        /// </summary>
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
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Columns are added before data because writeDataToResults finds each model's cell by
        /// column position.
        /// </summary>
        public void GetData4Report6()
        {
            try
            {
                Results = new DataTable();
                addColumns2Results();
                addData();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Three fixed columns come first, then one column per registered model in list order;
        /// getColumnIndex relies on this layout through its +3 offset.
        /// </summary>
        private void addColumns2Results()
        {
            try
            {
                Results.Columns.Add("Detector");
                Results.Columns.Add("Var");
                Results.Columns.Add("Semantic name");
                for (int i = 0; i < modelsList.Length; i++)
                {
                    if (modelsList[i] != null)
                    {
                        Results.Columns.Add(modelsList[i]);
                    }

                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Every registered model runs the same query against its own database, and the three calls
        /// must stay in this order because they pass the connection and reader through shared
        /// fields.
        /// </summary>
        private void addData()
        {
            try
            {
                for (int i = 0; i < modelsList.Length; i++)
                {
                    if (modelsList[i] != null)
                    {
                        // Reads five history counters for each alarm type and alert key pair,
                        // ordered by those two keys, with a nolock hint.
                        sqlcmd = "select [AlarmTypeKey],[AlertKey],[History_TP],[History_FP],[History_FN],[History_OT],[History_NC] from ModelAlertPolicy with(nolock) order by [AlarmTypeKey],[AlertKey]";


                        getOpenConnection(modelsList[i]);
                        getDataReader();
                        writeDataToResults(modelsList[i]);
                    }

                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// Scans the repository models for one whose name equals modelName and asks the repository
        /// for the variable's semantic name under that model's Id. If several models match, the
        /// last one wins; with no match or on an error the result is an empty string.
        /// </summary>
        private string getScemanticName(string modelName, string varName)
        {
            String semanticname = "";
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models.Length; i++)
                {
                    if (owner.myDataRepository.Models[i].Name != null)
                    {
                        if (owner.myDataRepository.Models[i].Name.Equals(modelName))
                        {
                            semanticname = owner.myDataRepository.getVarScemanticName(owner.myDataRepository.Models[i].Id, varName);
                        }
                    }
                }
                return semanticname;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return semanticname;
            }
}

        private void writeDataToResults(string modelName)
        {
            int alarmType = 0;
            string alarmTypeStr, varName;
            string scemanticName="";
            int rowIndex = -1, ColIndex=-1;
            int TotalOpen = 0;
            int TP = 0, FP = 0, OT = 0, NC = 0, FN = 0;

            try
            {
                while (dr.Read())
                {
                    // The numeric alarm type is turned into its Definitions.AlarmType member name,
                    // and that name fills the Detector column.
                    alarmType = (int)dr["AlarmTypeKey"];
                    varName = (string)dr["AlertKey"];
                    alarmTypeStr = Enum.GetName(typeof(Definitions.AlarmType), alarmType);
                    scemanticName = getScemanticName(modelName, varName);
                    // A database null in any counter counts as 0.
                    if (dr["History_TP"] != System.DBNull.Value) TP = (int)dr["History_TP"]; else TP = 0;
                    if (dr["History_FP"] != System.DBNull.Value) FP = (int)dr["History_FP"]; else FP = 0;
                    if (dr["History_OT"] != System.DBNull.Value) OT = (int)dr["History_OT"]; else OT = 0;
                    if (dr["History_NC"] != System.DBNull.Value) NC = (int)dr["History_NC"]; else NC = 0;
                    if (dr["History_FN"] != System.DBNull.Value) FN = (int)dr["History_FN"]; else FN = 0;

                    // For example TP 3, FP 1, OT 0, NC null and FN 2 give a total of 6, which is
                    // stored as text.
                    TotalOpen = TP + FP + OT + NC + FN;

                    rowIndex = -1;
                    // Looks for a row already made by an earlier database for the same alarm, so
                    // that each database adds its total as another column of that row rather than
                    // as a new row.
                    rowIndex = getRowIndex(alarmTypeStr, varName, scemanticName);

                    if (rowIndex == -1)//in case no row found, create a new row
                    {
                        rowIndex = createRow(alarmTypeStr, varName, scemanticName);
                    }

                    ColIndex = -1;
                    // The column depends only on the model, so each row gets at most one value per
                    // database. A later reader row that matches the same table row overwrites that
                    // value.
                    ColIndex = getColumnIndex(modelName);

                    if (rowIndex != -1 && ColIndex != -1)
                    {
                        if (Results.Rows[rowIndex][ColIndex] != null)
                        {
                            Results.Rows[rowIndex][ColIndex] = TotalOpen.ToString();
                        }
                        else
                        {

                            owner.myLogManager.AddLine2LogFile("Problem with server report 6", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                        }

                    }
                    else
                    {
                        
                        owner.myLogManager.AddLine2LogFile("Problem with server report 6", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                    }

                }
                // Closing here ends this model's connection before addData opens the next one. The
                // catch path closes only the reader.
                dr.Close();
                con.Close();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                dr.Close();
            }

        }

        /// <summary>
        /// A row matches when its Detector text is equal, and then either its semantic name or its
        /// variable name is equal. This lets a variable keep its row across databases even where
        /// the other key differs. Returns -1 when nothing matches or on an error.
        /// </summary>
        private int getRowIndex(string detectorDescription, string varName, string semanticName)
        {
            try
            {
                for (int i = 0; i < Results.Rows.Count; i++)
                {
                    if (Results.Rows[i][0].ToString().Equals(detectorDescription))
                    {
                        if (Results.Rows[i][2].ToString().Equals(semanticName))
                        {
                            return i;
                        }
                        else
                        {
                            if (Results.Rows[i][1].ToString().Equals(varName))
                            {
                                return i;
                            }
                        }
                    }
                }
                return -1;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the row that now holds the three key values. On an empty table, or
        /// when the last row's first cell is not null, a new row is appended. When that cell is
        /// null, the last row is filled in place instead.
        /// </summary>
        private int createRow(string detectorDescription, string varName, string semanticName)
        {
            int indexOut = -1;
            try
            {
                indexOut = Results.Rows.Count;
                if (indexOut == 0)
                {
                    
                    Results.Rows.Add(detectorDescription, varName, semanticName);
                    indexOut = Results.Rows.Count;
                    return indexOut - 1;
                }

                if (Results.Rows[indexOut - 1][0] == null)
                {
                    Results.Rows[indexOut - 1][0] = detectorDescription;
                    Results.Rows[indexOut - 1][1] = varName;
                    Results.Rows[indexOut - 1][2] = semanticName;
                    return indexOut - 1;
                }
                else
                {
                    
                    Results.Rows.Add(detectorDescription, varName, semanticName);
                    indexOut = Results.Rows.Count;
                    return indexOut - 1;
                }
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return -1;
            }
        }

        /// <summary>
        /// Maps a model name to its column: the second registered model, at list index 1, gives
        /// column 4, after Detector, Var and Semantic name. Returns -1 when the name is not
        /// registered or on an error.
        /// </summary>
        private int getColumnIndex(string modelName)
        {
            int indexOut = -1;
            try
            {
                for (int i = 0; i < modelsList.Length; i++)
                {
                    if (modelsList[i].ToString().Equals(modelName))
                    {
                        return i+3;
                    }
                }
                return indexOut;
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return -1;
            }
        }

    }
}
