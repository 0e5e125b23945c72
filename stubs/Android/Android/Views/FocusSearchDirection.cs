// Stand-in for the Android device and its .NET bindings: the direction in which focus moved.
namespace Android.Views
{
    public enum FocusSearchDirection
    {
    }
}
