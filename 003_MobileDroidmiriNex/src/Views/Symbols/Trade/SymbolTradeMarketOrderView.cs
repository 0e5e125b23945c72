/*
 * Shows the market-order section of the trade screen: one of two button groups, quick trade or
 * regular trade, plus an order-sending progress bar. Prebind sets the progress bar's state before
 * deferring to the base class. CreateBindings gives each button group its own sub view model as
 * data context. Both groups' visibility is bound to IsQuickTradeEnabled, one of them inverted.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Symbols.Trade;
using System.Diagnostics.CodeAnalysis;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as
    /// mirinex.SymbolTradeMarketOrderView.
    /// </summary>
    [Register("mirinex.SymbolTradeMarketOrderView")]
    public sealed class SymbolTradeMarketOrderView : BindableView<SymbolTradeMarketOrderView, ISymbolTradeViewModel>
    {
        /// <summary>
        /// Context-only constructor for creating the view in code; the attribute marks it as used
        /// even though no call to it appears here.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradeMarketOrderView(Context context) : base(context)
        { }

        /// <summary>
        /// Android calls the (Context, IAttributeSet) constructor when it inflates this view from
        /// layout XML.
        /// </summary>
        public SymbolTradeMarketOrderView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        { }

        protected override int LayoutId => Resource.Layout.include_viewholder_symbol_trade_market_order;

        #region Views

        /// <summary>
        /// Each lookup runs on every access, and each ID must match a view of that type in the
        /// layout.
        /// </summary>
        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.symboltradeviewquicktradebuttonscontentview);
        private SymbolTradeViewRegularTradeButtonsContentView RegularButtons => FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.symboltradeviewregularbuttonscontentview);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.sendOrderProgressBar);

        #endregion

        public override Droid.Infrastructure.Views.BindMode Prebind(ISymbolTradeViewModel viewModel)
        {
            // Sets the progress bar's visibility from false, so the section starts with the
            // progress bar not shown. The base Prebind then decides the bind mode.
            ProgressBar.Visibility = false.ToViewState();

            return base.Prebind(viewModel);
        }

        #region Bindings

        [SuppressMessage("ReSharper", "CS0643", Justification = "https://github.com/MvvmCross/MvvmCross/issues/1983")]
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeMarketOrderView, ISymbolTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each button group binds against its own sub view model rather than the whole trade
            // view model.
            bindingSet
                .BindDataContext(QuickTradeButtons, vm => vm.QuickTradeViewModel);
            
            bindingSet
                .BindDataContext(RegularButtons, vm => vm.RegularTradeViewModel);
            
            // Both groups follow the same flag, one of them inverted, so toggling quick trade
            // switches which group is visible.
            bindingSet
                .BindVisibility(QuickTradeButtons, vm => vm.IsQuickTradeEnabled);
            
            bindingSet
                .BindInvertedVisibility(RegularButtons, vm => vm.IsQuickTradeEnabled);
        }

        #endregion
    }
}
