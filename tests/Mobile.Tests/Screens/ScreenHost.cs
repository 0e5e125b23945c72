using System;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Core.Framework.Extension.Threading;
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

        /// <summary>
        /// The containers the app's start built. The app starts when they are first asked for, not
        /// when an activity is only resumed.
        /// </summary>
        public static (Core.Container.IResolver Root, Core.Container.IResolver App) Containers => Started.Containers;

        private static class Started
        {
            public static readonly (Core.Container.IResolver Root, Core.Container.IResolver App) Containers = Start();
        }

        /// <summary>
        /// The app's own start builds the containers, as on a device.
        /// </summary>
        private static (Core.Container.IResolver, Core.Container.IResolver) Start()
        {
            new Instrumentation().CallApplicationOnCreate(new MainApplication());
            return (RootResolver.Instance, Core.Framework.Extension.Application.Resolver.Instance);
        }

        /// <summary>
        /// Puts the app's containers back: other tests may have set their own since.
        /// </summary>
        public static void UseAppContainers() => (RootResolver.Instance, Core.Framework.Extension.Application.Resolver.Instance) = Containers;

        /// <summary>
        /// A new activity over the app's containers, resumed, for a view or dialog shown on its own.
        /// </summary>
        public static TActivity Resumed<TActivity>() where TActivity : Activity, new()
        {
            UseAppContainers();
            return Resume(new TActivity());
        }

        /// <summary>
        /// Drives the activity through its create and start to resumed, as the host does.
        /// </summary>
        public static TActivity Resume<TActivity>(TActivity activity) where TActivity : Activity
        {
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            return activity;
        }

        /// <summary>
        /// Runs the action on the app's UI thread and waits for it.
        /// </summary>
        public static void OnUI(Action action) => Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(action).Wait();

        public static T OnUI<T>(Func<T> action)
        {
            T result = default;
            OnUI(() => { result = action(); });
            return result;
        }

        public static TFragment Show<TFragment, TViewModel>(TFragment fragment, TViewModel viewModel)
            where TFragment : BaseFragment<TViewModel>
            where TViewModel : class
        {
            UseAppContainers();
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
