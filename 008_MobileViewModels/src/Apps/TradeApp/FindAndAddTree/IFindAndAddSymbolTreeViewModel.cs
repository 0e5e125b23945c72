using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Picks the symbols of the current watchlist: the account's symbols in groups, or, while a
    /// filter is typed, the flat list of the symbols that match it.
    /// </summary>
    public interface IFindAndAddSymbolTreeViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter GroupedSymbols { get; }

        /// <summary>
        /// True while no filter is typed.
        /// </summary>
        bool AreGroupedSymbolsVisible { get; }

        IReadOnlyList<ILightSymbolViewModel> Symbols { get; }

        string FilterText { get; set; }

        string FindSymbolHint { get; }

        IMobileCommand ClearFilterCommand { get; }

        /// <summary>
        /// Saves the included symbols as the watchlist and closes the screen.
        /// </summary>
        IMobileCommand ApplyCommand { get; }

        bool IsLoading { get; }
    }
}
