namespace Definitions
{
    // Log level passed (as int) to LogManager.AddLine2LogFile; error = 4 as the literal calls use
    public enum ErrorLevel
    {
        Error = 4
    }
}
