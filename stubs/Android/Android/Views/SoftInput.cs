// Stand-in for the Android device and its .NET bindings: a window's keyboard modes.
namespace Android.Views
{
    public enum SoftInput
    {
        AdjustResize = 16,
        AdjustPan = 32
    }
}
