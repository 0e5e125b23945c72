// Stand-in for the Android device and its .NET bindings: the device's log, here the standard error.
namespace Android.Util
{
    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            System.Console.Error.WriteLine($"{priority} {tag}: {msg}");
            return 0;
        }
    }
}
