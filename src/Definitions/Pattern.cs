/*
 * A value type holding one pattern's identity, status and type, its event and display time ranges,
 * y-axis scaling and limit values.
 */
using System;

namespace Definitions
{
    // One row of table Patterns, held in PatternsManager.PatternsList
    public struct Pattern
    {
        public int PatternId;
        public string PatternTag;
        public string Description;
        public string ModelName;
        public string Measurement;
        /// <summary>
        /// A new Pattern defaults to Status Edit (0) and Type Bad (0), because both enums start at
        /// zero.
        /// </summary>
        public PatternStatus Status;
        public PatternType Type;
        public DateTime EventStartTimeStamp;
        public DateTime EventEndTimeStamp;
        public DateTime DisplayStartTimeStamp;
        public DateTime DisplayEndTimeStamp;
        public int YAxisScaleMethod;
        public double YAxisManualMin;
        public double YAxisManualMax;
        public string Properties;
        public double ValidHigh;
        public double ValidLow;
        public double UserHigh;
        public double UserLow;
        public double StatHigh;
        public double StatLow;
        public double TriggerValue;
    }
}
