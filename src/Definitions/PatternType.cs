namespace Definitions
{
    // Patterns.Type; frmPatterns casts the type combo index, which lists Bad, Info, Good
    public enum PatternType
    {
        Bad = 0,
        Info = 1,
        Good = 2
    }
}
