using System.Collections.Generic;

namespace Definitions
{
    // One 5-minute bin of the delay-time histogram (EventsDElayTimeDistribution): total count and count per detector
    public struct AlarmDelayTimeHistogram
    {
        public int Count;
        public SortedList<string, int> DetectorsDeails;
    }
}
