// Stand-in for the Android device and its .NET bindings: an image view of the compatibility library.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
