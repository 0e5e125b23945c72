// Stand-in for the Android device and its .NET bindings: the levels of the system's trim-memory callback.
namespace Android.Content
{
    public enum TrimMemory
    {
    }
}
