// Stand-in for the Android device and its .NET bindings: a handle the device hands out.
namespace Android.OS
{
    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
