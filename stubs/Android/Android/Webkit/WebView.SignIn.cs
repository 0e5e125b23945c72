// Stand-in for the Android device and its .NET bindings: a web page view's client, settings and reload.
using System.Threading;
using System.Threading.Tasks;

namespace Android.Webkit
{
    /// <summary>
    /// A page loaded is a page visited. As on the device, the load finishes after the work under
    /// way on the thread (it is queued on the thread's scheduler), and the client set by then
    /// hears of the address.
    /// </summary>
    public partial class WebView
    {
        private WebViewClient _client;

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client)
        {
            _client = client;
        }

        public void Reload()
        {
            OnPageVisited(Url);
        }

        /// <summary>
        /// The stand-in's way for a page to answer its address with an HTTP error.
        /// </summary>
        public void ReceiveHttpError(string url, int statusCode)
        {
            _client?.OnReceivedHttpError(this, new WebResourceRequest(Android.Net.Uri.Parse(url)), new WebResourceResponse(statusCode));
        }

        private void OnPageVisited(string url)
        {
            if (url != null)
            {
                Task.Factory.StartNew(() => _client?.DoUpdateVisitedHistory(this, url, false), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current);
            }
        }
    }
}
