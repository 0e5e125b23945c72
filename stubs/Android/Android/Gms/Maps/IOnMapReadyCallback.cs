// Stand-in for the Android device and its .NET bindings: told when a map view's map is ready.
namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : Android.Runtime.IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }
}
