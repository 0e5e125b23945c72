using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    /// <summary>
    /// The sell and buy buttons of the trade panel when quick trade is off: each asks before it
    /// sends a market order.
    /// </summary>
    public interface ISymbolRegularTradeViewModel : IViewModel
    {
        ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand BuyCommand { get; }
    }
}
