// Stand-in for the Android device and its .NET bindings: a canvas. Nothing is drawn.
namespace Android.Graphics
{
    public partial class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
