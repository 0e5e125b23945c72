// Stand-in for the Android device and its .NET bindings: what a touch does.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Cancel = 3
    }
}
