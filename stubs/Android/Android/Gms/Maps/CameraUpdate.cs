// Stand-in for the Android device and its .NET bindings: a move of a map's camera.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target)
        {
            Target = target;
        }

        internal LatLng Target { get; }
    }
}
