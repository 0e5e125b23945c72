using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>
    /// The app's process-wide context, for code that has no view or activity at hand.
    /// </summary>
    public static class ApplicationContext
    {
        public static Context Instance => Android.App.Application.Context;
    }
}
