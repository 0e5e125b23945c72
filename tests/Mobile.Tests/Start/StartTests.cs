/*
 * These tests boot the Android app in the test process through Instrumentation and drive its real
 * screens: sign-in form validation, closing with back, drawings kept across a store restart, the
 * web and OAuth sign-in pages, the wrap-around tab pager and the notification panel. Start runs
 * the application and activity lifecycle callbacks in device order. WaitFor polls for views or
 * states that appear later. UI actions go through the resolved IUIThreadDispatcher and are waited
 * on, so each assert sees their effect. After Start, the tests read services from the shared
 * static Resolver.Instance.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.CId.Solsato;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections.Joint;
using Mobile.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Views.CId.WebViewLogin;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.ViewModels.Services.Navigation;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Threading;
using Xunit;

namespace Mobile.Tests.Start
{
    public class StartTests
    {
        /// <summary>
        /// Calls find every 20 ms until it returns non-null or 30 seconds have passed, and returns
        /// the last result. A timeout therefore returns null, and callers see it as a failed
        /// NotNull or a NullReferenceException. The class constraint lets the result be compared
        /// with null.
        /// </summary>
        internal static T WaitFor<T>(Func<T> find) where T : class
        {
            var watch = Stopwatch.StartNew();
            T found;
            // find runs before the deadline check, so it is always called at least once, even if
            // the clock has already run out.
            while ((found = find()) == null && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(20);
            }

            return found;
        }

        /// <summary>
        /// Returns the host too, so callers can keep driving the same Instrumentation.
        /// </summary>
        internal static (MainActivity, Instrumentation) Start()
        {
            var host = new Instrumentation();
            // The application's OnCreate runs before any activity callback, as on a device.
            host.CallApplicationOnCreate(new MainApplication());
            var activity = new MainActivity();
            // A null bundle makes this a fresh start with no saved state.
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            return (activity, host);
        }

        [Fact]
        public void TheStartShowsTheSignInFormAndAnEmptyFieldGetsTheFormsMessage()
        {
            var (activity, _) = Start();

            // The cast with as gives null for any other first child, so WaitFor keeps polling
            // until startup has shown the sign-in form.
            var form = WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            Assert.NotNull(form);
            var login = form.FindViewById<Button>(Resource.Id.loginButton);
            var email = form.FindViewById<TextInputLayout>(Resource.Id.emailOrMiriNexIdEditText);
            Assert.Equal(("Log in", "Email or miriNex ID"), (login.Text, email.Hint));

            // Only the password is filled in. Clicking login must flag the empty email field, and
            // it must still push the typed password into the form's DataContext.
            form.FindViewById<TextInputLayout>(Resource.Id.passwordEditText).EditText.Text = "secret";
            login.PerformClick();
            Assert.Equal(("This field is required", true), (email.Error, email.ErrorEnabled));
            Assert.Equal("secret", form.DataContext.Password);
        }
    
        [Fact]
        public void BackOnTheSignInFormClosesItAndFinishesTheActivity()
        {
            var (activity, _) = Start();
            var form = WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);

            // OnBackPressed runs on the UI thread through the dispatcher, and Wait blocks until it
            // has run.
            Resolver.Instance.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>().ExecuteAsync(activity.OnBackPressed).Wait();

            // WaitFor needs a reference type, so the IsFinishing flag is mapped to the activity or
            // null.
            Assert.NotNull(WaitFor(() => activity.IsFinishing ? activity : null));
            // Closing the form also removed it from the content frame.
            Assert.Equal(0, activity.ContentFrame.ChildCount);
        }

        [Fact]
        public void ADrawingAddedThroughTheRepositorySurvivesARestartOfTheStore()
        {
            // This test starts no activity; it only creates an Application before the storage
            // reads Application.Context.
            _ = new Application();
            var storage = new Mobile.Droid.Infrastructure.Services.SharedPreferences.DroidPlatformSpecificSettingsStorage(Application.Context);
            // Writes null under the memento key so the store starts with no drawings from an
            // earlier run; otherwise the Single call below could find more than one.
            storage.SetString("memento." + typeof(AllDrawingsMemento).FullName, null);
            var store = new PersistenceService(storage, typeof(MainApplication).Assembly);
            var mementos = new DrawingMementoFactory(null);
            // The repository gets every collaborator the app would give it. AddDrawing adds one
            // rectangle for the symbol, which the repository saves through store.
            new MainThreadDrawingRepository(store.Get<AllDrawingsMemento>(), new DrawingFactory(mementos), mementos, new CopyDrawingSettingsService(mementos),
                new ChartDefaultMagnetTypeProvider(), new DrawingPlacementModeDetectionService(), store, new JointRepositoryItemsCollectionFactory())
                .AddDrawing("EURUSD", DrawingType.Rectangle, false);

            // A second PersistenceService over the same storage has to read the memento back from
            // storage rather than from the first service's memory. Single fails if no drawing or
            // more than one drawing was saved.
            var restored = new PersistenceService(storage, typeof(MainApplication).Assembly).Get<AllDrawingsMemento>().Drawings.Single();

            Assert.Equal(("EURUSD", DrawingType.Rectangle), (restored.SymbolName, restored.DrawingType));
        }

        [Fact]
        public void TheWebSignInPageReportsEachAddressUntilTheFinishPage()
        {
            var (activity, _) = Start();
            WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            // The view model gets the connection below, which hands out a session at once, and a
            // proxied build configuration whose sign-in addresses come from TestBuild.
            var viewModel = new WebViewSignInViewModel(new TestSignInConnection(), DispatchProxy.Create<IBuildConfiguration, TestBuild>());
            Resolver.Instance.Resolve<INavigationService>().Push(viewModel);
            // Each null-conditional step keeps WaitFor polling until the pushed fragment exists
            // and its view with the WebView has been created.
            var page = WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<WebViewSignInView>().SingleOrDefault()?.View?.FindViewById<Android.Webkit.WebView>(Resource.Id.webView));
            var ui = Resolver.Instance.Resolve<IUIThreadDispatcher>();
            // The page reports its address after the UI work under way, as a loaded page does.
            void Visit(string url) { ui.ExecuteAsync(() => page.LoadUrl(url)).Wait(); ui.ExecuteAsync(() => { }).Wait(); }

            // The first address is the initial sign-in address with the session id from
            // TestSignInConnection.Connect, where "s 1" appears escaped as s%201.
            Assert.Equal(("http://127.0.0.1/sign-in?sessionId=s%201", false), (WaitFor(() => viewModel.CurrentUrl), viewModel.IsFinished));
            // TestBuild's finish substring is lower case while this path is upper case, so the
            // page counts as finished only if the match ignores case.
            Visit("http://127.0.0.1/DONE?code=1");
            Visit("http://127.0.0.1/later");

            // CurrentUrl still holds the finish page after the later visit, so address reports
            // stop once IsFinished is true.
            Assert.Equal(("http://127.0.0.1/DONE?code=1", true), (viewModel.CurrentUrl, viewModel.IsFinished));
        }

        [Fact]
        public void AnErrorOfTheOAuthPageItselfAsksToRetryAndCloseEndsTheApp()
        {
            var (activity, _) = Start();
            WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            Resolver.Instance.Resolve<INavigationService>().Push(new OAuthWebViewSignInViewModel(DispatchProxy.Create<IBuildConfiguration, TestBuild>()));
            // Waits for the OAuth view whose CurrentWebViewUrl is set, that is, once its page has
            // started loading.
            var view = WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<OAuthWebViewSignInView>().SingleOrDefault(f => f.CurrentWebViewUrl != null));
            var page = view.View.FindViewById<Android.Webkit.WebView>(Resource.Id.webView);
            var ui = Resolver.Instance.Resolve<IUIThreadDispatcher>();

            // A 404 on an image is followed by a 500 on the page's own address. SingleOrDefault
            // below throws if both errors showed a dialog, so only the page's own error may raise
            // one.
            ui.ExecuteAsync(() => { page.ReceiveHttpError("http://127.0.0.1/oauth/logo.png", 404); page.ReceiveHttpError(view.CurrentWebViewUrl, 500); }).Wait();
            // Only dialogs whose context is this activity are considered.
            var dialog = WaitFor(() => Dialog.Shown.OfType<AlertDialog>().SingleOrDefault(d => d.Context == activity));
            Assert.Equal(("Retry", "Close"), (dialog.GetButton((int)DialogButtonType.Positive).Text, dialog.GetButton((int)DialogButtonType.Negative).Text));
            // Clicks the negative button, labelled Close.
            ui.ExecuteAsync(() => dialog.GetButton((int)DialogButtonType.Negative).PerformClick()).Wait();

            // The activity finishes before the process is ended.
            Assert.NotNull(WaitFor(() => activity.IsFinishing && Android.OS.Process.KilledPid == Environment.ProcessId ? activity : null));
        }

        [Fact]
        public void TheTabPagerGoesRoundPastTheLastTabToTheFirstAndBack()
        {
            var (activity, _) = Start();
            WaitFor(() => activity.ContentFrame.GetChildAt(0) as SolsatoCIdLoginView);
            // Builds the trade container with a trading server and dialogs from the test. The
            // using declaration disposes the container when the test ends.
            using var trade = Mobile.Tests.ViewModels.Trade.TestContainer.Build(new Mobile.Tests.Infrastructure.Trading.TestServer(), new Mobile.Tests.ViewModels.Accounts.TestDialogs());
            // Three tabs, all resolved as the same view model type.
            var tabs = new UIThreadCollection<ITabViewModel> { trade.Resolve<MainOrdersTabViewModel>(), trade.Resolve<MainOrdersTabViewModel>(), trade.Resolve<MainOrdersTabViewModel>() };

            var ui = Resolver.Instance.Resolve<IUIThreadDispatcher>();
            var pager = new AndroidX.ViewPager2.Widget.ViewPager2(activity, null);
            ViewPager2Adapter adapter = null;
            ui.ExecuteAsync(() =>
            {
                activity.ContentFrame.AddView(pager);
                // Adding the pager to the frame before the adapter is created puts it in the
                // activity's view tree. The adapter gets three tabs, and the third one is
                // selected.
                adapter = new ViewPager2Adapter(activity, pager) { TabViewModels = tabs, SelectedTabViewModel = tabs[2] };
            }).Wait();
            // Three tabs give five pages, one extra at each end. The selected index 2 sits at
            // position 3, and all five pages have fragments. Position 0 repeats the last tab and
            // position 4 repeats the first.
            Assert.Equal((5, 3, 5), (adapter.ItemCount, pager.CurrentItem, activity.SupportFragmentManager.Fragments.OfType<MainOrdersTabView>().Count()));

            // Swiping onto position 4, the copy of the first tab, lands on position 1 and selects
            // tabs[0]; swiping onto position 0 below lands on position 3 and selects tabs[2].
            ui.ExecuteAsync(() => pager.Swipe(4)).Wait();
            Assert.Equal((1, tabs[0]), (pager.CurrentItem, adapter.SelectedTabViewModel));
            ui.ExecuteAsync(() => pager.Swipe(0)).Wait();
            Assert.Equal((3, tabs[2]), (pager.CurrentItem, adapter.SelectedTabViewModel));
        }

        [Fact]
        public void ATradingResultPostedThroughTheSingletonShowsInTheMainScreensPanel()
        {
            var (activity, _) = Start();
            var panel = activity.NotificationPanel;
            // The panel starts hidden.
            Assert.Equal(ViewStates.Gone, panel.Visibility);

            // Posts the result through the resolved panel view model on the UI thread. The
            // activity's panel shows it only if it is bound to that same resolved instance.
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => Resolver.Instance.Resolve<Mobile.ViewModels.Notifications.INotificationPanelViewModel>()
                .ShowTradingResult(new Mobile.ViewModels.Notifications.NotificationViewModel("Buy 1 lot", "Filled"), true)).Wait();

            Assert.Equal((ViewStates.Visible, "Buy 1 lot"), (panel.Visibility, panel.FindViewById<TextView>(Resource.Id.notification_title).Text));
        }

        /// <summary>
        /// DispatchProxy.Create needs a public, non-sealed proxy type with a parameterless
        /// constructor. Invoke returns fixed sign-in addresses for three property getters and
        /// passes every other call by reflection to DroidBuildConfiguration.Instance.
        /// </summary>
        public class TestBuild : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
            {
                "get_WebViewSignInUrl" => "http://127.0.0.1/sign-in",
                "get_WebViewSignInFinishUrlSubstring" => "/done",
                "get_OAuthSignInInitialUrl" => "http://127.0.0.1/oauth",
                _ => method.Invoke(Mobile.Droid.miriNex.DroidBuildConfiguration.Instance, args)
            };
        }

        // The CId server's side: it gives a session as soon as the page connects.
        private sealed class TestSignInConnection : Mobile.Infrastructure.Server.Connections.CId.IWebViewSignInConnection, Core.Container.IFactory<Mobile.Infrastructure.Server.Connections.CId.IWebViewSignInConnection>
        {
            public event Action<string> ConnectedAndReceivedSessionId;
            public event Action<Common.Domain.Connection.DisconnectReason> Disconnected;
            public event Action Ready, NotReady, IsReadyChanged;
            /// <summary>
            /// IsReady is always true, and Ready, NotReady and IsReadyChanged are never raised.
            /// </summary>
            public bool IsReady => true;
            /// <summary>
            /// The factory hands out this same instance, so events the view model subscribes to are
            /// the ones Connect and Disconnect raise.
            /// </summary>
            public Mobile.Infrastructure.Server.Connections.CId.IWebViewSignInConnection Create() => this;
            /// <summary>
            /// Raises the session event at once, on the caller's thread, with the session id "s 1".
            /// </summary>
            public void Connect() => ConnectedAndReceivedSessionId?.Invoke("s 1");
            public void Disconnect(Common.Domain.Connection.DisconnectReason reason) => Disconnected?.Invoke(reason);
            public void Dispose() { }
            /// <summary>
            /// Request methods return null; the sign-in test sends no request that needs an answer.
            /// </summary>
            public Common.Domain.Promises.IPromise<Common.Domain.Connection.Promises.PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? token = null) => null;
            public Common.Domain.Server.IServerRequest SendRequest(object request) => null;
        }
    }
}
