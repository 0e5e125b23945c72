// Stand-in for the Android device and its .NET bindings: the screen's size, a 1080 by 1920 pixel screen at one pixel a dp.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; } = 1080;

        public int HeightPixels { get; } = 1920;

        public float Density { get; } = 1f;
    }
}
