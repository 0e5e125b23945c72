// Stand-in for the Android device and its .NET bindings: how long a toast shows.
namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
