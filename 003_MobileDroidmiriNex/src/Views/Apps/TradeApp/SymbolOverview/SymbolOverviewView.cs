using Android.Views;
using AndroidX.ViewPager2.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// One symbol's screen: its trade panel over a pager of its orders and history tabs, each
    /// shown by the view named after its view model.
    /// </summary>
    public class SymbolOverviewView : BaseFragment<ISymbolOverviewViewModel>
    {
        #region Fields

        private ViewPager2Adapter _tabsAdapter;

        #endregion

        protected override int LayoutId => Resource.Layout.symbol_overview_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ISymbolOverviewViewModel>, ISymbolOverviewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The pager's pages are fragments of the main activity, so its adapter is made with it.
            _tabsAdapter = new ViewPager2Adapter((MainActivity)Activity, view.FindViewById<ViewPager2>(Resource.Id.symbol_overview_tabs_pager));
            bindingSet
                .BindDataContext(view.FindViewById<SymbolTradeView>(Resource.Id.symbol_overview_trade_view), vm => vm.SymbolTradeWithInfoViewModel)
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
