// Stand-in for the Android device and its .NET bindings: a span underlining the text.
namespace Android.Text.Style
{
    public class UnderlineSpan : Java.Lang.Object
    {
    }
}
