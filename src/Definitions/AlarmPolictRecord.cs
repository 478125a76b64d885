/*
 * A plain value type for one detector's alert-policy settings: its identity (type and key), timing
 * delays, severity and notification choice, three numeric parameters, block rules, and history
 * counters.
 */
namespace Definitions
{
    // One detector (alert policy) row of ModelAlertPolicy, held by AlertPolicyManager.alarmPolicyRecords
    public struct AlarmPolictRecord
    {
        public AlarmType AlarmTypeKey;
        public string Key;
        public bool Active;
        public int DelayBeforeTrigger;
        public int DelayAfterOperationalChange;
        public int DelayBetweenEvents;
        public int BaseSeverity;
        /// <summary>
        /// The default value is 0, which is EVERY_TRIGGER.
        /// </summary>
        public NotificationPolicy NotificationPolicy;
        public double Parameter1;
        public double Parameter2;
        public double Parameter3;
        public string BlockOnRule;
        public string BlockOffRule;
        public string autocalibration;
        public bool AutoTune;
        /// <summary>
        /// The History_ counters use the same letters as the UserClassification values TP, FP, FN,
        /// NC and OT.
        /// </summary>
        public int History_TP;
        public int History_FP;
        public int History_FN;
        public int History_NC;
        public int History_OT;
        /// <summary>
        /// The record is a struct, so copies of it share this one array reference.
        /// </summary>
        public int[,] CountPerWeek;
        public double AvgPerWeek;
        public double StDevPerWeek;
        public int FreqUp;
    }
}
