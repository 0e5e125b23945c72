// Stand-in for the Android device and its .NET bindings: a span of a fixed text size.
namespace Android.Text.Style
{
    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
        }

        public int Size { get; }
    }
}
