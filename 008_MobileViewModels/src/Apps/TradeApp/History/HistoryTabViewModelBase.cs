/*
 * Refresh rebuilds the list from scratch, and both the repository's IsReadyChanged event and the
 * filter's Changed event call it. Subclasses choose the tab's deals through Takes and must call
 * Refresh themselves, since this constructor never does. The four columns share one filter object:
 * a column tap writes to that filter, and each Changed event from it rebuilds Items and refreshes
 * every column's sort marks. Dispose unhooks both handlers; until it runs, the repository and the
 * filter hold references to the tab through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Deals;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// The deals of the account that the tab takes and that fall in the filter's period, sorted as
    /// the filter says; rebuilt when the deals or the filter change.
    /// </summary>
    public abstract class HistoryTabViewModelBase : ViewModel, IHistoryTabViewModel, IDisposable
    {
        #region Construction

        protected HistoryTabViewModelBase(IDealHistoryRepository dealHistoryRepository, IHistoryFilterViewModel filter,
            INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
        {
            _dealHistoryRepository = dealHistoryRepository;
            _filter = filter;

            TimeColumn = new HistoryColumnViewModel(HistoryFilterSortByOptions.Time, MobileStrings.Time, filter, commandFactory);
            SymbolColumn = new HistoryColumnViewModel(HistoryFilterSortByOptions.Symbol, MobileStrings.Symbol, filter, commandFactory);
            VolumeColumn = new HistoryColumnViewModel(HistoryFilterSortByOptions.Volume, MobileStrings.Volume, filter, commandFactory);
            PriceColumn = new HistoryColumnViewModel(HistoryFilterSortByOptions.Price, MobileStrings.Price, filter, commandFactory);
            // FilterCommand pushes the same filter object this tab listens to, so edits made on
            // the filter screen come back here through its Changed event.
            FilterCommand = commandFactory.Create(() => navigationService.Push(filter), null, true);

            // The handlers are hooked only after all four columns exist, because Refresh touches
            // every column.
            _dealHistoryRepository.IsReadyChanged += Refresh;
            _filter.Changed += Refresh;
        }

        #endregion

        #region IHistoryTabViewModel

        public string Title => MobileStrings.History;

        public IReadOnlyList<HistoryItemViewModel> Items { get; private set; } = Array.Empty<HistoryItemViewModel>();

        public bool IsLoading => !_dealHistoryRepository.IsReady;

        public HistoryColumnViewModel TimeColumn { get; }

        public HistoryColumnViewModel SymbolColumn { get; }

        public HistoryColumnViewModel VolumeColumn { get; }

        public HistoryColumnViewModel PriceColumn { get; }

        public IMobileCommand FilterCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the tab shows the deal at all, whatever the filter.
        /// </summary>
        protected abstract bool Takes(IDeal deal);

        protected void Refresh()
        {
            // Deals that Takes rejects are dropped before a row is built. The period test then
            // runs on the row's local time, not on the deal's raw execution time.
            var items = _dealHistoryRepository.Deals
                .Where(Takes)
                .Select(deal => new HistoryItemViewModel(deal))
                .Where(item => _filter.IsInPeriod(item.Time));

            // The key is typed as object so one delegate can return strings, decimals or times.
            // Any SortBy other than Symbol, Volume or Price, including Time, sorts by time.
            Func<HistoryItemViewModel, object> key = _filter.SortBy switch
            {
                HistoryFilterSortByOptions.Symbol => item => item.SymbolName,
                HistoryFilterSortByOptions.Volume => item => item.Volume,
                HistoryFilterSortByOptions.Price => item => item.Price,
                _ => item => item.Time
            };

            // ToList runs the whole query once here, so Items is a fixed snapshot until the next
            // Refresh.
            Items = (_filter.SortingType == HistoryFilterSortType.Descending ? items.OrderByDescending(key) : items.OrderBy(key)).ToList();

            foreach (var column in new[] { TimeColumn, SymbolColumn, VolumeColumn, PriceColumn })
            {
                column.Refresh();
            }

            // IsLoading is computed from the repository on each read; raising it here lets the
            // view pick up a change of the ready flag after IsReadyChanged.
            RaisePropertyChanged(nameof(IsLoading));
            RaisePropertyChanged(nameof(Items));
        }

        public void Dispose()
        {
            _dealHistoryRepository.IsReadyChanged -= Refresh;
            _filter.Changed -= Refresh;
        }

        #endregion

        #region Fields

        private readonly IDealHistoryRepository _dealHistoryRepository;
        private readonly IHistoryFilterViewModel _filter;

        #endregion
    }
}
