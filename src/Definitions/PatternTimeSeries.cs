using System;

namespace Definitions
{
    // One sample of a pattern or model series and its fit result
    public struct PatternTimeSeries
    {
        /// <summary>
        /// This is a mutable struct, so changing a copy taken from a list leaves the list entry
        /// unchanged.
        /// </summary>
        public DateTime TimeStamp;
        public double VarVal;
        public double PatternResult;
        public bool PatternDetect;
    }
}
