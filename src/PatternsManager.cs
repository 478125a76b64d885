/*
 * Keeps a catalog of patterns in the PatternsList table of the EDSPatterns database and stores
 * each pattern's time series in its own table, named P_ plus the five-digit id. It then runs fit
 * sessions that compare a stored pattern with a target database's ModelData one day at a time.
 * Each day's per-sample results go into PatternSessionResults, one classification per day goes
 * into PatternAnalysisClass, and detected events can be written to AutoRunResults. CalcPerformence
 * later scores those classifications against user labels. Every query first calls BuildConStr and
 * then openDB on a slot of the shared connection, command and reader arrays. The loaders leave
 * their output in PatternRawData or ModelRawData, and the fit code reads it from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
namespace DetectorThinClient
{
    /// <summary>
    /// Holds pattern definitions, loaded series, session results and score counters as public state
    /// shared with its callers. Runs the load, fit and score steps on that state.
    /// </summary>
    public class PatternsManager
    {
        /// <summary>
        /// Supplies the server name, database credentials and log manager used by every method
        /// here. It must be set before anything else, because every catch block writes to its log.
        /// </summary>
        public Program owner;
        /// <summary>
        /// Maps a model's semantic variable name to its column name and returns that variable's six
        /// limits.
        /// </summary>
        public Patterns_External_Source myPatterns_External_Source;
        public CalcPatternWindowStatistics myCalcPatternWindowStatistics = null;
        /// <summary>
        /// Replaced with a new runner for each fitted day. The per-sample results are read back
        /// from it right after calcFit.
        /// </summary>
        private Patterns_Runner myPatterns_Runner = null;

        /// <summary>
        /// Mirror of the PatternsList table, ordered by Id and rebuilt after every add, remove or
        /// update. Callers find rows by PatternId through GetPatternIndexById and use the returned
        /// index in the load and fit methods.
        /// </summary>
        public Definitions.Pattern[] PatternsList = new Definitions.Pattern[1];
        /// <summary>
        /// Three connection slots. Slot 0 serves the EDSPatterns catalog, slot 1 the pattern's base
        /// series and slot 2 the target model database. Each query overwrites the entries for its
        /// slot.
        /// </summary>
        private string[] connectionStr = new string[3];
        private string[] sqlcmd = new string[3];
        private SqlDataReader[] dr = new SqlDataReader[3];
        private SqlConnection[] con = new SqlConnection[3];
        private SqlCommand[] com = new SqlCommand[3];
        /// <summary>
        /// Base pattern series left by the last LoadPatternBase call, trimmed to the number of rows
        /// read.
        /// </summary>
        public Definitions.PatternTimeSeries[] PatternRawData = new Definitions.PatternTimeSeries[1];
        /// <summary>
        /// Target series left by the last LoadTargetData call, one entry per ModelData row in
        /// timestamp order.
        /// </summary>
        public Definitions.PatternTimeSeries[] ModelRawData = new Definitions.PatternTimeSeries[1];
        /// <summary>
        /// One classification per fitted day, keyed the same way as PatternSessionResults.
        /// UserClass comes from SetUserClassification, and CalcPerformence fills in Results.
        /// </summary>
        public SortedList<string, Definitions.PatternClassification> PatternAnalysisClass = new SortedList<string, Definitions.PatternClassification>();
        private Definitions.PatternTimeSeries[] PatternRunResultSingleDay = new Definitions.PatternTimeSeries[1];
        /// <summary>
        /// Per-sample fit output for each fitted day. Each key holds the target database, the day
        /// and that day's highest pattern result.
        /// </summary>
        public SortedList<string,Definitions.PatternTimeSeries[]> PatternSessionResults = new SortedList<string, Definitions.PatternTimeSeries[]>();
        public SortedList<string, Definitions.PatternWindowStatistics[]> PatternWindowStatisticsList = new SortedList<string, Definitions.PatternWindowStatistics[]>();
        public SortedList<string, string> PatternWindowsProperties = new SortedList<string, string>();
        public string LastSavePatternResults = "";
        /// <summary>
        /// Describes the day being fitted, as text that other code can show while a session runs.
        /// </summary>
        public string CurrentRunningJob = "";
        public int DataFilteringOption = 0;

        /// <summary>
        /// Confusion counts from the last CalcPerformence call. TotalCases is the number of
        /// classifications scored.
        /// </summary>
        public int TP = 0;
        public int TN = 0;
        public int FP = 0;
        public int FN = 0;
        public int NC = 0;
        public int TotalCases = 0;
        /// <summary>
        /// Checked before each day of RunPatternFitSession. Setting it stops the session after the
        /// day in progress.
        /// </summary>
        public bool StopAll = false;
        public int Minutes_Per_Step = 1;
        /// <summary>
        /// When true, each fitted day also scans its results for spans above the pattern's trigger
        /// and writes each closed span to AutoRunResults.
        /// </summary>
        public bool UpdateDatabaseWithResults = false;

        /// <summary>
        /// Sets owner first so that a failure in the constructor can still be logged. Then builds
        /// the external source and loads the pattern catalog. If the catalog load fails,
        /// PatternsList keeps its one-element default from the field initializer.
        /// </summary>
        public PatternsManager(Program obj)
        {
            try
            {
                owner = obj;
                myPatterns_External_Source = new Patterns_External_Source(obj);
                loadPatternsList();
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Drops only the per-day session series. PatternAnalysisClass and the score counters stay
        /// as they are.
        /// </summary>
        public void Reset()
        {
            try
            {
                PatternSessionResults = new SortedList<string, Definitions.PatternTimeSeries[]>();
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Deletes AutoRunResults rows for one pattern, measurement and model whose span lies
        /// wholly inside startTime to endTime. A row that only partly overlaps the range is kept.
        /// Null strings are matched as empty strings. Returns false after logging if any step
        /// throws.
        /// </summary>
        public bool ClearOldResults(string aPattern, string Measurment, string modelName,DateTime startTime,DateTime endTime)
        {
            try
            {
                string sqlcmd = "delete from AutoRunResults ";
                sqlcmd += " where PatternTag = @PatternTag ";
                sqlcmd += " and Measurement = @Measurement ";
                sqlcmd += " and ModelName = @ModelName ";
                // The bounds are written into the SQL as text in the same yyyy/MM/dd HH:mm:ss form
                // that the insert methods use.
                sqlcmd += " and StartTimeStamp >= '" + startTime.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlcmd += " and EndTimeStamp <= '" + endTime.ToString("yyyy/MM/dd HH:mm:ss") + "' ";

                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@PatternTag", aPattern ?? "");
                com[0].Parameters.AddWithValue("@Measurement", Measurment ?? "");
                com[0].Parameters.AddWithValue("@ModelName", modelName ?? "");
                com[0].ExecuteNonQuery();

                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Linear scan that returns the index of the first entry with this PatternId, or -1 when
        /// none matches.
        /// </summary>
        public int GetPatternIndexById(int patternId)
        {
            try
            {
                for (int i = 0; i < PatternsList.Length; i++)
                {
                    if (PatternsList[i].PatternId == patternId)
                        return i;
                }
                return -1;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return -1;
            }
        }
        #region Data MOI Methods
        /// <summary>
        /// Inserts a catalog row from the given pattern and reloads PatternsList, so the Id
        /// assigned by the database becomes visible to callers. PatternId itself is not sent. Text
        /// fields go in as parameters, with null stored as an empty string. Enums, numbers and
        /// dates are written into the SQL text.
        /// </summary>
        public bool AddPattern(Definitions.Pattern aPattern)
        {
            try
            {
                string sqlcmd = "Insert into PatternsList ([PatternTag],[Description],[ModelName],[Measurement],[Status],[Type],[StartTimeStamp],[EndTimeStamp],[DisplayStartTime],[DisplayEndTime],[YAxisScaleMethod],[YMinManual],[YMaxManual],[Properties]) values (";
                sqlcmd += "@PatternTag,";
                sqlcmd += "@Description,";
                sqlcmd += "@ModelName,";
                sqlcmd += "@Measurement,";
                // Status and Type are stored as the integer values of their enums.
                // loadPatternsList casts them back.
                sqlcmd += ((int)aPattern.Status).ToString() + ",";
                sqlcmd += ((int)aPattern.Type).ToString() + ",";
                sqlcmd += "'" + aPattern.EventStartTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                sqlcmd += "'" + aPattern.EventEndTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                sqlcmd += "'" + aPattern.DisplayStartTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                sqlcmd += "'" + aPattern.DisplayEndTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                sqlcmd += aPattern.YAxisScaleMethod.ToString() + ",";
                // The invariant culture keeps the decimal point a dot whatever the machine's
                // locale, so a value such as 1.5 is not written as 1,5.
                sqlcmd += aPattern.YAxisManualMin.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
                sqlcmd += aPattern.YAxisManualMax.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
                sqlcmd += "@Properties)";

                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@PatternTag", aPattern.PatternTag ?? "");
                com[0].Parameters.AddWithValue("@Description", aPattern.Description ?? "");
                com[0].Parameters.AddWithValue("@ModelName", aPattern.ModelName ?? "");
                com[0].Parameters.AddWithValue("@Measurement", aPattern.Measurement ?? "");
                com[0].Parameters.AddWithValue("@Properties", aPattern.Properties ?? "");
                com[0].ExecuteNonQuery();
                loadPatternsList();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Deletes the catalog row with this Id and reloads PatternsList. Only the catalog row is
        /// deleted, and the pattern's P_ series table is not touched.
        /// </summary>
        public bool RemovePattern(string Id)
        {
            try
            {
                string sqlcmd = "delete from PatternsList where  Id = @Id";
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@Id", Id ?? "");
                com[0].ExecuteNonQuery();
                loadPatternsList();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Rewrites every catalog column except PatternTag for the row whose Id equals
        /// aPattern.PatternId, then reloads PatternsList. A PatternId with no matching row changes
        /// nothing and still returns true.
        /// </summary>
        public bool UpdatePattern(Definitions.Pattern aPattern)
        {
            try
            {
                string sqlcmd = "Update PatternsList set ";
                sqlcmd += " Description = @Description,";
                sqlcmd += " ModelName = @ModelName,";
                sqlcmd += " Measurement = @Measurement,";
                sqlcmd += " Status = " + ((int)aPattern.Status).ToString() + ",";
                sqlcmd += " Type = " + ((int)aPattern.Type).ToString() + ", ";
                sqlcmd += " StartTimeStamp = '" + aPattern.EventStartTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "', ";
                sqlcmd += " EndTimeStamp = '" + aPattern.EventEndTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "', ";
                sqlcmd += " DisplayStartTime = '" + aPattern.DisplayStartTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "', ";
                sqlcmd += " DisplayEndTime = '" + aPattern.DisplayEndTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "', ";
                sqlcmd += " YAxisScaleMethod = " + aPattern.YAxisScaleMethod.ToString() + ", ";
                sqlcmd += " YMinManual = " + aPattern.YAxisManualMin.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
                sqlcmd += " YMaxManual = " + aPattern.YAxisManualMax.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
                sqlcmd += " Properties = @Properties ";
                sqlcmd += " Where Id = " + aPattern.PatternId.ToString();
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@Description", aPattern.Description ?? "");
                com[0].Parameters.AddWithValue("@ModelName", aPattern.ModelName ?? "");
                com[0].Parameters.AddWithValue("@Measurement", aPattern.Measurement ?? "");
                com[0].Parameters.AddWithValue("@Properties", aPattern.Properties ?? "");
                com[0].ExecuteNonQuery();
                loadPatternsList();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }

        }
        public bool EvaluateDataSet(string database, string varName, DateTime startDate, DateTime endDate)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Rebuilds PatternsList from the catalog table in Id order. The array is emptied only
        /// after the reader opens, so a failure to connect or query leaves the previous list in
        /// place.
        /// </summary>
        private void loadPatternsList()
        {
            String sqlcmd;
            int ptr = 0;
            try
            { 
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                sqlcmd = "select * from PatternsList  WITH(NOLOCK) order by Id";
                com[0] = new SqlCommand(sqlcmd, con[0]);
                dr[0] = com[0].ExecuteReader();
                // After this point an empty table gives a zero-length list. A failure partway
                // through leaves the rows read so far.
                PatternsList = new Definitions.Pattern[0];
                if (dr[0] != null)
                {
                  if (dr[0].HasRows)
                     {
                         while (dr[0].Read())
                         {
                            // The array grows by one per row, and each column is written into the
                            // new last slot.
                            Array.Resize(ref PatternsList, PatternsList.Length + 1);
                            ptr= PatternsList.Length - 1;
                            // These columns are cast directly, so a null in any of them throws and
                            // ends the load at this row.
                            PatternsList[ptr].PatternId = (int)dr[0]["Id"];
                            PatternsList[ptr].PatternTag = (string)dr[0]["PatternTag"];
                            PatternsList[ptr].Description = (string)dr[0]["Description"];
                            PatternsList[ptr].ModelName = (string)dr[0]["ModelName"];
                            PatternsList[ptr].Measurement = (string)dr[0]["Measurement"];
                            PatternsList[ptr].Status = (Definitions.PatternStatus)dr[0]["Status"];
                            PatternsList[ptr].Type = (Definitions.PatternType)dr[0]["Type"];
                            PatternsList[ptr].EventStartTimeStamp = (DateTime)dr[0]["StartTimeStamp"];
                            PatternsList[ptr].EventEndTimeStamp = (DateTime)dr[0]["EndTimeStamp"];
                             // Optional columns. A null leaves the field at its default value.
                             if (dr[0]["YAxisScaleMethod"] != DBNull.Value)
                                  PatternsList[ptr].YAxisScaleMethod = (int)dr[0]["YAxisScaleMethod"];
                             if (dr[0]["DisplayStartTime"] != DBNull.Value)
                                  PatternsList[ptr].DisplayStartTimeStamp = (DateTime)dr[0]["DisplayStartTime"];
                             if (dr[0]["DisplayEndTime"] != DBNull.Value)
                                  PatternsList[ptr].DisplayEndTimeStamp = (DateTime)dr[0]["DisplayEndTime"];
                             if (dr[0]["YMinManual"] != DBNull.Value)
                                  PatternsList[ptr].YAxisManualMin = (double)dr[0]["YMinManual"];
                             if (dr[0]["YMaxManual"] != DBNull.Value)
                                 PatternsList[ptr].YAxisManualMax = (double)dr[0]["YMaxManual"];
                             if (dr[0]["Properties"] != DBNull.Value)
                                 PatternsList[ptr].Properties = (string)dr[0]["Properties"];
                         }
                     }
                }
                dr[0].Close();
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Builds the connection string for one slot from the owner's server name and the database
        /// manager's credentials, with a 60-second connect timeout. Only the string is built here,
        /// and openDB must be called afterwards to connect.
        /// </summary>
        private void BuildConStr(int index, string dbname)
        {
            try
            {
                connectionStr[index] = "Server = " + owner.ServerName.Trim();
                connectionStr[index] += "; Initial Catalog = " + dbname;
                connectionStr[index] += ";UID=" + owner.myDBManager.UserName + ";Password=" + owner.myDBManager.Password + ";Connection Timeout=60";
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Opens a new connection for the slot from the string stored by BuildConStr and replaces
        /// whatever connection the slot held before. ClearPool then clears the ADO.NET pool for
        /// that connection's string. Returns false after logging if the open fails. The callers go
        /// on regardless, and their next command fails and is caught.
        /// </summary>
        private bool openDB(int index)
        {
            try
            {
                con[index] = new SqlConnection(connectionStr[index]);
                con[index].Open();
                SqlConnection.ClearPool(con[index]);
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }

        }
        #endregion
        #region Pattern Data Injestion

        /// <summary>
        /// Loads the pattern's base series from its own model database and refreshes the pattern's
        /// limits. The semantic name is turned into a column name, and the ModelData rows between
        /// the two timestamps (inclusive) are read into PatternRawData.
        /// </summary>
        public bool LoadPatternBaseDataFromSource(int idx, DateTime startTimeStamp, DateTime endTimeStamp, string semanticVarName)
        {
            String sqlcmd;
            int ptr = 0;
            try
            {
                string varName = myPatterns_External_Source.getVarNameForSemanticName(PatternsList[idx].ModelName, semanticVarName);
                double[] limits = myPatterns_External_Source.getLimitsForVarName(PatternsList[idx].ModelName, varName);
                // The six limits are copied by position: valid high, valid low, user high, user
                // low, stat high, stat low.
                PatternsList[idx].ValidHigh = limits[0];
                PatternsList[idx].ValidLow = limits[1];
                PatternsList[idx].UserHigh = limits[2];
                PatternsList[idx].UserLow = limits[3];
                PatternsList[idx].StatHigh = limits[4];
                PatternsList[idx].StatLow = limits[5];
                // Slot 1 connects to the database named after the pattern's ModelName.
                BuildConStr(1, PatternsList[idx].ModelName);
                openDB(1);
                sqlcmd = "Select TimeStamp," + QuoteIdentifier(varName) + " as varname from ModelData WITH(NOLOCK) ";
                sqlcmd += " where TimeStamp >='" + startTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlcmd += " and TimeStamp <='" + endTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlcmd += " order by Timestamp asc ";
                com[1] = new SqlCommand(sqlcmd, con[1]);
                dr[1] = com[1].ExecuteReader();
                // Starts with 1440 slots and grows by 1000 when full, then trims to the row count.
                // For example, 2000 rows fill 1440 slots, grow to 2440 and are trimmed to 2000. No
                // rows give an empty array.
                PatternRawData = new Definitions.PatternTimeSeries[1440];
                while (dr[1].Read())
                {
                    if (ptr > PatternRawData.Length - 1)
                        Array.Resize(ref PatternRawData, PatternRawData.Length + 1000);
                    PatternRawData[ptr].TimeStamp = (System.DateTime)dr[1]["Timestamp"];
                    // A null value in the column fails this cast, which ends the load with false.
                    PatternRawData[ptr].VarVal = (double)dr[1]["varname"];
                    ptr++;
                }
                dr[1].Close();
                Array.Resize(ref PatternRawData, ptr);
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Loads the whole stored series from the pattern's P_ table into PatternRawData in
        /// timestamp order, with no time filter. It also refreshes the six limits the same way
        /// LoadPatternBaseDataFromSource does. SavePatternToDB or ImportFromFile must have created
        /// the table first.
        /// </summary>
        public bool LoadPatternBaseDataFromCentralDatabase(int idx, string semanticVarName)
        {
            String sqlcmd;
            int ptr = 0;
            try
            {
                string varName = myPatterns_External_Source.getVarNameForSemanticName(PatternsList[idx].ModelName, semanticVarName);
                double[] limits = myPatterns_External_Source.getLimitsForVarName(PatternsList[idx].ModelName, varName);
                PatternsList[idx].ValidHigh = limits[0];
                PatternsList[idx].ValidLow = limits[1];
                PatternsList[idx].UserHigh = limits[2];
                PatternsList[idx].UserLow = limits[3];
                PatternsList[idx].StatHigh = limits[4];
                PatternsList[idx].StatLow = limits[5];

                BuildConStr(1, "EDSPatterns");
                openDB(1);
                // The id is padded to five digits, so pattern 42 reads from table P_00042.
                string pTable = "P_" + PatternsList[idx].PatternId.ToString("00000");
                sqlcmd = "Select [TimeStamp],[TheVal] from " + pTable + " WITH(NOLOCK) ";
                sqlcmd += " order by Timestamp asc ";
                com[1] = new SqlCommand(sqlcmd, con[1]);
                dr[1] = com[1].ExecuteReader();
                PatternRawData = new Definitions.PatternTimeSeries[1440];
                while (dr[1].Read())
                {
                    if (ptr > PatternRawData.Length - 1)
                        Array.Resize(ref PatternRawData, PatternRawData.Length + 1000);
                    PatternRawData[ptr].TimeStamp = (System.DateTime)dr[1]["Timestamp"];
                    PatternRawData[ptr].VarVal = (double)dr[1]["TheVal"];
                    ptr++;
                }
                dr[1].Close();
                Array.Resize(ref PatternRawData, ptr);
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }
        }

        /// <summary>
        /// Reads one variable from the target database's ModelData over an inclusive time range
        /// into ModelRawData, using slot 2. The array starts at 1000 slots, grows by 1000 and is
        /// trimmed to the rows read.
        /// </summary>
        public bool LoadTargetData(string targetDatabase, DateTime startTimeStamp, DateTime endTimeStamp, string varName)
        {
            String sqlcmd;
            int ptr = 0;
            try
            {
                BuildConStr(2, targetDatabase);
                openDB(2);
                sqlcmd = "Select TimeStamp," + QuoteIdentifier(varName) + " as varname from ModelData WITH(NOLOCK) ";
                sqlcmd += " where TimeStamp >='" + startTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlcmd += " and TimeStamp <='" + endTimeStamp.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                sqlcmd += " order by Timestamp asc ";
                com[2] = new SqlCommand(sqlcmd, con[2]);
                dr[2] = com[2].ExecuteReader();
                ModelRawData = new Definitions.PatternTimeSeries[1000];
                while (dr[2].Read())
                {
                    if (ptr > ModelRawData.Length - 1)
                        Array.Resize(ref ModelRawData, ModelRawData.Length + 1000);
                    ModelRawData[ptr].TimeStamp = (System.DateTime)dr[2]["Timestamp"];
                    ModelRawData[ptr].VarVal = (double)dr[2]["varname"];
                    ptr++;
                }
                dr[2].Close();
                Array.Resize(ref ModelRawData, ptr);
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket inside it, so the name
        /// reaches the SQL as a single identifier. For example, a]b becomes [a]]b] and null becomes
        /// [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Same lookup as GetPatternIndexById. The argument is a PatternId, and the result is an
        /// array index or -1.
        /// </summary>
        public int GetPatternById(int idx )
        {
            try
            {
                for (int i = 0; i < PatternsList.Length; i++)
                {
                    if (PatternsList[i].PatternId == idx)
                        return i;
                }
                return -1;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return -1;
            }
        }
        #endregion
        #region Pattern Run Methods
        /// <summary>
        /// Runs the one-day fit for each day from startDate up to and including endDate, comparing
        /// full DateTime values. A start at 08:00 on day 1 with an end at midnight of day 3 runs
        /// day 1 and day 2, because the next start, 08:00 on day 3, is past the end. The results
        /// file of CalcPatternWindowStatistics is opened before the loop and closed after it.
        /// </summary>
        public void RunPatternFitSession(DateTime startDate, DateTime endDate, int patternIndsex, string TargetDatabase)
        {
            DateTime currDate;
            string uniqueNameForPatternWindows = "";
            try
            {
                currDate = startDate;
                // The windows statistics are keyed by model, tag and measurement joined with a
                // vertical bar.
                uniqueNameForPatternWindows = PatternsList[patternIndsex].ModelName + "|" + PatternsList[patternIndsex].PatternTag
                                                    + "|" + PatternsList[patternIndsex].Measurement;
                myCalcPatternWindowStatistics = new CalcPatternWindowStatistics(this, uniqueNameForPatternWindows, TargetDatabase);
                myCalcPatternWindowStatistics.OpenResultsFile();

                while (currDate.CompareTo(endDate) <= 0 && !StopAll)
                {                   
                   CurrentRunningJob = "Database:" + TargetDatabase +  "  Target Date:" + currDate.ToString("yyyy/MM/dd");
                   RunPatternFit_OneDay_ForModel(currDate,startDate, endDate, patternIndsex,TargetDatabase);
                   currDate = currDate.AddDays(1);
                   // Lets the UI thread process pending messages between days, so StopAll can be
                   // set from the UI while the session runs.
                   Application.DoEvents();
                   Thread.Sleep(10);
                }
                myCalcPatternWindowStatistics.CloseResultsFile();
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }

        }
        /// <summary>
        /// Fits one day. It reloads the stored pattern, loads the target window, runs
        /// Patterns_Runner, and records per-sample results plus one classification keyed by
        /// database, day and peak result. When UpdateDatabaseWithResults is set, it also writes
        /// each closed span above the trigger to AutoRunResults. Any failure is logged and that day
        /// produces no results.
        /// </summary>
        public void RunPatternFit_OneDay_ForModel(DateTime theDate, DateTime GUIStartDate,DateTime GUIEndDate, int patternIndsex,string TargetDatabase)
        {
            double[] basePatternData = new double[1];
            DateTime[] basePaternTimeStamps = new DateTime[1];
            double[] testTargetValues = new double[1];
            DateTime[] testTimeStamps = new DateTime[1];
            
            DateTime startLocalEvent;
            DateTime endLocalEvent;
            DateTime startDetectedEvent = new DateTime();
            DateTime endDetectedEvent = new DateTime();

            string patternTag;
            string targetDataVariable;
            string patternModel;
            string targetDataVariableSemanticName;
            double maxPatternValue = 0;
            double maxSubPatternValue = 0;
            bool GoodSignal = false;
            string resultsKey = "";
            int localEventid = -1;
            bool localPatternDetection;
            bool fitCompleted;
            Definitions.PatternClassification patternClassification;
            patternClassification = new Definitions.PatternClassification();

            try
            {
                patternTag = PatternsList[patternIndsex].PatternTag;
                targetDataVariable = PatternsList[patternIndsex].Measurement;
                patternModel = PatternsList[patternIndsex].ModelName;
                // Measurement holds the semantic name. The column read from the target database is
                // the name it maps to.
                targetDataVariableSemanticName = myPatterns_External_Source.getVarNameForSemanticName(patternModel, targetDataVariable);
                
                // The base series is read from the P_ table again for every day. The return value
                // is not checked, so a failed load leaves PatternRawData as it was before.
                LoadPatternBaseDataFromCentralDatabase(patternIndsex,targetDataVariable);
                basePatternData = new double[PatternRawData.Length];
                basePaternTimeStamps = new DateTime[PatternRawData.Length];
                for (int k = 0; k < basePatternData.Length; k++)
                {
                     basePatternData[k] = PatternRawData[k].VarVal;
                     basePaternTimeStamps[k] = PatternRawData[k].TimeStamp;
                    
                } // fill patten array and timestamp array
                // Runs over more than one day fit the whole calendar day of theDate, midnight to
                // the next midnight. A run that starts and ends on the same day of the year uses
                // the exact start and end the caller gave. Only DayOfYear is compared, so the year
                // plays no part.
                if (GUIStartDate.DayOfYear != GUIEndDate.DayOfYear)
                {
                  startLocalEvent = new DateTime(theDate.Year, theDate.Month, theDate.Day, 0, 0, 0);
                  endLocalEvent = startLocalEvent.AddDays(1);
                }
                else
                {
                  startLocalEvent = GUIStartDate;
                  endLocalEvent = GUIEndDate;
                }
                // Without target data the day ends here and adds nothing to the session results.
                if (!LoadTargetData(TargetDatabase, startLocalEvent, endLocalEvent, targetDataVariableSemanticName))
                    return;
                testTargetValues = new double[ModelRawData.Length];
                testTimeStamps = new DateTime[ModelRawData.Length];
                for (int k = 0; k < testTargetValues.Length; k++)
                {
                    testTargetValues[k] = ModelRawData[k].VarVal;
                    testTimeStamps[k] = ModelRawData[k].TimeStamp;
                } // fill target data array and timestamp array
                // The pattern's TriggerValue goes to the runner, which gives a result and a
                // detection flag for each target sample.
                myPatterns_Runner = new Patterns_Runner(this, basePatternData, testTargetValues, testTimeStamps, PatternsList[patternIndsex].TriggerValue, TargetDatabase);
                fitCompleted = myPatterns_Runner.calcFit(patternTag);
                if (fitCompleted)
                {
                    PatternRunResultSingleDay = new Definitions.PatternTimeSeries[testTargetValues.Length];
                    localPatternDetection = false;
                    for (int k = 0; k < testTargetValues.Length; k++)
                    {
                        PatternRunResultSingleDay[k].VarVal = testTargetValues[k];
                        PatternRunResultSingleDay[k].TimeStamp = testTimeStamps[k];
                        PatternRunResultSingleDay[k].PatternResult = myPatterns_Runner.GetPatternRusult(k);
                        PatternRunResultSingleDay[k].PatternDetect = myPatterns_Runner.GetPatternClass(k);
                        // The peak starts at 0, so a day whose results are all zero or below
                        // records 0.000.
                        if (PatternRunResultSingleDay[k].PatternResult > maxPatternValue)
                            maxPatternValue = PatternRunResultSingleDay[k].PatternResult;
                        if (PatternRunResultSingleDay[k].PatternDetect)
                            localPatternDetection = true;
                    }
                    Application.DoEvents();
                    Thread.Sleep(10);
                    // The key looks like TargetDb | <day> |  0.873. If the same database, day and
                    // rounded peak come up again, Add throws and the catch ends the day's run
                    // before a classification is stored.
                    resultsKey = TargetDatabase + " | " + theDate.ToString("yyyy/MM/dd") + "  |  " + maxPatternValue.ToString("0.000");
                    PatternSessionResults.Add(resultsKey, PatternRunResultSingleDay);
                    patternClassification.Key = resultsKey;
                    patternClassification.UserClass = false;
                    // Every new classification starts with a trigger of 0.1, no user label and no
                    // result. SystemClass is true if any sample was flagged.
                    patternClassification.TriggerValue = 0.1;
                    patternClassification.Results = 0;
                    patternClassification.PatternValue = maxPatternValue;
                    if (localPatternDetection)
                    {
                        patternClassification.SystemClass = true;
                    }
                    else
                    {
                        patternClassification.SystemClass = false;
                    }
                    // An existing classification under the same key is replaced, not duplicated.
                    if (PatternAnalysisClass.ContainsKey(resultsKey))
                      PatternAnalysisClass.Remove(resultsKey);
                    PatternAnalysisClass.Add(resultsKey, patternClassification);
                }
                if (UpdateDatabaseWithResults && fitCompleted)
                {
                  // Scans the day's samples for spans of results above the trigger. With trigger
                  // 0.5 and results 0.2, 0.6, 0.8, 0.4, a span opens at the second sample and
                  // closes at the fourth. It is written with peak 0.8 and the fourth sample's
                  // timestamp as its end. A value equal to the trigger neither opens nor closes a
                  // span. A span still open after the last sample is not written.
                  foreach (Definitions.PatternTimeSeries x in PatternRunResultSingleDay)
                 {

                    if ((!GoodSignal) && (x.PatternResult > PatternsList[patternIndsex].TriggerValue))
                       {
                          GoodSignal = true;
                          startDetectedEvent = x.TimeStamp;
                       }
                    // Only a sample below the trigger can close a span. The opening sample can
                    // never close it in the same pass, because it was above the trigger.
                    if ((GoodSignal) && (x.PatternResult < PatternsList[patternIndsex].TriggerValue))
                       {
                          endDetectedEvent = x.TimeStamp;
                          // The pattern's sample count is passed as the length of the search
                          // window for a related model event.
                          localEventid = getRelatedEventId(TargetDatabase, startDetectedEvent, endDetectedEvent, basePatternData.Length);
                          // The target database name is passed into the ModelName column of the
                          // result row.
                          addLocalEvent2DB(PatternsList[patternIndsex].PatternTag, PatternsList[patternIndsex].Measurement, TargetDatabase,startDetectedEvent, endDetectedEvent, maxSubPatternValue, PatternsList[patternIndsex].TriggerValue, localEventid);
                          startDetectedEvent = new DateTime();
                          endDetectedEvent = new DateTime();
                          maxSubPatternValue = 0.0;
                          GoodSignal = false;
                        }
                        // The opening sample counts toward the span's peak. The closing sample
                        // does not, because GoodSignal has already been reset when it is reached.
                        if (GoodSignal)
                       {
                          if (x.PatternResult > maxSubPatternValue)
                               maxSubPatternValue = x.PatternResult;
                      }
                   }
                }
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        #endregion
        /// <summary>
        /// Returns the Id of a ModelEvents row with EventStatus 4 whose PendingTimeStamp lies
        /// between the span start and the span start plus patternLength minutes. For example, a
        /// 120-sample pattern searches two hours from the start. With no match, or if the read
        /// fails, it returns -1. The query has no ORDER BY, so with several matches the row
        /// returned is whichever the server sends first.
        /// </summary>
        private int getRelatedEventId(string TargetDatabase, DateTime _startLocalEvent, DateTime _endlocalEvent, int patternLength)
        {
            int bestMatch=-1;

            string sqlcmd="";
            try
            {
                SqlDataReader dr1;
                DateTime searchEndTime = _startLocalEvent.AddMinutes(patternLength);
                sqlcmd = "select * from ModelEvents WITH(NOLOCK) where EventStatus = 4 and PendingTimeStamp >='" + _startLocalEvent.ToString("yyyy/MM/dd HH:mm:ss") + "' and PendingTimeStamp <='" + searchEndTime.ToString("yyyy/MM/dd HH:mm:ss") + "' ";
                // Reuses slot 2, replacing the connection that LoadTargetData opened, and closes
                // it afterwards.
                BuildConStr(2,TargetDatabase);
                openDB(2);
                com[2] = new SqlCommand(sqlcmd, con[2]);
                try
                {
                    dr1 = com[2].ExecuteReader();
                    if (dr1 != null)
                    {
                        if (dr1.HasRows)
                        {
                            dr1.Read();
                            bestMatch = (int)dr1["Id"];
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }
                con[2].Close();
                return bestMatch;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return bestMatch;
            }

        }
        /// <summary>
        /// Inserts one AutoRunResults row for a detected span, with UserPositiveIndication 0 and
        /// DateOfRun taken from the server clock. A failed insert is dropped without logging, and
        /// the connection is closed either way.
        /// </summary>
        private void addLocalEvent2DB(string patternTag, string Measurment, string modelName, DateTime startTime, DateTime endTime, double maxDTW,double triggerDTW, int RelatedEventId)
        {
            String sqlcmd = "";
            try
            {
               sqlcmd = "Insert into AutoRunResults ([PatternTag],[Measurement],[ModelName],[StartTimeStamp],[EndTimeStamp],[UserPositiveIndication],[MaxDTWDeviation],[DateOfRun],[DTWTriggerValues],[RelatedEventId]) values (";
               sqlcmd += "@PatternTag,";
               sqlcmd += "@Measurement,";
               sqlcmd += "@ModelName,";
               sqlcmd += "'" + startTime.ToString("yyyy/MM/dd HH:mm:ss") + "',";
               sqlcmd += "'" + endTime.ToString("yyyy/MM/dd HH:mm:ss") + "',";
               sqlcmd +=  "0," ;
               sqlcmd += maxDTW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
               sqlcmd += "getDate()," ;
               sqlcmd += triggerDTW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
               sqlcmd += RelatedEventId.ToString() + ")";
               BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@PatternTag", patternTag ?? "");
                com[0].Parameters.AddWithValue("@Measurement", Measurment ?? "");
                com[0].Parameters.AddWithValue("@ModelName", modelName ?? "");
                try
                {
                  com[0].ExecuteNonQuery();
                }
                catch
                {
                }

                con[0].Close();
                
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Copies a pattern's series from its model's ModelData, over the pattern's event start and
        /// end, into a freshly recreated P_ table. An unknown id sets LastSavePatternResults and
        /// returns false. A failed load returns false without setting that message.
        /// </summary>
        public bool SavePatternToDB(int patternId)
        {
            int idx = -1;
            string targetDataVariable;
            string patternModel;
            string targetDataVariableSemanticName;
            double[] basePatternData = new double[1];
            DateTime[] basePaternTimeStamps = new DateTime[1];
            string sqlcmd;

            try
            {
                for (int i = 0; i < PatternsList.Length; i++)
                {
                    if (PatternsList[i].PatternId == patternId)
                    {
                        idx = i;
                        break;
                    }
                }
                if (idx == -1)
                {
                    LastSavePatternResults = "Pattern Id is unknown";
                    return false;
                }
                targetDataVariable = PatternsList[idx].Measurement;
                patternModel = PatternsList[idx].ModelName;
                targetDataVariableSemanticName = myPatterns_External_Source.getVarNameForSemanticName(patternModel, targetDataVariable);
                if (!LoadPatternBaseDataFromSource(idx, PatternsList[idx].EventStartTimeStamp, PatternsList[idx].EventEndTimeStamp, targetDataVariable))
                    return false;
                basePatternData = new double[PatternRawData.Length];
                basePaternTimeStamps = new DateTime[PatternRawData.Length];
                for (int k = 0; k < basePatternData.Length; k++)
                {
                    basePatternData[k] = PatternRawData[k].VarVal;
                    basePaternTimeStamps[k] = PatternRawData[k].TimeStamp;

                } // fill patten array and timestamp array
                // Dropping a table that does not exist yet throws, and that error is ignored so
                // the first save can go on to create the table.
                sqlcmd = "drop table P_" + patternId.ToString("00000");
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                try
                {
                    com[0].ExecuteNonQuery();
                }
                catch
                {
                }
                // The identity Id column numbers the rows in insert order. The series is read back
                // by TimeStamp.
                sqlcmd = "Create Table [dbo].[P_" + patternId.ToString("00000") + "] (";
                sqlcmd += "[Id] [int] IDENTITY(1,1) NOT NULL,";
                sqlcmd += "[TimeStamp] [datetime] NOT NULL,";
                sqlcmd += "[TheVal] [float] NOT NULL";
                sqlcmd += ") ON [PRIMARY]";
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].ExecuteNonQuery();
                // One insert per sample, sent as SQL text with the value in invariant culture. A
                // failure partway leaves the rows already inserted.
                for (int i = 0; i < basePatternData.Length; i++)
                {
                    sqlcmd = "insert into [dbo].[P_" + patternId.ToString("00000") + "]([TimeStamp],[TheVal]) values (";
                    sqlcmd += "'" + basePaternTimeStamps[i].ToString("yyyy/MM/dd HH:mm:ss") + "'," + basePatternData[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
                    com[0] = new SqlCommand(sqlcmd, con[0]);
                    com[0].ExecuteNonQuery();
                }

                con[0].Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }

        }
        /// <summary>
        /// Replaces a pattern's P_ table with rows from a CSV file. The first line is skipped as a
        /// header, and each later line supplies a timestamp and a value as its first two
        /// comma-separated fields. The fields are passed as strings, and SQL Server converts them
        /// to datetime and float. A line with no comma, or a field the server cannot convert, ends
        /// the import with false after the table has already been dropped, recreated and partly
        /// filled.
        /// </summary>
        public bool ImportFromFile(int patternId, string fileName)
        {
            double[] basePatternData = new double[1];
            DateTime[] basePaternTimeStamps = new DateTime[1];
            try
            {
                // The file is opened before the table is dropped, so a missing file fails without
                // touching the stored series.
                StreamReader myStreamReader = new StreamReader(fileName);
                myStreamReader.ReadLine();
                string str;
                string[] strArr;
                string sqlcmd = "drop table P_" + patternId.ToString("00000");
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                try
                {
                    com[0].ExecuteNonQuery();
                }
                catch
                {
                }
                sqlcmd = "Create Table [dbo].[P_" + patternId.ToString("00000") + "] (";
                sqlcmd += "[Id] [int] IDENTITY(1,1) NOT NULL,";
                sqlcmd += "[TimeStamp] [datetime] NOT NULL,";
                sqlcmd += "[TheVal] [float] NOT NULL";
                sqlcmd += ") ON [PRIMARY]";
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].ExecuteNonQuery();
                while ((str = myStreamReader.ReadLine()) != null)
                {
                    strArr = str.Split(',');
                    sqlcmd = "insert into [dbo].[P_" + patternId.ToString("00000") + "]([TimeStamp],[TheVal]) values (";
                    sqlcmd +=  "@TimeStamp,@TheVal)";
                    com[0] = new SqlCommand(sqlcmd, con[0]);
                    com[0].Parameters.AddWithValue("@TimeStamp", strArr[0]);
                    com[0].Parameters.AddWithValue("@TheVal", strArr[1]);
                    com[0].ExecuteNonQuery();
                }
                con[0].Close();
                myStreamReader.Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }
        }
        /// <summary>
        /// Writes a pattern's stored series to a CSV file under the header TimeStamp,TheVal, which
        /// ImportFromFile skips on reading. Values are rounded to three decimals, so a round trip
        /// loses anything finer. Rows come out in whatever order the server returns them, since the
        /// query has no ORDER BY.
        /// </summary>
        public bool SavePattern2CSV(int patternId, string fileName)
        {
            try
            {
                string sqlcmd = "Select TimeStamp, TheVal from P_" + patternId.ToString("00000") + " WITH(NOLOCK) ";
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                dr[0] = com[0].ExecuteReader();
                StreamWriter myStreamWriter;
                myStreamWriter = new StreamWriter(fileName);
                myStreamWriter.WriteLine("TimeStamp,TheVal");
                while (dr[0].Read())
                {
                   DateTime myValue = (System.DateTime)dr[0]["TimeStamp"];
                   double myTheVal = (double)dr[0]["TheVal"];
                   myStreamWriter.WriteLine(myValue.ToString("yyyy/MM/dd HH:mm:ss") + "," + myTheVal.ToString("0.000"));
                }
                con[0].Close();
                myStreamWriter.Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                return false;
            }
        }
        #region Config Methods
        /// <summary>
        /// Sets ParameterValue on every Pattern_Auto_Parameters row with this name. A name with no
        /// row changes nothing and still returns true.
        /// </summary>
        public bool UpdateParameter(string parameterName, string parameterValue)
        {
            try
            {
                string sqlcmd = "update Pattern_Auto_Parameters set ParameterValue = @ParameterValue where ParameterName = @ParameterName";
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@ParameterValue", parameterValue ?? "");
                com[0].Parameters.AddWithValue("@ParameterName", parameterName ?? "");
                com[0].ExecuteNonQuery();
                con[0].Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                con[0].Close();
                return false;
            }
        }
        /// <summary>
        /// Copies ParameterValue into the ref argument. If several rows match, the last one read
        /// wins. If none match, the argument keeps its value and the method still returns true.
        /// </summary>
        public bool ReadParameter(string parameterName, ref string parameterValue)
        {
            try
            {
                string sqlcmd = "Select * from Pattern_Auto_Parameters WITH(NOLOCK) where parameterName = @ParameterName";
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@ParameterName", parameterName ?? "");
                dr[0] = com[0].ExecuteReader();
                while (dr[0].Read())
                {
                    parameterValue = (string)dr[0]["ParameterValue"];
                }
                con[0].Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                con[0].Close();
                return false;
            }
        }

        /// <summary>
        /// Writes the integer status to every ModelsScanList row for this model name.
        /// </summary>
        public bool UpdateModelStatus(string Modelname, int status)
        {
            try
            {
                string sqlcmd = "update ModelsScanList set Status = " + status.ToString() + " where ModelName = @ModelName";
                BuildConStr(0, "EDSPatterns");
                openDB(0);
                com[0] = new SqlCommand(sqlcmd, con[0]);
                com[0].Parameters.AddWithValue("@ModelName", Modelname ?? "");
                com[0].ExecuteNonQuery();
                con[0].Close();
                return true;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
                con[0].Close();
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Records the user's label for one day's classification. The stored entry is copied out,
        /// changed and written back by removing and re-adding the key, so the list holds the
        /// changed value.
        /// </summary>
        public void SetUserClassification(string key, bool cls)
        {
            try
            {
                string localkey = key;
                bool r;
                Definitions.PatternClassification myClass;
                r = PatternAnalysisClass.TryGetValue(localkey, out myClass);
                myClass.UserClass = cls;
                PatternAnalysisClass.Remove(key);
                PatternAnalysisClass.Add(key, myClass);
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Scores every classification against triggerval. A user-labelled day whose peak is at or
        /// above triggerval counts as a true positive, and one below it as a false negative. For
        /// unlabelled days the same test gives a false positive or a true negative. For example,
        /// with triggerval 0.5, a labelled 0.7 is a true positive and an unlabelled 0.3 is a true
        /// negative. Each entry's Results is set to match.
        /// </summary>
        public void CalcPerformence(double triggerval)
        {
            Definitions.PatternClassification myClass;
            myClass = new Definitions.PatternClassification();
            // Changed entries are collected in a new list and swapped in after the loop, because
            // the list being enumerated cannot be modified during the foreach.
            SortedList<string, Definitions.PatternClassification> temp = new SortedList<string, Definitions.PatternClassification>();
            try
            {
                TP = 0;
                TN = 0;
                FP = 0;
                FN = 0;
                TotalCases = 0;
                foreach (Definitions.PatternClassification x in PatternAnalysisClass.Values)
                {
                    myClass = x;
                    if (myClass.UserClass == true)
                    {
                        if (myClass.PatternValue >= triggerval)
                        {
                           TP++;
                           myClass.Results = (int) Definitions.EvaluationResults.TruePositive;
                        }
                        if (myClass.PatternValue < triggerval)
                        {
                           FN++;
                           myClass.Results = (int) Definitions.EvaluationResults.FalseNegative;
                        }
                    }
                    if (myClass.UserClass == false)
                    {
                        if (myClass.PatternValue >= triggerval)
                        {
                          FP++;
                          myClass.Results = (int)Definitions.EvaluationResults.FalsePositive;
                        }
                        if (myClass.PatternValue < triggerval)
                        {
                          TN++;
                          myClass.Results = (int)Definitions.EvaluationResults.TrueNegative;
                        }
                    }
                    // TotalCases ends equal to the number of classifications, and TP + FN + FP +
                    // TN always adds up to it.
                    temp.Add(myClass.Key, myClass);
                    TotalCases++;
                }
                PatternAnalysisClass = temp;
            }
            catch (Exception er)
            {
                owner.myLogManager.AddLine2LogFile(er.Message, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
            }
        }
    }
}
