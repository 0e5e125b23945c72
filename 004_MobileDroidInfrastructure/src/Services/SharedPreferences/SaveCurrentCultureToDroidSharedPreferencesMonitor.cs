/*
 * Keeps the Android culture cache in step with the current culture service. The constructor
 * registers as a culture-changed listener and saves once straight away, so the cache matches from
 * the start, and each change saves again. Saving reads the culture name on the calling thread and
 * dispatches the cache update to the UI thread at high priority.
 */
using System.Threading;
using Common.Domain.Localization;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor :
        ISaveCurrentCultureToDroidSharedPreferencesMonitor,
        ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public SaveCurrentCultureToDroidSharedPreferencesMonitor(
            ICurrentCultureService currentCultureService,
            IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _currentCultureService = currentCultureService;
            _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, immediateWeakConnection: true);

            SaveCultureToCache();
        }

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            SaveCultureToCache();
        }

        private void SaveCultureToCache()
        {
            // The name is captured before dispatching, so the UI thread stores the value that was
            // current when the change was seen.
            var currentCultureName = _currentCultureService.GetCurrentCultureName();
            _uiThreadDispatcher.ExecuteAsync(
                () => { _droidCachedCultureUIThreadService.UpdateCulture(currentCultureName); },
                DispatcherPriority.High,
                CancellationToken.None);
        }

        public void Dispose()
        {
            // Removes the listener registration made in the constructor.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
