/*
 * Tests of chart option check boxes and of the UI-thread theme that turns dark with the inverted
 * chart background option. The option test resolves through the app's exports and a Chart scope,
 * sharing one settings memento and a persistence service that records saves. The theme test builds
 * its provider directly, with a single SerialDispatcher for both dispatcher roles, and drains that
 * dispatcher with FlushAsync. xUnit creates a new instance for each test, so each test gets its
 * own fields.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Persistence;
using Common.Domain.Promises;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.Chart.Colors;
using Mobile.Droid.ViewModels.Settings;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Xunit;
using Theme = Common.Domain.Application.Themes.Theme;

namespace Mobile.Tests.ViewModels.Chart
{
    public class ChartOptionAndThemeTests
    {
        /// <summary>
        /// Records the type of each saved memento in Saved.
        /// </summary>
        private readonly TestPersistenceService _persistence = new TestPersistenceService();
        /// <summary>
        /// Passed to the theme provider twice, so main-thread and UI-thread work share one queue.
        /// </summary>
        private readonly SerialDispatcher _dispatcher = new SerialDispatcher();

        [Fact]
        public void OptionCheckboxSavesItsFlagAndFollowsOutsideChanges()
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(ChartOptionViewModel).Assembly);
            builder.RegisterInstance(new ChartSettingsMemento()).As<ChartSettingsMemento>();
            builder.RegisterInstance(_persistence).As<IPersistenceService>();
            var scope = builder.Build().BeginLifetimeScope(s => s.RegisterExports(typeof(ChartOptionViewModel).Assembly, "Chart"));
            var settings = scope.Resolve<IChartSettingsPersistenceService>();
            // Creates the check box view model for a single option flag.
            var option = scope.Resolve<IFactory<ChartOption, IChartOptionViewModel>>().Create(ChartOption.InvertMainChartBackgroundColor);

            option.IsSelected = true;

            // Selecting the box set exactly that flag and saved only the chart settings memento.
            Assert.Equal(ChartOption.InvertMainChartBackgroundColor, settings.Options);
            Assert.Equal(typeof(ChartSettingsMemento), Assert.Single(_persistence.Saved));
            // A change made outside the check box clears it as well.
            settings.Options = 0;
            Assert.False(option.IsSelected);
        }

        [Fact]
        public async Task UIThreadThemeFollowsTheDarkBackgroundOptionUntilDisposed()
        {
            var settings = new ChartSettingsPersistenceService(new ChartSettingsMemento(), _persistence);
            // The settings service is handed over lazily.
            var provider = new DroidApplicationThemeForUIThreadProvider(new Lazy<IChartSettingsPersistenceService>(() => settings),
                _dispatcher, new CancellationTokenSourceFactory(), _dispatcher);
            var changes = 0;
            provider.Changed += () => changes++;
            // The first flush lets the provider's starting work finish; it raises no Changed, as
            // the final count of one shows.
            await FlushAsync();

            settings.Options = ChartOption.InvertMainChartBackgroundColor;
            await FlushAsync();
            Assert.Equal(Theme.Dark, provider.Theme);
            // After Dispose the provider no longer follows the option: the theme stays dark and
            // the change count stays at one.
            provider.Dispose();
            settings.Options = 0;
            await FlushAsync();

            Assert.Equal(Theme.Dark, provider.Theme);
            Assert.Equal(1, changes);
            var fake = new FakeApplicationThemeForMainThreadProvider();
            // The fake provider's ThemeString is its theme's URL parameter string.
            Assert.Equal(fake.Theme.ToUrlParameterString(), fake.ThemeString);
        }

        // Main-thread work queues its UI-thread part behind it, so two rounds drain both.
        private async Task FlushAsync()
        {
            await _dispatcher.ExecuteAsync(() => { });
            await _dispatcher.ExecuteAsync(() => { });
        }
    }
}
