using Android.OS;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Drops a screen's saved state when it must not be restored.
    /// </summary>
    public interface IClearBundleIfNeededService
    {
        void ClearIfNeeded(Bundle bundle);
    }
}
