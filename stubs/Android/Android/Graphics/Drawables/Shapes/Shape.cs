// Stand-in for the Android device and its .NET bindings: a shape for a shape drawable.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }
}
