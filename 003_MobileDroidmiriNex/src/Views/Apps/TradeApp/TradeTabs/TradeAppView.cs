using Android.Views;
using AndroidX.ViewPager2.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The trade app of the app switcher: the menu's header and the balance line over a pager of the trade tabs, each
    /// shown by the view named after its view model. The leak detector limits its live instances.
    /// </summary>
    public class TradeAppView : BaseFragment<ITradeAppViewModel>
    {
        #region Fields

        private ViewPager2Adapter _tabsAdapter;

        #endregion

        protected override int LayoutId => Resource.Layout.trade_app_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ITradeAppViewModel>, ITradeAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The pager's pages are fragments of the main activity, so its adapter is made with it.
            _tabsAdapter = new ViewPager2Adapter((MainActivity)Activity, view.FindViewById<ViewPager2>(Resource.Id.trade_app_tabs_pager));
            bindingSet
                .BindDataContext(view.FindViewById<NavigationHeaderView>(Resource.Id.trade_app_navigation_header), vm => vm.NavigationHeaderViewModel)
                .BindDataContext(view.FindViewById<BalanceInUsdPageView>(Resource.Id.trade_app_balance_in_usd_page), vm => vm.BalanceInUsdPageViewModel)
                .BindDataContext(view.FindViewById<BonusesPageView>(Resource.Id.trade_app_bonuses_page), vm => vm.BonusesPageViewModel)
                .BindProperty(_tabsAdapter, v => v.TabViewModels, vm => vm.Tabs)
                .BindProperty(_tabsAdapter, v => v.SelectedTabViewModel, vm => vm.SelectedTab);
        }

        protected override void OnLayoutDestroy()
        {
            base.OnLayoutDestroy();
            _tabsAdapter?.Dispose();
            _tabsAdapter = null;
        }
    }
}
