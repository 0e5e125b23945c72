// Stand-in for the Android device and its .NET bindings: a view's visibility.
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }
}
