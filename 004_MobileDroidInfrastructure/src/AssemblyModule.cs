/*
 * Registers the Android infrastructure implementations with the container, mapping each
 * implementation to the interface that callers resolve. RegisterServices passes the builder to the
 * single-instance list first and then to the per-dependency list. WarmUpServiceManager is
 * registered only as itself. DroidMemoryUIThreadEventsSource is registered both as itself and as
 * its interface. The cache service is registered as an open generic. Some registrations depend on
 * each other through their constructors. The cache service needs the memory events source
 * registered here and the foreground state registered by the root-container module. The warm-up
 * manager takes both warm-up services lazily.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Analytic.Monitors;
using Mobile.Droid.Infrastructure.AgreementConfirm;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Connection;
using Mobile.Droid.Infrastructure.Html;
using Mobile.Droid.Infrastructure.Localization;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Facebook;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication;
using Mobile.Droid.Infrastructure.Themes;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Mobile.Infrastructure.Instrumentation.Monitoring;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Common.Domain.Application.Themes;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Localization;
using Core.Framework.Extension.Callbacks;

namespace Mobile.Droid.Infrastructure
{
  public class AssemblyModule: IAssemblyModule
  {
    public void RegisterServices(IContainerBuilder builder)
    {
      RegisterSingleInstance(builder);
      RegisterInstancePerDependency(builder);
    }

    /// <summary>
    /// These three types are registered per dependency, unlike the rest of this module.
    /// BackStackSynchronizationService also has a factory registered among the single instances.
    /// </summary>
    private static void RegisterInstancePerDependency(IContainerBuilder builder)
    {
      builder.RegisterInstancePerDependency<DroidCancelableActionFactory, ICancelableActionFactory>();
      builder.RegisterInstancePerDependency<BackStackSynchronizationService, IBackStackSynchronizationService>();
      builder.RegisterInstancePerDependency<DroidShowAllFlagsCommand, IShowAllFlagsCommand>();
    }

    private static void RegisterSingleInstance(IContainerBuilder builder)
    {
      builder.RegisterSingleInstance<DroidApplicationStartupHandler, IApplicationStartupHandler>();
      // The start resolves both once the container is built: the strategy runs the main
      // bootstrapper, and the task completes once binding setup is done.
      builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();
      builder.RegisterSingleInstance<MvxInitializationTask, IMvxInitializationTask>();
      // The screens' bases resolve it through RootResolver to bind their views.
      builder.RegisterSingleInstance<Views.BindingBehaviorFactory, Views.IBindingBehaviorFactory>();
      // Open generic registration: any closed ICacheUIThreadService<TKey, TValue> resolves to the
      // CacheUIThreadService with the same type arguments. Owned.ByContainer leaves calling its
      // Dispose to the container, and Dispose is what detaches its event handlers.
      builder.RegisterSingleInstanceGeneric(typeof(CacheUIThreadService<,>), Owned.ByContainer)
             .As(typeof(ICacheUIThreadService<,>));
      // Its constructor subscribes to asset loading and the first spot quote, so delayed
      // initialization and warm-up happen only if something resolves it.
      builder.RegisterSingleInstanceAsSelf<WarmUpServiceManager>();
      // GoogleTokenProvider gets its receivers from the factory registered on the next line.
      builder.RegisterSingleInstance<GoogleTokenProvider, IGoogleTokenProvider>();
      builder.RegisterSingleInstance<GoogleTokenReceiverFactory, IGoogleTokenReceiverFactory>();
      builder.RegisterSingleInstance<FacebookTokenProvider, IFacebookTokenProvider>();
      builder.RegisterSingleInstance<DroidSpecificStringProvider, IPlatformSpecificStringProvider>();
      builder.RegisterSingleInstance<DroidMemoryCleanupUIThreadService, IDroidMemoryCleanupUIThreadService>();
      // The application hands the system's trim-memory events to it.
      builder.RegisterSingleInstanceAsSelf<DroidMemoryUIThreadEventsSource>().As<IDroidMemoryUIThreadEventsSource>();
      builder.RegisterSingleInstance<AndroidPlatformKindProvider, IPlatformKindProvider>();
      builder.RegisterSingleInstance<AndroidPlatformNameProvider, IPlatformNameProvider>();
      builder.RegisterSingleInstance<AndroidApplicationTypeStringProvider, IApplicationTypeStringProvider>();
      builder.RegisterSingleInstance<BackStackSynchronizationServiceFactory, IBackStackSynchronizationServiceFactory>();
      builder.RegisterSingleInstance<NotificationIdGenerator, INotificationIdGenerator>();
      builder.RegisterSingleInstance<TemporarySharedFilesService, ITemporarySharedFilesService>();
      builder.RegisterSingleInstance<BackPressedUIThreadHandler, IBackPressedUIThreadHandler>();
      // WarmUpServiceManager takes both warm-up services through Lazy, so they are built only when
      // the first quote starts warm-up.
      builder.RegisterSingleInstance<CreateOrderViewModelWarmUpService, ICreateOrderViewModelWarmUpService>();
      builder.RegisterSingleInstance<SymbolOverviewWarmUpService, ISymbolOverviewWarmUpService>();
      builder.RegisterSingleInstance<DroidConnectionAllowanceService, IConnectionAllowanceService>();
      builder.RegisterSingleInstance<HideKeyboardOnNavigationMonitor, IHideKeyboardOnNavigationMonitor>();
      builder.RegisterSingleInstance<DroidAnalyticServiceDeviceTokenSender, IAnalyticServiceDeviceTokenSender>();
      builder.RegisterSingleInstance<DroidEulaConfirmationService, IEulaConfirmationService>();
      // Keeps IAppleTokenProvider resolvable on Android.
      builder.RegisterSingleInstance<AppleTokenProvider, IAppleTokenProvider>();
      builder.RegisterSingleInstance<SaveCurrentCultureToDroidSharedPreferencesMonitor, ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
      // Views resolve the cached culture through RootResolver on the UI thread, where it is built.
      builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();
      builder.RegisterSingleInstance<DroidPhoneCultureService, IPhoneCultureService>();
      // The theme is a fixed value on Android.
      builder.RegisterSingleInstance<DroidThemeProvider, IThemeProvider>();
      builder.RegisterSingleInstance<DroidCurrentCultureService, ICurrentCultureService>();
      builder.RegisterSingleInstance<DroidBbspHtmlCodeStyler, IBbspHtmlCodeStyler>();
      builder.RegisterSingleInstance<DroidUsaResidentConfirmationService, IUsaResidentConfirmationService>();
    }
  }
}
