// Stand-in for the Android device and its .NET bindings: the shapes of a GradientDrawable.
namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1
    }
}
