// Stand-in for the Android device and its .NET bindings: a handle of the device's, such as a window's token.
namespace Android.OS
{
    public interface IBinder
    {
    }
}
