// Stand-in for the Android device and its .NET bindings: a touch on the screen.
namespace Android.Views
{
    /// <summary>
    /// A touch at a point of the view that receives it; the device's side makes it with
    /// <see cref="Obtain"/>, where the point is also the raw (screen) point.
    /// </summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        public MotionEventActions Action { get; }

        public float RawX => _x;

        public float RawY => _y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y);
        }

        public float GetX() => _x;

        public float GetY() => _y;
    }
}
