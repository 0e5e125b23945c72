/*
 * Takes every deal, so its list is the whole history narrowed only by the filter's period.
 */
using Common.Domain.Deals;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// The history of all the account's deals.
    /// </summary>
    [Export(typeof(MainHistoryTabViewModel))]
    public class MainHistoryTabViewModel : HistoryTabViewModelBase
    {
        public MainHistoryTabViewModel(IDealHistoryRepository dealHistoryRepository, IHistoryFilterViewModel filter,
            INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
            : base(dealHistoryRepository, filter, navigationService, commandFactory)
        {
            // The base constructor builds no list, so this constructor calls Refresh to fill Items
            // with the repository's current deals.
            Refresh();
        }

        protected override bool Takes(IDeal deal) => true;
    }
}
