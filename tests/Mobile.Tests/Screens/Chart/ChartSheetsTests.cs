using System;
using System.Linq;
using Android.App;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Persistence;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Settings;
using Xunit;

namespace Mobile.Tests.Screens.Chart
{
    public class ChartSheetsTests
    {
        private static T OnUI<T>(Func<T> action)
        {
            T result = default;
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => result = action()).Wait();
            return result;
        }

        private static void OnUI(Action action) => Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(action).Wait();

        [Fact]
        public void AnOptionSwitchedOnItsPageIsSavedAndADisabledOneIsNot()
        {
            ScreenHost.UseAppContainers();
            var activity = new MainActivity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            var settings = Resolver.Instance.Resolve<IChartSettingsPersistenceService>();
            settings.Options = 0;

            var sheet = new ChartOptionsSheetView(activity);
            OnUI(() => { activity.ContentFrame.AddView(sheet); sheet.DataContext = Resolver.Instance.Resolve<IChartOptionsSheetViewModel>(); });
            var page = OnUI(() => activity.SupportFragmentManager.Fragments.OfType<ChartOptionsSheetPage1View>().First().View);
            OnUI(() => { page.FindViewById<ChartOptionsSheetItemView>(Resource.Id.askOption).PerformClick(); });
            OnUI(() => { page.FindViewById<ChartOptionsSheetItemView>(Resource.Id.targetsOption).PerformClick(); });

            Assert.Equal(ChartOption.AskLine, settings.Options);
            var reloaded = new PersistenceService(new DroidPlatformSpecificSettingsStorage(Application.Context), typeof(MainApplication).Assembly);
            Assert.Equal(ChartOption.AskLine, reloaded.Get<ChartSettingsMemento>().Options);
        }
    }
}
