/*
 * Plain value struct of figures for one pattern window: average, spread, median, extremes,
 * derivative values and four booleans for derivative sign and sign change. It has no logic, so
 * each field keeps whatever its filler sets.
 */
namespace Definitions
{
    // Statistics of one window of a pattern (CalcPatternWindowStatistics)
    public struct PatternWindowStatistics
    {
        public double W_Avg;
        public double W_Std;
        public double W_Median;
        public double W_Max;
        public double W_Min;
        public double W_HighPointNormal;
        public double W_LowPointNormal;
        public double W_RatioAreaAboveBelow;
        public double W_FirstDerivative;
        public double W_SecondDerivative;
        public double W_CV1;
        public double W_Sample;
        public bool PositiveToNegativeDerivative;
        public bool NegativeToPositiveDerivative;
        public bool PositiveDerivative;
        public bool NegativeDerivative;
    }
}
