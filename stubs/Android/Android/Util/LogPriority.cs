// Stand-in for the Android device and its .NET bindings: how urgent a log line is.
namespace Android.Util
{
    public enum LogPriority
    {
        Debug = 3,
        Error = 6
    }
}
