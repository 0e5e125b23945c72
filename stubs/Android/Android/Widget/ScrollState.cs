// Stand-in for the Android device and its .NET bindings: whether a list is scrolling.
namespace Android.Widget
{
    public enum ScrollState
    {
        Idle = 0
    }
}
