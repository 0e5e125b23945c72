using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The market-order form of the trade panel: the quick-trade buttons with the size, or the
    /// regular buttons that ask first.
    /// </summary>
    public interface ISymbolTradeViewModel : IViewModel
    {
        ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        ISymbolRegularTradeViewModel RegularTradeViewModel { get; }

        bool IsQuickTradeEnabled { get; }
    }
}
