/*
 * Fills a layout holding a sell button, a buy button and a size control, and connects them to a
 * quick-trade view model. Prebind copies the model's current quotes, trend directions, sentiment
 * flag and command availability onto the children once, and attaches click listeners straight to
 * the sell and buy commands. CreateBindings then disposes those listeners and sets up one-way
 * bindings for the same values, plus double-tap commands, the size control's data context, colors
 * and theme. The two listener fields are the shared state; DisposeClickListeners releases them
 * both when bindings are created and when the layout detaches.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// Registers the class under this Java name so layout XML can refer to it.
    /// </summary>
    [Register("mirinex.SymbolTradeViewQuickTradeButtonsContentView")]
    public class SymbolTradeViewQuickTradeButtonsContentView : BindableConstraintView<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel>
    {
        /// <summary>
        /// Passes null attributes to the base constructor, for creation from code rather than from
        /// layout inflation.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradeViewQuickTradeButtonsContentView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from XML with attributes.
        /// </summary>
        public SymbolTradeViewQuickTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Names the layout whose children are looked up by ID in the properties below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.SymbolTradeViewQuickTradeButtons;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SymbolTradeViewQuickTradeButtonsContentView));

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so the result is not cached
        /// and is null until the layout holds that ID.
        /// </summary>
        private QuickTradeButton QuickTradeSellButton => FindViewById<QuickTradeButton>(Resource.Id.quickTradeSellButton);
        private QuickTradeButton QuickTradeBuyButton => FindViewById<QuickTradeButton>(Resource.Id.quickTradeBuyButton);
        private NewSizeControl QuickTradeSizeControl => FindViewById<NewSizeControl>(Resource.Id.view_trade_size);

        /// <summary>
        /// Hold the listeners returned by PrebindClick so DisposeClickListeners can release them
        /// later.
        /// </summary>
        private ViewClickListener _sellButtonClickListener;
        private ViewClickListener _buyButtonClickListener;
        

        public override BindMode Prebind(ISymbolQuickTradeViewModel viewModel)
        {
            base.Prebind(viewModel);
            
            _logger.Info($"CTXM-5546 {nameof(Prebind)} got {viewModel}");
            
            // When QuotesViewModel is null, the buttons keep whatever quote and direction they
            // already had, while the rest of this method still runs.
            if (viewModel.QuotesViewModel != null)
            {
                QuickTradeSellButton.TrendDirection = viewModel.QuotesViewModel.BidDirection;
                QuickTradeSellButton.Quote = viewModel.QuotesViewModel.Bid;

                QuickTradeBuyButton.TrendDirection = viewModel.QuotesViewModel.AskDirection;
                QuickTradeBuyButton.Quote = viewModel.QuotesViewModel.Ask;
            }


            _logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Properties and {viewModel}!=null");
            
            
            QuickTradeSellButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;
            QuickTradeBuyButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;

            // Enablement is a snapshot of CanExecute at this moment; the binding made in
            // CreateBindings replaces it with a live value.
            QuickTradeSellButton.Enabled = viewModel.SellCommand.CanExecute();
            QuickTradeBuyButton.Enabled = viewModel.BuyCommand.CanExecute();
            
            _logger.Info($"CTXM-5546 {nameof(Prebind)} after set Buttons Commands and {viewModel}!=null and {viewModel.SellCommand}!=null");
            
            // Connects clicks directly to the commands so the buttons respond before the full
            // bindings exist.
            _sellButtonClickListener = QuickTradeSellButton.PrebindClick(viewModel.SellCommand);
            _buyButtonClickListener = QuickTradeBuyButton.PrebindClick(viewModel.BuyCommand);
            
            _logger.Info($"CTXM-5546 {nameof(Prebind)} after Prebind Clicks and {viewModel}!=null");

            QuickTradeSizeControl.DataContext = viewModel.SizeViewModel;

            return BindMode.OneWay;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Releases the Prebind listeners so they are not left in place next to the click
            // bindings made below.
            DisposeClickListeners();

            // Sell uses the bid side and buy uses the ask side of the quotes, matching the values
            // copied in Prebind.
            bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.BidDirection);
            bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid);
            bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.ShowMarketSentiments = value, vm => vm.ShowMarketSentiments);

            // Click and enabled state come from the same command, so the button is enabled exactly
            // when the command can execute.
            bindingSet.BindSingleClickAndEnability(QuickTradeSellButton, vm => vm.SellCommand);
            // Double taps go to a separate command from the single click.
            bindingSet.BindDoubleClick(QuickTradeSellButton, vm => vm.SellDoubleTapCommand);

            bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask);
            bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.TrendDirection = value, vm => vm.QuotesViewModel.AskDirection);
            bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.ShowMarketSentiments = value, vm => vm.ShowMarketSentiments);

            bindingSet.BindSingleClickAndEnability(QuickTradeBuyButton, vm => vm.BuyCommand);
            bindingSet.BindDoubleClick(QuickTradeBuyButton, vm => vm.BuyDoubleTapCommand);

            // Binds the size control's data context to SizeViewModel, taking over from the value
            // assigned once in Prebind.
            bindingSet.BindDataContext(QuickTradeSizeControl, vm => vm.SizeViewModel);

            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.AllowEdit = value, vm => vm.AllowEdit);
            // Colors come from the chart color configuration and pass through ToAndroidColor
            // before reaching the control.
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.TextColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.DefaultHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.ActiveHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.TextColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.DefaultHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.ActiveHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor);
            // The arrow color setter is given the configuration value itself, with no
            // ToAndroidColor step.
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.SetArrowColor(value), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            // The background is a resource ID that the converter picks from the current theme.
            bindingSet.BindBackgroundResourceId(QuickTradeSizeControl, vm => vm.MainThreadChartColorsViewModel.Theme, Converters.SizeControlBackgroundConverter.Instance);

            // The theme goes to all three children, so a theme change restyles the buttons and the
            // size control together.
            bindingSet.BindOneWay(QuickTradeBuyButton, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
            bindingSet.BindOneWay(QuickTradeSellButton, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
            bindingSet.BindOneWay(QuickTradeSizeControl, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            // Listeners are released before the base detach logic runs.
            DisposeClickListeners();
            base.OnLayoutDetachedFromWindow();
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Null checks here because FindViewById returns null when the layout does not contain
            // the ID.
            if (QuickTradeBuyButton != null)
            {
                QuickTradeBuyButton.IsRequitedToUpdateColorsOfTriangle = true;
            }

            if (QuickTradeSellButton != null)
            {
                QuickTradeSellButton.IsRequitedToUpdateColorsOfTriangle = true;
            }
        }

        /// <summary>
        /// Safe to call more than once: each listener is disposed only if present and then cleared,
        /// so a second call does nothing.
        /// </summary>
        private void DisposeClickListeners()
        {
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;

            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }

        protected override void Localize()
        {
            base.Localize();

            // Runs after the base localization, so each button's side text reflects the current
            // language.
            QuickTradeSellButton.UpdateTradeSideText();
            QuickTradeBuyButton.UpdateTradeSideText();
        }
    }
}
