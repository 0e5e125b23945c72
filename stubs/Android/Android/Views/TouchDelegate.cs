// Stand-in for the Android device and its .NET bindings: hands touches in an area to a view. Nothing is touched.
using Android.Graphics;

namespace Android.Views
{
    public class TouchDelegate : Java.Lang.Object
    {
        public TouchDelegate(Rect bounds, View delegateView)
        {
        }
    }
}
