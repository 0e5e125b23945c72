// Stand-in for the Android device and its .NET bindings: hands touches in an area to a view.
using Android.Graphics;

namespace Android.Views
{
    public class TouchDelegate : Java.Lang.Object
    {
        public TouchDelegate(Rect bounds, View delegateView)
        {
            Bounds = bounds;
            DelegateView = delegateView;
        }

        /// <summary>
        /// The stand-in's record of the area, in the parent's coordinates.
        /// </summary>
        public Rect Bounds { get; }

        /// <summary>
        /// The stand-in's record of the view that receives the area's touches.
        /// </summary>
        public View DelegateView { get; }
    }
}
