/*
 * Recomputes per-detector outcome counts for one model from user-classified events stored in the
 * database, then writes them back. RunDetectorsLearn walks the model's alarm policy records and
 * calls RunMe for each one. RunMe opens a reader over the qualifying events (getEventsDR), clears
 * that record's counters, tallies counts by parsing each event's XML (doCalcStatistics and
 * addCounter), and saves the counters (doUpdateDB). The reader is held in the shared field dr, so
 * getEventsDR must succeed before doCalcStatistics runs. Every step catches its own exceptions and
 * logs them rather than throwing.
 */
using System;
using System.Threading;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml;

namespace DetectorThinClient.GUI
{
    public class DetectorsGoodBadLearning
    {
        /// <summary>
        /// Gives access to the data repository, the database manager and the log manager.
        /// </summary>
        Program owner;
        /// <summary>
        /// Index into owner.myDataRepository.Models that picks the model whose alarm policy records
        /// are read and updated.
        /// </summary>
        int modelindex;
        string modelname;

        /// <summary>
        /// Set by getEventsDR through GetDataReader and read by doCalcStatistics, so the two are
        /// linked only through this field.
        /// </summary>
        SqlDataReader dr = null;

        public DetectorsGoodBadLearning(Program obj, string mname, int mindex)
        {
            owner = obj;
            modelname = mname;
            modelindex = mindex;
        }

        /// <summary>
        /// Each record is handled separately, so the events table is queried once per record.
        /// </summary>
        public void RunDetectorsLearn()
        {
            string aK, alarmTypeKey;
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length; i++) //loop detectors
                {
                    alarmTypeKey = owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString();
                    aK = owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key;
                    // The record's Key goes in as key and its alarm type as detector, which is the
                    // order RunMe expects.
                    RunMe(aK, alarmTypeKey);
                }
            }
            catch (Exception ex)
            {
                // One exception here ends the loop, so later records are not processed in this
                // run.
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }



        /// <summary>
        /// Runs one full learning pass for a single key and detector pair.
        /// </summary>
        public void RunMe(string key, string detector)
        {
            int conIdx = -1;
            try
            {
                // When no reader is obtained, the counters are left untouched and nothing is
                // written.
                if (!getEventsDR(ref conIdx))
                {
                    return;
                }
                
                // Counters are cleared before counting, so each run recomputes totals from all
                // qualifying events rather than adding to earlier results.
                zeroCounters(key, detector);
                doCalcStatistics(key,detector);
                doUpdateDB(key, detector);
                // Releases the connection that backs the reader, which stays held while doUpdateDB
                // takes its own connections.
                owner.myDBManager.FreeDBConn(conIdx);
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Sets all five History counters to zero on every record matching both key and detector.
        /// </summary>
        private void zeroCounters(string key, string detector)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key.Equals(key) &&
                    owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString().Equals(detector))
                    {
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_TP = 0;
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_FP = 0;
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_FN = 0;
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_NC = 0;
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_OT = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Returns true only when a reader is open; conIdx then names the connection the caller
        /// must free.
        /// </summary>
        private bool getEventsDR(ref int conIdx)
        {

            DateTime dtStart, dtEnd;
            string sUserFilter = "";
            string cmd = "";
            int freeDBcon = 0;
            bool res = false;


            try
            {
                // Reset first so that every failure path leaves conIdx at -1.
                conIdx = -1;

                // If the filter string does not parse as a date, both bounds fall back to fixed
                // values far enough apart to include practically every event.
                if (!DateTime.TryParse(sUserFilter, out dtStart))
                {
                    dtStart = new DateTime(2000, 1, 1); ;
                }
                if (!DateTime.TryParse(sUserFilter, out dtEnd))
                {
                    dtEnd = new DateTime(2100, 1, 1);
                }

                // Selects events with status 4, 6 or 7 whose PendingTimeStamp lies strictly
                // between the bounds and whose EventDetails holds more than 5 bytes.
                cmd = "Select * from [dbo].[ModelEvents] WITH(NOLOCK) where (Eventstatus = 4 or Eventstatus = 6 or Eventstatus = 7 )";
                cmd = cmd + " and PendingTimeStamp >'" + dtStart.ToString("yyyy/MM/dd HH:mm:ss") + "'"; ;
                cmd = cmd + " and PendingTimeStamp <'" + dtEnd.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                cmd = cmd + " and EventDetails is not null ";
                cmd = cmd + " and DATALENGTH(EventDetails) > 5 ";
                // A return of -1 means no connection was available.
                freeDBcon = owner.myDBManager.GetFreeDBConn("getDataReader", modelname);
                if (freeDBcon == -1)
                {
                    return (false);
                }
                // On success dr points at the result rows.
                res = owner.myDBManager.GetDataReader(cmd, freeDBcon, ref dr);

                if (!res)
                {
                    // The connection is released here because the caller only frees it after
                    // success.
                    owner.myDBManager.FreeDBConn(freeDBcon);
                    return (false);
                }
                conIdx = freeDBcon;
                return (true);

            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return (false);
            }
        }

        /// <summary>
        /// Reads all rows from dr, so the reader is used up after one call.
        /// </summary>
        private void doCalcStatistics(string key,string detector)
        {

            string evt = "";
            int sysJudge = 0;
            XmlDocument doc = new XmlDocument();
            XmlNode node;
            string aK = "";
            string aT = "";
            DateTime tst;
            bool e = false;


            try
            {
                while (dr.Read())
                {
                    if (dr["EventDetails"] != DBNull.Value)
                    {
                        // The XML text of the event.
                        evt = (string)dr["EventDetails"];

                        if (dr["UserClassification"] == DBNull.Value)
                        {
                            // A missing user classification counts as 0, which later falls into
                            // the NC count.
                            sysJudge = 0;
                        }
                        else
                        {
                            sysJudge = (int)dr["UserClassification"];
                        }

                        // Reuses one XmlDocument, and each LoadXml replaces the previous event.
                        doc.LoadXml(evt);
                        // One event can list several Alarm elements, and each one that matches is
                        // counted.
                        foreach (XmlNode subNode in doc.SelectNodes(@"EventDetails/Alarm"))
                        {
                            // If an Alarm lacks Key or AlarmTypeKey, node is null, the exception
                            // is logged and the remaining rows are skipped.
                            node = subNode.SelectSingleNode("Key");
                            aK = node.InnerText;
                            node = subNode.SelectSingleNode("AlarmTypeKey");
                            aT = node.InnerText;
                            if (key.Equals(aK) && detector.Equals(aT))
                            {
                                // check that this alert was triggered at least once
                                node = subNode.SelectSingleNode("TriggerTimeStamp");
                                // An alarm without TriggerTimeStamp is not counted at all.
                                if (node != null)
                                {
                                    // e is true only when the timestamp text parses as a date.
                                    e = DateTime.TryParse(node.InnerText, out tst);
                                    if (e)
                                    {
                                        e = true;
                                    }
                                    else
                                    {
                                        e = false;
                                    }

                                    // TP and FP also need a parsable timestamp: classification 4
                                    // with a timestamp that does not parse adds nothing, while 4
                                    // with a timestamp that parses adds one to TP.
                                    if (e && sysJudge == 4) { addCounter(aT, aK, "TP"); }
                                    if (e && sysJudge == 1) { addCounter(aT, aK, "FP"); }
                                    // NC and OT need only the timestamp element to exist, and
                                    // classifications 2 and 3 both go to OT.
                                    if (sysJudge == 0) { addCounter(aT, aK, "NC"); }
                                    if (sysJudge == 3) { addCounter(aT, aK, "OT"); }
                                    if (sysJudge == 2) { addCounter(aT, aK, "OT"); }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Adds one to the named counter on each record matching detector and key, and a counter
        /// name that is not listed changes nothing.
        /// </summary>
        private void addCounter(string detector, string key, string typeofcounter)
        {
            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString().Equals(detector))
                    {
                        if (owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key.Equals(key))
                        {
                            if (typeofcounter.Equals("TP")) { owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_TP++; }
                            if (typeofcounter.Equals("FP")) { owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_FP++; }
                            if (typeofcounter.Equals("NC")) { owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_NC++; }
                            if (typeofcounter.Equals("OT")) { owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_OT++; }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        /// <summary>
        /// Writes the five counters of each matching record to ModelAlertPolicy, and FN is reset
        /// but never incremented in this class, so it is stored as zero.
        /// </summary>
        private void doUpdateDB(string key,string detector)
        {
            string cmd;
            int rowsaffected = 0;
            int freeDBcon;
            bool res = false;

            try
            {
                for (int i = 0; i < owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords.Length; i++)
                {
                    if (owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key.Equals(key) &&
                    owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString().Equals(detector))
                    {
                        cmd = "Update ModelAlertPolicy set ";
                        cmd = cmd + " History_TP = " + owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_TP.ToString() + ",";
                        cmd = cmd + " History_FP = " + owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_FP.ToString() + ",";
                        cmd = cmd + " History_FN = " + owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_FN.ToString() + ",";
                        cmd = cmd + " History_NC = " + owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_NC.ToString() + ",";
                        cmd = cmd + " History_OT = " + owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].History_OT.ToString();

                        // The alarm type is written as its integer value, unlike the string form
                        // used to match records.
                        cmd = cmd + " where AlarmTypeKey = " +
                        ((int)owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey).ToString();

                        // Single quotes in the key are doubled so the value stays inside the SQL
                        // string literal.
                        cmd = cmd + " and AlertKey = '" +
                        owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key.ToString().Replace("'", "''") + "'";


                        // Each record gets its own connection, which is taken, used and released
                        // within this iteration.
                        freeDBcon = owner.myDBManager.GetFreeDBConn("doUpdateDB_" + modelname, modelname);
                        res = owner.myDBManager.ExeCmd(cmd, freeDBcon, ref rowsaffected);
                        owner.myDBManager.FreeDBConn(freeDBcon);
                        // A failed update is logged with the alarm type and key, and the loop goes
                        // on to the next record.
                        if (!res)
                        {
                            owner.myLogManager.AddLine2LogFile("Unable to update detector history:" +
                                owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].AlarmTypeKey.ToString() + ":" +
                                owner.myDataRepository.Models[modelindex].myAlertPolicyManager.alarmPolicyRecords[i].Key,
                               GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }
    }
}
