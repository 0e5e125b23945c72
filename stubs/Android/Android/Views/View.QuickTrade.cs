// Stand-in for the Android device and its .NET bindings: a view's background drawable, horizontal scale and layout requests, kept.
using Android.Graphics.Drawables;

namespace Android.Views
{
    public partial class View
    {
        public Drawable Background { get; set; }

        public float ScaleX { get; set; } = 1f;

        /// <summary>
        /// Nothing is laid out again on the stand-in.
        /// </summary>
        public void RequestLayout()
        {
        }
    }
}
