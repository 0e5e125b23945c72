// Stand-in for the Android device and its .NET bindings: the token of the window a view is in.
using Android.OS;

namespace Android.Views
{
    public partial class View
    {
        private IBinder _windowToken;

        /// <summary>
        /// The same for every view of a window; null while the view is not in one.
        /// </summary>
        public IBinder WindowToken => !IsAttachedToWindow ? null : (Parent as View)?.WindowToken ?? (_windowToken ??= new Binder());
    }
}
