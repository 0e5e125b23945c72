// Stand-in for the Android device and its .NET bindings: a thread's message loop; the main one is the UI thread's.
namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }
}
