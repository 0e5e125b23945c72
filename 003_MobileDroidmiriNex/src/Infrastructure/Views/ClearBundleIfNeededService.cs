using Android.OS;
using Core.Container.Attributes;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Screens are rebuilt from their view models, never from saved state, so any saved state
    /// handed back is dropped.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IClearBundleIfNeededService))]
    public class ClearBundleIfNeededService : IClearBundleIfNeededService
    {
        public void ClearIfNeeded(Bundle bundle)
        {
            bundle?.Clear();
        }
    }
}
