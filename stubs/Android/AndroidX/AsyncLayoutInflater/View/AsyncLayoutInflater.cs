// Stand-in for the Android device and its .NET bindings: a layout inflater off the UI thread; only
// its listener is named by the app.
using Android.Views;

namespace AndroidX.AsyncLayoutInflater.View
{
    public class AsyncLayoutInflater : Java.Lang.Object
    {
        public interface IOnInflateFinishedListener
        {
            void OnInflateFinished(Android.Views.View view, int resid, ViewGroup parent);
        }
    }
}
