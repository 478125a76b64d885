namespace Definitions
{
    // Log level passed (as int) to LogManager.AddLine2LogFile; error = 4 as the literal calls use
    public enum LogMessageType
    {
        ERROR = 4
    }
}
