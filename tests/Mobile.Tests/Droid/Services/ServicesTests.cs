/*
 * Runs Android service classes against in-process fakes: TestDevice stands in for the activity,
 * memory, settings, culture, file-provider and kill services, and TestStartup for geo lookup, back
 * stack, startup navigation and current culture. Work posted to the shared SerialDispatcher is
 * drained by Flush, while timer and thread-pool work is awaited by SpinWait polling for up to five
 * seconds. Settings written through one TestDevice are read by services built later on it, which
 * stands for the next app start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Events;
using Common.Domain.Async;
using Common.Domain.CId.Geo;
using Common.Domain.Localization;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.FileManagement;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Droid.Services
{
    public class ServicesTests
    {
        private static readonly IPublicCancellationToken None = PublicCancellationToken.None;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own queue.
        /// </summary>
        private readonly SerialDispatcher _ui = new SerialDispatcher();

        /// <summary>
        /// Queues an empty action and waits up to five seconds for it. The dispatcher runs work in
        /// order, so everything queued earlier is done once this returns.
        /// </summary>
        private void Flush() => _ui.ExecuteAsync(() => { }).Wait(5000);

        [Fact]
        public void OneTimeSchedulerRunsEachKeyOnceUnlessItFailed()
        {
            // Keys decide, not actions. a2 is skipped because key a succeeded. b1 throws, so key b
            // stays undone and the second b action runs, giving a, b1, b.
            var (scheduler, runs) = (new OneTimeOperationSchedulerFactory(_ui).Create("t"), new List<string>());

            scheduler.EnqueueIfNotDone(() => runs.Add("a"), "a", None);
            scheduler.EnqueueIfNotDone(() => runs.Add("a2"), "a", None);
            scheduler.EnqueueIfNotDone(() => { runs.Add("b1"); throw new InvalidOperationException(); }, "b", None);
            scheduler.EnqueueIfNotDone(() => runs.Add("b"), "b", None);
            Flush();

            Assert.Equal(new[] { "a", "b1", "b" }, runs);
        }

        [Fact]
        public void ForegroundSchedulerHoldsActionsUntilActiveThenRunsThemInOrder()
        {
            // The foreground state is always active but main starts inactive, so actions are held
            // until main is activated.
            var (main, runs) = (new TestDevice(), new List<string>());
            using var scheduler = new ForegroundStateSchedulerUIThreadServiceFactory(new TestDevice { IsActive = true }, _ui, main).Create();

            scheduler.ExecuteOrSchedule(() => runs.Add("a"));
            scheduler.ExecuteOrSchedule(() => runs.Add("b"));
            Assert.Empty(runs);

            main.Activate();
            Assert.True(SpinWait.SpinUntil(() => runs.Count == 2, 5000));
            // Once main is active, the test expects the action to run within the call, because the
            // assertion below does not wait.
            scheduler.ExecuteOrSchedule(() => runs.Add("now"));

            Assert.Equal(new[] { "a", "b", "now" }, runs);
        }

        [Fact]
        public void IdleServiceRunsWorkAfterScrollingStopsAndDropsCancelledWork()
        {
            var events = new RecyclerViewEvents();
            using var idle = new RecyclerViewIdleService(events, new SystemTimersFactory(), _ui);
            var cancelled = new PrivateCancellationToken();
            cancelled.Cancel();
            var (ranCancelled, ranAt, clock) = (false, -1L, Stopwatch.StartNew());

            // A scroll marks the list busy, which holds later work until no scroll has been seen
            // for the idle timeout.
            events.RaiseScrollChanged();
            idle.ExecuteWhenIdle(() => ranCancelled = true, "c", cancelled.PublicToken);
            idle.ExecuteWhenIdle(() => ranAt = clock.ElapsedMilliseconds, "w", None);

            Assert.True(SpinWait.SpinUntil(() => ranAt >= 0, 5000));
            // Ten milliseconds of slack allow for timer resolution. The cancelled work must have
            // been dropped, not run late.
            Assert.True(ranAt >= RecyclerViewIdleService.IdleTimeoutMilliseconds - 10);
            Assert.False(ranCancelled);
        }

        [Fact]
        public void FullMemoryCleanupCollectsGarbageThreeTimes()
        {
            var device = new TestDevice();
            using var _ = new DroidMemoryCleanupUIThreadService(device, new GarbageCollectionService(), new DelayService(),
                new TaskFactoryWrapper(), new TaskSchedulersProvider());
            // Other collections in the process can only raise this count, hence the at-least check
            // below.
            var before = GC.CollectionCount(GC.MaxGeneration);

            device.RaiseFull();

            Assert.True(SpinWait.SpinUntil(() => GC.CollectionCount(GC.MaxGeneration) >= before + 3, 5000));
        }

        [Fact]
        public void CultureChangeIsSavedAndReadBackAtTheNextStart()
        {
            var (device, culture) = (new TestDevice(), new TestStartup());
            // The cached culture service uses the device both as settings storage and as phone
            // culture service, so the saved value lands in the device's preferences.
            using var monitor = new SaveCurrentCultureToDroidSharedPreferencesMonitor(culture, new DroidCachedCultureUIThreadService(device, device), _ui);

            // Change sets the name before notifying, so the monitor reads ar-SA from
            // GetCurrentCultureName.
            culture.Change("ar-SA");
            Flush();
            var next = new DroidCachedCultureUIThreadService(device, device);

            // ar-SA is a right-to-left language, and TestDevice reports a difference from the
            // phone for any code but en-US, so all three flags are true.
            Assert.Equal((true, true, true, "ar-SA"), (next.HasValue, next.IsRightToLeftLayout, next.IsPhoneCultureDiffersFromAppCulture, next.LanguageCode));
        }

        [Fact]
        public async Task TemporaryFileIsKeptUnlessOverriddenAndSharedByUri()
        {
            var device = new TestDevice { CacheDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
            var (service, path) = (new TemporarySharedFilesService(new FileService(), device, device), Path.Combine(device.CacheDirectory, "SharedFiles", "a"));
            try
            {
                var uri = await service.CreateTemporaryFile("a", new byte[] { 1 });
                // Without overrideFile the existing file is kept, so its first byte stays 1.
                await service.CreateTemporaryFile("a", new byte[] { 2 });
                Assert.Equal(1, File.ReadAllBytes(path)[0]);

                await service.CreateTemporaryFile("a", new byte[] { 3 }, overrideFile: true);
                Assert.Equal(3, File.ReadAllBytes(path)[0]);
                Assert.Equal("content://files" + path, uri);
            }
            finally
            {
                Directory.Delete(device.CacheDirectory, true);
            }
        }

        /// <summary>
        /// TestStartup fills three roles. The device provides the kill service and backs the
        /// persisted answer, so services built on one device share that answer.
        /// </summary>
        private DroidUsaResidentConfirmationService Usa(TestStartup startup, TestDevice device, TestDialogs dialogs) =>
            new DroidUsaResidentConfirmationService(startup, dialogs, startup, startup, device,
                new SingularAsyncOperationFactory(new PrivateCancellationTokenFactory()), _ui, new UsaResidencyPersistenceService(device));

        [Fact]
        public void UsaResidencyIsAskedAfterLeavingLoginAndKeptOnceConfirmed()
        {
            // ShowsLogin starts true, so nothing is asked until Navigate clears it and raises the
            // navigation event.
            var (startup, device, dialogs) = (new TestStartup(), new TestDevice(), new TestDialogs { Answer = true });
            using var service = Usa(startup, device, dialogs);
            Assert.Empty(dialogs.Shown);

            startup.Navigate();

            Assert.True(SpinWait.SpinUntil(() => service.IsReady, 5000));
            Assert.Single(dialogs.Shown);
            // A second service on the same device, with dialogs never shown, is ready at once, so
            // the confirmation was stored.
            Assert.True(Usa(startup, device, new TestDialogs()).IsReady);
        }

        [Fact]
        public void DecliningUsaResidencyKillsTheAppAndNoOneAbroadIsAsked()
        {
            // TestDialogs with no answer set declines. Both services share it, so Shown counts
            // every question asked.
            var (device, dialogs) = (new TestDevice(), new TestDialogs());
            using var declined = Usa(new TestStartup { ShowsLogin = false }, device, dialogs);
            // A non-US country needs no question, and ShowsLogin false lets both services ask or
            // decide at once.
            using var abroad = Usa(new TestStartup { Country = "CY", ShowsLogin = false }, new TestDevice(), dialogs);

            // Declining calls KillApplication on the declining service's own device.
            Assert.True(SpinWait.SpinUntil(() => device.Kills == 1 && abroad.IsReady, 5000));
            Assert.False(declined.IsReady);
            Assert.Single(dialogs.Shown);
        }

        [Fact]
        public void PlatformProvidersNameAndroid() =>
            Assert.Equal(("Android", "Mobile", "MIRINEX_ANDROID"), (new AndroidPlatformNameProvider().Name,
                new AndroidPlatformNameProvider().CommonName, new AndroidApplicationTypeStringProvider().ApplicationType));
    }

    // What the device and the servers feed in.
    public sealed class TestDevice : IForegroundUIThreadApplicationState, IMainActivityUIThreadApplicationState, IDroidMemoryUIThreadEventsSource,
        IPlatformSpecificSettingsStorage, IPhoneCultureService, IAppDataDirectoryProvider, IFileProviderWrapper, IKillApplicationService
    {
        private readonly Dictionary<string, string> _preferences = new();
        public bool IsActive { get; set; }
        public bool IsPaused => false;
        public string CacheDirectory { get; set; }
        public int Kills;
        public event Action Activated, Deactivated, MildMemoryCleanupRequired, FullMemoryCleanupRequired;
        public void Activate() { IsActive = true; Activated?.Invoke(); }
        public void RaiseFull() => FullMemoryCleanupRequired?.Invoke();
        public string GetString(string key) => _preferences.GetValueOrDefault(key);
        public void SetString(string key, string value) => _preferences[key] = value;
        public bool CheckIfAppHasDifferentLanguageInUIThread(string code) => code != "en-US";
        /// <summary>
        /// A fixed prefix goes before the path, so tests can predict the URI.
        /// </summary>
        public string GetUriForFile(string path) => "content://files" + path;
        public void KillApplication() => Kills++;
    }

    public sealed class TestStartup : IGeoIpCountryRepository, IBackStackInformationService, IApplicationStartupHandler, ICurrentCultureService
    {
        public readonly Event<ICurrentCultureChangedListener> Changed = new(ThreadKind.Main, true);
        public string Name = "en-US";
        public IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent => Changed;
        public string GetCurrentCultureName() => Name;
        public void Change(string name) { Name = name; Changed.ForEachListener(l => l.OnCurrentCultureChanged()); }
        public string Country = "US";
        public bool ShowsLogin = true;
        public event Action NavigatesEverywhereExceptLoginScreen;
        public void Start(object hint) { }
        public void NavigateAfterSignIn() { }
        public Task<string> GetCountryCodeAsync(IPublicCancellationToken token) => Task.FromResult(Country);
        /// <summary>
        /// The types are ignored: the back stack counts as holding the login screen exactly while
        /// ShowsLogin is true.
        /// </summary>
        public bool ContainsAnyAssignableType(params Type[] types) => ShowsLogin;
        public void Navigate() { ShowsLogin = false; NavigatesEverywhereExceptLoginScreen?.Invoke(); }
    }
}
