namespace Definitions
{
    // System and user verdict of one pattern run result; Results holds an EvaluationResults value (0 = not scored)
    public struct PatternClassification
    {
        public string Key;
        public bool UserClass;
        public bool SystemClass;
        public double TriggerValue;
        public double PatternValue;
        public int Results;
    }
}
