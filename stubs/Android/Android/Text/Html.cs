// Stand-in for the Android device and its .NET bindings: HTML to styled text. Nothing is drawn.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    /// <summary>
    /// Reads the text of an HTML fragment as the legacy mode does: a line break for &lt;br&gt;,
    /// a blank line after each paragraph, tags dropped and entities decoded. Styles are not kept.
    /// </summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy);
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = Regex.Replace(source ?? "", @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</p\s*>", "\n\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            return new SpannableString(WebUtility.HtmlDecode(text));
        }
    }
}
