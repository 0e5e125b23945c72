// Stand-in for the Android device and its .NET bindings: a drawable scaled by its level. Nothing is drawn.
using Android.Views;

namespace Android.Graphics.Drawables
{
    public class ScaleDrawable : Drawable
    {
        public ScaleDrawable(Drawable drawable, GravityFlags gravity, float scaleWidth, float scaleHeight)
        {
        }
    }
}
