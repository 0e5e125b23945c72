using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    /// <summary>
    /// Gives the app's main activity; read on the main thread.
    /// </summary>
    public interface IMainThreadMainActivityProvider
    {
        Activity MainActivity { get; }
    }
}
