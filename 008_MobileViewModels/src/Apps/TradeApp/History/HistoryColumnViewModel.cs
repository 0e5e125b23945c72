/*
 * A column keeps no sort state of its own: it reads and writes the sort settings of the filter it
 * shares with the other columns, and IsSorted and IsDescending are computed from that filter on
 * every read. Refresh only raises change notices for those two. It has to be called after the
 * filter changes, which the history tab does after every rebuild.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// A header column of the history: tapping it sorts by it, and tapping it again turns the order
    /// round.
    /// </summary>
    public class HistoryColumnViewModel : ViewModel
    {
        public HistoryColumnViewModel(HistoryFilterSortByOptions column, string title, IHistoryFilterViewModel filter, IMobileRelayCommandFactory commandFactory)
        {
            _column = column;
            _filter = filter;
            Title = title;
            SortCommand = commandFactory.Create(Sort, null, true);
        }

        public string Title { get; }

        public bool IsSorted => _filter.SortBy == _column;

        public bool IsDescending => _filter.SortingType == HistoryFilterSortType.Descending;

        public IMobileCommand SortCommand { get; }

        public void Refresh()
        {
            RaisePropertyChanged(nameof(IsSorted));
            RaisePropertyChanged(nameof(IsDescending));
        }

        private void Sort()
        {
            // A first tap on an unsorted column only moves SortBy and keeps the current direction.
            // For example, if the list is descending by time, tapping Price gives descending by
            // price.
            if (IsSorted)
            {
                _filter.SortingType = IsDescending ? HistoryFilterSortType.Ascending : HistoryFilterSortType.Descending;
            }
            else
            {
                _filter.SortBy = _column;
            }
        }

        private readonly HistoryFilterSortByOptions _column;
        private readonly IHistoryFilterViewModel _filter;
    }
}
