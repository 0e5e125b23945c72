/*
 * Loads each new address into the web view, replacing the current page.
 */
using Android.Webkit;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Loads the page at the address.
    /// </summary>
    public class UrlBinding : MvxTargetBinding<WebView, string>
    {
        public UrlBinding(WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(WebView target, string value)
        {
            target.LoadUrl(value);
        }
    }
}
