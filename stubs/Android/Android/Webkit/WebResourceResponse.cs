// Stand-in for the Android device and its .NET bindings: the answer to a web page request.
namespace Android.Webkit
{
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(int statusCode)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
