using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.miriNex.Infrastructure.Navigation;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Notifications;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The launcher activity: it hosts the screens that navigation shows, hands back presses to the
    /// back-press chain, and reports its lifecycle to the app's lifecycle sources.
    /// </summary>
    public class MainActivity : FragmentActivity
    {
        #region Fields

        private ApplicationLifecycleUIThreadEventsSource _applicationLifecycleEventsSource;
        private MainActivityUIThreadApplicationState _mainActivityState;
        private DroidNavigationService _navigationService;

        #endregion

        #region Properties

        /// <summary>
        /// The frame holding the screen shown.
        /// </summary>
        public FrameLayout ContentFrame => FindViewById<FrameLayout>(Resource.Id.mainContentFrame);

        /// <summary>
        /// The panel over the screens that shows the app's notifications, such as trading results.
        /// </summary>
        public NotificationPanelView NotificationPanel => FindViewById<NotificationPanelView>(Resource.Id.notificationPanel);

        public ProgressBar FullScreenProgressBar => FindViewById<ProgressBar>(Resource.Id.fullScreenProgressBar);

        #endregion

        #region Overridden Members

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            this.InitLayoutDirection();

            _applicationLifecycleEventsSource = Resolver.Instance.Resolve<ApplicationLifecycleUIThreadEventsSource>();
            _mainActivityState = Resolver.Instance.Resolve<MainActivityUIThreadApplicationState>();
            _navigationService = Resolver.Instance.Resolve<DroidNavigationService>();
            _navigationService.Attach(this);
            // One panel for the whole app: it follows the singleton that trading results are posted to.
            NotificationPanel.DataContext = Resolver.Instance.Resolve<INotificationPanelViewModel>();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _applicationLifecycleEventsSource.OnActivityStarted();
            _mainActivityState.OnStarted();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _mainActivityState.OnResumed();
        }

        protected override void OnPause()
        {
            _mainActivityState.OnPaused();
            base.OnPause();
        }

        protected override void OnStop()
        {
            _mainActivityState.OnStopped();
            _applicationLifecycleEventsSource.OnActivityStopped();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            _navigationService.Detach(this);
            base.OnDestroy();
        }

        /// <summary>
        /// The back-press chain decides: it closes the top screen, and closing the last one finishes
        /// the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            Resolver.Instance.Resolve<IBackPressedUIThreadHandler>().OnBackPressed(false);
        }

        #endregion
    }
}
