using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views;

namespace Mobile.Tests.Screens
{
    /// <summary>
    /// Shows a screen as the running app does: its fragment, bound to its view model, in a resumed
    /// activity whose window holds it.
    /// </summary>
    internal static class ScreenHost
    {
        private const int ContentId = 0x7f7f0001;

        static ScreenHost()
        {
            // The app's own start builds the containers and sets RootResolver, as on a device.
            if (RootResolver.Instance == null)
            {
                new Instrumentation().CallApplicationOnCreate(new MainApplication());
            }
        }

        public static TFragment Show<TFragment, TViewModel>(TFragment fragment, TViewModel viewModel)
            where TFragment : BaseFragment<TViewModel>
            where TViewModel : class
        {
            var activity = new FragmentActivity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            activity.SetContentView(new FrameLayout(activity) { Id = ContentId });
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            fragment.DataContext = viewModel;
            activity.SupportFragmentManager.BeginTransaction().Add(ContentId, fragment, null).Commit();
            return fragment;
        }
    }
}
