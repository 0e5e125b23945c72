// Stand-in for the Android device and its .NET bindings: a span that changes the text's size.
namespace Android.Text.Style
{
    public abstract class MetricAffectingSpan : Java.Lang.Object
    {
    }
}
