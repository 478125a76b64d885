namespace Definitions
{
    public static class lib
    {
        // Log levels passed straight (int) to LogManager.AddLine2LogFile; error = 4 as the literal calls use
        public static class MyLogManager
        {
            public const int ERROR = 4;
        }
    }
}
