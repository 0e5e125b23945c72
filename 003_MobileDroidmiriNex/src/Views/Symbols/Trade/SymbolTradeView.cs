/*
 * Builds a symbol's trade panel from the symbol_trade_view layout and binds it to an
 * ISymbolTradeWithInfoViewModel. Prebind gives three child views their view models and sets the
 * market tab's first color, and CreateBindings keeps those children, the visibility groups, the
 * tab clicks and the theme colors in step with the view model. ShowMarketOrder switches between
 * the header plus market order view and the pending order view, while ShowAdvanced switches
 * between the advanced link and the order type buttons. The child views are looked up by id each
 * time a property is read, not cached.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Converters.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade;
using BindingSetExtensions = Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
  /// <summary>
  /// Gives the class its Java-side name so Android layouts and the runtime can refer to it by that
  /// name.
  /// </summary>
  [Register("mirinex.SymbolTradeView")]
  public sealed class SymbolTradeView : BindableConstraintView<SymbolTradeView, ISymbolTradeWithInfoViewModel>
  {
    /// <summary>
    /// Passes null attributes to the base, so this view starts with no XML attribute set.
    /// </summary>
    [UsedImplicitly]
    public SymbolTradeView(Context context) : base(context, null)
    {
    }

    public SymbolTradeView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.symbol_trade_view;
    /// <summary>
    /// Returns BindMode.OneTime, a mode the base class defines; the assignments here are direct, so
    /// they take effect at once.
    /// </summary>
    public override BindMode Prebind(ISymbolTradeWithInfoViewModel viewModel)
    {
      base.Prebind(viewModel);

      // The header and market order view get sub-view models, while the pending order view gets
      // the whole view model.
      SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
      SymbolTradeMarketOrderView.DataContext = viewModel.TradeViewModel;
      SymbolTradePendingOrderView.DataContext = viewModel;

      // Colors the market tab as active before any binding value arrives; the combining binding in
      // CreateBindings later overrides this color.
      MarketTextView.SetTextColor(TabColorForegroundCombiner.ActiveTabColor);

      return BindMode.OneTime;
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeView, ISymbolTradeWithInfoViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);


      // Each pair of bindings toggles opposite views. With ShowMarketOrder true, the header and
      // market order views are visible and the pending order view is gone; with ShowAdvanced true,
      // AdvancedGroup is visible and ButtonsGroup is gone. Each tab gets a click command that also
      // drives enabled state, plus a separate long-tap command.
      bindingSet
        .BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel)
        .BindVisibility(SymbolTradeHeaderView, vm => vm.ShowMarketOrder)
        .BindDataContext(SymbolTradeMarketOrderView, vm => vm.TradeViewModel)
        .BindVisibility(SymbolTradeMarketOrderView, vm => vm.ShowMarketOrder)
        .BindDataContext(SymbolTradePendingOrderView, vm => vm)
        .BindVisibility(SymbolTradePendingOrderView, vm => vm.ShowMarketOrder, FalseToVisibleTrueToGoneConverter.Instance)
        .BindVisibility(AdvancedGroup, vm => vm.ShowAdvanced)
        .BindClickAndEnability(AdvancedTextClickableArea, vm => vm.NavigateToNewOrderScreenCommand)
        .BindVisibility(ButtonsGroup, vm => vm.ShowAdvanced, FalseToVisibleTrueToGoneConverter.Instance)
        .BindClickAndEnability(MarketTextView, vm => vm.MarketOrderCommand)
        .BindLongClick(MarketTextView, vm => vm.MarketOrderLongTapCommand)
        .BindClickAndEnability(LimitTextView, vm => vm.LimitOrderCommand)
        .BindLongClick(LimitTextView, vm => vm.LimitOrderLongTapCommand)
        .BindClickAndEnability(StopTextView, vm => vm.StopOrderCommand)
        .BindLongClick(StopTextView, vm => vm.StopOrderLongTapCommand)
        .BindClickAndEnability(StopLimitTextView, vm => vm.StopLimitOrderCommand)
        .BindLongClick(StopLimitTextView, vm => vm.StopLimitOrderLongTapCommand);

      // Each tab's text color is recomputed by TabColorForegroundCombiner from two sources, that
      // tab's selected flag and the current color configuration, so either a selection change or a
      // theme change recolors the tab.
      bindingSet
        .BindOneWayCombining(MarketTextView, (v, value) => v.SetTextColor(value), TabColorForegroundCombiner.Instance,
          vm => vm.ShowMarketOrder, vm => vm.MainThreadChartColorsViewModel.Configuration)
        .BindOneWayCombining(StopTextView, (v, value) => v.SetTextColor(value), TabColorForegroundCombiner.Instance,
          v => v.StopOrderSelected, vm => vm.MainThreadChartColorsViewModel.Configuration)
        .BindOneWayCombining(LimitTextView, (v, value) => v.SetTextColor(value), TabColorForegroundCombiner.Instance,
          vm => vm.LimitOrderSelected, vm => vm.MainThreadChartColorsViewModel.Configuration)
        .BindOneWayCombining(StopLimitTextView, (v, value) => v.SetTextColor(value), TabColorForegroundCombiner.Instance,
          vm => vm.StopLimitOrderSelected, vm => vm.MainThreadChartColorsViewModel.Configuration);

      // The advanced label and arrow icon share the half-transparent menu foreground, so they
      // recolor together when the configuration changes.
      bindingSet
        .BindOneWay(AdvancedTextView, (v, value) =>
        {
          v.SetTextColor(value.MenuLabelForeground_HalfTransparent.ToAndroidColor());
        }, vm => vm.MainThreadChartColorsViewModel.Configuration);

      bindingSet
        .BindOneWay(ArrowImageView, (v, value) =>
        {
          v.SetColorFilter(value.MenuLabelForeground_HalfTransparent.ToAndroidColor());
        }, vm => vm.MainThreadChartColorsViewModel.Configuration);

      // The divider background follows the configuration's sheet panel divider color.
      bindingSet
          .BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
    }

    /// <summary>
    /// Sets the label and tab texts from the localized string resources, replacing whatever text
    /// the layout holds.
    /// </summary>
    protected override void Localize()
    {
      base.Localize();
      AdvancedTextView.Text = Mobile.LocalizedStrings.MobileStrings.Advanced;
      MarketTextView.Text = Mobile.LocalizedStrings.MobileStrings.Market;
      LimitTextView.Text = Mobile.LocalizedStrings.MobileStrings.Limit;
      StopTextView.Text = Mobile.LocalizedStrings.MobileStrings.Stop;
      StopLimitTextView.Text = Mobile.LocalizedStrings.MobileStrings.StopLimit;
    }

    /// <summary>
    /// Each of these properties calls FindViewById on every read, so they return null if the layout
    /// lacks the id.
    /// </summary>
    SymbolTradeMarketOrderView SymbolTradeMarketOrderView => FindViewById<SymbolTradeMarketOrderView>(Resource.Id.symbol_widget_trade_market_order_view);
    SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbol_widget_trade_header);
    SymbolTradePendingOrderView SymbolTradePendingOrderView => FindViewById<SymbolTradePendingOrderView>(Resource.Id.symbol_widget_trade_pending_order_view);
    TextView AdvancedTextView => FindViewById<TextView>(Resource.Id.symbol_trade_widget_advanced);
    View AdvancedTextClickableArea => FindViewById<View>(Resource.Id.symbol_trade_widget_advanced_container);
    ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.symbol_trade_widget_icon);
    TextView MarketTextView => FindViewById<TextView>(Resource.Id.symbol_trade_widget_market);
    TextView LimitTextView => FindViewById<TextView>(Resource.Id.symbol_trade_widget_limit);
    TextView StopTextView => FindViewById<TextView>(Resource.Id.symbol_trade_widget_stop);
    TextView StopLimitTextView => FindViewById<TextView>(Resource.Id.symbol_trade_widget_stop_limit);
    Group AdvancedGroup => FindViewById<Group>(Resource.Id.symbol_trade_widget_advanced_container_group);
    Group ButtonsGroup => FindViewById<Group>(Resource.Id.symbol_trade_widget_buttons_group);
    View DividerView => FindViewById<View>(Resource.Id.symbol_trade_widget_divider);
  }
}
