using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Core.Container;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.MvxConfiguration;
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
            new DroidBindingInitializer().Initialize();
            if (RootResolver.Instance == null)
            {
                var builder = new ContainerBuilder();
                builder.RegisterInstance<IBindingBehaviorFactory>(new BindingBehaviorFactory(null, new BindingSetFactory()));
                // The app's exported services, which controls resolve from the root (lists' events, gravity, timers).
                builder.RegisterExports(typeof(Common.Domain.AssemblyModule).Assembly);
                RootResolver.Instance = builder.Build();
            }

            Core.Framework.Extension.Application.Resolver.Instance ??= RootResolver.Instance;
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
