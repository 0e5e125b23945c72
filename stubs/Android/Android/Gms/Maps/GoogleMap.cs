// Stand-in for the Android device and its .NET bindings: a map. Nothing is drawn.
namespace Android.Gms.Maps
{
    public class GoogleMap : Java.Lang.Object
    {
        public void MoveCamera(CameraUpdate update)
        {
        }
    }
}
