// Stand-in for the Android device and its .NET bindings: how urgent a log line is.
namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7
    }
}
