// Stand-in for the Android device and its .NET bindings: a request to redraw a view, which the stand-in never draws.
namespace Android.Views
{
    public partial class View
    {
        public void Invalidate()
        {
        }
    }
}
