using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// The overview screen of one symbol.
    /// </summary>
    public interface ISymbolOverviewViewModel : INavigatableViewModel, IInitializableViewModel
    {
        Task InitializeAsync(SymbolOverviewViewModelParameters parameters);

        /// <summary>
        /// The symbol's trade panel.
        /// </summary>
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

        /// <summary>
        /// The symbol's orders and history tabs, in the pager's order.
        /// </summary>
        IUIThreadCollection<ITabViewModel> Tabs { get; }

        ITabViewModel SelectedTab { get; set; }
    }
}
