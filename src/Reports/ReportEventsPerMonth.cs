/*
 * Builds report tables of event counts for one or more model databases, either one row per model
 * over the optional date filter or one row per model per calendar month from FromDate to ToDate. A
 * caller adds model names with AddModel, sets the public flags and dates, then calls GetData,
 * GetData_Next or GetData4Report2. Each of these loops over the models (and months): a query text
 * is put in sqlcmd, a connection to that model's catalog is opened, getDataReader runs the text
 * into dr, and a writer method turns the reader rows into table rows. The steps hand data on
 * through shared fields (sqlcmd, con, dr, CurrentYear, CurrentMonth), so they must run in that
 * order and one at a time per instance. Errors are logged through the owner's log manager and not
 * passed on, so a model or month that fails simply yields no row.
 */
using System;
using System.Linq;

using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DetectorThinClient
{
    public class ReportEventsPerMonth
    {
        /// <summary>
        /// source of the server name and credentials (myDBManager), the log manager and the model
        /// repository used below
        /// </summary>
        private Program owner;

        /// <summary>
        /// table handed back by GetData and GetData4Report2; GetData_Next points it at the same
        /// object as ResultsUser
        /// </summary>
        public DataTable Results = null;
        public DataTable ResultsUser = null;
        public DataTable ResultsSystem=null;
        public DateTime FromDate,ToDate;

        /// <summary>
        /// switches the query form, adds the Year/Month column instead of Triggered, and makes the
        /// loops walk months as well as models
        /// </summary>
        public Boolean PerMonth = false;
        /// <summary>
        /// these flags only decide whether the date clauses are written into the query text; the
        /// parameters are bound either way
        /// </summary>
        public Boolean FilterFromDate = false;
        public Boolean FilterToDate = false;

        private string connStr;
        private SqlDataReader dr;
        private SqlConnection con;
        private SqlCommand com;
        /// <summary>
        /// query text left here by the getModelData methods and read by getDataReader
        /// </summary>
        string sqlcmd;
        int CurrentYear;
        int CurrentMonth;
       

        /// <summary>
        /// catalog names to query, in the order their rows appear; starts as one empty slot so the
        /// first AddModel can fill it
        /// </summary>
        private String[] modelsList = new string[1];
        /// <summary>
        /// one entry per row appended to ResultsUser and ResultsSystem, in the same order, holding
        /// that row's events outside classes 1-4
        /// </summary>
        private System.Collections.Generic.List<int> userNotClassified = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> systemNotClassified = new System.Collections.Generic.List<int>();

        public ReportEventsPerMonth(Program obj)
        {
            owner = obj;
        }
 
        /// <summary>
        /// the first name goes into the empty slot and each later one grows the array by one, so
        /// after adding "A" and then "B" the list is {"A", "B"}; a repeated name is added again and
        /// queried twice
        /// </summary>
        public void AddModel(String modelName)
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
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }

        /// <summary>
        /// builds the same connection string as getOpenConnection and opens it into con, returning
        /// true on success and false after logging a failure; it does not close a connection
        /// already held in con
        /// </summary>
        private bool buildConnectionStrings(string modelName)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                // Connection Timeout is in seconds, so opening may wait up to 900 seconds before
                // failing
                connStr = connStr + ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=900";
                    con = new SqlConnection(connStr);
                    con.Open();
                    return true;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
                return false;
            }

            }

        /// <summary>
        /// fills ResultsUser and ResultsSystem, then adds to each user row the matching counts of
        /// events that neither the user nor the system placed in classes 1-4
        /// </summary>
        public void GetData_Next()
        {
            try
            {
                // writeClassesToResults only appends, so the lists must be emptied here or row i
                // would pick up a count from an earlier run
                userNotClassified.Clear();
                systemNotClassified.Clear();
                GetDataUser();
                GetDataSystem();
                // this is a reference, so the two columns added next also appear in ResultsUser
                Results = ResultsUser;
                Results.Columns.Add("UnObserved");
                Results.Columns.Add("Unclassified");
                // row i is matched with entry i of both lists, which holds while both runs walk
                // the same models and months in the same order and each adds exactly one row and
                // one list entry per step
                for (int i = 0; i < Results.Rows.Count; i++)
                {
                    Results.Rows[i]["UnObserved"] = userNotClassified[i].ToString();
                    Results.Rows[i]["Unclassified"] = systemNotClassified[i].ToString();
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }
        
        /// <summary>
        /// builds the table of counts per user class (one row per model, or per model and month)
        /// and returns it, or null after logging an error
        /// </summary>
        public DataTable GetData()
        {
            try
            {
                 Results = new DataTable();
                 Results.Columns.Add("Model Name");
                // Year/Month has to be the second column because writeDataToResults fills the row
                // by position
                if (PerMonth) {
                     Results.Columns.Add("Year/Month"); 
                }
                 Results.Columns.Add("Total");
                 Results.Columns.Add("NC");
                 Results.Columns.Add("False");
                 Results.Columns.Add("Ignor");
                 Results.Columns.Add("Other");
                 Results.Columns.Add("True");

                int startYear;
                int startMonth;
                int EndYear;
                int EndMonth;
                int y;
                int m;

                if (!PerMonth)
                {
                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        getModelData(i);
                    }
                }

                if (this.PerMonth)
                {
                    startYear=FromDate.Year;
                    startMonth=FromDate.Month;
                    EndYear = this.ToDate.Year;
                    EndMonth = this.ToDate.Month;

                    y = startYear;
                    m = startMonth;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        y = startYear;
                        m = startMonth;
                        // each month is turned into one key, year*12+month, so the loop crosses
                        // year ends; from month 11 of year 1 to month 2 of year 2 the keys run 23
                        // to 26 and query months 11, 12, 1 and 2; if ToDate's month is earlier
                        // than FromDate's, no rows are added for any model
                        while ( (y*12+m) <= (EndYear*12+EndMonth))
                        {
                            CurrentYear = y;
                            CurrentMonth = m;

                            getModelData(i);
                            m++;
                            // after month 12 the count goes back to 1 in the next year
                            if (m > 12) 
                            {
                                m = 1;
                                y++;
                            }
                            
                        }
                    }
                }
                return Results;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
                return null;

            }
        }

       /// <summary>
       /// builds the count query for the model at modelIndex, opens its catalog, runs the query and
       /// adds one row to Results; a failure at any step is logged and the row for this model (or
       /// month) is left out
       /// </summary>
       private void getModelData(int modelIndex)
       {
           try
           {
               if (!this.PerMonth)
               {
                   sqlcmd = "select count(*) as NN, UserClassification from ModelEvents ";
                   // counts events with eventstatus 4 to 7 inclusive, grouped by
                   // UserClassification, with NULL kept as its own group
                   sqlcmd = sqlcmd + " with(nolock) Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                   if (this.FilterFromDate)
                   {
                       sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                   }
                   if (this.FilterToDate)
                   {
                       sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                   }
                   sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                   sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
               }
               else
               {
                   sqlcmd = "select count(*) as NN, UserClassification from ModelEvents with(nolock)";
                   sqlcmd = sqlcmd + " Where (eventstatus >= 4 and  eventstatus <=7)  ";
                   if (this.FilterFromDate)
                   {
                       sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                   }
                   if (this.FilterToDate)
                   {
                       sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                   }
                   sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                   // the month is matched on the year and month parts of PendingTimeStamp; when
                   // the date flags are also set, the first and last months are cut further by the
                   // exact FromDate and ToDate
                   sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = @Year";
                   sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = @Month";
                   sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
               }

               // the connection must be open before getDataReader runs sqlcmd on it; if
               // getDataReader throws, the catch below is reached and writeDataToResults is
               // skipped
               getOpenConnection(modelsList[modelIndex], owner.myDBManager.UserName, owner.myDBManager.Password);
             
               getDataReader();
               writeDataToResults(modelsList[modelIndex],modelIndex);
           }
           catch (Exception err)
           {
               owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
           }
                
            }

        /// <summary>
        /// same loop as GetData but fills ResultsUser through getModelDataUser, adding one
        /// userNotClassified entry per row
        /// </summary>
        public void GetDataUser()
        {
            try
            {
                ResultsUser = new DataTable();
                ResultsUser.Columns.Add("Model Name");
                if (PerMonth) { ResultsUser.Columns.Add("Year/Month"); }
                ResultsUser.Columns.Add("False");
                ResultsUser.Columns.Add("Ignor");
                ResultsUser.Columns.Add("Other");
                ResultsUser.Columns.Add("True");
                // Triggered, the total of all counted events, only exists when PerMonth is false,
                // and writeClassesToResults fills it only then
                if (!PerMonth){ ResultsUser.Columns.Add("Triggered");}
       
                int startYear;
                int startMonth;
                int EndYear;
                int EndMonth;
                int y;
                int m;

                if (!PerMonth)
                {
                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        getModelDataUser(i);
                    }
                }

                if (this.PerMonth)
                {
                    startYear = FromDate.Year;
                    startMonth = FromDate.Month;
                    EndYear = this.ToDate.Year;
                    EndMonth = this.ToDate.Month;

                    y = startYear;
                    m = startMonth;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        y = startYear;
                        m = startMonth;
                        while ((y * 12 + m) <= (EndYear * 12 + EndMonth))
                        {
                            CurrentYear = y;
                            CurrentMonth = m;

                            getModelDataUser(i);
                            m++;
                            if (m > 12)
                            {
                                m = 1;
                                y++;
                            }

                        }
                    }
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }

        /// <summary>
        /// same query as getModelData, but its rows go into ResultsUser split by user class, with
        /// the rest counted into userNotClassified
        /// </summary>
        private void getModelDataUser(int modelIndex)
        {
            try
            {
                if (!this.PerMonth)
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents with(nolock)";
                    sqlcmd = sqlcmd  + " Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                    if (this.FilterFromDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                    }
                    if (this.FilterToDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                    }
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
                }
                else
                {
                    sqlcmd = "select count(*) as NN, UserClassification from ModelEvents with(nolock)";
                    sqlcmd = sqlcmd + " Where (eventstatus >= 4 and  eventstatus <=7)  ";
                    if (this.FilterFromDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                    }
                    if (this.FilterToDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                    }
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = @Year";
                    sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = @Month";
                    sqlcmd = sqlcmd + " group by UserClassification order by UserClassification";
                }

                getOpenConnection(modelsList[modelIndex], owner.myDBManager.UserName, owner.myDBManager.Password);

                getDataReader();
                // the column name passed here must match the one in the select and group by above,
                // because the writer reads the class from that column
                writeClassesToResults(ResultsUser, modelsList[modelIndex], "UserClassification", userNotClassified);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }

        }

        /// <summary>
        /// same loop as GetDataUser but groups on SystemClassification and fills ResultsSystem and
        /// systemNotClassified
        /// </summary>
        public void GetDataSystem()
        {
            try
            {
                ResultsSystem = new DataTable();
                ResultsSystem.Columns.Add("Model Name");
                if (PerMonth)
                {
                    ResultsSystem.Columns.Add("Year/Month");
                }
                ResultsSystem.Columns.Add("False");
                ResultsSystem.Columns.Add("Ignor");
                ResultsSystem.Columns.Add("Other");
                ResultsSystem.Columns.Add("True");
                if (!PerMonth)
                {
                    ResultsSystem.Columns.Add("Triggered");
                }

                int startYear;
                int startMonth;
                int EndYear;
                int EndMonth;
                int y;
                int m;

                if (!PerMonth)
                {
                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        getModelDataSystem(i);
                    }
                }

                if (this.PerMonth)
                {
                    startYear = FromDate.Year;
                    startMonth = FromDate.Month;
                    EndYear = this.ToDate.Year;
                    EndMonth = this.ToDate.Month;

                    y = startYear;
                    m = startMonth;

                    for (int i = 0; i < modelsList.Length; i++)
                    {
                        y = startYear;
                        m = startMonth;
                        while ((y * 12 + m) <= (EndYear * 12 + EndMonth))
                        {
                            CurrentYear = y;
                            CurrentMonth = m;

                            getModelDataSystem(i);
                            m++;
                            if (m > 12)
                            {
                                m = 1;
                                y++;
                            }

                        }
                    }
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }

        /// <summary>
        /// builds the count query grouped by SystemClassification for one model (and month) and
        /// adds its row to ResultsSystem
        /// </summary>
        private void getModelDataSystem(int modelIndex)
        {
            try
            {
                if (!this.PerMonth)
                {
                    sqlcmd = "select count(*) as NN, SystemClassification from ModelEvents with(nolock)";
                    sqlcmd = sqlcmd + " Where (eventstatus >= 4 and  eventstatus <=7 ) ";
                    if (this.FilterFromDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                    }
                    if (this.FilterToDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                    }
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " group by SystemClassification order by SystemClassification";
                }
                else
                {
                    sqlcmd = "select count(*) as NN, SystemClassification from ModelEvents with(nolock)";
                    sqlcmd = sqlcmd + " Where (eventstatus >= 4 and  eventstatus <=7)  ";
                    if (this.FilterFromDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] >= @FromDate";
                    }
                    if (this.FilterToDate)
                    {
                        sqlcmd = sqlcmd + " and [PendingTimeStamp] <= @ToDate";
                    }
                    sqlcmd = sqlcmd + " and DATALENGTH(EventDetails) > 5 ";
                    sqlcmd = sqlcmd + " and Datepart(yy, [PendingTimeStamp]) = @Year";
                    sqlcmd = sqlcmd + " and Datepart(MM, [PendingTimeStamp]) = @Month";
                    sqlcmd = sqlcmd + " group by SystemClassification order by SystemClassification";
                }

                getOpenConnection(modelsList[modelIndex], owner.myDBManager.UserName, owner.myDBManager.Password);

                getDataReader();
                writeClassesToResults(ResultsSystem, modelsList[modelIndex], "SystemClassification", systemNotClassified);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }

        }

        // one row of the events counted by the classes 1-4 (False, Ignor, Other, True) of the column; the events of no class are kept apart
        private void writeClassesToResults(DataTable table, string modelName, string classColumn, System.Collections.Generic.List<int> notClassified)
        {
            // indexed by class value so that classes 1 to 4 land in slots 1 to 4; slot 0 stays
            // unused
            int[] counts = new int[5];
            int all = 0;
            int cls;
            try
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // a NULL class is treated as 0, so it only adds to the total
                        cls = dr[classColumn] == System.DBNull.Value ? 0 : (int)dr[classColumn];
                        if (cls >= 1 && cls <= 4)
                            counts[cls] += (int)dr["NN"];
                        all += (int)dr["NN"];
                    }
                    dr.Close();
                }
                DataRow row = table.NewRow();
                row["Model Name"] = modelName;
                if (PerMonth) row["Year/Month"] = CurrentYear.ToString() + "/" + CurrentMonth.ToString();
                row["False"] = counts[1].ToString();
                row["Ignor"] = counts[2].ToString();
                row["Other"] = counts[3].ToString();
                row["True"] = counts[4].ToString();
                if (!PerMonth) row["Triggered"] = all.ToString();
                table.Rows.Add(row);
                // e.g. groups (NULL, 3), (2, 5) and (7, 1) give Ignor 5, total 9 and an entry of 9
                // - 5 = 4
                notClassified.Add(all - counts[1] - counts[2] - counts[3] - counts[4]);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }
        /// <summary>
        /// builds a table with one row per alert policy row of each model, giving its History_
        /// counts and their total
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

                for (int i = 0; i < modelsList.Length; i++)
                {
                    getModelData4Report2(i);
                }
                return Results;
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
                return null;
            }
        }
        /// <summary>
        /// the policy query has no date or month clauses, so FromDate, ToDate and the month fields
        /// do not affect this report
        /// </summary>
        private void getModelData4Report2(int modelIndex)
        {
            try
            { 
                
                sqlcmd = "select [AlarmTypeKey],[AlertKey],[History_TP],[History_FP],[History_FN],[History_OT],[History_NC] from ModelAlertPolicy with(nolock)";
                sqlcmd = sqlcmd + " order by [AlarmTypeKey],[AlertKey]";

                getOpenConnection(modelsList[modelIndex], owner.myDBManager.UserName, owner.myDBManager.Password);

                // the learn step for this model runs before the reader, so the policy table is
                // read after it has finished
                doRunDetectorsLearns(modelsList[modelIndex]);
                getDataReader();

                writeDataToResults2(modelsList[modelIndex]);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }
        /// <summary>
        /// finds the first repository model whose Name equals modelName (exact, case-sensitive),
        /// makes sure it has an AlertPolicyManager, runs the detector learn and stamps
        /// ValidateDate_DetectorPerformence with the current time; if no model matches, nothing
        /// happens
        /// </summary>
        private void doRunDetectorsLearns(String modelName)
        {
            try
            {
            for (Int32 ModelIndex = 0; ModelIndex < owner.myDataRepository.Models.Length; ModelIndex++)
            {
                // models with no name are skipped so Equals is not called on null
                if (owner.myDataRepository.Models[ModelIndex].Name != null)
                {
                    if (owner.myDataRepository.Models[ModelIndex].Name.Equals(modelName))
                    {
                        if (owner.myDataRepository.Models[ModelIndex].myAlertPolicyManager == null)
                            owner.myDataRepository.Models[ModelIndex].myAlertPolicyManager = new GUI.AlertPolicyManager(owner, modelName, ModelIndex);
                        new GUI.DetectorsGoodBadLearning(owner, modelName, ModelIndex).RunDetectorsLearn();
                        owner.myDataRepository.Models[ModelIndex].ValidateDate_DetectorPerformence = DateTime.Now;
                        return;
                    }
                }
            }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }

        }

        /// <summary>
        /// builds the connection string from the owner's server name, the given catalog, user and
        /// password, then opens it into con; a failure is only logged, so the getDataReader call
        /// that follows fails on the unopened connection and the caller's catch skips the row
        /// </summary>
        private void getOpenConnection(string modelName,string user, string password)
        {
            try
            {
                connStr = "Server = " + owner.myDBManager.ServerName.Trim();
                connStr = connStr + "; Initial Catalog =" + modelName.Trim();
                connStr = connStr + ";UID=" + user + ";Password=" + password + ";Connection Timeout=900";
                // the previous connection is closed before a new one replaces it in con
                if (con != null) con.Close();
                con = new SqlConnection(connStr);
                con.Open();
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }

        /// <summary>
        /// runs sqlcmd on con and leaves the open reader in dr for the writer methods, which close
        /// it
        /// </summary>
        private void getDataReader()
        {
            try
            {
                com = new SqlCommand(sqlcmd, con);
                // all four parameters are bound on every query, but each query text only refers to
                // those its own clauses added
                com.Parameters.Add("@FromDate", SqlDbType.DateTime2).Value = FromDate;
                com.Parameters.Add("@ToDate", SqlDbType.DateTime2).Value = ToDate;
                com.Parameters.Add("@Year", SqlDbType.Int).Value = CurrentYear;
                com.Parameters.Add("@Month", SqlDbType.Int).Value = CurrentMonth;
                // CloseConnection makes closing the reader also close con, so the writer's
                // dr.Close ends this model's connection
                dr = com.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
                // rethrowing stops the calling getModel method before its writer runs, so a failed
                // query adds no row instead of a row built from a stale dr
                throw;
            }
        }
        /// <summary>
        /// sums the grouped counts from dr into NC, TP, FN, FP and OT and appends one row of
        /// strings to Results, with a Year/Month cell when PerMonth is true
        /// </summary>
        private void writeDataToResults(string modelName,int _modelIndex)
        {
            int NC = 0;
            int TP = 0;
            int OT = 0;
            int FN = 0;
            int FP = 0;
            int Total = 0;
            string[] newRow = new string[7];
            Boolean newData = false;
            int _userCls=0;
            int _No = 0;
            try
            {                  
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // reset for each row so a NULL group, already counted into NC above,
                        // matches none of the class checks below
                        _userCls = -1;
                        if (dr["UserClassification"] == System.DBNull.Value)
                        {
                            _No = (int)dr["NN"];
                            NC = NC + _No;
                        }
                        else
                        {
                            _userCls = (int)dr["UserClassification"];
                            _No = (int)dr["NN"];
                        }
                        // class 0 counts as not classified, the same as NULL
                        if (_userCls == 0)
                        {
                            NC = NC + _No;
                        }
                        if (_userCls == (int)Definitions.UserClassification.TP)
                        {
                            TP = TP + _No;
                        }
                        if (_userCls == (int)Definitions.UserClassification.FN)
                        {
                            FN = FN + _No;
                        }
                        if (_userCls == (int)Definitions.UserClassification.FP)
                        {
                            FP = FP + _No;
                        }
                        if (_userCls == (int)Definitions.UserClassification.OT)
                        {
                            OT = OT + _No;
                        }
                    }
                    dr.Close();
                }
                // Total is the sum of the five buckets, so groups whose class matches none of them
                // are left out of Total
                Total = NC + TP + FN + FP + OT;
                if (!this.PerMonth)
                {
                    // Rows.Add fills columns by position, so FP goes into "False", FN into
                    // "Ignor", OT into "Other" and TP into "True"; the per-month array shifts
                    // these by one to make room for Year/Month
                    newRow = new string[7];
                    newRow[0] = modelName;
                    newRow[1] = Total.ToString();
                    newRow[2] = NC.ToString();
                    newRow[3] = FP.ToString();
                    newRow[4] = FN.ToString();
                    newRow[5] = OT.ToString();
                    newRow[6] = TP.ToString();
                    this.Results.Rows.Add(newRow);
                }
                else
                {
                    newRow = new string[8];
                    newRow[0] = modelName;
                    newRow[1] = CurrentYear.ToString() + "/" + CurrentMonth.ToString();
                    newRow[2] = Total.ToString();
                    newRow[3] = NC.ToString();
                    newRow[4] = FP.ToString();
                    newRow[5] = FN.ToString();
                    newRow[6] = OT.ToString();
                    newRow[7] = TP.ToString();
                    this.Results.Rows.Add(newRow);
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }
        /// <summary>
        /// appends one Results row for each ModelAlertPolicy row of the model: alarm type name,
        /// alert key, the five History_ counts and their sum in Total
        /// </summary>
        private void writeDataToResults2(string modelName)
        {
            string[] newRow = new string[9];
            string alarmType;
            Boolean newData = false;
            int alarms = 0; ;
            try
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // Enum.GetName returns null for a key with no defined AlarmType name, so
                        // that Detector cell is left empty
                        alarmType = Enum.GetName(typeof(Definitions.AlarmType),(int)dr["AlarmTypeKey"]);
                        newRow[0] = modelName;
                        newRow[1] = alarmType;
                        newRow[2] = ((string)dr["AlertKey"]).ToString();
                        alarms = 0;
                        // a NULL count is shown as "0" and adds nothing to the total; e.g. TP 3,
                        // FP NULL, FN 1, OT 0 and NC 2 give FP "0" and Total 6
                        if (dr["History_TP"] != System.DBNull.Value)
                        {
                            newRow[4] = ((int)dr["History_TP"]).ToString();
                            alarms += (int)dr["History_TP"];
                        }
                        else
                        {
                            newRow[4] = "0";
                        }
                        if (dr["History_FP"] != System.DBNull.Value)
                        {
                            newRow[5] = ((int)dr["History_FP"]).ToString();
                            alarms += (int)dr["History_FP"];
                        }
                        else
                        {
                            newRow[5] = "0";
                        }
                        if (dr["History_FN"] != System.DBNull.Value)
                        {
                            newRow[6] = ((int)dr["History_FN"]).ToString();
                            alarms += (int)dr["History_FN"];
                        }
                        else
                        {
                            newRow[6] = "0";
                        }
                        if (dr["History_OT"] != System.DBNull.Value)
                        {
                            newRow[7] = ((int)dr["History_OT"]).ToString();
                            alarms += (int)dr["History_OT"];
                        }
                        else
                        {
                            newRow[7] = "0";
                        }
                        if (dr["History_NC"] != System.DBNull.Value)
                        {
                            newRow[8] = ((int)dr["History_NC"]).ToString();
                            alarms += (int)dr["History_NC"];
                        }
                        else
                        {
                            newRow[8] = "0";
                        }
                        // Total is written after the five counts because it is their running sum
                        newRow[3] = alarms.ToString();

                        Results.Rows.Add(newRow);
                    }
                    dr.Close();
                }
            }
            catch (Exception err)
            {
                owner.myLogManager.AddLine2LogFile(err.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, (int)Definitions.MessageIcons.messageError, "");
            }
        }
    }
}
