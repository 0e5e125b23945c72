using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// The settings screen that ties trading-signal symbols to the account's symbols; navigation
    /// opens it by type.
    /// </summary>
    public class TradingCentralSymbolAliasesViewModel : ViewModel
    {
    }
}
