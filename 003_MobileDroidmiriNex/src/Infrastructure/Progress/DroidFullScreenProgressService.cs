/*
 * Keeps a count of callers that want the full-screen progress bar and shows the bar while the
 * count is above zero. Show adds one holder, and disposing its handle removes one. Every change is
 * dispatched to the UI thread, and the bar's visibility is set there from the new count.
 */
using System;
using Android.Views;
using Core.Container.Attributes;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.Navigation;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.Droid.miriNex.Infrastructure.Progress
{
    /// <summary>
    /// Shows the main activity's progress bar over the screens while any caller holds it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFullScreenProgressService))]
    public sealed class DroidFullScreenProgressService : IFullScreenProgressService
    {
        private readonly DroidNavigationService _navigationService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The count of current holders. It is only read and written inside UI-thread dispatches,
        /// so no lock guards it.
        /// </summary>
        private int _holders;

        public DroidFullScreenProgressService(DroidNavigationService navigationService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _navigationService = navigationService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// Example: two Show calls make the count 2. Disposing one handle leaves 1 and the bar
        /// stays up. Disposing the other leaves 0 and the bar goes away.
        /// </summary>
        public IDisposable Show()
        {
            Update(1);
            return new RelayDisposable(() => Update(-1));
        }

        private void Update(int change)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _holders += change;
                // If the main activity is absent or is not a MainActivity, the count still changes
                // and the bar only follows on a later change.
                var progressBar = (_navigationService.MainActivity as Mobile.Droid.miriNex.Views.Main.MainActivity)?.FullScreenProgressBar;
                if (progressBar != null)
                {
                    progressBar.Visibility = _holders > 0 ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
    }
}
