namespace Definitions
{
    // Pattern run scoring kept in PatternClassification.Results (0 = not scored), in the order of the results file columns
    public enum EvaluationResults
    {
        TruePositive = 1,
        TrueNegative = 2,
        FalsePositive = 3,
        FalseNegative = 4
    }
}
