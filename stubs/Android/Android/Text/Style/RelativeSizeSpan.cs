// Stand-in for the Android device and its .NET bindings: a span scaling the text's size.
namespace Android.Text.Style
{
    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion)
        {
        }
    }
}
