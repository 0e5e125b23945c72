/*
 * Builds the Android app's root container the way startup does: the app assembly's exports plus
 * its modules. Every dependency nothing registers is filled with a Feed proxy for an interface or
 * a new instance for a class. The tests then check wiring and jobs: module registrations resolve,
 * Google sign-in, long-operation reports, back-press handling, connection allowance, warm-up and
 * startup navigation. All Feed proxies read three shared maps: _values answers members by name,
 * _calls records calls in order, and _handlers keeps event subscriptions so a test raises an event
 * by invoking what is stored. Values must be set before Build, and the lifecycle events come from
 * a real source the tests drive.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Gms.Auth.Api.SignIn;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Connection;
using Common.Domain.Watchlist;
using Core.BrokerConfiguration;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Instrumentation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.Tests.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Droid.Infrastructure
{
    public class InfrastructureJobsTests
    {
        // Feeds what the server, the device or later screens would: a member answers _values[its
        // name] or an empty value; calls and event handlers are kept.
        public class Feed : DispatchProxy
        {
            /// <summary>
            /// Fed sets Test right after creating the proxy, and Invoke reads all three maps
            /// through it.
            /// </summary>
            internal InfrastructureJobsTests Test;

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Removing "get_" gives a property getter the same key as its property name, so
                // _values["IsReady"] answers the IsReady property.
                var (name, handlers) = (method.Name.Replace("get_", ""), Test._handlers);
                // For add_X and remove_X the key is the event name X. For other calls the key is
                // not used.
                var key = name.Substring(name.IndexOf('_') + 1);
                if (name.StartsWith("add_") || name.StartsWith("remove_"))
                    return handlers[key] = name[0] == 'a' ? Delegate.Combine(handlers.GetValueOrDefault(key), (Delegate)args[0]) : Delegate.Remove(handlers[key], (Delegate)args[0]);
                // Any other call is recorded with its first argument, or with null when it has no
                // arguments.
                Test._calls.Enqueue((name, args.FirstOrDefault()));
                // An unset name falls back to what ExportsResolveTests.EmptyStandIn.Create gives
                // for the return type.
                return Test._values.TryGetValue(name, out var value) ? value : ExportsResolveTests.EmptyStandIn.Create(method.ReturnType);
            }
        }

        // Hands registrations on to the builder and keeps each class with its service.
        public class Recorder : DispatchProxy
        {
            /// <summary>
            /// Every registration is forwarded to this builder, which is the one that finally gets
            /// built.
            /// </summary>
            internal readonly ContainerBuilder Builder = new();
            internal readonly List<Type[]> Registered = new();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                var types = method.GetGenericArguments();
                // A generic call is recorded as its first and last type arguments, the class and
                // its service. A call without type arguments is recorded as its Type argument with
                // a null service, which is how open generic registrations are spotted later.
                Registered.Add(types.Length == 0 ? new[] { (Type)args[0], null } : new[] { types[0], types.Last() });
                // The call is invoked on the builder itself, and its result is returned, so calls
                // chained on that result go to the builder.
                return method.Invoke(Builder, args);
            }
        }

        /// <summary>
        /// Concurrent collections are used because background timers and the main-thread dispatcher
        /// call fed members while a test reads them.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _values = new();
        private readonly ConcurrentQueue<(string Name, object Argument)> _calls = new();
        private readonly ConcurrentDictionary<string, Delegate> _handlers = new();
        /// <summary>
        /// This is a real lifecycle source, registered as an instance, so tests can start and stop
        /// activities on it.
        /// </summary>
        private readonly ApplicationLifecycleUIThreadEventsSource _lifecycle = new();
        /// <summary>
        /// Build sets this field, and tests read its registrations afterwards.
        /// </summary>
        private Recorder _recorder;

        private object Fed(Type type)
        {
            var proxy = DispatchProxy.Create(type, typeof(Feed));
            ((Feed)proxy).Test = this;
            return proxy;
        }

        /// <summary>
        /// Returns the arguments of all recorded calls with this name, in call order.
        /// </summary>
        private object[] Calls(string name) => _calls.Where(c => c.Name == name).Select(c => c.Argument).ToArray();
        /// <summary>
        /// Waits up to five seconds and fails instead of hanging.
        /// </summary>
        private static void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 5000));

        // The app container as the start builds it; what nothing registers (server, device, later
        // screens, saved state) is fed, and so are the registered services given.
        private IResolver Build(params Type[] fed)
        {
            // Modules register through the recording proxy, so each of their registrations is
            // seen.
            var recorder = DispatchProxy.Create<IContainerBuilder, Recorder>();
            var app = typeof(Mobile.Droid.Infrastructure.AssemblyModule).Assembly;
            (_recorder = (Recorder)recorder).Builder.RegisterExports(app);
            new IAssemblyModule[]
            {
                new Common.Domain.AssemblyModuleForRootContainer(), new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer(),
                new Common.Domain.AssemblyModule(), new Common.Domain.GeneratedAssemblyModule(), new Mobile.Droid.Infrastructure.AssemblyModule()
            }.ToList().ForEach(module => module.RegisterServices(recorder));
            // Only export attributes declared on the type itself count here, because inherit is
            // false.
            var exported = app.GetTypes().Where(t => t.GetCustomAttribute<ExportAttribute>(false) != null).ToList();
            // Collects every service type something already provides, both from recorded
            // registrations and from the export attributes.
            var services = _recorder.Registered.Select(r => r[1]).Concat(exported.SelectMany(t => t.GetCustomAttribute<ExportAttribute>(false).ServiceTypes)).ToHashSet();
            // Every registered or exported class must have exactly one constructor, or Single
            // throws. For a generic parameter type, its last type argument is taken. A parameter
            // is fed only when its type comes from the app assembly, nothing provides it, and it
            // is an interface or has a parameterless constructor. The types passed by the test are
            // fed as well.
            foreach (var type in _recorder.Registered.Select(r => r[0]).Concat(exported).SelectMany(c => c.GetConstructors().Single().GetParameters())
                .Select(p => p.ParameterType.IsGenericType ? p.ParameterType.GetGenericArguments().Last() : p.ParameterType)
                .Where(t => !services.Contains(t) && t.Assembly == app && (t.IsInterface || t.GetConstructor(Type.EmptyTypes) != null)).Concat(fed).Distinct())
            {
                // An interface gets a Feed proxy and a class gets a new instance.
                _recorder.Builder.RegisterInstance(type.IsInterface ? Fed(type) : Activator.CreateInstance(type)).As(type);
            }

            _recorder.Builder.RegisterInstance(_lifecycle).As<IApplicationLifecycleUIThreadEventsSource>();
            return _recorder.Builder.Build();
        }

        [Fact]
        public void DroidModulesClassesResolve()
        {
            using var container = Build();
            var droid = _recorder.Registered.Where(r => r[0].Namespace.StartsWith("Mobile.Droid")).ToList();
            // The Mobile.Droid registrations made through the modules number exactly 39, so adding
            // or removing one changes this count.
            Assert.Equal(39, droid.Count);
            foreach (var types in droid)
            {
                // The open generic cache is resolved over <int, string>.
                var type = types[1] == null ? types[0].MakeGenericType(typeof(int), typeof(string)) : types[0];
                // An open generic has no service recorded, so it is resolved through its first
                // generic interface.
                Assert.IsType(type, container.Resolve(types[1] ?? type.GetInterfaces().First(i => i.IsGenericType)));
            }

            Assert.Equal("Android", container.Resolve<IPlatformKindProvider>().GetStringForGetRequest());
            Assert.Equal("Add or remove symbols", container.Resolve<Mobile.ViewModels.Localization.IPlatformSpecificStringProvider>().AddOrRemoveSymbols);
        }

        [Fact]
        public void GoogleSignInGivesTheDeviceAccountsTokenOrNoneWhenThereIsNoAccount()
        {
            // This test uses the screen host's app container, not Build.
            var google = Mobile.Tests.Screens.ScreenHost.Containers.App.Resolve<IGoogleTokenProvider>();
            // The device account is a static setting, so it is cleared again before the second
            // request, which then gets no token.
            GoogleSignIn.DeviceAccount = new GoogleSignInAccount("user@example.com");
            var token = google.RequestToken().Result.Token;
            GoogleSignIn.DeviceAccount = null;

            Assert.Equal(("google:user@example.com", null), (token, google.RequestToken().Result.Token));
        }

        [Fact]
        public void ForegroundAndTrimEventsGateLongOperationReports()
        {
            // IErrorReporter is fed, so its Error calls land in _calls.
            using var container = Build(typeof(IErrorReporter));
            var (state, foreground, trim) = (container.Resolve<IForegroundUIThreadApplicationState>(), container.Resolve<IForegroundApplicationState>(), container.Resolve<ITrimMemoryStatusService>());
            // The logger gets real timers, a real stopwatch and local time, along with the
            // container's foreground and trim-memory services.
            using var logger = new LongOperationLogger(new Core.Framework.Extension.Implementation.Threading.Timers.SystemTimersFactory(),
                container.Resolve<IErrorReporter>(), new Core.Framework.Extension.Time.StopwatchFactory(), foreground, new Common.Domain.Time.LocalTimeService(), trim);
            // Two starts and one stop leave one activity started, so the app should turn active.
            // The state updates asynchronously, hence Until.
            _lifecycle.OnActivityStarted();
            _lifecycle.OnActivityStarted();
            _lifecycle.OnActivityStopped();
            Until(() => state.IsActive && foreground.IsActive);

            // The operation runs until its hang has been reported.
            var wait = TimeSpan.FromMilliseconds(50);
            // The hang report arrives while the operation is still running. The very-long report
            // follows when it ends. Both thresholds are 50 ms.
            logger.Log("slow", () => Until(() => Calls("Error").Length == 1), wait, wait);
            Assert.Equal(new object[] { "Hanged operation detected", "Very long operation detected" }, Calls("Error"));
            // A RunningLow event is not critical, so no time is recorded for it.
            trim.RegisterEvent(MemoryTrimEventType.RunningLow);
            Assert.Null(trim.TryGetLastTimeOfCriticalEvent());
            var before = DateTime.UtcNow;
            trim.RegisterEvent(MemoryTrimEventType.RunningCritical);
            Assert.InRange(trim.TryGetLastTimeOfCriticalEvent().Value, before, DateTime.UtcNow);
            // After a critical trim event, an operation that overruns both thresholds fourfold
            // adds no report, so the count stays at 2.
            logger.Log("slow", () => Thread.Sleep(200), wait, wait);
            Assert.Equal(2, Calls("Error").Length);
            // The second stop ends the last started activity, so the app is no longer active.
            _lifecycle.OnActivityStopped();
            Assert.False(state.IsActive);
        }

        /// <summary>
        /// A minimal screen that is both navigatable and a web-view container. It is used as the
        /// top fragment's DataContext.
        /// </summary>
        public class Screen : ViewModel, INavigatableViewModel, IWebViewContainer
        {
            public void Dispose() { }
        }

        /// <summary>
        /// Counts the back presses handed to it.
        /// </summary>
        public class HandlingScreen : ViewModel, IDroidSpecificCustomBackPressedHandlerViewModel
        {
            public int Handled;
            public void HandleBackPressed() => Handled++;
        }

        [Fact]
        public void BackPressChain()
        {
            (_values["TopFragment"], _values["CurrentBrokerConfiguration"]) = (Fed(typeof(IFragmentWithDataContext)), Fed(typeof(IBrokerConfiguration)));
            (_values["CanGoBack"], _values["DataContext"]) = (true, new Screen());
            // The top-fragment service, the web-view back service, the broker configuration
            // repository and navigation are fed, so they answer from _values and record their
            // calls.
            using var container = Build(typeof(Mobile.Droid.Infrastructure.Navigation.ITopFragmentUIThreadService), typeof(ICanGoBackOnWebViewService), typeof(Common.Domain.Repositories.IBrokerConfigurationRepository), typeof(INavigationService));
            var (handler, menu, webBacks, handling) = (container.Resolve<IBackPressedUIThreadHandler>(), container.Resolve<IMainMenuVisibilityService>(), 0, new HandlingScreen());
            container.Resolve<IWebViewContainerBackPressedEventSource>().BackPressed += () => webBacks++;
            // The menu starts open, so the first press is used to close it.
            menu.IsOpened = true;

            handler.OnBackPressed(false);
            // The first press only closes the menu and does not reach the web view.
            Assert.Equal((false, 0), (menu.IsOpened, webBacks));
            handler.OnBackPressed(false);
            // CanGoBack is true and the top screen is a web-view container, so the second press
            // goes to the web view.
            Assert.Equal(1, webBacks);
            handler.OnBackPressed(true);
            // This press ends up closing the top screen through the navigation service off the
            // current thread, hence the wait.
            Until(() => Calls("Close").SequenceEqual(new[] { _values["DataContext"] }));

            // A press while the one before is being handled is dropped, so it is pressed until one goes through.
            _values["DataContext"] = handling;
            Until(() =>
            {
                handler.OnBackPressed(false);
                // Waiting on an empty item queued to the main-thread dispatcher lets the earlier
                // press finish before the count is checked.
                container.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => { }).Wait();
                return handling.Handled == 1;
            });
        }

        [Fact]
        public void ConnectionsAllowedWhileActiveWithNetwork()
        {
            // The network is fed as available before the container exists.
            _values["IsNetworkAvailable"] = true;
            using var container = Build(typeof(Common.Domain.Network.INetworkStateProvider));
            var (allowance, changes) = (container.Resolve<IConnectionAllowanceService>(), 0);
            allowance.AvailabilityChanged += () => changes++;
            // No activity has started yet, so connections are not allowed even with the network
            // available.
            Assert.False(allowance.IsConnectionAllowed);

            // Starting an activity makes the app active, and the change is raised once,
            // asynchronously.
            _lifecycle.OnActivityStarted();
            Until(() => changes == 1);
            Assert.True(allowance.IsConnectionAllowed);
            _values["IsNetworkAvailable"] = false;
            // Invoking the stored handlers raises the fed NetworkStateChanged event. The service
            // then reads IsNetworkAvailable, which is now false.
            _handlers["NetworkStateChanged"].DynamicInvoke();
            Assert.Equal((2, false), (changes, allowance.IsConnectionAllowed));
        }

        [Fact]
        public void FirstQuoteWarmsUpOnceFirstAssetLoadInitializes()
        {
            // Every fed member named IsReady or IsWarmupNeeded now answers true.
            _values["IsReady"] = _values["IsWarmupNeeded"] = true;
            (_values["Current"], _values["Symbols"]) = (Fed(typeof(IWatchlist)), new[] { "EURUSD", "GBPUSD" });
            // Initialization calls on the fed view models complete at once.
            _values["InitializeAsync"] = _values["Initialization"] = Task.CompletedTask;
            using var container = Build(typeof(ISymbolOverviewViewModel), typeof(ICreateOrderViewModel), typeof(Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient),
                typeof(Mobile.Infrastructure.Server.Symbol.IAssetLoader), typeof(ICurrentWatchlistRepository));
            // Resolving the manager wires up the warm-up before any assets load.
            container.Resolve<WarmUpServiceManager>();
            var initialized = container.Resolve<IDelayedInitializationProvider>().Initialized;

            Assert.False(initialized.IsCompleted);
            // Raising the asset loader's Loaded event completes the delayed initialization.
            _handlers["Loaded"].DynamicInvoke(new object[] { null });
            Assert.True(initialized.IsCompleted);
            _handlers["QuoteReceived"].DynamicInvoke(new object[] { null });
            // The first quote starts the warm-up. Its handler unsubscribes, leaving no handler
            // stored.
            Assert.Null(_handlers["QuoteReceived"]);
            // Both warm-up view models are disposed once they have been initialized.
            Until(() => Calls("Dispose").Length == 2);
            var parameters = Calls("InitializeAsync");
            // The symbol overview warms up on the watchlist's first symbol.
            Assert.True(parameters[0] is SymbolOverviewViewModelParameters { SymbolName: "EURUSD", IsWarmUpMode: true });
            Assert.True(parameters[1] is CreateOrderViewModelParameters { IsWarmupMode: true });
        }

        [Fact]
        public void StartupResumesKycUploadOnceElseBaseNavigatesThenEula()
        {
            // Every fed member with one of these names answers true until the test changes it.
            foreach (var key in new[] { "CanAutoConnect", "Value", "AgreementNeedConfirm", "IsReady", "ContainsAnyAssignableType" })
                _values[key] = true;
            (_values["SaveMementoByTypeAsync"], _values["GetAgreementsForConfirmation"]) = (Task.CompletedTask, new[] { AgreementType.Eula });
            using var container = Build(typeof(IUsaResidentConfirmationService), typeof(INavigationService), typeof(ILoginScreenService),
                typeof(Mobile.ViewModels.Services.AutoConnect.IAutoConnectService), typeof(ILastActivityWasMediaPickerWhenAppWasKilledDetector),
                typeof(IAgreementConfirmationRepository), typeof(IBackStackInformationService));
            // Setting the KYC photo flag makes startup resume the document upload.
            container.Resolve<KycProfileDocumentCommandMemento>().IsGetPhotoStarted = true;
            var startup = container.Resolve<IApplicationStartupHandler>();
            container.Resolve<IEulaConfirmationService>();
            // Resolving the EULA service pushes nothing while ContainsAnyAssignableType is true.
            Assert.Empty(Calls("Push"));

            // The sign-in screen is left: the startup event brings the EULA.
            _values["ContainsAnyAssignableType"] = false;
            startup.Start(null);
            Assert.Equal(new object[] { typeof(EulaViewModel) }, Calls("Push"));
            startup.Start(null);
            _values["CanAutoConnect"] = false;
            startup.Start(null);

            // Across the three starts, navigation goes first to account activation and then to the
            // trade app. Auto-connect being turned off leads to the single login screen.
            var stacks = Calls("Navigate").Cast<IBackStackConfiguration>().ToArray();
            Assert.Equal(new[] { typeof(ActivateAccountViewModel), typeof(ITradeAppViewModel) }, stacks.Select(s => s.ViewModelType));
            // The activation screen is told to take the user back to document uploading, and the
            // photo flag is cleared, so this resume happens only once.
            Assert.True(((ActivateAccountViewModelParameters)stacks[0].Parameters).BackUserToDocumentUploading);
            Assert.False(container.Resolve<KycProfileDocumentCommandMemento>().IsGetPhotoStarted);
            Assert.Single(Calls("ShowLoginScreen"));
        }
    }
}
