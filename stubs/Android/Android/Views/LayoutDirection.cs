// Stand-in for the Android device and its .NET bindings: a view's reading direction.
namespace Android.Views
{
    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1
    }
}
