// Stand-in for the Android device and its .NET bindings: a web page view. Nothing is loaded.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>
    /// Keeps what it was asked to show: the address, or the content with its base address.
    /// </summary>
    public partial class WebView : ViewGroup
    {
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The stand-in's record of the content last loaded as data.
        /// </summary>
        public string Data { get; private set; }

        public string Url { get; private set; }

        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
            Data = data;
        }

        public virtual void LoadUrl(string url)
        {
            Url = url;
            Data = null;
            OnPageVisited(url);
        }
    }
}
