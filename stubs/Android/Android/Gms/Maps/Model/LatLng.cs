// Stand-in for the Android device and its .NET bindings: a point on the earth.
namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
        }
    }
}
