/*
 * Hides the soft keyboard before each navigation when the keyboard is showing. The constructor
 * subscribes to the navigation service's BeforeNavigate event and Dispose removes that
 * subscription, so an instance that is never disposed stays attached to the service.
 */
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class HideKeyboardOnNavigationMonitor : IHideKeyboardOnNavigationMonitor
    {
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly INavigationService _navigationService;
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public HideKeyboardOnNavigationMonitor(
            INavigationService navigationService,
            IUIThreadDispatcher uiThreadDispatcher,
            ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource,
            IHideKeyboardUIThreadService hideKeyboardUIThreadService)
        {
            _navigationService = navigationService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;

            _navigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
        }

        private void NavigationServiceOnBeforeNavigate()
        {
            // Visibility is read on whatever thread raises BeforeNavigate, and only the hide call
            // moves to the UI thread. The dispatch is not awaited, so navigation does not wait for
            // the keyboard to close.
            if (_softKeyboardIsVisibleValueSource.Value)
            {
                _uiThreadDispatcher.ExecuteAsync(() => { _hideKeyboardUIThreadService.HideKeyboard(); });
            }
        }

        public void Dispose()
        {
            _navigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
        }
    }
}
