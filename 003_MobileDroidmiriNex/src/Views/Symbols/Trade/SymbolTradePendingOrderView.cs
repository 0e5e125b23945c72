/*
 * Drives an Android panel for placing a pending order on one symbol. It shows the symbol name, the
 * daily change in pips and percent, bid and ask, low/spread/high, a buy/sell toggle, a size
 * control and a place-order button. Prebind first puts placeholder text in place and hands the
 * size control its view model. CreateBindings then links view-model properties to each widget, and
 * many bindings pair a value with the chart color configuration or theme so colors refresh when
 * either changes. Localize sets the fixed captions, and every child widget is looked up by id on
 * each access.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Application.Themes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Core.Binding.BindingContext;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using Google.Android.Material.Button;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// The registered Java name lets layout XML inflate this view as
    /// mirinex.SymbolTradePendingOrderView.
    /// </summary>
    [Register("mirinex.SymbolTradePendingOrderView")]
    public class SymbolTradePendingOrderView : BindableConstraintView<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel>
    {
        /// <summary>
        /// Opaque fill colors for an unselected side button and for a place-order button that
        /// cannot execute. GetBgSecondaryColor picks the near-white one for the light theme and the
        /// near-black one otherwise.
        /// </summary>
        readonly Color _bgNeutralSecondaryDark = Color.FromArgb(255, 30, 30, 30);
        readonly Color _bgNeutralSecondaryLight = Color.FromArgb(255, 245, 245, 245);

        /// <summary>
        /// Each prefix ends in a non-breaking space so the letter and its value are never split
        /// across lines. These strings are passed as the StringFormatConverter parameter for the
        /// High, Low and Spread text.
        /// </summary>
        static readonly string _highFormat = "H:\u00a0{0}";
        static readonly string _lowFormat = "L:\u00a0{0}";
        static readonly string _spreadFormat = "S:\u00a0{0}";

        /// <summary>
        /// Passes a null attribute set, as when the view is built in code rather than inflated from
        /// XML.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradePendingOrderView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from layout XML with attributes.
        /// </summary>
        public SymbolTradePendingOrderView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The base view uses this layout resource for its content, so every Resource.Id looked up
        /// below must exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_symbol_trade_pending_order;

        /// <summary>
        /// The base call runs first. The dashes stay visible until the bindings supply real values.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeWithInfoViewModel viewModel)
        {
            base.Prebind(viewModel);
            SymbolNameTextView.Text = "-";
            PriceDeviationInPipsTextView.Text = "-";
            PriceDeviationInPercentageTextView.Text = "-";
            // Sets the size control's data context right away, before bindings load. The
            // BindDataContext in CreateBindings later keeps it in step if SizeViewModel changes.
            NewSizeControl.DataContext = viewModel.PendingOrderViewModel.SizeViewModel;
            return BindMode.OnLoad;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradePendingOrderView, ISymbolTradeWithInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The pip and percent views each get two bindings. One sets text through a converter,
            // and the other recolors it from a tuple of the deviation object and the color
            // configuration, so the color updates when either changes. Bid and Ask go through
            // NullableQuoteToStringConverter. The place-order button takes its title, enabled
            // state and click from the pending-order view model.
            bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Name)
                .BindText(PriceDeviationInPipsTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPips, DailyChangePipsConverter.Instance)
                .BindOneWayCombining(PriceDeviationInPipsTextView, (v, tuple) => TextViewExtensions.ApplyDailyChangeTextColor(v, tuple),
                    TupleCombiner<ISymbolPriceDeviation, IChartColorConfiguration>.Instance,
                    vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPips, vm => vm.MainThreadChartColorsViewModel.Configuration)
                .BindText(PriceDeviationInPercentageTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.PriceDeviationInPercentage, DailyChangePercentInParenthesisConverter.Instance)
                .BindOneWayCombining(PriceDeviationInPercentageTextView, (v, tuple) => TextViewExtensions.ApplyDailyChangeTextColor(v, tuple),
                    TupleCombiner<ISymbolPriceDeviation, IChartColorConfiguration>.Instance,
                    vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.SymbolPriceDeviationInPercentage, vm => vm.MainThreadChartColorsViewModel.Configuration)
                .BindText(BidValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Bid, NullableQuoteToStringConverter.Instance)
                .BindText(AskValueTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Ask, NullableQuoteToStringConverter.Instance)
                .BindText(LowTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Low, StringFormatConverter.Instance, _lowFormat)
                .BindText(SpreadTextView, vm => vm.SymbolTradeHeaderViewModel.QuotesViewModel.Spread, StringFormatConverter.Instance, _spreadFormat)
                .BindText(HighTextView, vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.High, StringFormatConverter.Instance, _highFormat)
                .BindOneWay(SellButton, (v, value) => v.Enabled = value, vm => vm.PendingOrderViewModel.IsSellEnabled)
                .BindDataContext(NewSizeControl, vm => vm.PendingOrderViewModel.SizeViewModel)
                .BindText(PlaceOrderButton, vm => vm.PendingOrderViewModel.CreateOrderButtonTitle)
                .BindOneWay(PlaceOrderButton, (v, value) => v.Enabled = value, vm => vm.PendingOrderViewModel.CanExecutePendingOrder)
                .BindClick(PlaceOrderButton, vm => vm.PendingOrderViewModel.PlaceOrderCommand);

            // The symbol name switches between primary and secondary text color from the symbol
            // state combined with the current color configuration.
            bindingSet.BindOneWayCombining(SymbolNameTextView, (view, tuple) => TextViewExtensions.ApplyPrimaryOrSecondaryTextColor(view, tuple),
                TupleCombiner<SymbolState, IChartColorConfiguration>.Instance,
                vm => vm.SymbolTradeHeaderViewModel.InfoViewModel.Status.SymbolState, vm => vm.MainThreadChartColorsViewModel.Configuration);

            // The bid/ask labels and values and the low/spread/high texts all share the
            // half-transparent menu foreground, so a configuration change restyles them together.
            bindingSet.BindTextColorToPclColor(BidTextLabelView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(BidValueTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(AskLabelTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(AskValueTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(LowTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(SpreadTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(HighTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            // Inside the size control, entered text uses the quarter-transparent foreground, the
            // idle hint uses the half-transparent one and the focused hint uses
            // ActiveHintTextColor.
            bindingSet.BindOneWay(NewSizeControl, (v, value) => v.TextColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindOneWay(NewSizeControl, (v, value) => v.DefaultHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindOneWay(NewSizeControl, (v, value) => v.ActiveHintColor = value.ToAndroidColor(), vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor);
            // The background drawable is chosen from the theme by SizeControlBackgroundConverter,
            // with no converter parameter.
            bindingSet.BindBackgroundResourceId(NewSizeControl, vm => vm.MainThreadChartColorsViewModel.Theme, SizeControlBackgroundConverter.Instance, null);

            // The side buttons act as a toggle driven by TradeSide and the theme. The selected
            // side gets a transparent fill with a stroke in its side color, and the other side
            // gets the theme's secondary fill and a transparent stroke. Example: with Sell in the
            // light theme, Sell is outlined in sellColor, and Buy is filled with 245,245,245 and
            // has no stroke.
            bindingSet.BindOneWayCombining(SellButton, (v, tuple) =>
                    {
                        var isSelected = tuple.Item1 == TradeSide.Sell;
                        v.SetBackgroundColor(isSelected ? Android.Graphics.Color.Transparent : GetBgSecondaryColor(tuple.Item2));
                        v.StrokeColor = ColorStateList.ValueOf(isSelected ? this.GetColorById(Resource.Color.sellColor) : Android.Graphics.Color.Transparent);
                    },
                    TupleCombiner<TradeSide, Theme>.Instance,
                    vm => vm.PendingOrderViewModel.TradeSide, vm => vm.MainThreadChartColorsViewModel.Theme)
                .BindOneWayCombining(BuyButton, (v, tuple) =>
                    {
                        var isSelected = tuple.Item1 == TradeSide.Buy;
                        v.SetBackgroundColor(isSelected ? Android.Graphics.Color.Transparent : GetBgSecondaryColor(tuple.Item2));
                        v.StrokeColor = ColorStateList.ValueOf(isSelected ? this.GetColorById(Resource.Color.buyColor) : Android.Graphics.Color.Transparent);
                    },
                    TupleCombiner<TradeSide, Theme>.Instance,
                    vm => vm.PendingOrderViewModel.TradeSide, vm => vm.MainThreadChartColorsViewModel.Theme)
                .BindOneWayCombining(PlaceOrderButton, (v, tuple) =>
                    {
                        // When the order can execute, the button is filled with the
                        // buttonColorSell resource color. Otherwise it takes the theme's secondary
                        // fill, alongside the enabled binding above.
                        var isSelectable = tuple.Item1;
                        v.SetBackgroundColor(isSelectable ? this.GetColorById(Resource.Color.buttonColorSell) : GetBgSecondaryColor(tuple.Item2));
                    },
                    TupleCombiner<bool, Theme>.Instance,
                    vm => vm.PendingOrderViewModel.CanExecutePendingOrder, vm => vm.MainThreadChartColorsViewModel.Theme)
                .BindClick(BuyButton, vm => vm.PendingOrderViewModel.SelectBuyCommand)
                .BindClick(SellButton, vm => vm.PendingOrderViewModel.SelectSellCommand);

            // The size control's arrows follow the same half-transparent foreground as its idle
            // hint.
            bindingSet.BindOneWay(NewSizeControl, (v, value) => v.SetArrowColor(value), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            // The theme is also pushed to the size control directly, on top of the background
            // resource binding.
            bindingSet.BindOneWay(NewSizeControl, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
        }

        /// <summary>
        /// Any theme other than Light, including values added later, falls back to the dark color.
        /// The color is converted to an Android color on each call.
        /// </summary>
        Android.Graphics.Color GetBgSecondaryColor(Common.Domain.Application.Themes.Theme theme)
        {
            return (theme == Common.Domain.Application.Themes.Theme.Light ? _bgNeutralSecondaryLight : _bgNeutralSecondaryDark).ToAndroidColor();
        }

        /// <summary>
        /// Runs after the base localization. The ": " suffix separates the Bid and Ask captions
        /// from the bound values next to them.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            BidTextLabelView.Text = MobileStrings.Bid + ": ";
            AskLabelTextView.Text = MobileStrings.Ask + ": ";
            BuyButton.Text = MobileStrings.Buy;
            SellButton.Text = MobileStrings.Sell;
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view, and Android returns null when the id is absent from the inflated layout.
        /// </summary>
        TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);

        TextView PriceDeviationInPipsTextView => FindViewById<TextView>(Resource.Id.PriceDeviationInPipsTextView);

        TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.PriceDeviationInPercentageTextView);

        TextView BidTextLabelView => FindViewById<TextView>(Resource.Id.BidTextLabelView);

        TextView BidValueTextView => FindViewById<TextView>(Resource.Id.BidValueTextView);

        TextView AskLabelTextView => FindViewById<TextView>(Resource.Id.AskLabelTextView);

        TextView AskValueTextView => FindViewById<TextView>(Resource.Id.AskValueTextView);

        MaterialButton SellButton => FindViewById<MaterialButton>(Resource.Id.SellButton);

        /// <summary>
        /// The size control is found here with its own NewSizeControl type, which exposes the
        /// color, hint, arrow and theme setters used in the bindings.
        /// </summary>
        NewSizeControl NewSizeControl => FindViewById<NewSizeControl>(Resource.Id.NewSizeControl);

        MaterialButton BuyButton => FindViewById<MaterialButton>(Resource.Id.BuyButton);

        TextView LowTextView => FindViewById<TextView>(Resource.Id.LowTextView);

        TextView SpreadTextView => FindViewById<TextView>(Resource.Id.SpreadTextView);

        TextView HighTextView => FindViewById<TextView>(Resource.Id.HighTextView);

        /// <summary>
        /// The place-order button is the target of five bindings: title, enabled state, background,
        /// click and, through the tuple binding, theme.
        /// </summary>
        MaterialButton PlaceOrderButton => FindViewById<MaterialButton>(Resource.Id.PlaceOrderButton);
    }
}
