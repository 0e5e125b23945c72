/*
 * Shows an HTML string in a web view; each new value replaces the whole page.
 */
using Android.Webkit;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the HTML content.
    /// </summary>
    public class HtmlContentBinding : MvxTargetBinding<WebView, string>
    {
        public HtmlContentBinding(WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(WebView target, string value)
        {
            // No base URL is given, so relative links and resources in the markup have nothing to
            // resolve against. The markup is declared as UTF-8 HTML.
            target.LoadDataWithBaseURL(null, value, "text/html", "utf-8", null);
        }
    }
}
