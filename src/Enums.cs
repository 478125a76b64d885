namespace DetectorThinClient
{
    public static class Enums
    {
        // Log level passed (as int) to LogManager.AddLine2LogFile; error = 4 as the literal calls use
        public enum LogLevel
        {
            Warning = 3,
            Error = 4
        }
    }
}
