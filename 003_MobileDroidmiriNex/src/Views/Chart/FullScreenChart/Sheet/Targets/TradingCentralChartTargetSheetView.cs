/*
 * Draws the target sheet: a term line, a symbol-and-target-price line, a user date-time line, a
 * nested trade view, and details and settings buttons. All content and commands come from the view
 * model's `TargetActionSheetContentViewModel`. All colors come from
 * `MainThreadChartColorsViewModel.Configuration`: the sheet background, a text color for each
 * line, and a tint for each button applied through `ApplyTint`. The view inflates at `VeryHigh`
 * priority and turns on the base class's hide-keyboard-on-touch-if-not-focused behavior.
 */
using Core.Binding;
using BindingContext = Core.Binding.BindingContext; // The bare BindingContext below names this namespace.
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.LocalizedStrings;
using Android.Runtime;
using Android.Widget;
using Android.Content;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Android.Graphics;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets
{
    [Register("mirinex.TradingCentralChartTargetSheetView")]
    public sealed class TradingCentralChartTargetSheetView
        : BindableView<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel>
    {
        public TradingCentralChartTargetSheetView(Context context) : base(context, null)
        {
        }

        public TradingCentralChartTargetSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public override InflatePriority InflatePriority => InflatePriority.VeryHigh;

        protected override int LayoutId => Resource.Layout.TradingCentralChartTargetSheetView;

        /// <summary>
        /// These properties resolve their child by id on each access, so they return the inflated
        /// children only after the layout has been inflated.
        /// </summary>
        private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.TradingCentralChartTargetTermTextView);

        private TextView SymbolNameAndTargetPriceTextView =>
            FindViewById<TextView>(Resource.Id.TradingCentralChartTargetSymbolNameAndTargetPriceTextView);
        
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.TradingCentralChartUserDateTimeTextView);
        
        private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.TradingCentralChartTargetShowDetailsImageButton);
        
        private ImageButton ShowSettingsImageButton => FindViewById<ImageButton>(Resource.Id.TradingCentralChartTargetShowSettingsImageButton);

        /// <summary>
        /// This has the (target, value) shape, so it can be passed directly as the setter in
        /// `BindOneWay`. The `SrcIn` mode keeps the image's alpha shape and replaces its colors
        /// with the given color, which turns the icon into a solid silhouette of that color.
        /// </summary>
        private static void ApplyTint(ImageButton imageButton, Color color)
        {
            // The framework color is converted to an Android color before the filter is built.
            var colorFilter = new PorterDuffColorFilter(color.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            imageButton.SetColorFilter(colorFilter);
        }

        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.TradingCentralChartTargetTradeContainer);
        
        protected override void CreateBindings(
            BindingContext.MvxFluentBindingDescriptionSet<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each button's click and enabled state follow its own command, so a command that
            // cannot execute disables its button.
            bindingSet.BindClickAndEnability(ShowDetailsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowDetailsCommand);
            bindingSet.BindClickAndEnability(ShowSettingsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowSettingsCommand);
            
            bindingSet.BindText(TargetTermTextView,
                vm => vm.TargetActionSheetContentViewModel.TargetTermString);
            bindingSet.BindText(SymbolNameAndTargetPriceTextView,
                vm => vm.TargetActionSheetContentViewModel.SymbolNameAndTargetPrice);
            bindingSet.BindText(UserDateTimeTextView,
                vm => vm.TargetActionSheetContentViewModel.UserDateTimeString);
            // The nested trade view gets the trade view model as its own data context and handles
            // its own bindings.
            bindingSet.BindDataContext(TargetTradeView, vm => vm.TargetActionSheetContentViewModel.TradeViewModel);
            
            // Every color binding reads through `MainThreadChartColorsViewModel.Configuration`, so
            // a new configuration updates background, text and tints together.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            // The symbol and price line uses the quarter-transparent foreground, while the date
            // and term lines use the half-transparent one.
            bindingSet.BindTextColorToPclColor(SymbolNameAndTargetPriceTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindTextColorToPclColor(UserDateTimeTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(TargetTermTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            // The settings button is tinted with the accent color and the details button with the
            // half-transparent label color. Each update reruns `ApplyTint` and replaces the
            // previous filter.
            bindingSet.BindOneWay(ShowSettingsImageButton, ApplyTint, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelAccentForeground);
            bindingSet.BindOneWay(ShowDetailsImageButton, ApplyTint, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
        }
    }
}
