// Stand-in for the Android device and its .NET bindings: what a web page view tells of its pages.
namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload)
        {
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }
    }
}
