// Stand-in for the Android device and its .NET bindings: the request of a web page the stand-in answers.
namespace Android.Webkit
{
    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(Android.Net.Uri url)
        {
            Url = url;
        }

        public Android.Net.Uri Url { get; }
    }
}
