// Stand-in for the Android device and its .NET bindings: a web page view's settings, kept as set.
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool DomStorageEnabled { get; set; }

        public bool JavaScriptEnabled { get; set; }

        public void SetAppCacheEnabled(bool flag)
        {
        }
    }
}
