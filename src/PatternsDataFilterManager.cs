/*
 * Decides whether a pattern detection run processes a sample time, by the filtering option and the
 * triggered and cancelled event spans of the sample's database. The spans are loaded from
 * ModelEvents, kept along with eventsDatabase, and reloaded only when a call names another
 * database, so a run over one database reads its events once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using DetectorThinClient;

namespace ThinClientDataProcessing
{
    // Day filter of a pattern detection run: tells whether a sample time of the target database is processed,
    // by the events of that database (ModelEvents) and the filtering option chosen in frmPatterns:
    // 0 = only data from triggered events, 1 = triggered and cancelled events,
    // 2 = triggered events and data outside any event, 3 = all data.
    public class PatternsDataFilterManager
    {
        PatternsManager owner;
        /// <summary>
        /// Null after a failed load, so the next call loads again.
        /// </summary>
        string eventsDatabase = null;
        /// <summary>
        /// Each entry is a start and end pair, both ends inclusive.
        /// </summary>
        List<DateTime[]> triggeredEvents = new List<DateTime[]>();
        List<DateTime[]> cancelledEvents = new List<DateTime[]>();

        public PatternsDataFilterManager(PatternsManager obj)
        {
            try
            {
                owner = obj;
            }
            catch (Exception ex)
            {
                owner.owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
        }

        public bool IsDateProcessable(DateTime t, string database, int filteringOption)
        {
            try
            {
                // Option 3 needs no events, so it returns before any load.
                if (filteringOption == 3)
                {
                    return true;
                }
                if (database != eventsDatabase)
                {
                    loadEvents(database);
                }
                bool inTriggered = isInEvent(triggeredEvents, t);
                if (filteringOption == 0)
                {
                    return inTriggered;
                }
                bool inCancelled = isInEvent(cancelledEvents, t);
                if (filteringOption == 1)
                {
                    return inTriggered || inCancelled;
                }
                // Option 2, and any value outside 0 to 3, keeps every time outside the cancelled
                // spans, so a time that lies in both a triggered and a cancelled span is dropped.
                return !inCancelled;
            }
            catch (Exception ex)
            {
                owner.owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                // On error the time is not processed.
                return false;
            }
        }

        // Events of the database: status 3 closed before trigger (cancelled), 2 and 4..7 triggered; an open event lasts until now
        private void loadEvents(string database)
        {
            int conIdx = -1;
            System.Data.SqlClient.SqlDataReader rdr = null;
            try
            {
                // Cleared first so a failed load leaves no spans of the earlier database.
                eventsDatabase = null;
                triggeredEvents.Clear();
                cancelledEvents.Clear();
                conIdx = owner.owner.myDBManager.GetFreeDBConn("PatternsDataFilterManager", database);
                string sql = "select PendingTimeStamp, CloseTimeStamp, EventStatus from ModelEvents with(nolock) where PendingTimeStamp is not null and EventStatus >= 2";
                if (owner.owner.myDBManager.GetDataReader(sql, conIdx, ref rdr))
                {
                    while (rdr.Read())
                    {
                        // An open event ends at the load time and does not stretch later until
                        // another load.
                        DateTime[] span = { (DateTime)rdr["PendingTimeStamp"], rdr["CloseTimeStamp"] == DBNull.Value ? DateTime.Now : (DateTime)rdr["CloseTimeStamp"] };
                        int status = rdr["EventStatus"] == DBNull.Value ? 0 : (int)rdr["EventStatus"];
                        // Statuses above 7 land in neither list.
                        if (status == 3)
                            cancelledEvents.Add(span);
                        else if (status == 2 || (status >= 4 && status <= 7))
                            triggeredEvents.Add(span);
                    }
                    rdr.Close();
                    eventsDatabase = database;
                }
            }
            catch (Exception ex)
            {
                owner.owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
            }
            // Released outside the try, so also after a failed load.
            owner.owner.myDBManager.FreeDBConn(conIdx);
        }

        private bool isInEvent(List<DateTime[]> events, DateTime t)
        {
            foreach (DateTime[] span in events)
            {
                // Linear scan; a time equal to a start or end counts as inside.
                if (t >= span[0] && t <= span[1])
                    return true;
            }
            return false;
        }
    }
}
