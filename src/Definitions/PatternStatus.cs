namespace Definitions
{
    // Patterns.Status; frmPatterns casts the status combo index, which lists Edit, Error, Pause, Run
    public enum PatternStatus
    {
        Edit = 0,
        Error = 1,
        Pause = 2,
        Run = 3
    }
}
