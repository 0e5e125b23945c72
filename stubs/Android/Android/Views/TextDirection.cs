// Stand-in for the Android device and its .NET bindings: a view's text direction.
namespace Android.Views
{
    public enum TextDirection
    {
        Ltr = 3,
        Locale = 5
    }
}
