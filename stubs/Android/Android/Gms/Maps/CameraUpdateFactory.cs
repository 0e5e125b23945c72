// Stand-in for the Android device and its .NET bindings: makes moves of a map's camera.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng)
        {
            return new CameraUpdate();
        }
    }
}
