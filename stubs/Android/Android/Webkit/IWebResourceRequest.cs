// Stand-in for the Android device and its .NET bindings: a request of a web page.
namespace Android.Webkit
{
    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }
}
