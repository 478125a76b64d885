/*
 * Builds a table of alarm-history totals per detector and variable, with one column per model
 * database. Callers register model names with AddModel, then call GetData4Report6, which recreates
 * Results, adds the fixed and per-model columns and then, for each model, opens a connection to
 * the database named after it, reads ModelAlertPolicy and folds each row into Results. The
 * connection, command, reader and query text live in fields, so getOpenConnection, getDataReader
 * and writeDataToResults must run in that order for each model. Every method logs its own
 * exceptions through the owner's log manager instead of throwing, so a failed step lets the next
 * one run.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data;

namespace DetectorThinClient
{
    public class TotalEventsPerSirePerDetector
    {
        public DateTime FromDate;
        public DateTime ToDate;
        /// <summary>
        /// Supplies the database settings, the data repository used for semantic names and learning
        /// runs, and the log manager that every catch block writes to.
        /// </summary>
        private Program owner;
        private string connStr;
        /// <summary>
        /// Reader, connection and command are shared across the per-model steps; each model
        /// overwrites them, and writeDataToResults closes the reader and connection after a pass
        /// that throws nothing.
        /// </summary>
        private System.Data.SqlClient.SqlDataReader dr;
        private System.Data.SqlClient.SqlConnection con;
        private System.Data.SqlClient.SqlCommand com;
        private string sqlcmd;
        /// <summary>
        /// Starts with one empty slot; AddModel fills slot 0 first and grows the array by one for
        /// every later name. The order here fixes the order of the model columns.
        /// </summary>
        private string[] modelsList = new string[1];
        /// <summary>
        /// Null until GetData4Report6 runs; each call replaces it with a new table.
        /// </summary>
        public DataTable Results = null;
        public bool PerMonth = false;
        /// <summary>
        /// When either date flag is set, addData runs doRunDetectorsLearns for each model before
        /// its totals are read.
        /// </summary>
        public bool FilterFromDate = false;
        public bool FilterToDate = false;

        public TotalEventsPerSirePerDetector(Program obj)
        {
            this.owner = obj;
        }

        /// <summary>
        /// Appends a model (database) name. Duplicates are kept: adding "A", "B", "A" gives
        /// {"A","B","A"}, and the repeated name makes Columns.Add throw a DuplicateNameException in
        /// addColumns2Results, which is logged and stops any later model columns from being added.
        /// </summary>
        public void AddModel(string modelName)
        {
            try
            {
                // A null first slot means no model has been registered yet, so it is filled in
                // place instead of resizing.
                if (this.modelsList[0] == null)
                {
                    this.modelsList[0] = modelName;
                }
                else
                {
                    Array.Resize(ref this.modelsList, this.modelsList.Length + 1);
                    this.modelsList[modelsList.Length - 1] = modelName;
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void getOpenConnection(string modelName)
        {
            try
            {
                // Each model is its own database: the model name becomes the Initial Catalog on
                // the shared server, with SQL login credentials and a 900-second connection
                // timeout.
                this.connStr = "Server = " + this.owner.myDBManager.ServerName.Trim();
                this.connStr = this.connStr + "; Initial Catalog =" + modelName.Trim();
                this.connStr += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                this.con = new System.Data.SqlClient.SqlConnection(this.connStr);
                // If Open throws, the error is only logged and the caller goes on to getDataReader
                // with this connection.
                this.con.Open();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, 
                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                (int)Definitions.EventLogCode.Error, "");
            }
        }

        /// <summary>
        /// Entry point for the report: Results is rebuilt from scratch so a repeated call does not
        /// mix old rows with new ones. Models must be added with AddModel beforehand; with none,
        /// the table has only the three fixed columns and no rows.
        /// </summary>
        public void GetData4Report6()
        {
            try
            {
                this.Results = new DataTable();
                this.addColumns2Results();
                this.addData();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void addColumns2Results()
        {
            try
            {
                // The first three columns are fixed; getColumnIndex relies on this by adding 3 to
                // a model's list position.
                this.Results.Columns.Add("Detector");
                this.Results.Columns.Add("Var");
                this.Results.Columns.Add("Semantic name");
                // Null slots are skipped, so an empty list yields no model columns.
                for (int i = 0; i < this.modelsList.Length; i++)
                {
                    if (this.modelsList[i] != null)
                    {
                        this.Results.Columns.Add(this.modelsList[i]);
                    }
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void addData()
        {
            try
            {
                for (int i = 0; i < this.modelsList.Length; i++)
                {
                    if (this.modelsList[i] != null)
                    {
                        // Either flag triggers a learning pass for this model before its
                        // ModelAlertPolicy counters are read.
                        if (this.FilterFromDate == true || this.FilterToDate == true)
                        {
                            this.doRunDetectorsLearns(this.modelsList[i]);
                        }
// Reads the five history counters per alarm type and alert key; with(nolock) reads without waiting
// on row locks, and the order by keeps rows of the same alarm type together.
sqlcmd = "select [AlarmTypeKey],[AlertKey],[History_TP],[History_FP],[History_FN],[History_OT],[History_NC] from ModelAlertPolicy with(nolock) order by [AlarmTypeKey],[AlertKey] ";
                        // Order matters: the connection field must be set before getDataReader
                        // builds the command on it, and the reader must exist before
                        // writeDataToResults consumes it.
                        this.getOpenConnection(this.modelsList[i]);
                        this.getDataReader();
                        this.writeDataToResults(this.modelsList[i]);
                    }
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        private void getDataReader()
        {
            try
            {
                this.com = new System.Data.SqlClient.SqlCommand(this.sqlcmd, this.con);
                this.dr = com.ExecuteReader();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }

        /// <summary>
        /// Looks the variable up in every repository model whose name equals modelName; the loop
        /// does not stop at a match, so with two models of the same name the later one's semantic
        /// name wins. Returns an empty string when no model matches or on an exception.
        /// </summary>
        private string getScemanticName(string modelName,string varName)
        {
            string retVal="";
 
            try
            {
                for (int i = 0; i < this.owner.myDataRepository.Models.Length; i++)
                {
                    if (this.owner.myDataRepository.Models[i].Name != null)
                    {
                        if (this.owner.myDataRepository.Models[i].Name.Equals(modelName))
                        {
                            retVal = this.owner.myDataRepository.getVarScemanticName(i, varName);
                        }
                    }
                }
                return retVal;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
                return retVal;
            }
        }

        /// <summary>
        /// Drains the reader for one model: each ModelAlertPolicy row becomes a total in that
        /// model's column of the row for its alarm type and variable.
        /// </summary>
        private void writeDataToResults(string modelName)
        {
            int alarmTypeInt = 0;
string varName;
string alarmDescription;
            string semanticName;
            int rowIdx = -1;
            int colIdx = -1;
            int totalVal = 0;
            int tpVal = 0;
            int fpVal = 0;
            int otVal = 0;
            int ncVal = 0;
            int fnVal = 0;

            try
            {
                while (this.dr.Read())
            {

                alarmTypeInt = (int)dr["AlarmTypeKey"];
                varName = (string)dr["AlertKey"];

                
                    // The numeric key becomes the name of the matching Definitions.AlarmType
                    // member; Enum.GetName returns null when no member has that value.
                    alarmDescription=System.Enum.GetName(typeof(Definitions.AlarmType),alarmTypeInt);

                    semanticName = getScemanticName(modelName, varName);
                    // Each counter read as DBNull counts as 0, so a policy row with no history
                    // still gets a total of 0.
                    if(!dr["History_TP"].Equals(System.DBNull.Value))
                        tpVal=(int)dr["History_TP"];
                    else
                        tpVal=0;
                    if(!dr["History_FP"].Equals(System.DBNull.Value))
                        fpVal=(int)dr["History_FP"];
                    else
                        fpVal=0;
                    if(!dr["History_OT"].Equals(System.DBNull.Value))
                        otVal=(int)dr["History_OT"];
                    else
                        otVal=0;
                    if(!dr["History_NC"].Equals(System.DBNull.Value))
                        ncVal=(int)dr["History_NC"];
                    else
                        ncVal=0;
                    if(!dr["History_FN"].Equals(System.DBNull.Value))
                        fnVal=(int)dr["History_FN"];
                    else
                        fnVal=0;

                    // Example: TP 3, FP 1, OT 0, NC null (0) and FN 2 give a total of 6.
                    totalVal = tpVal + fpVal + otVal + ncVal + fnVal;

                    rowIdx = -1;
                    colIdx = -1;

                    // Rows are shared across models: a row already created by an earlier model for
                    // the same alarm type and semantic name (or variable) is reused, and only a
                    // miss creates a new one.
                    rowIdx = this.getRowIndex(alarmDescription, varName,semanticName);
                    if (rowIdx == -1)
                    {
                        rowIdx = this.createRow(alarmDescription, varName,semanticName);
                    }


                    colIdx = -1;
                    colIdx = this.getColumnIndex(modelName);
                    // Either index may be -1 when its helper failed or found nothing; that case is
                    // logged instead of written.
                    if (rowIdx != -1 && colIdx != -1)
                    {
                        if (this.Results.Rows[rowIdx][colIdx] != null)
                        {
                            // The cell is assigned, not added to, so if two reader rows resolve to
                            // the same row for this model the later total replaces the earlier
                            // one.
                            this.Results.Rows[rowIdx][colIdx] = totalVal.ToString();
                        }
                        else
                        {
                            this.owner.myLogManager.AddLine2LogFile("Problem with server report 6", 
                                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name,
                                System.Reflection.MethodInfo.GetCurrentMethod().Name, 
                                (int)Definitions.EventLogCode.Error, "");
                        }
                    }
                    else
                    {
                        this.owner.myLogManager.AddLine2LogFile("Problem with server report 6", 
                            System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, 
                            System.Reflection.MethodInfo.GetCurrentMethod().Name, 
                            (int)Definitions.EventLogCode.Error, "");
                    }
            }
                // Closed only after all rows are read; the next model opens a fresh connection of
                // its own.
                this.dr.Close();
                this.con.Close();
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
                this.dr.Close();
            }
        }

/// <summary>
/// Finds the row for an alarm type (column 0). Within that type a row matches on semantic name
/// (column 2) when one is given, and otherwise, or if that differs, on variable name (column 1).
/// Example: model A's variable "CL1" and model B's "CL_2", both with semantic name "Chlorine" under
/// the same alarm type, share one row, each total in its own model column.
/// </summary>
private int getRowIndex(string detectorDescription, string varName, string semanticName)
        {
            try
            {
                for (int i = 0; i < this.Results.Rows.Count; i++)
                {
                    if (this.Results.Rows[i][0].ToString().Equals(detectorDescription))
                    {
                        if (!string.IsNullOrEmpty(semanticName) && this.Results.Rows[i][2].ToString().Equals(semanticName))
                        {
                            return i;
                        }
                        else
                        {
                            if (this.Results.Rows[i][1].ToString().Equals(varName))
                            {
                                return i;
                            }
                        }
                    }
                }
                return -1;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the row now holding the three key values, or -1 after a logged
        /// exception. The model cells of a new row stay empty until writeDataToResults fills them.
        /// </summary>
        private int createRow(string detectorDescription, string varName,string semanticName)
        {
            int retVal = -1;
            try
            {

                retVal = this.Results.Rows.Count;

                if (retVal == 0)
                {

                    this.Results.Rows.Add(new Object[] { detectorDescription, varName,semanticName });
                    retVal = this.Results.Rows.Count;

                    return retVal - 1;
                }
                else
                {
                    // A last row whose Detector cell is null is filled in place rather than adding
                    // another row.
                    if (this.Results.Rows[retVal - 1][0] == null)
                    {
                        this.Results.Rows[retVal - 1][0] = detectorDescription;
                        this.Results.Rows[retVal - 1][1] = varName;
                        this.Results.Rows[retVal - 1][2] = semanticName;

                        return retVal - 1;
                    }
                    else
                    {
                        this.Results.Rows.Add(new Object[] { detectorDescription, varName,semanticName });
                        retVal = this.Results.Rows.Count;

                        return retVal - 1;
                    }
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
                return -1;
            }
        }

        /// <summary>
        /// Maps a model name to its Results column: its first position in modelsList plus the three
        /// fixed columns. Example: with {"Site1","Site2"}, "Site2" is at position 1 and lands in
        /// column 4. Returns -1 when the name is absent.
        /// </summary>
        private int getColumnIndex(string modelName)
        {
            int retVal = -1;
            try
            {
                for (int i = 0; i < this.modelsList.Length; i++)
                {
                    if (this.modelsList[i].ToString().Equals(modelName))
                    {
                        return i+3;
                    }
                }

                return retVal;
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
                return -1;
            }
        }

        /// <summary>
        /// Runs the detector learning for the first repository model with this name, creating its
        /// AlertPolicyManager first when missing, then stamps ValidateDate_DetectorPerformence with
        /// the current time. Nothing happens if no model matches.
        /// </summary>
        private void doRunDetectorsLearns(string modelName)
        {
            try
            {
                for (int i = 0; i < this.owner.myDataRepository.Models.Length; i++)
                {
                    if (this.owner.myDataRepository.Models[i].Name != null)
                    {
                        if (this.owner.myDataRepository.Models[i].Name.Equals(modelName))
                        {
                            if (this.owner.myDataRepository.Models[i].myAlertPolicyManager == null)
                                this.owner.myDataRepository.Models[i].myAlertPolicyManager = new GUI.AlertPolicyManager(this.owner, modelName, i);
                            new GUI.DetectorsGoodBadLearning(this.owner, modelName, i).RunDetectorsLearn();
                            this.owner.myDataRepository.Models[i].ValidateDate_DetectorPerformence = DateTime.Now;
                            // Unlike getScemanticName, the search stops at the first matching
                            // model, so a duplicated name is learned only once.
                            return;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                this.owner.myLogManager.AddLine2LogFile(exp.Message, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, (int)Definitions.EventLogCode.Error, "");
            }
        }


    }
}
