// Stand-in for the Android device and its .NET bindings: a rectangle in pixels.
namespace Android.Graphics
{
    public sealed class Rect : Java.Lang.Object
    {
        public int Bottom;
        public int Left;
        public int Right;
        public int Top;

        public bool IsEmpty => Left >= Right || Top >= Bottom;
    }
}
