// Stand-in for the Android device and its .NET bindings: a link span.
namespace Android.Text.Style
{
    public class URLSpan : ClickableSpan
    {
        public string URL { get; }
    }
}
