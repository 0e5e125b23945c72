// Stand-in for the Android device and its .NET bindings: a map, which keeps the point its camera looks at.
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public class GoogleMap : Java.Lang.Object
    {
        public LatLng CameraTarget { get; private set; }

        public void MoveCamera(CameraUpdate update)
        {
            CameraTarget = update.Target;
        }
    }
}
