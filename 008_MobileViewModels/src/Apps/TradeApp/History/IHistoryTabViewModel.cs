using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// A history tab: the deals that pass the shared filter, in its order, under a header whose
    /// columns sort them; shown as a tab of a pager.
    /// </summary>
    public interface IHistoryTabViewModel : ITabViewModel
    {
        IReadOnlyList<HistoryItemViewModel> Items { get; }

        bool IsLoading { get; }

        HistoryColumnViewModel TimeColumn { get; }

        HistoryColumnViewModel SymbolColumn { get; }

        HistoryColumnViewModel VolumeColumn { get; }

        HistoryColumnViewModel PriceColumn { get; }

        /// <summary>
        /// Opens the filter screen.
        /// </summary>
        IMobileCommand FilterCommand { get; }
    }
}
