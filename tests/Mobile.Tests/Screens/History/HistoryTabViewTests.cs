/*
 * Shows the trading history tab over three deals and checks sorting by column and the filter
 * screen's picks, its reset and a custom period. The constructor builds a container of test
 * doubles and turns proto deals into domain deals with the app's translator. It shows the tab and
 * only then marks the history ready, so the rows arrive through that ready change. Symbols reads
 * the symbol text of every row after the header at child 0. The filter tests open the filter
 * through the tab's button, find its view as the app's navigation would and make spinner picks by
 * setting the spinner's edit text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Infrastructure.Navigation;
using Mobile.Droid.miriNex.Views.Controls;
using Common.Domain.Deals;
using Common.Domain.Time;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Infrastructure.Server.Translators;
using Mobile.LocalizedStrings;
using Mobile.Tests.Domain;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Xunit;

namespace Mobile.Tests.Screens.History
{
    public class HistoryTabViewTests : IDisposable
    {
        /// <summary>
        /// The account's deals as the trading server's deal list gives them.
        /// </summary>
        public sealed class TestDealHistory : TestReadyStatus, IDealHistoryRepository
        {
            /// <summary>
            /// Empty until the constructor assigns the deals.
            /// </summary>
            public IReadOnlyList<IDeal> Deals { get; set; } = Array.Empty<IDeal>();
        }

        private readonly TestDealHistory _history = new TestDealHistory();
        private readonly TestNavigation _navigation = new TestNavigation();
        private readonly IResolver _resolver;
        private readonly View _view;
        private readonly DecoratedRecyclerView _list;

        public HistoryTabViewTests()
        {
            // The header's columns take their colours from the application.
            _ = new Application();
            _resolver = TestContainer.Build(_history, _navigation, new LocalTimeService(), new TestSymbolRepository(), new TestServer(), new TestAccount(), new NoDealExtras());
            var translator = _resolver.Resolve<IProtoDealToDealTranslator>();
            // Builds a deal timed daysAgo days before now, with a fixed price of 1.1 and the given
            // id, volume and symbol.
            IDeal Deal(long id, string symbol, double volume, int daysAgo) => translator.ToDomain(new ProtoDeal
            {
                DealId = id, Volume = volume, ExecutionPrice = 1.1, ExecutionTimestamp = DateTimeOffset.UtcNow.AddDays(-daysAgo).ToUnixTimeMilliseconds()
            }, new TestSymbol(null, null, Name: symbol));
            // Ages of 20, 1 and 400 days: the default last-30-days period keeps GBPUSD and EURUSD
            // and drops AUDUSD.
            _history.Deals = new[] { Deal(1, "EURUSD", 1000, 20), Deal(2, "GBPUSD", 3000, 1), Deal(3, "AUDUSD", 2000, 400) };
            _view = ScreenHost.Show(new MainHistoryTabView(), _resolver.Resolve<MainHistoryTabViewModel>()).View;
            _list = _view.FindViewById<DecoratedRecyclerView>(Resource.Id.history_tab_recycler_view);
            _history.IsReady = true;
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own resolver, disposed
        /// here.
        /// </summary>
        public void Dispose() => _resolver.Dispose();

        /// <summary>
        /// Starts at 1 because child 0 is the header row.
        /// </summary>
        private IEnumerable<string> Symbols => Enumerable.Range(1, _list.ChildCount - 1)
            .Select(i => _list.GetChildAt(i).FindViewById<TextView>(Resource.Id.historyItem_symbol_textView).Text);

        private TableHeaderItemWithSortingIconView Column(int id) => _list.GetChildAt(0).FindViewById<TableHeaderItemWithSortingIconView>(id);

        [Fact]
        public void ColumnsSortTheRows()
        {
            // By default rows are newest first: GBPUSD, 1 day old, before EURUSD, 20 days old.
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, Symbols);
            Assert.True(Column(Resource.Id.historyHeader_time_column).IsArrowVisible);

            var volume = Column(Resource.Id.historyHeader_volume_column);
            // After two taps, volume's arrow is shown but does not point down, and the time
            // column's arrow is gone.
            volume.PerformClick();
            volume.PerformClick();
            Assert.Equal((true, false, false), (volume.IsArrowVisible, volume.ArrowPointsToBottom, Column(Resource.Id.historyHeader_time_column).IsArrowVisible));
            // EURUSD with 1000 comes before GBPUSD with 3000, so the order is ascending by volume.
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, Symbols);
        }

        /// <summary>
        /// The filter button pushes the shared filter, and the navigation shows it in the view named
        /// after it.
        /// </summary>
        private View ShowFilter()
        {
            _view.FindViewById<View>(Resource.Id.history_tab_filter_button).PerformClick();
            // The button must push exactly one filter view model.
            var filter = Assert.IsAssignableFrom<IHistoryFilterViewModel>(Assert.Single(_navigation.Calls));
            var screen = (HistoryFilterView)Activator.CreateInstance(DroidNavigationService.FindViewType(filter.GetType()));
            return ScreenHost.Show(screen, filter).View;
        }

        /// <summary>
        /// The device's side of a pick in a spinner: the field takes the picked item's text.
        /// </summary>
        private static void Pick(View filter, int spinner, object item) =>
            filter.FindViewById(spinner).FindViewById<EditText>(Resource.Id.materialSpinnerEditText).Text = item.ToString();

        [Fact]
        public void PicksOnTheFilterScreenChangeTheRowsAndResetRestoresThem()
        {
            var filter = ShowFilter();
            var reset = filter.FindViewById<Button>(Resource.Id.historyFilter_resetDefault_button);
            // The default period is the last 30 days, and reset stays hidden while the filter is
            // at its defaults.
            Assert.Equal((MobileStrings.Last30DaysPeriod, ViewStates.Gone), (filter.FindViewById<MaterialSpinner>(Resource.Id.historyFilter_period_materialSpinner).Text, reset.Visibility));

            Pick(filter, Resource.Id.historyFilter_period_materialSpinner, HistoryFilterPeriod.All);
            Pick(filter, Resource.Id.historyFilter_sortBy_materialSpinner, HistoryFilterSortByOptions.Symbol);
            Pick(filter, Resource.Id.historyFilter_type_materialSpinner, HistoryFilterSortType.Ascending);
            Assert.Equal(MobileStrings.AllPeriod, filter.FindViewById<MaterialSpinner>(Resource.Id.historyFilter_period_materialSpinner).Text);
            // With all periods and ascending sort by symbol, all three deals show from A to Z.
            Assert.Equal(new[] { "AUDUSD", "EURUSD", "GBPUSD" }, Symbols);

            // Reset brings back the default period and time order and hides itself again.
            reset.PerformClick();
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, Symbols);
            Assert.Equal(ViewStates.Gone, reset.Visibility);
        }

        [Fact]
        public void ACustomPeriodStartingAfterItEndsIsShownAndNotApplied()
        {
            var filter = ShowFilter();
            var from = filter.FindViewById<TextInputLayout>(Resource.Id.historyFilter_from_textInputLayout);
            // The date fields show only for the custom period.
            Assert.Equal(ViewStates.Gone, from.Visibility);
            Pick(filter, Resource.Id.historyFilter_period_materialSpinner, HistoryFilterPeriod.Custom);
            Assert.Equal(ViewStates.Visible, from.Visibility);

            void PickDate(TextInputLayout field, int daysAgo)
            {
                field.EditText.PerformClick();
                // Takes the latest date picker dialog, which is the one the field tap opened.
                Dialog.Shown.OfType<DatePickerDialog>().Last().PickDate(DateTime.Today.AddDays(-daysAgo));
            }

            PickDate(from, 2);
            // A from date of two days ago keeps only GBPUSD, which is one day old.
            Assert.Equal(new[] { "GBPUSD" }, Symbols);
            // The field shows the date as day/month/year.
            Assert.Equal(DateTime.Today.AddDays(-2).ToString("dd/MM/yyyy"), from.EditText.Text);

            PickDate(filter.FindViewById<TextInputLayout>(Resource.Id.historyFilter_to_textInputLayout), 3);
            // A to date of three days ago falls before the from date, so the from field shows the
            // error.
            Assert.Equal(MobileStrings.FromDateIsAfterToDate, from.Error);
            // The bad range is not applied, and the list stays as the from date left it.
            Assert.Equal(new[] { "GBPUSD" }, Symbols);
        }
    }
}
