/*
 * Builds DataTables of event counts per classification for a list of model databases, either one
 * row per model or one row per model and calendar month. Callers add databases with AddModel, set
 * PerMonth and the date fields, then call GetData, GetDataUser or GetDataSystem; GetData_Next runs
 * the user variant and exposes its table as Results. For each model and month, a query builder
 * fills sqlcmd, getOpenConnection reopens con on that model's catalog, getDataReader runs sqlcmd
 * into dr, and writeClassesToResults turns dr into one new row. The fields sqlcmd, con, com, dr,
 * CurrentYear and CurrentMonth carry state between these steps, so they must run in that order.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace DetectorThinClient.Reports
{
    public class ReportEventsPerMonth
    {
        /// <summary>
        /// Supplies the server name, the database login and the log manager.
        /// </summary>
        Program owner;
        /// <summary>
        /// Starts with one empty slot that AddModel fills first; each later name grows the array by
        /// one, so adding A then B gives [A, B]. Each Get method loops over the whole array.
        /// </summary>
        string[] modelsList = new string[1];
        /// <summary>
        /// Replaced by GetData and GetData4Report2; GetData_Next points it at the same table object
        /// as ResultsUser.
        /// </summary>
        public DataTable Results = null;

        public DataTable ResultsUser = null;
        public DataTable ResultsSystem = null;
        /// <summary>
        /// Switches both the layout and the loop: when true, tables gain a Year/Month column, lose
        /// Triggered, and get one row per model per month.
        /// </summary>
        public bool PerMonth = false;
        public DateTime FromDate;
        public DateTime ToDate;
        /// <summary>
        /// When set, FromDate and ToDate bound PendingTimeStamp inclusively in every query; in
        /// month mode the two dates also fix which months are looped over, whatever these flags
        /// say.
        /// </summary>
        public bool FilterFromDate = false;
        public bool FilterToDate = false;
        string connStr;
        /// <summary>
        /// Reader, connection and command shared across the per-model steps; getOpenConnection
        /// closes all three before opening the next connection.
        /// </summary>
        System.Data.SqlClient.SqlDataReader dr;
        System.Data.SqlClient.SqlConnection con;
        System.Data.SqlClient.SqlCommand com;
        string sqlcmd;


        /// <summary>
        /// Set by the month loops before each per-model call and read both by the query builders
        /// and by writeClassesToResults for the Year/Month label.
        /// </summary>
        int CurrentYear;
        int CurrentMonth;

        public ReportEventsPerMonth(Program obj)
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
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }

        /// <summary>
        /// Composes the same connection string as getOpenConnection, with a 900-second connection
        /// timeout, opens it into con, and returns false if that throws.
        /// </summary>
        bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new System.Data.SqlClient.SqlConnection(connStr);
                con.Open();
                return true;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return false;
            }
        }

        /// <summary>
        /// Errors are logged rather than thrown, so Results may be left pointing at a partly filled
        /// or earlier table.
        /// </summary>
        public void GetData_Next()
        {
            try
            {
                GetDataUser();
                Results = ResultsUser;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
        /// <summary>
        /// Returns a new Results table with Total and NC columns, or null only if building the
        /// table throws; per-model errors are logged inside getModelData and cost that model its
        /// row.
        /// </summary>
        public DataTable GetData()
        {
            try
            {

                Results = new DataTable();
                Results.Columns.Add("Model Name");
                if (PerMonth == true)
                    Results.Columns.Add("Year/Month");
                Results.Columns.Add("Total");
                Results.Columns.Add("NC");
                Results.Columns.Add("False");
                Results.Columns.Add("Ignor");
                Results.Columns.Add("Other");
                Results.Columns.Add("True");
                if (PerMonth != true)
                    Results.Columns.Add("Triggered");

                if (PerMonth != true)
                {

                    for (int i = 0; i < modelsList.Length; i++)
                        getModelData(i);
                }
                if (PerMonth == true)
                {
                    int ys = FromDate.Year;
                    int ms = FromDate.Month;
                    int ye = ToDate.Year;
                    int me = ToDate.Month;
                    int yc = ys;
                    int mc = ms;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        yc = ys;
                        mc = ms;
                        // Months are compared as year*12+month, so running from month 11 of one
                        // year to month 2 of the next visits 11, 12, 1, 2, four rows per model; a
                        // ToDate before FromDate adds no rows.
                        while ((yc * 12 + mc) <= (ye * 12 + me))
                        {
                            CurrentYear = yc;
                            CurrentMonth = mc;
                            getModelData(i);
                            mc++;
                            if (mc > 12)
                            {
                                mc = 1;
                                yc = yc + 1;
                            }
                        }
                    }
                }

                return Results;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return null;
            }
        }

        /// <summary>
        /// Counts events with status 4 to 7 grouped by UserClassification; DATALENGTH of a NULL
        /// EventDetails is NULL, so such events fail the length test and are excluded too.
        /// </summary>
        private void getModelData(int modelIndex)
        {
            try
            {
                if (PerMonth != true)
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents with(nolock)";
                    sqlcmd = sqlcmd + " Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification ";
                }
                else
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents ";
                    sqlcmd = sqlcmd + " with(nolock) Where (eventstatus >= 4 and  eventstatus <=7)  ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = " + CurrentYear.ToString();
                    sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = " + CurrentMonth.ToString();
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification ";
                }
                // The connection must be open before the reader runs on it, and the reader must
                // exist before the row is written.
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                writeClassesToResults(Results, modelsList[modelIndex], "UserClassification");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
        /// <summary>
        /// Same loops as GetData but into ResultsUser, whose layout has no Total or NC columns;
        /// writeClassesToResults detects that through the Total check.
        /// </summary>
        public void GetDataUser()
        {
            try
            {
                ResultsUser = new DataTable();
                ResultsUser.Columns.Add("Model Name");
                if (PerMonth == true)
                    ResultsUser.Columns.Add("Year/Month");
                ResultsUser.Columns.Add("False");
                ResultsUser.Columns.Add("Ignor");
                ResultsUser.Columns.Add("Other");
                ResultsUser.Columns.Add("True");
                if (PerMonth != true)
                    ResultsUser.Columns.Add("Triggered");

                if (PerMonth != true)
                {
                    for (int i = 0; i < modelsList.Length; i++)
                        getModelDataUser(i);
                }
                if (PerMonth == true)
                {
                    int ys = FromDate.Year;
                    int ms = FromDate.Month;
                    int ye = ToDate.Year;
                    int me = ToDate.Month;
                    int yc = ys;
                    int mc = ms;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        yc = ys;
                        mc = ms;
                        while ((yc * 12 + mc) <= (ye * 12 + me))
                        {
                            CurrentYear = yc;
                            CurrentMonth = mc;
                            getModelDataUser(i);
                            mc++;
                            if (mc > 12)
                            {
                                mc = 1;
                                yc = yc + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
        /// <summary>
        /// Same loops as GetDataUser, counting by SystemClassification into ResultsSystem.
        /// </summary>
        public void GetDataSystem()
        {
            try
            {
                ResultsSystem = new DataTable();
                ResultsSystem.Columns.Add("Model Name");
                if (PerMonth == true)
                    ResultsSystem.Columns.Add("Year/Month");
                ResultsSystem.Columns.Add("False");
                ResultsSystem.Columns.Add("Ignor");
                ResultsSystem.Columns.Add("Other");
                ResultsSystem.Columns.Add("True");
                if (PerMonth != true)
                    ResultsSystem.Columns.Add("Triggered");

                if (PerMonth != true)
                {

                    for (int i = 0; i < modelsList.Length; i++)
                        getModelDataSystem(i);
                }
                if (PerMonth == true)
                {
                    int ys = FromDate.Year;
                    int ms = FromDate.Month;
                    int ye = ToDate.Year;
                    int me = ToDate.Month;
                    int yc = ys;
                    int mc = ms;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        yc = ys;
                        mc = ms;
                        while ((yc * 12 + mc) <= (ye * 12 + me))
                        {
                            CurrentYear = yc;
                            CurrentMonth = mc;
                            getModelDataSystem(i);
                            mc++;
                            if (mc > 12)
                            {
                                mc = 1;
                                yc = yc + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }

        /// <summary>
        /// Builds the column layout, runs getModelData4Report2 for each model, and returns Results.
        /// </summary>
        public DataTable GetData4Report2()
        {
            try
            {

                Results = new DataTable();
                Results.Columns.Add("Model Name");
                Results.Columns.Add("Detector");
                Results.Columns.Add("Var");
                Results.Columns.Add("Total");
                Results.Columns.Add("TP");
                Results.Columns.Add("FP");
                Results.Columns.Add("FN");
                Results.Columns.Add("Other");
                Results.Columns.Add("NC");
                Results.Columns.Add("Trigger");

                {

                    for (int i = 0; i < modelsList.Length; i++)
                        getModelData4Report2(i);
                }

                return Results;
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
                return null;
            }
        }

        /// <summary>
        /// Same query as getModelData, but its row goes into ResultsUser.
        /// </summary>
        private void getModelDataUser(int modelIndex)
        {
            try
            {
                if (PerMonth != true)
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents ";
                    sqlcmd = sqlcmd + " with(nolock) Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
                }
                else
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents ";
                    sqlcmd = sqlcmd + "with(nolock) Where (eventstatus >= 4 and  eventstatus <=7)  ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = " + CurrentYear.ToString();
                    sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = " + CurrentMonth.ToString();
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
                }
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                writeClassesToResults(ResultsUser, modelsList[modelIndex], "UserClassification");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
        /// <summary>
        /// Groups by SystemClassification instead of UserClassification and writes into
        /// ResultsSystem.
        /// </summary>
        private void getModelDataSystem(int modelIndex)
        {
            try
            {
                if (PerMonth != true)
                {
                    sqlcmd = "select count(*) as NN, SystemClassification from ModelEvents ";
                    sqlcmd = sqlcmd + "with(nolock) Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " group by SystemClassification order by SystemClassification ";
                }
                else
                {
                    sqlcmd = "select count(*) as NN, SystemClassification from ModelEvents ";
                    sqlcmd = sqlcmd + "with(nolock) Where (eventstatus >= 4 and  eventstatus <=7)  ";
                    if (FilterFromDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= ' " + FromDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    if (FilterToDate == true)
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= ' " + ToDate.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = " + CurrentYear.ToString();
                    sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = " + CurrentMonth.ToString();
                    sqlcmd = sqlcmd + " group by SystemClassification order by SystemClassification";
                }
                getOpenConnection(modelsList[modelIndex]);
                getDataReader();
                writeClassesToResults(ResultsSystem, modelsList[modelIndex], "SystemClassification");
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }

        // one row of the events counted by their class in the column: 1 False, 2 Ignor, 3 Other, 4 True; NC the events of no class
        private void writeClassesToResults(DataTable table, string modelName, string classColumn)
        {
            // Indexed by class 1 to 4; index 0 is never incremented.
            int[] counts = new int[5];
            int all = 0;
            int cls;
            try
            {
                // When no reader has been opened yet, dr is null and the row is still added with
                // every count zero.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // Rows (NN 5, class 1), (NN 3, NULL) and (NN 2, class 7) give counts[1] =
                        // 5 and all = 10, so NC is 10 - 5 = 5, covering both the NULL and the
                        // out-of-range class. A column that is not an int makes the cast throw,
                        // and the catch then drops the row.
                        cls = dr[classColumn] == DBNull.Value ? 0 : (int)dr[classColumn];
                        if (cls >= 1 && cls <= 4)
                            counts[cls] += (int)dr["NN"];
                        all += (int)dr["NN"];
                    }
                    dr.Close();
                }
                DataRow row = table.NewRow();
                row["Model Name"] = modelName;
                if (PerMonth == true)
                    row["Year/Month"] = CurrentYear.ToString() + "/" + CurrentMonth.ToString();
                // Only GetData's layout has Total and NC; the user and system layouts lack both
                // columns.
                if (table.Columns.Contains("Total"))
                {
                    row["Total"] = all.ToString();
                    row["NC"] = (all - counts[1] - counts[2] - counts[3] - counts[4]).ToString();
                }
                row["False"] = counts[1].ToString();
                row["Ignor"] = counts[2].ToString();
                row["Other"] = counts[3].ToString();
                row["True"] = counts[4].ToString();
                // Outside month mode Triggered repeats the overall count, the same value as Total.
                if (PerMonth != true)
                    row["Triggered"] = all.ToString();
                table.Rows.Add(row);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }

        /// <summary>
        /// Opens the model's catalog and runs the ModelAlertPolicy query ordered by AlarmTypeKey
        /// then AlertKey, leaving its reader in dr.
        /// </summary>
        private void getModelData4Report2(int modelIndex)
        {
            try
            {

                sqlcmd = "select [AlarmTypeKey],[AlertKey],[History_TP],[History_FP],[History_FN],[History_OT],[History_NC] from ModelAlertPolicy with(nolock) order by [AlarmTypeKey],[AlertKey]";
                getOpenConnection(modelsList[modelIndex]);
                if ((FilterFromDate == true) || (FilterToDate == true))
                {
                }
                getDataReader();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }


        /// <summary>
        /// Replaces the shared connection: the previous reader, command and connection are released
        /// first, then a new connection to this model's catalog is opened. Errors are logged, not
        /// thrown.
        /// </summary>
        private void getOpenConnection(string modelName)
        {
            try
            {
                if (dr != null)
                    dr.Close();
                if (com != null)
                    com.Dispose();
                if (con != null)
                    con.Close();
                connStr = "Server = " + owner.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                con = new System.Data.SqlClient.SqlConnection(connStr);
                con.Open();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
        /// <summary>
        /// Runs sqlcmd on con and keeps the reader in dr; writeClassesToResults or the next
        /// getOpenConnection closes it.
        /// </summary>
        private void getDataReader()
        {
            try
            {
                com = new System.Data.SqlClient.SqlCommand(sqlcmd, con);
                dr = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, "");
            }
        }
    }
}
