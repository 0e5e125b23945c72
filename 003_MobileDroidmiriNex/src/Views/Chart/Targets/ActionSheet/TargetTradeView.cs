/*
 * An Android view that inflates a fixed layout and binds its controls to a target trade view
 * model: a size control, stop-loss, take-profit and guaranteed stop-loss switches with titles,
 * subtitles and warning icons, and a buy and a sell button. The view model is the only state
 * shared between the controls, and every control reads from it or writes to it through bindings.
 * The bindable base class drives three overridden hooks: CreateBindings wires data, ApplyStyles
 * fixes each button's trade side, and Localize sets the one static label.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application.Themes;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;
using static Mobile.LocalizedStrings.MobileStrings;
using TargetTradeViewModel = Mobile.ViewModels.Chart.Targets.Common.Trade.ITargetTradeViewModel;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;

/// <summary>
/// The registered name is the Java-side class name, so layout XML and the Android runtime can
/// create this view under that name.
/// </summary>
[Register("mirinex.TargetTradeView")]
public class TargetTradeView : BindableConstraintView<TargetTradeView, TargetTradeViewModel>
{
    /// <summary>
    /// Code-created instances pass a null attribute set so they go through the same base
    /// constructor as layout-inflated ones.
    /// </summary>
    public TargetTradeView(Context context) : base(context, null) { }
    public TargetTradeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

    protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
    /// <summary>
    /// Every Resource.Id looked up below must exist in this layout.
    /// </summary>
    protected override int LayoutId => Resource.Layout.view_target_trade;

    /// <summary>
    /// Child views are looked up by id on every access rather than cached. The null-forgiving
    /// operator only silences the compiler, so an id missing from the layout would fail with a null
    /// reference at first use.
    /// </summary>
    SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.ViewTargetTrade_SizeControlWithTitle)!;
    TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.ViewTargetTrade_BuyButton)!;
    TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.ViewTargetTrade_SellButton)!;
    SwitchCompat TakeProfitSwitch => FindViewById<SwitchCompat>(Resource.Id.ViewTargetTrade_TakeProfit_Switch)!;
    SwitchCompat GuaranteedStopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.ViewTargetTrade_GuaranteedStopLoss_Switch)!;
    SwitchCompat StopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.ViewTargetTrade_StopLoss_Switch)!;
    TextView TakeProfitTitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_TakeProfit_TitleTextView)!;
    TextView GuaranteedStopLossTitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_GuaranteedStopLoss_TitleTextView)!;
    TextView StopLossTitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_StopLoss_TitleTextView)!;
    TextView TakeProfitSubtitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_TakeProfit_SubtitleTextView)!;
    TextView GuaranteedStopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_GuaranteedStopLoss_SubtitleTextView)!;
    TextView StopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.ViewTargetTrade_StopLoss_SubtitleTextView)!;
    ImageView StopLossWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.ViewTargetTrade_StopLoss_WarningTriangleImageView)!;
    ImageView TakeProfitWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.ViewTargetTrade_TakeProfit_WarningTriangleImageView)!;
    /// <summary>
    /// A ConstraintLayout Group applies its visibility to all the views it references, so one
    /// binding can show or hide the whole guaranteed stop-loss row.
    /// </summary>
    Group GuaranteedStopLossGroup => FindViewById<Group>(Resource.Id.ViewTargetTrade_GuaranteedStopLossGroup)!;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<TargetTradeView, TargetTradeViewModel> bindingSet)
    {
        // Base bindings are registered first, and this method adds to them.
        base.CreateBindings(bindingSet);

        bindingSet
            .BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel)
            .BindChecked(StopLossSwitch, vm => vm.ProtectionsViewModel.IsStopLossChecked)
            .BindChecked(TakeProfitSwitch, vm => vm.ProtectionsViewModel.IsTakeProfitChecked)
            .BindChecked(GuaranteedStopLossSwitch, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossChecked)
            .BindOneWay(StopLossSwitch, (view, value) =>
            {
                view.Enabled = value;
            }, vm => vm.ProtectionsViewModel.IsStopLossSwitchEnabled)
            .BindOneWay(TakeProfitSwitch, (view, value) =>
            {
                view.Enabled = value;
            }, vm => vm.ProtectionsViewModel.IsTakeProfitSwitchEnabled)
            .BindProperty(GuaranteedStopLossSwitch, v => v.Enabled, vm => (object)vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, (object)GuaranteedStopLossState.Exist);

        bindingSet
            .BindText(TakeProfitTitleTextView, vm => vm.ProtectionsViewModel.TakeProfitTitle)
            .BindText(StopLossTitleTextView, vm => vm.ProtectionsViewModel.StopLossTitle)
            .BindText(TakeProfitSubtitleTextView, vm => vm.ProtectionsViewModel.TakeProfitSubtitle)
            .BindText(StopLossSubtitleTextView, vm => vm.ProtectionsViewModel.StopLossSubtitle)
            .BindText(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.GuaranteedStopLossSubtitle);

        // Sell shows the bid and Buy shows the ask, each button with its own single-tap and
        // double-tap commands.
        bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid);
        bindingSet.BindSingleClickAndEnability(SellButton, vm => vm.SellSingleTapCommand);
        bindingSet.BindDoubleClick(SellButton, vm => vm.SellDoubleTapCommand);
        // IsRising picks which one of the two trade buttons is shown: true or null hides Sell,
        // false shows it. Buy below uses the mirrored converter, so true or false shows exactly one
        // button; null, which only stands before the view model is activated, shows neither.
        bindingSet.BindVisibility(SellButton, vm => vm.IsRising, TrueOrNullToInVisibleFalseToVisibleConverter.Instance);
        // Both buttons receive the same TapTradeMode, so they always react to taps the same way.
        bindingSet.BindOneWay(SellButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);
        bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask);
        bindingSet.BindSingleClickAndEnability(BuyButton, vm => vm.BuySingleTapCommand);
        bindingSet.BindDoubleClick(BuyButton, vm => vm.BuyDoubleTapCommand);
        bindingSet.BindVisibility(BuyButton, vm => vm.IsRising, TrueToVisibleFalseOrNullToInVisibleConverter.Instance);
        bindingSet.BindOneWay(BuyButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);

        bindingSet
            .BindClickAndEnability(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.StopLossWarningCommand)
            .BindVisibility(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedStopLoss);

        bindingSet
            .BindClickAndEnability(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.TakeProfitWarningCommand)
            .BindVisibility(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedTakeProfit);

        // EqualToGoneConverter sets the row to Gone when the state equals None. For example, None
        // hides the row, Exist shows it with the switch enabled, and any other value shows it with
        // the switch disabled by the binding above.
        bindingSet.BindVisibility(GuaranteedStopLossGroup, vm => (object)vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, (object)GuaranteedStopLossState.None);
        // The subtitle has its own visibility flag, separate from the group's state-based
        // visibility.
        bindingSet.BindVisibility(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossSubtitleVisible);

        // Titles use the quarter-transparent label color and subtitles the half-transparent one.
        // The size control's primary and secondary colors follow the same pairing, so its header
        // matches the protection rows.
        bindingSet
            .BindTextColorToPclColor(TakeProfitTitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
            .BindTextColorToPclColor(StopLossTitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
            .BindTextColorToPclColor(GuaranteedStopLossTitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
            .BindTextColorToPclColor(TakeProfitSubtitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
            .BindTextColorToPclColor(StopLossSubtitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
            .BindTextColorToPclColor(GuaranteedStopLossSubtitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
            .BindOneWay(SizeControlWithHeader, (view, color) => view.SetSecondaryColors(color), v => v.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
            .BindOneWay(SizeControlWithHeader, (view, color) => view.SetPrimaryColors(color), v => v.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);

        // Both buttons follow the view model's theme, so they restyle whenever it changes.
        bindingSet.BindOneWay(BuyButton, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
        bindingSet.BindOneWay(SellButton, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
    }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();
        // The trade side is fixed per button rather than bound, because the layout id alone
        // decides which button buys and which sells.
        BuyButton.TradeSide = Common.Domain.Traders.TradeSide.Buy;
        SellButton.TradeSide = Common.Domain.Traders.TradeSide.Sell;
    }

    protected override void Localize()
    {
        base.Localize();
        // Only the guaranteed stop-loss title is static text. The take-profit and stop-loss titles
        // come from the view model through bindings.
        GuaranteedStopLossTitleTextView.Text = GuaranteedStopLoss;
    }
}
