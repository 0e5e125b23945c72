/*
 * Holds two tabs, the orders tab first, and starts with it selected. The header, balance and
 * bonuses view models are passed through unchanged for the view. Only the selected tab can change,
 * and setting it raises a change notice through SetProperty.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The orders and history tabs under the menu's header and the balance line; the app opens on
    /// the orders tab.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITradeAppViewModel))]
    public sealed class TradeAppViewModel : ViewModel, ITradeAppViewModel
    {
        #region Fields

        private readonly MainOrdersTabViewModel _ordersTab;
        private ITabViewModel _selectedTab;

        #endregion

        #region Construction

        public TradeAppViewModel(MainOrdersTabViewModel ordersTab, MainHistoryTabViewModel historyTab, INavigationHeaderViewModel navigationHeaderViewModel,
            IBalanceInUsdPageViewModel balanceInUsdPageViewModel, IBonusesPageViewModel bonusesPageViewModel)
        {
            _ordersTab = ordersTab;
            // Orders comes first and is also the initial selection, set on the next line.
            Tabs = new UIThreadCollection<ITabViewModel> { ordersTab, historyTab };
            // The field is written directly, so no change notice is raised while the object is
            // still being built.
            _selectedTab = ordersTab;
            NavigationHeaderViewModel = navigationHeaderViewModel;
            BalanceInUsdPageViewModel = balanceInUsdPageViewModel;
            BonusesPageViewModel = bonusesPageViewModel;
        }

        #endregion

        #region Properties

        public IUIThreadCollection<ITabViewModel> Tabs { get; }

        public ITabViewModel SelectedTab
        {
            get => _selectedTab;
            set => SetProperty(ref _selectedTab, value);
        }

        public INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        public IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        #endregion

        /// <summary>
        /// The orders tab is this screen's own; the history tab is shared (a single instance).
        /// </summary>
        public void Dispose()
        {
            _ordersTab.Dispose();
        }
    }
}
