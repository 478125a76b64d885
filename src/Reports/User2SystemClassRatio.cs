/*
 * Builds a DataTable comparing, for each site, rule number and system classification, how many
 * events the user classified the same as the system with that rule's total across all chosen
 * sites. An optional percentage column can be added. AddModel collects site names, and GetData
 * defines the columns and turns the names into a quoted IN list. getModelData runs one joined
 * query against RulesHitRatio in a fixed database and copies every row, closing everything in its
 * finally block. When userlimitsonly is set, both subqueries count only rows with
 * UserLimitsViolation = 1.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DetectorThinClient.Reports
{
    public class User2SystemClassRatio
    {
        private Program owner;
        public DateTime FromDate;
        public DateTime ToDate;
        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        private string sqlcmd;
        private bool percentage;//if true add a calculted percentage column
        private bool userlimitsonly;
        private string[] modelsList = new string[1];
        public DataTable Results = null;
        private int[,] scores = new int[19, 19];

        public User2SystemClassRatio(Program obj, bool _percentage, bool _userlimitsonly)
        {
            owner = obj;
            percentage = _percentage;
            userlimitsonly = _userlimitsonly;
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
            catch (Exception exc)
            {

                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        public DataTable GetData()
        {
            string[] newRow = new string[20];
            string models_names = "";
            try
            {
                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Rule Number");
                Results.Columns.Add("System Classification");
                Results.Columns.Add("Correctly Classified Events");
                Results.Columns.Add("Total");
                if (percentage) Results.Columns.Add("Percentage");
                for (int i = 0; i < modelsList.Length; i++)
                {
                    // Each name is wrapped in single quotes with inner quotes doubled, and a null
                    // slot becomes ''. For example ["A","O'B"] becomes 'A','O''B'.
                    models_names = models_names + "'" + (modelsList[i] ?? "").Replace("'", "''") + "'";
                    if (i < modelsList.Length - 1) models_names += ",";                    
                }

                getModelData(models_names);
                // Results is returned even when getModelData failed, since that method only logs.
                // null comes back only when building the columns or the name list throws.
                return Results;
            }
            catch (Exception exc)
            {

                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
                return null;
            }
        }

        private void getModelData(string sites)
        {
            string[] newRow;
            string filter;
            try
            {

                // t1 counts, per site, rule and system class, the rows where the user agreed with
                // the system. t2 counts every row per rule over all listed sites, not per site.
                // Percentage is t1 * 100 / t2 to two decimals; for example 30 of 120 gives 25.00.
                sqlcmd = " SELECT t1.SiteName,t1.RuleNumber,t1.SystemClassification,t1.CorrectClassEvents,t2.Total, ";
                sqlcmd += " cast(cast(t1.CorrectClassEvents as decimal(18,4)) * 100/t2.Total as decimal(18,2)) as Percentage ";
                sqlcmd += " FROM";
                sqlcmd += "(select SiteName, RuleNumber, SystemClassification, count(SiteName) as CorrectClassEvents from RulesHitRatio where SiteName in (" + sites + ")";
                sqlcmd += " and UserClassification=SystemClassification ";
                if (userlimitsonly)
                {
                    sqlcmd += " and UserLimitsViolation = 1 ";
                }
                sqlcmd += " group by SiteName,RuleNumber,SystemClassification) t1";
                sqlcmd = sqlcmd + " INNER JOIN ";
                sqlcmd = sqlcmd + "(select RuleNumber, count(SystemClassification) as Total from RulesHitRatio where SiteName in (" + sites + ")";
                if (userlimitsonly)
                {
                    sqlcmd += " and UserLimitsViolation = 1 ";
                }
                sqlcmd += " group by RuleNumber) t2 ";
                sqlcmd = sqlcmd + " ON t1.RuleNumber = t2.RuleNumber";
                // The database here is fixed by name instead of being one of the listed models.
                getOpenConnection("EDSPatternsTasks");                
                getDataReader();

                while (dr.Read())
                {
                    // The array length matches the column count chosen in GetData, five or six
                    // depending on percentage.
                    if (percentage)
                        newRow = new string[6];
                    else
                        newRow = new string[5];

                    newRow[0] = dr["SiteName"].ToString();
                    newRow[1] = dr["RuleNumber"].ToString();
                    newRow[2] = dr["SystemClassification"].ToString();
                    newRow[3] = dr["CorrectClassEvents"].ToString();

                    newRow[4] = dr["Total"].ToString();
                    if (percentage)
                    {
                        // The column value gets a "%" suffix, for example "25.00%".
                        newRow[5] = dr["Percentage"].ToString() + "%";
                    }

                    Results.Rows.Add(newRow);
                }

                dr.Close();               
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");

            }
            finally
            {
                // Closing runs whether or not the read succeeded; closing the reader a second time
                // after the normal path has no further effect.
                if (dr != null) dr.Close();
                if (com != null) com.Dispose();
                if (con != null) con.Close();
            }

        }

        /// <summary>
        /// Returns true when any field name of the reader held in dr equals columnName, ignoring
        /// case under the invariant culture.
        /// </summary>
        public bool HasColumn(ref SqlDataReader _dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the user name and password from owner.myDBManager and uses a 60 second connection
        /// timeout; an open failure is only logged.
        /// </summary>
        private void getOpenConnection(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=60";

                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception exc)
            {
                owner.myLogManager.AddLine2LogFile(exc.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.LogMessageType.ERROR, "");
            }
        }

        /// <summary>
        /// If ExecuteReader throws, dr keeps its earlier value, null on first use, and the Read in
        /// getModelData then fails into that method's catch.
        /// </summary>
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
    }
}
