/*
 * A value type describing one measured variable: naming and units, the user, valid, data and
 * statistics limit pairs, distribution figures, topology settings and chart display settings.
 * System.Drawing is imported only for Chart_Color.
 */
using System.Drawing;

namespace Definitions
{
    // One measurement of a model, read from the model XML (DralaLiaModel/Variables/Variable); a free slot has Name == null
    public struct Variable
    {
        public string Name;
        public string SemanticName;
        public string Units;
        public string Format;
        public int VarRole;
        public int RoundFactor;
        public double UserLow;
        public double UserHigh;
        public double ValidLow;
        public double ValidHigh;
        public double DataLow;
        public double DataHigh;
        public double StatisticsLow;
        public double StatisticsHigh;
        public double LowTail;
        public double HighTail;
        public double IntervalSize;
        public double Average;
        public double Median;
        public double STD;
        public double significantChange;
        public double weight;
        public bool OperationalVariable;
        public bool DensityVariable;
        public bool HideIndication;
        public TopologyType VarTopology;
        public double VarTarget;
        public double TopologyLow;
        public double TopologyHigh;
        public double Chart_Min;
        public double Chart_Max;
        /// <summary>
        /// Defaults to false for a new Variable.
        /// </summary>
        public bool Chart_autoscale;
        /// <summary>
        /// The default is Color.Empty, whose alpha is 0, so an unset colour is transparent.
        /// </summary>
        public Color Chart_Color;
    }
}
