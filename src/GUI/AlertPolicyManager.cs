/*
 * Reads a model's alert policies from the ModelAlertPolicy table into an in-memory array, answers
 * lookups against that array, and writes edits back to the same table. The constructor runs three
 * steps in order: load the active policies, learn weekly alert statistics for each one from
 * ModelAlerts, then count recent week-on-week rises. The statistics step needs the loaded Key,
 * AlarmTypeKey and DelayBeforeTrigger values, and the rise count needs the CountPerWeek arrays the
 * statistics step fills. Every database step borrows a pooled connection from the owner's DB
 * manager and hands it back. Failures are logged at level 4 through the owner's log manager rather
 * than thrown.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;

namespace DetectorThinClient.GUI
{
    /// <summary>
    /// Loads, updates and analyses the alert policies of a model.
    /// </summary>
    public class AlertPolicyManager
    {
        /// <summary>
        /// Gives access to the DB manager, log manager, data repository and the DetectorsOffExists
        /// flag that the methods here read and set.
        /// </summary>
        private Program owner = null;  // the Program object that owns this object

        /// <summary>
        /// Passed to GetFreeDBConn on every connection request, and also added to the request label
        /// in the update methods.
        /// </summary>
        private string _modelname = "";
        /// <summary>
        /// Position of this model in owner.myDataRepository.Models; used only to mark that model as
        /// ERROR when loading fails.
        /// </summary>
        private int _modelindex = 0;

        /// <summary>
        /// Starts as one default slot. A slot whose Key is still null counts as unused, so
        /// LoadAlertPolicy fills that slot before it grows the array.
        /// </summary>
        public Definitions.AlarmPolictRecord[] alarmPolicyRecords = new Definitions.AlarmPolictRecord[1];

        /// <summary>
        /// Counts every row read from ModelAlertPolicy, active or not. LoadAlertPolicy adds to it
        /// and nothing here sets it back to zero.
        /// </summary>
        public int TotalDefinedDetectors = 0;


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="obj">Program object that owns this object</param>
        public AlertPolicyManager(Program obj, string modelname, int modelindex)
        {
            // A failure in any step is logged and ends the constructor, so later steps do not run
            // and the object keeps whatever partial state it has.
            try
            {
                this.owner = obj;
                this._modelname = modelname;
                this._modelindex = modelindex;
                LoadAlertPolicy();
                // LearMTBE already ends with checkFreqChanges, so the call after it makes a second
                // pass over the same counts.
                this.LearMTBE();
                this.checkFreqChanges();
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }

        }//constructor


        /// <summary>
        /// Rebuilds alarmPolicyRecords from every ModelAlertPolicy row with Active = 1 and sets
        /// owner.DetectorsOffExists when any row is inactive. If it cannot get a connection or a
        /// reader, it logs the problem and returns before clearing, so the previous records stay in
        /// place.
        /// </summary>
        public void LoadAlertPolicy()
        {
            string strSql = "";
            SqlDataReader aReader = null;
            int connid = -1;
            bool essexec = false;

            int alertrecordindex = 0;
            try
            {
                // NOLOCK lets the read go ahead without waiting on other writers' locks, so it can
                // see rows that are not yet committed.
                strSql = "Select * from ModelAlertPolicy WITH(NOLOCK) ";
                connid = this.owner.myDBManager.GetFreeDBConn("LoadAlertPolicy", this._modelname);
                // -1 is the manager's "no connection free" result, and nothing was borrowed, so
                // there is nothing to give back.
                if (connid == -1)
                {
                    this.owner.myLogManager.AddLine2LogFile("Unable to get free DB connection",
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        4, System.Threading.Thread.CurrentThread.Name);
                    return;
                }
                essexec = this.owner.myDBManager.GetDataReader(strSql, connid, ref aReader);
                if (!essexec)
                {
                    // The connection was borrowed even though the reader failed, so it is returned
                    // before leaving.
                    this.owner.myDBManager.FreeDBConn(connid);
                    this.owner.myLogManager.AddLine2LogFile("Unable to load alarm policy data",
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        4, System.Threading.Thread.CurrentThread.Name);
                    return;
                }

                //ok, clear the alarm policy array
                alarmPolicyRecords = new Definitions.AlarmPolictRecord[1];
                // Cleared before the rows are read, so it ends up true only if this load finds at
                // least one inactive row.
                this.owner.DetectorsOffExists = false;

                while (aReader.Read())
                {
                    TotalDefinedDetectors++;
                    // The cast assumes Active comes back as a non-null int; any other value throws
                    // and ends up in the catch below.
                    if ((int)aReader["Active"] == 1)
                    {
                        // Reuses the last slot while its Key is null. For example, the first
                        // active row fills the single cleared slot 0, and the second row finds Key
                        // set, grows the array to 2 and fills slot 1.
                        if (alarmPolicyRecords[alarmPolicyRecords.Length - 1].Key != null)
                        {
                            Array.Resize(ref alarmPolicyRecords, alarmPolicyRecords.Length + 1);
                        }
                        // After the optional resize the new record always sits in the last slot,
                        // so every assignment below writes to Length - 1.
                        alertrecordindex = alarmPolicyRecords.Length;

                        //load the alert policy record

                        this.alarmPolicyRecords[alertrecordindex - 1].AlarmTypeKey = (Definitions.AlarmType)
                                        aReader["AlarmTypeKey"];

                        this.alarmPolicyRecords[alertrecordindex - 1].Key = (System.String)
                                        aReader["AlertKey"];

                        this.alarmPolicyRecords[alertrecordindex - 1].Active = true;

                        this.alarmPolicyRecords[alertrecordindex - 1].DelayBeforeTrigger = (int)
                                        aReader["Delay"];

                        this.alarmPolicyRecords[alertrecordindex - 1].DelayAfterOperationalChange = (int)
                                        aReader["OperationWait"];

                        this.alarmPolicyRecords[alertrecordindex - 1].DelayBetweenEvents = (int)
                                        aReader["DelayAfterClose"];

                        // BaseSeverity is the only nullable column given an explicit default (0).
                        // The P, rule, calibration, AutoTune and History fields are left at the
                        // slot's existing values when their column is NULL.
                        if (aReader["BaseSeverity"] != System.DBNull.Value)
                        {
                            this.alarmPolicyRecords[alertrecordindex - 1].BaseSeverity = (int)
                                            aReader["BaseSeverity"];
                        }
                        else
                        {
                            this.alarmPolicyRecords[alertrecordindex - 1].BaseSeverity = 0;
                        }

                        this.alarmPolicyRecords[alertrecordindex - 1].NotificationPolicy = (Definitions.NotificationPolicy)
                                        aReader["NotificationPolicy"];
                        // Adding threshold variables.
                        if (aReader["P1"] !=System.DBNull.Value)                            
                              this.alarmPolicyRecords[alertrecordindex - 1].Parameter1 = (double)
                                aReader["P1"];
                        // P1–P3 are cast straight to double, so the database columns must hold
                        // float values; a decimal column would fail the cast.
                        if (aReader["P2"] != System.DBNull.Value )   
                            this.alarmPolicyRecords[alertrecordindex - 1].Parameter2 = (double)
                                aReader["P2"];


                        if (aReader["P3"] != System.DBNull.Value) 
                            this.alarmPolicyRecords[alertrecordindex - 1].Parameter3 = (double)
                                aReader["P3"];

                        if (aReader["BlockOnRule"] != System.DBNull.Value) 
                            this.alarmPolicyRecords[alertrecordindex - 1].BlockOnRule = (string)
                                aReader["BlockOnRule"];

                        if (aReader["BlockOffRule"] != System.DBNull.Value) 
                            this.alarmPolicyRecords[alertrecordindex - 1].BlockOffRule = (string)
                                aReader["BlockOffRule"];


                        if (aReader["AutoCalibrationStr"] != System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].autocalibration = (string)
                                aReader["AutoCalibrationStr"];

                        if (aReader["AutoTune"] != System.DBNull.Value)
                        {
                            // Any stored value other than 1, such as 0 or 2, turns AutoTune off.
                            if ((int)aReader["AutoTune"] == 1)
                                this.alarmPolicyRecords[alertrecordindex - 1].AutoTune = true;
                            else
                                this.alarmPolicyRecords[alertrecordindex - 1].AutoTune = false;
                        }

                        if(aReader["History_TP"]!= System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].History_TP = (int)aReader["History_TP"];
                        if (aReader["History_FP"] != System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].History_FP = (int)aReader["History_FP"];
                        if (aReader["History_FN"] != System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].History_FN = (int)aReader["History_FN"];
                        if (aReader["History_NC"] != System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].History_NC = (int)aReader["History_NC"];
                        if (aReader["History_OT"] != System.DBNull.Value)
                            this.alarmPolicyRecords[alertrecordindex - 1].History_OT = (int)aReader["History_OT"];

                    }
                    else
                    {
                        // Inactive rows never reach the array, so every record it holds after a
                        // load has Active set to true.
                        this.owner.DetectorsOffExists = true;
                    }
                }//while

                // The connection is handed back only after the whole result set has been read.
                this.owner.myDBManager.FreeDBConn(connid);


            }
            catch (Exception err)
            {
                // Also runs when the failure comes from a cast partway through the rows. The array
                // may then hold only the rows read before the failing one.
                this.owner.myDBManager.FreeDBConn(connid);
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                // Flags the whole model as ERROR in the shared repository, which other parts of
                // the program can see.
                this.owner.myDataRepository.Models[this._modelindex].Status = Convert.ToInt32(Definitions.ModelStatus.ERROR);

            }


        }//LoadAlertPolicy

        /// <summary>
        /// Linear search for the first record whose type matches and whose key matches without
        /// regard to case. The record is written into alertrecord and the result is true; if there
        /// is no match, alertrecord is left as it was.
        /// </summary>
        public bool GetAlertPolicy(Definitions.AlarmType alerttype, string alertkey,
                                        ref Definitions.AlarmPolictRecord alertrecord)
        {
            try
            {
                //search for the sensor
                for (int i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    // The && means ToUpper is called only on slots whose type matches. An
                    // exception there, such as from a null Key, is logged below and reported as
                    // not found.
                    if ((alarmPolicyRecords[i].AlarmTypeKey == alerttype) &&
                        (alarmPolicyRecords[i].Key.ToUpper().Equals(alertkey.ToUpper())))
                    {
                        //found the matching node
                        alertrecord = alarmPolicyRecords[i];
                        return true;
                    }
                }

                //alert policy not found
                return false;
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }//getAlertPolicy

        /// <summary>
        /// Collects every record of the given type, whatever its Active flag, into a new array.
        /// With no match the array still holds one default element and the result is false.
        /// </summary>
        public bool GetAlertPolicyArray(Definitions.AlarmType alerttype,
                      ref Definitions.AlarmPolictRecord[] alertrecord)
        {
            alertrecord = new Definitions.AlarmPolictRecord[1];
            int foundcount = 0;
            try
            {
                //search for the sensors
                for (int i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    if (alarmPolicyRecords[i].AlarmTypeKey == alerttype)
                    {
                        //found the matching node
                        foundcount++;
                        // The array starts with one slot, so it grows only from the second match
                        // on. Three matches end with Length 3.
                        if (foundcount > alertrecord.Length)
                        {
                            Array.Resize(ref alertrecord, alertrecord.Length + 1);
                        }
                        // After any growth Length equals foundcount, so each match goes into the
                        // next free position.
                        alertrecord[alertrecord.Length - 1] = alarmPolicyRecords[i];
                    }
                }

                if (foundcount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }//getAlertPolicyArray

        /// <summary>
        /// Same collection as GetAlertPolicyArray but returns only keys, and it also requires
        /// Active. With no match the array holds a single null key.
        /// </summary>
        public bool GetAlertPolicyKeyArray(Definitions.AlarmType alerttype,
                      ref System.String[] alertrecordkeys)
        {
            alertrecordkeys = new System.String[1];
            int foundcount = 0;
            try
            {
                //search for the sensors
                for (int i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    if ((alarmPolicyRecords[i].AlarmTypeKey == alerttype) &&
                        (alarmPolicyRecords[i].Active))
                    {
                        //found the matching node
                        foundcount++;
                        if (foundcount > alertrecordkeys.Length)
                        {
                            Array.Resize(ref alertrecordkeys, alertrecordkeys.Length + 1);
                        }
                        alertrecordkeys[alertrecordkeys.Length - 1] = alarmPolicyRecords[i].Key;
                    }
                }

                if (foundcount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }//getAlertPolicyKeyArray

        /// <summary>
        /// Replaces the in-memory record whose type and key match exactly (case-sensitive, unlike
        /// GetAlertPolicy) and then writes it to the database. True means the in-memory record was
        /// replaced, whatever the database write returned.
        /// </summary>
        public bool SetAlertPolicy(Definitions.AlarmType alerttype, string alertkey, Definitions.AlarmPolictRecord alertrecord)
        {
            try
            {
                //search for the 
                for (int i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    // A plain == comparison, so "ab" and "AB" are different keys here even though
                    // GetAlertPolicy treats them as the same.
                    if ((alarmPolicyRecords[i].AlarmTypeKey == alerttype) &&
                        (alarmPolicyRecords[i].Key == alertkey))
                    {
                        //modify the configuration
                        alarmPolicyRecords[i] = alertrecord;
                        // The in-memory copy is replaced before this write, so a failed write
                        // leaves memory and the table out of step until the next LoadAlertPolicy.
                        doUpdateAlertPolicyItem(alertrecord);

                        return true;
                    }
                }

                //doesn't exists
                return false;
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }//setAlertPolicy

        /// <summary>
        /// Changes only the autocalibration string of the matching record, in memory and then in
        /// the database. The other fields are left as they are.
        /// </summary>
        public bool SetAlertPolicyAutoCalibration(Definitions.AlarmType alerttype, 
                                                string alertkey, string autocalibrationStr)
        {
            try
            {
                //search for the 
                for (int i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    if ((alarmPolicyRecords[i].AlarmTypeKey == alerttype) &&
                        (alarmPolicyRecords[i].Key == alertkey))
                    {
                        //modify the configuration
                        alarmPolicyRecords[i].autocalibration = autocalibrationStr;
                        // The values passed come from the stored record rather than the arguments.
                        // The exact key match above makes them the same here.
                        doUpdateAlertPolicyItemAutoCalibration((int)alarmPolicyRecords[i].AlarmTypeKey,
                                                                alarmPolicyRecords[i].Key, alarmPolicyRecords[i].autocalibration);

                        return true;
                    }
                }

                //doesn't exists
                return false;
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;
            }
        }//setAlertPolicy

        /// <summary>
        /// Doubles single quotes so the value can sit inside a single-quoted SQL literal; for
        /// example a'b becomes a''b. A null value stays null, and concatenation then gives the
        /// empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes the editable fields of one record to its ModelAlertPolicy row, found by
        /// AlarmTypeKey and AlertKey. Returns true only when at least one row changed.
        /// </summary>
        private bool doUpdateAlertPolicyItem(Definitions.AlarmPolictRecord alertrecord)
        {
            string strSql;
            int rowsaffected = 0;

            try
            {
                strSql = "Update ModelAlertPolicy set ";
                // Integer and enum fields are written as plain numbers. Active, AutoCalibrationStr
                // and the History columns are not part of this update.
                strSql = strSql + " [Delay] = " + alertrecord.DelayBeforeTrigger.ToString() + ",";
                strSql = strSql + " [OperationWait] = " + alertrecord.DelayAfterOperationalChange.ToString() + ",";
                strSql = strSql + " [DelayAfterClose] = " + alertrecord.DelayBetweenEvents.ToString() + ",";
                strSql = strSql + " [NotificationPolicy] = " + ((int)alertrecord.NotificationPolicy).ToString() + ",";

                // The invariant culture makes the decimal separator a dot, so 0.5 is written as
                // 0.5 and not 0,5, which would break the comma-separated SET list.
                strSql = strSql + " [P1] = " + alertrecord.Parameter1.ToString(CultureInfo.InvariantCulture) + ",";
                strSql = strSql + " [P2] = " + alertrecord.Parameter2.ToString(CultureInfo.InvariantCulture) + ",";
                strSql = strSql + " [P3] = " + alertrecord.Parameter3.ToString(CultureInfo.InvariantCulture) + ",";
                strSql = strSql + " [BaseSeverity] = " + alertrecord.BaseSeverity.ToString() + ",";
                // Rule strings are written as quoted literals. A null rule is written as an empty
                // string, not as NULL.
                strSql = strSql + "BlockOnRule = '" + EscapeSql(alertrecord.BlockOnRule) + "',";
                strSql = strSql + "BlockOffRule = '" + EscapeSql(alertrecord.BlockOffRule) + "', ";

                // Every save through SetAlertPolicy turns AutoTune off in the table, whatever the
                // record says. The in-memory AutoTune flag is left unchanged.
                strSql = strSql + " [Autotune] = 0 ";

                // Both key columns are needed because the same AlertKey may appear under more than
                // one alarm type.
                strSql = strSql + " Where [AlarmTypeKey] = " + ((int)alertrecord.AlarmTypeKey).ToString();
                strSql = strSql + " and [AlertKey] = '" + EscapeSql(alertrecord.Key) + "'";

                int connid;

                // The model name is added to the request label here, unlike the label used when
                // loading.
                connid = this.owner.myDBManager.GetFreeDBConn("doUpdateAlertPolicyItem"+this._modelname, this._modelname);
                this.owner.myDBManager.ExeCmd(strSql, connid, ref rowsaffected);


                // Zero rows affected, meaning no row matched the WHERE clause, gives false. The
                // connection is freed on both paths.
                if (rowsaffected > 0)
                {
                    this.owner.myDBManager.FreeDBConn(connid);
                    return true;
                }
                else
                {
                    this.owner.myDBManager.FreeDBConn(connid);
                    return false;
                }

            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;

            }
        }//doUpdateAlertPolicyItem

        /// <summary>
        /// Writes only AutoCalibrationStr for the row found by type and key. Returns true when at
        /// least one row changed.
        /// </summary>
        private bool doUpdateAlertPolicyItemAutoCalibration(int AlertTypeKey, 
            string alertkey, string autocalibration)
        {
            string strSql;
            int rowsaffected = 0;

            try
            {
                strSql = "Update ModelAlertPolicy set ";

                // A null calibration string is written as an empty string literal, not as NULL.
                strSql = strSql + " [AutoCalibrationStr] = '" + EscapeSql(autocalibration) + "'";

                strSql = strSql +" Where [AlarmTypeKey] = " + AlertTypeKey.ToString();
                strSql = strSql + " and [AlertKey] = '" + EscapeSql(alertkey) + "'";

                int connid;

                // The connection is borrowed after the SQL text is complete, so errors while
                // building the text leave nothing to free.
                connid = this.owner.myDBManager.GetFreeDBConn("doUpdateAlertPolicyItemAutoCalibration" + this._modelname, 
                                this._modelname);
                this.owner.myDBManager.ExeCmd(strSql, connid, ref rowsaffected);


                if (rowsaffected > 0)
                {
                    this.owner.myDBManager.FreeDBConn(connid);
                    return true;
                }
                else
                {
                    this.owner.myDBManager.FreeDBConn(connid);
                    return false;
                }

            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                return false;

            }
        }//doUpdateAlertPolicyItemAutoCalibration


        //measures the average MTBE for each detector
        public void LearMTBE()
        {
            int i = 0;

            try
            {
                
                // Each detector uses and frees its own connection, and a failure on one is logged
                // inside LearnMTBEDetector, so the loop goes on to the next.
                for (i = 0; i < alarmPolicyRecords.Length; i++)
                {
                    LearnMTBEDetector(i);
                }

                // Has to run after all detectors are processed, because it reads the CountPerWeek
                // arrays filled in the loop.
                checkFreqChanges();

            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);

            }
        }//LearMTBE

        //measures the average MTBE for each detector
        public void LearnMTBEDetector(int DetectorIndex)
        {
            // For one record, counts its alerts per week over the past year, works out the mean
            // and standard deviation per week, stores them in memory and writes them to
            // ModelAlertPolicy. A record with no matching history is left unchanged.
            string strSql;
            SqlDataReader aReader = null;
            int connid = -1;
            bool essexec = false;

            int wknum;
            int n;
            double tot;
            int rowsaffected = 0;

            string strweek;
            try
            {
                // Groups by SQL Server's DATEPART(ww), which gives week numbers from 1 to 54. The
                // window covers a full year, so weeks at its start and end with the same number
                // fall into one group.
                strSql = "select  DatePart(ww,TimeStamp) as WeekNumber,count(*) as NN from [ModelAlerts] WITH(NOLOCK) ";
                // Only alerts whose age is above the record's trigger delay are counted.
                strSql = strSql + " where age >" + alarmPolicyRecords[DetectorIndex].DelayBeforeTrigger.ToString();
                strSql = strSql + " and AlertKey = '" + EscapeSql(alarmPolicyRecords[DetectorIndex].Key) + "'";
                strSql = strSql + " and AlertTypeKey = " + ((int)alarmPolicyRecords[DetectorIndex].AlarmTypeKey).ToString();
                // Both date bounds are strict, so today's alerts and those stamped exactly one
                // year ago at midnight are left out.
                strSql = strSql + " and TimeStamp < '"+DateTime.Now.ToString("yyyy/MM/dd")+"'";
                strSql = strSql + " and TimeStamp > '" + DateTime.Now.AddYears(-1).ToString("yyyy/MM/dd") + "'";
                strSql = strSql + " group by DatePart(ww,TimeStamp) ";
                strSql = strSql + " order by DatePart(ww, TimeStamp) ";
               

                connid = this.owner.myDBManager.GetFreeDBConn("LearnMTBEDetector", this._modelname);
                if (connid == -1)
                {
                    this.owner.myLogManager.AddLine2LogFile("Unable to get free DB Conection",
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        4, System.Threading.Thread.CurrentThread.Name);
                    return;
                }
                essexec = this.owner.myDBManager.GetDataReader(strSql, connid, ref aReader);
                // A missing, closed or empty reader means no history. The record's statistics and
                // CountPerWeek stay as they were, and CountPerWeek stays null if it was never set.
                if (aReader == null || aReader.IsClosed || !aReader.HasRows)
                {
                    this.owner.myDBManager.FreeDBConn(connid);
                    return;   // No History
                }


                // A new array for each run, so weeks with no rows read as 0. There are 55 rows so
                // every DATEPART week from 1 to 54 can be used directly as an index, and row 0 is
                // never filled.
                alarmPolicyRecords[DetectorIndex].CountPerWeek = new int[55, 2];
                while (aReader.Read())
                {
                    wknum = (int)aReader["WeekNumber"];
                    n = (int)aReader["NN"];
                    // Column 0 stores the week number again and column 1 the count. Only column 1
                    // is used in the calculations below.
                    alarmPolicyRecords[DetectorIndex].CountPerWeek[wknum, 0] = wknum;
                    alarmPolicyRecords[DetectorIndex].CountPerWeek[wknum, 1] = n;
                }

                // Calculate Mean for Detector over 52 Weeks.
                tot = 0.0;
                strweek = "";
                // Sums weeks 1–53, so week 54 is left out, and builds a text of 53 counts joined
                // by "|" with a "|" after the last one.
                for (int k = 1; k <= 53; k++)
                {
                    tot = tot + alarmPolicyRecords[DetectorIndex].CountPerWeek[k, 1];
                    strweek = strweek + alarmPolicyRecords[DetectorIndex].CountPerWeek[k, 1].ToString() + "|";
                }

                // The total is divided by 52 even though 53 weeks are summed. For example, a total
                // of 104 gives an average of 2.0.
                alarmPolicyRecords[DetectorIndex].AvgPerWeek = tot / 52;

                // Calculate Standard Ievation for Detector over 52 Weeks.
                tot = 0.0;
                // Divides the squared deviations over weeks 1–53 by 52. For example, one week with
                // 52 alerts and 52 weeks with none give a mean of 1.0 and a sum of 2601 + 52 =
                // 2653, so 2653/52 ≈ 51.02 and a deviation of about 7.14.
                for (int k1 = 1; k1 <= 53; k1++)
                {
                    tot = tot + Math.Pow(alarmPolicyRecords[DetectorIndex].AvgPerWeek - alarmPolicyRecords[DetectorIndex].CountPerWeek[k1, 1], 2);
                }
                tot = tot / 52;

                alarmPolicyRecords[DetectorIndex].StDevPerWeek = Math.Pow(tot, 0.5);

                // Update Record.

                strSql = "Update ModelAlertPolicy set AvgPerWeek = " + alarmPolicyRecords[DetectorIndex].AvgPerWeek.ToString(CultureInfo.InvariantCulture);
                strSql = strSql + " , StDevPerWeek = " + alarmPolicyRecords[DetectorIndex].StDevPerWeek.ToString(CultureInfo.InvariantCulture);
                // strweek holds only digits and "|", so it is placed in the literal without
                // escaping.
                strSql = strSql + " , CountPerWeek = '" + strweek + "'";
                strSql = strSql + " where AlertKey = '" + EscapeSql(alarmPolicyRecords[DetectorIndex].Key) + "'";
                strSql = strSql + " and AlarmTypeKey = " + ((int)alarmPolicyRecords[DetectorIndex].AlarmTypeKey).ToString();
                // The reader must be closed before the same connection runs the UPDATE, because a
                // SqlDataReader left open blocks other commands on its connection.
                aReader.Close();

                this.owner.myDBManager.ExeCmd(strSql, connid, ref rowsaffected);
                aReader.Close();
                this.owner.myDBManager.FreeDBConn(connid);

            }
            catch (Exception err)
            {
                // Also reached when an index is out of range, such as a DetectorIndex past the end
                // of the array.
                this.owner.myDBManager.FreeDBConn(connid);
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);

            }
        }//LearnMTBEDetector

        // Check if each revent for last 8 weeks has greater freq. Then declare Frequency Change.
        private void checkFreqChanges()
        {
            // Sets FreqUp on each record to how many of seven week-on-week comparisons, counting
            // back from the current week, show a rise. The result ranges from 0 to 7.
            int currwknum = -1;
            int currnum;
            int ctr;
            try
            {
                // If the week number cannot be worked out, this is -1; the first step is then
                // skipped and the walk wraps straight to week 52.
                currwknum = getWeekOfYear();
                if (alarmPolicyRecords != null)
                {
                    for (int i = 0; i < alarmPolicyRecords.Length; i++)
                    {
                        currnum = currwknum;
                        ctr = 0;
                        // Seven steps, j = 0 to 6, each comparing week currnum with currnum - 1.
                        // For current week 3 it compares 3>2, 2>1 and 1>0 (row 0 is always 0),
                        // then 52>51, 51>50, 50>49 and 49>48.
                        for (int j = 0; j <= 6; j++)
                        {
                            if (currnum > 0)
                            {
                                // Records with no learned history keep ctr at 0, so their FreqUp
                                // is 0.
                                if (alarmPolicyRecords[i].CountPerWeek != null)
                                {
                                    if (alarmPolicyRecords[i].CountPerWeek[currnum, 1] > alarmPolicyRecords[i].CountPerWeek[currnum - 1, 1])
                                    {
                                        ctr = ctr + 1;
                                    }
                                }
                            }
                            currnum--;
                            // Wraps from week 1 back to 52, which skips weeks 53 and 54 of the
                            // year before.
                            if (currnum < 1) currnum = 52;

                        }
                        // Overwritten on every pass, so the second call made during construction
                        // gives the same value as the first.
                        alarmPolicyRecords[i].FreqUp = ctr;
                        
                    }
                }
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
            }
        }
        /// <summary>
        /// Returns the current week number, with -1 if the calendar call fails.
        /// </summary>
        private int getWeekOfYear()
        {
            try
            {
                DateTime dt = DateTime.Now;
                CultureInfo ci = CultureInfo.CurrentCulture;
                // Uses the current culture's calendar, counts week 1 as the week holding 1 January
                // and starts weeks on Monday, so the value can range from 1 to 54.
                return ci.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            }
            catch (Exception err)
            {
                this.owner.myLogManager.AddLine2LogFile(err.Message,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    4, System.Threading.Thread.CurrentThread.Name);
                // checkFreqChanges treats -1 as a week before the first, so its comparisons begin
                // at week 52.
                return -1;
            }
        }


    }//class 
}//namespace
