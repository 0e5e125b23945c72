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
                // Views resolve the app's exported services (list events, localized texts) and the
                // root container's application state, as in the running app.
                builder.RegisterExports(typeof(Common.Domain.AssemblyModule).Assembly);
                builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
                builder.RegisterInstance<IBindingBehaviorFactory>(new BindingBehaviorFactory(null, new BindingSetFactory()));
                builder.RegisterInstance<Mobile.Droid.Infrastructure.Services.IRecyclerViewEvents>(new Mobile.Droid.Infrastructure.Services.RecyclerViewEvents());
                RootResolver.Instance = builder.Build();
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
