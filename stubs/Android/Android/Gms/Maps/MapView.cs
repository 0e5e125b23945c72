// Stand-in for the Android device and its .NET bindings: a map view. Google Play services are missing, so its map is never ready.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Gms.Maps
{
    public class MapView : FrameLayout
    {
        public MapView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
        }
    }
}
