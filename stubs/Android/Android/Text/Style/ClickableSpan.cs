// Stand-in for the Android device and its .NET bindings: a span that reacts to taps.
namespace Android.Text.Style
{
    public abstract class ClickableSpan : Java.Lang.Object
    {
    }
}
