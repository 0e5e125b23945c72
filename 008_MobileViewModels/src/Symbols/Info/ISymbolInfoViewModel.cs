using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's name, state and day: its change, high and low, and whether it is on the current
    /// watchlist.
    /// </summary>
    public interface ISymbolInfoViewModel : IViewModel
    {
        SymbolStatus Status { get; }

        bool IsBelongsToCurrentWatchlist { get; }

        string Name { get; }

        string Description { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }

        decimal? PriceDeviationInPercentage { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        decimal? PriceDeviationInPips { get; }

        decimal? High { get; }

        decimal? Low { get; }

        /// <summary>
        /// Adds the symbol to the current watchlist or takes it off.
        /// </summary>
        IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        IMobileCommand DescribeSymbolStateCommand { get; }
    }
}
