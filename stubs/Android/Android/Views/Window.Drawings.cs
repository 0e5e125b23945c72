// Stand-in for the Android device and its .NET bindings: a window's size, kept as set.
namespace Android.Views
{
    public sealed partial class Window
    {
        /// <summary>
        /// The width the window was given, in pixels or MatchParent / WrapContent.
        /// </summary>
        public int Width { get; private set; } = ViewGroup.LayoutParams.WrapContent;

        public int Height { get; private set; } = ViewGroup.LayoutParams.WrapContent;

        public void SetLayout(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
