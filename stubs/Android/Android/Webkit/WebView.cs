// Stand-in for the Android device and its .NET bindings: a web page view. Nothing is loaded.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>
    /// Keeps the address it was asked to show, or the base address of the content.
    /// </summary>
    public partial class WebView : ViewGroup
    {
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Url { get; private set; }

        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
        }

        public virtual void LoadUrl(string url)
        {
            Url = url;
            OnPageVisited(url);
        }
    }
}
