/*
 * Shows only the deals whose symbol name equals SymbolName. No list is built in the constructor,
 * and setting SymbolName rebuilds it at once. Every later rebuild compares names with the string
 * == operator, which is ordinal, so the match is case-sensitive.
 */
using Common.Domain.Deals;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// The history of one symbol's deals, on the symbol's screen.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(SymbolHistoryTabViewModel))]
    public class SymbolHistoryTabViewModel : HistoryTabViewModelBase
    {
        public SymbolHistoryTabViewModel(IDealHistoryRepository dealHistoryRepository, IHistoryFilterViewModel filter,
            INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
            : base(dealHistoryRepository, filter, navigationService, commandFactory)
        {
        }

        public string SymbolName
        {
            get => _symbolName;
            set
            {
                _symbolName = value;
                // Refresh runs on every set, even when the name is the same as before.
                Refresh();
            }
        }

        protected override bool Takes(IDeal deal) => deal.Symbol?.Name == SymbolName;

        private string _symbolName;
    }
}
