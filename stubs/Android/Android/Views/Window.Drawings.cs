// Stand-in for the Android device and its .NET bindings: a window's size. Nothing is drawn.
namespace Android.Views
{
    public sealed partial class Window
    {
        public void SetLayout(int width, int height)
        {
        }
    }
}
