// Stand-in for the Android device and its .NET bindings: the shapes of a GradientDrawable.
namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Oval = 1
    }
}
