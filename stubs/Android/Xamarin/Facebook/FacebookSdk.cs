// Stand-in for the Android device and its .NET bindings: the social network's SDK, which sends nothing.
namespace Xamarin.Facebook
{
    public static class FacebookSdk
    {
        /// <summary>
        /// The SDK starts itself with the app's process, so it is initialized once the
        /// Application exists.
        /// </summary>
        public static bool IsInitialized => Android.App.Application.Context != null;
    }
}
