using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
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
            public IReadOnlyList<IDeal> Deals { get; set; } = Array.Empty<IDeal>();
        }

        private readonly TestDealHistory _history = new TestDealHistory();
        private readonly IResolver _resolver;
        private readonly DecoratedRecyclerView _list;

        public HistoryTabViewTests()
        {
            // The header's columns take their colours from the application.
            _ = new Application();
            _resolver = TestContainer.Build(_history, new TestNavigation(), new LocalTimeService(), new TestSymbolRepository(), new TestServer(), new TestAccount(), new NoDealExtras());
            var translator = _resolver.Resolve<IProtoDealToDealTranslator>();
            IDeal Deal(long id, string symbol, double volume, int daysAgo) => translator.ToDomain(new ProtoDeal
            {
                DealId = id, Volume = volume, ExecutionPrice = 1.1, ExecutionTimestamp = DateTimeOffset.UtcNow.AddDays(-daysAgo).ToUnixTimeMilliseconds()
            }, new TestSymbol(null, null, Name: symbol));
            _history.Deals = new[] { Deal(1, "EURUSD", 1000, 20), Deal(2, "GBPUSD", 3000, 1), Deal(3, "AUDUSD", 2000, 400) };
            var view = ScreenHost.Show(new MainHistoryTabView(), _resolver.Resolve<MainHistoryTabViewModel>()).View;
            _list = view.FindViewById<DecoratedRecyclerView>(Resource.Id.history_tab_recycler_view);
            _history.IsReady = true;
        }

        public void Dispose() => _resolver.Dispose();

        private IEnumerable<string> Symbols => Enumerable.Range(1, _list.ChildCount - 1)
            .Select(i => _list.GetChildAt(i).FindViewById<TextView>(Resource.Id.historyItem_symbol_textView).Text);

        private TableHeaderItemWithSortingIconView Column(int id) => _list.GetChildAt(0).FindViewById<TableHeaderItemWithSortingIconView>(id);

        [Fact]
        public void ColumnsSortTheRowsAndTheFilterPeriodLimitsThem()
        {
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, Symbols);
            Assert.True(Column(Resource.Id.historyHeader_time_column).IsArrowVisible);

            var volume = Column(Resource.Id.historyHeader_volume_column);
            volume.PerformClick();
            volume.PerformClick();
            Assert.Equal((true, false, false), (volume.IsArrowVisible, volume.ArrowPointsToBottom, Column(Resource.Id.historyHeader_time_column).IsArrowVisible));
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, Symbols);

            var filter = _resolver.Resolve<IHistoryFilterViewModel>();
            filter.Period = HistoryFilterPeriod.All;
            Assert.Equal(new[] { "EURUSD", "AUDUSD", "GBPUSD" }, Symbols);
            filter.ResetDefaultCommand.Execute();
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, Symbols);
        }

        [Fact]
        public void ACustomPeriodStartingAfterItEndsIsShownAndNotApplied()
        {
            var filter = _resolver.Resolve<IHistoryFilterViewModel>();
            filter.Period = HistoryFilterPeriod.Custom;
            filter.FromDate = DateTime.Today.AddDays(-2);
            Assert.Equal(new[] { "GBPUSD" }, Symbols);

            filter.ToDate = DateTime.Today.AddDays(-3);
            Assert.Equal(MobileStrings.FromDateIsAfterToDate, filter.Errors[nameof(filter.FromDate)]);
            Assert.Equal(new[] { "GBPUSD" }, Symbols);
        }
    }
}
