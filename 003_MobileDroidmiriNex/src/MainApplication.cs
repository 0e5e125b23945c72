using Android.App;
using Android.Content;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Async;
using Common.Domain.Connection;
using Common.Domain.Persistence;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.miriNex;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The app's process-wide object, created first by the host. <see cref="OnCreate"/> builds the
    /// containers, sets up the bindings and starts the main bootstrapper, which opens the first
    /// screen in <see cref="Views.Main.MainActivity"/>.
    /// </summary>
    public class MainApplication : Application
    {
        #region Fields

        private IActiveApplicationState _activeApplicationState;
        private AndroidLeakDetector _androidLeakDetector;
        private IResolver _chartScope;
        private IResolver _copyScope;
        private ISaveCurrentCultureToDroidSharedPreferencesMonitor _cultureMonitor;
        private IEulaConfirmationService _eulaConfirmationService;
        private IKycProfileStatusProvider _kycProfileStatusProvider;
        private ICIdMainConnectionStatusProvider _mainConnection;
        private IDroidMemoryCleanupUIThreadService _memoryCleanupService;
        private IResolver _rootContainer;
        private IUsaResidentConfirmationService _usaResidentConfirmationService;
        private WarmUpServiceManager _warmUpServiceManager;

        #endregion

        #region Properties

        /// <summary>
        /// The address of the proxy (and the CId server behind it) the app connects to; a setting of
        /// the host, the local machine unless set.
        /// </summary>
        public static string ProxyAddress { get; set; } = "127.0.0.1";

        /// <summary>
        /// The proxy's port, for the CId and the trading links alike (the build configuration's
        /// ports); a setting of the host, 443 unless set.
        /// </summary>
        public static int ProxyPort { get; set; } = 443;

        #endregion

        #region Overridden Members

        public override void OnCreate()
        {
            base.OnCreate();

            MainThread.TaskFactory.StartNew(MainThreadAssert.RegisterCurrentThreadAsMain).Wait();

            // Installed before anything else so that a leaked activity or app fragment is reported
            // from the first screen on.
            _androidLeakDetector = new AndroidLeakDetector();

            var debugStateProvider = new DroidApplicationDebugStateProvider();
            var settingsStorage = new DroidPlatformSpecificSettingsStorage(this);
            var persistenceService = new PersistenceService(settingsStorage, typeof(MainApplication).Assembly);

            // The code resolves exported services through RootResolver as well (dispatchers, binding
            // behaviours), so the modules and the scanned classes are registered in the root
            // container; the app container is a lifetime scope of it, where the keyed app scopes
            // (Chart, Copy, ...) begin.
            var builder = new ContainerBuilder();
            builder.RegisterModule(new Common.Domain.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterInstance((DroidBuildConfiguration)DroidBuildConfiguration.Instance).As<IBuildConfiguration>().As<IDroidBuildConfiguration>();
            builder.RegisterInstance<IPrecompiledBrokerConfigurationSetProvider>(new DroidPrecompiledBrokerConfigurationSetProvider());
            builder.RegisterInstance<IProxyListsBuildConfiguration>(new LocalProxyListsBuildConfiguration(ProxyAddress));
            builder.RegisterInstance(new ApplicationLifecycleUIThreadEventsSource()).As<IApplicationLifecycleUIThreadEventsSource>().AsSelf();
            builder.RegisterInstance<ApplicationDebugStateProvider>(debugStateProvider);
            builder.RegisterInstance<IPlatformSpecificSettingsStorage>(settingsStorage);
            builder.RegisterInstance<IPersistenceService>(persistenceService);
            persistenceService.RegisterMementos(builder);

            builder.RegisterModule(new Common.Domain.AssemblyModule());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Common.Domain.GeneratedAssemblyModule());
            builder.RegisterModule(new Common.Domain.AssemblyModuleForElronex());
            builder.RegisterModule(new AssemblyModule());
            builder.RegisterExports(typeof(MainApplication).Assembly);

            _rootContainer = builder.Build();
            RootResolver.Instance = _rootContainer;
            Resolver.Instance = _rootContainer.BeginLifetimeScope();
            debugStateProvider.Initialize(Resolver.Instance);

            new DroidBindingInitializer().Initialize();
            Resolver.Instance.Resolve<IMvxInitializationTask>().TrySetCompleted();

            // Follows the foreground state from the start on, so that the connections see the app
            // active once its activity has started.
            MainThread.TaskFactory.StartNew(() => _activeApplicationState = Resolver.Instance.Resolve<IActiveApplicationState>()).Wait();
            // Collects garbage on the system's memory pressure from the start on.
            _memoryCleanupService = Resolver.Instance.Resolve<IDroidMemoryCleanupUIThreadService>();
            // Keeps the views' cached culture (their layout direction) in step with the current
            // culture; the cache is built on the UI thread.
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => _cultureMonitor = Resolver.Instance.Resolve<ISaveCurrentCultureToDroidSharedPreferencesMonitor>()).Wait();
            // Follow the CId link from the start on, on the main thread: the residency question and
            // the EULA are put to a signed-in user who needs them, and the verification profile is
            // filled before a screen reads it.
            MainThread.TaskFactory.StartNew(() =>
            {
                _usaResidentConfirmationService = Resolver.Instance.Resolve<IUsaResidentConfirmationService>();
                _eulaConfirmationService = Resolver.Instance.Resolve<IEulaConfirmationService>();
                _kycProfileStatusProvider = Resolver.Instance.Resolve<IKycProfileStatusProvider>();
            }).Wait();
            // The warm-up starts on the trading server's first assets and quote, so its manager (and
            // with it the trading link) listens from the start.
            MainThread.TaskFactory.StartNew(() => _warmUpServiceManager = Resolver.Instance.Resolve<WarmUpServiceManager>()).Wait();
            // The copy app's scope follows the sign-in on the main CId link.
            MainThread.TaskFactory.StartNew(() =>
            {
                _mainConnection = Resolver.Instance.Resolve<ICIdMainConnectionStatusProvider>();
                _mainConnection.IsReadyChanged += OnMainConnectionIsReadyChanged;
            }).Wait();
            Resolver.Instance.Resolve<IMainBootstrapperInitializationStrategy>().StartInitialization();
        }

        /// <summary>
        /// The trim-memory status records the event on the main thread; the cleanup follows it here,
        /// on the UI thread.
        /// </summary>
        public override void OnTrimMemory(TrimMemory level)
        {
            base.OnTrimMemory(level);
            var type = (MemoryTrimEventType)(int)level;
            MainThread.TaskFactory.StartNew(() => Resolver.Instance.Resolve<ITrimMemoryStatusService>().RegisterEvent(type));
            Resolver.Instance.Resolve<DroidMemoryUIThreadEventsSource>().OnTrimMemory(type);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first sign-in begins the "Copy" scope, then the "Chart" scope in it, where navigation
        /// creates the copy screens' view models and the chart's sheets and panels from then on; the
        /// copy link signs in with the kept tokens while the user is signed in. Runs on the main
        /// thread.
        /// </summary>
        private void OnMainConnectionIsReadyChanged()
        {
            if (!_mainConnection.IsReady)
            {
                _copyScope?.Resolve<ICopyAutoLoginService>().Suspend();
                return;
            }

            if (_copyScope == null)
            {
                _copyScope = Resolver.Instance.BeginLifetimeScope(scope => scope.RegisterExports(typeof(MainApplication).Assembly, "Copy"));
                Resolver.Instance = _copyScope;
            }

            if (_chartScope == null)
            {
                _chartScope = Resolver.Instance.BeginLifetimeScope(scope => scope.RegisterExports(typeof(MainApplication).Assembly, "Chart"));
                Resolver.Instance = _chartScope;
            }

            _copyScope.Resolve<ICopyAutoLoginService>().Resume();
        }

        #endregion
    }
}
