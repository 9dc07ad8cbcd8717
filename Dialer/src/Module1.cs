using System.Threading;

// The log levels and the shared state of the dialer's data access calls.
public static class Module1
{
    public const int LOG_INFORMATION = 501;
    public const int LOG_ERROR = 502;
    public const int LOG_DEBUG_DB = 503;
    public const int LOG_DEVELOPER = 504;

    // The last AISRecords Id that GetAISEntry skipped because it was outside its time zone's hours.
    public static int ap = 0;

    public static void Sleep(int iMilliseconds)
    {
        Thread.Sleep(iMilliseconds);
    }
}
