// Stand-in for the Android device and its .NET bindings: an effect on how a path is drawn.
namespace Android.Graphics
{
    public class PathEffect : Java.Lang.Object
    {
    }
}
