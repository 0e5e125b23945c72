// Stand-in for the Android device and its .NET bindings: a move of a map's camera.
namespace Android.Gms.Maps
{
    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate()
        {
        }
    }
}
