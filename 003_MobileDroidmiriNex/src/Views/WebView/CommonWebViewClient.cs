using System;
using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.WebView
{
    /// <summary>
    /// Tells its listeners of each page the web view visits and of each HTTP error a request gets.
    /// </summary>
    public class CommonWebViewClient : WebViewClient
    {
        #region Events

        /// <summary>
        /// Raised with the address of each page visited.
        /// </summary>
        public event Action<string> VisitedHistoryUpdated;

        /// <summary>
        /// Raised with the address of the request and the status code of the error answer.
        /// </summary>
        public event Action<string, int> ReceivedHttpError;

        #endregion

        #region Overridden Members

        public override void DoUpdateVisitedHistory(Android.Webkit.WebView view, string url, bool isReload)
        {
            base.DoUpdateVisitedHistory(view, url, isReload);
            VisitedHistoryUpdated?.Invoke(url);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            ReceivedHttpError?.Invoke(request?.Url?.ToString(), errorResponse?.StatusCode ?? 0);
        }

        #endregion
    }
}
