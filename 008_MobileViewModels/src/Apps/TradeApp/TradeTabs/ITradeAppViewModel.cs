using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The root screen of the trade app, with its tabs.
    /// </summary>
    public interface ITradeAppViewModel : IAppViewModel
    {
        /// <summary>
        /// The trade tabs, in the pager's order.
        /// </summary>
        IUIThreadCollection<ITabViewModel> Tabs { get; }

        ITabViewModel SelectedTab { get; set; }

        /// <summary>
        /// The menu's header: the CId details and the linked accounts.
        /// </summary>
        INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        /// <summary>
        /// The balance line's pages: the account's figures in USD, and its bonuses.
        /// </summary>
        IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
