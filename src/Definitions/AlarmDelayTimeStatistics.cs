namespace Definitions
{
    // Delays (minutes) collected for one detector type and key (EventsDElayTimeDistribution)
    public struct AlarmDelayTimeStatistics
    {
        public string AlarmTypeKey;
        public string Key;
        public int[] Delays;
    }
}
