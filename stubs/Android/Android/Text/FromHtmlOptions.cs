// Stand-in for the Android device and its .NET bindings: how Html.FromHtml separates blocks.
namespace Android.Text
{
    public enum FromHtmlOptions
    {
        ModeLegacy = 0
    }
}
