// Stand-in for the Android device and its .NET bindings: a round floating button. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
