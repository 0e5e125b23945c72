// Stand-in for the Android device and its .NET bindings: a handle the system gives out, here a window's token.
namespace Android.OS
{
    public interface IBinder
    {
    }
}
