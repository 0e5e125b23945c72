/*
 * Shows the sell and buy trade buttons, with sell driven by the bid and buy by the ask. Prebind
 * fills both buttons straight from the view model and attaches temporary click listeners, so the
 * buttons respond before bindings exist. CreateBindings then drops those listeners and replaces
 * each value with a live binding. Detaching from the window also drops them.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Symbols.Info;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
	[Register("mirinex.SymbolTradeViewRegularTradeButtonsContentView")]
    public class SymbolTradeViewRegularTradeButtonsContentView : BindableView<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel>
	{
        private TradeButtonBase SellButton => FindViewById<TradeButtonBase>(Resource.Id.SellButton);
        private TradeButtonBase BuyButton => FindViewById<TradeButtonBase>(Resource.Id.BuyButton);
		
		private ViewClickListener _sellButtonClickListener;
        private ViewClickListener _buyButtonClickListener;

        [UsedImplicitly]
		public SymbolTradeViewRegularTradeButtonsContentView(Context context) : base(context)
		{
		}

		public SymbolTradeViewRegularTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.symbol_trade_view_regular_trade_buttons_content;

        /// <summary>
        /// Copies the current bid and ask quotes and directions into the buttons, enables each one
        /// only if its command can execute now, and then returns SetInCreateContent.
        /// </summary>
        public override BindMode Prebind(ISymbolRegularTradeViewModel viewModel)
        {
            base.Prebind(viewModel);

            SellButton.TrendDirection = viewModel.SymbolInfoViewModel.BidDirection;
            SellButton.Quote = viewModel.SymbolInfoViewModel.Bid;
            BuyButton.TrendDirection = viewModel.SymbolInfoViewModel.AskDirection;
            BuyButton.Quote = viewModel.SymbolInfoViewModel.Ask;

            SellButton.Enabled = viewModel.SellCommand.CanExecute();
            BuyButton.Enabled = viewModel.BuyCommand.CanExecute();

            // The listeners are kept so they can be disposed once real bindings replace them.
            _sellButtonClickListener = SellButton.PrebindClick(viewModel.SellCommand);
            _buyButtonClickListener = BuyButton.PrebindClick(viewModel.BuyCommand);

            return BindMode.SetInCreateContent;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Drops the prebound listeners before the bound click handlers attach below, so each
            // button keeps only the binding-driven handler.
            DisposeClickListeners();

            bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Bid);
            bindingSet.BindOneWay(SellButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.BidDirection);
            bindingSet.BindClickAndEnability(SellButton, vm => vm.SellCommand);

            bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Ask);
            bindingSet.BindOneWay(BuyButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.AskDirection);
            bindingSet.BindClickAndEnability(BuyButton, vm => vm.BuyCommand);
        } 

        protected override void OnLayoutDetachedFromWindow()
        {
            // Releases any prebound listeners still held when the view leaves the window.
            DisposeClickListeners();

            base.OnLayoutDetachedFromWindow();
        }

        private void DisposeClickListeners()
        {            
            // The null checks and the reset to null let this run more than once, for example from
            // CreateBindings and again on detach, without disposing a listener twice.
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;

            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }
    }
}
