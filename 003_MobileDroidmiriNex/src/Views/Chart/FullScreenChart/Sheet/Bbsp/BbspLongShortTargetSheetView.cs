/*
 * Presents the long/short target sheet for a chart. Header texts and a details button come from
 * the content view model's header, and a nested TargetTradeView receives the trade view model as
 * its data context. A switch is bound to the display-all-levels setting. Colors are bound from the
 * main-thread chart color configuration, with the details button tinted through ApplyTint, and the
 * switch label is localized in Localize.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp
{
    [Register("mirinex.BbspLongShortTargetSheetView")]
    public sealed class BbspLongShortTargetSheetView : BindableView<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>>
    {
        /// <summary>
        /// For creation from code: passes null attributes to the base view.
        /// </summary>
        public BbspLongShortTargetSheetView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from an XML layout with attributes.
        /// </summary>
        public BbspLongShortTargetSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.Bbsp_LongShortTargetSheet;

        /// <summary>
        /// Each view property calls FindViewById on every access instead of caching the view.
        /// </summary>
        private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.TargetTermTextView);
        private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.SymbolNameAndTargetPriceTextView);
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.UserDateTimeTextView);
        private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.ShowDetailsImageButton);
        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.TargetTradeView);
        private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.DisplayAllTextView);
        private SwitchCompat DisplayAllSwitch => FindViewById<SwitchCompat>(Resource.Id.DisplayAllSwitch);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The details button's click and its enabled state both follow ShowDetailsCommand. The
            // nested TargetTradeView gets TradeViewModel as its own data context rather than
            // having its parts bound here.
            bindingSet
                .BindClickAndEnability(ShowDetailsImageButton, x => x.ContentViewModel.HeaderViewModel.ShowDetailsCommand)
                .BindText(TargetTermTextView, x => x.ContentViewModel.HeaderViewModel.ChartType)
                .BindText(SymbolNameAndTargetPriceTextView, x => x.ContentViewModel.HeaderViewModel.SymbolTitle)
                .BindText(UserDateTimeTextView, x => x.ContentViewModel.HeaderViewModel.DateTimeString)
                .BindDataContext(TargetTradeView, x => x.ContentViewModel.TradeViewModel)
                .BindChecked(DisplayAllSwitch, x => x.ContentViewModel.SettingsViewModel.DisplayAllLevels);

            // Two label shades are in use: the symbol and display-all texts take the
            // quarter-transparent foreground, and the date/time and term texts take the
            // half-transparent one. The details button is tinted with the half-transparent color
            // through ApplyTint.
            bindingSet
                .BindBackgroundToPclColor(this, x => x.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindTextColorToPclColor(SymbolNameAndTargetPriceTextView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
                .BindTextColorToPclColor(UserDateTimeTextView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
                .BindTextColorToPclColor(TargetTermTextView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
                .BindTextColorToPclColor(DisplayAllTextView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
                .BindOneWay<BbspLongShortTargetSheetView, IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>, ImageButton, Color>(ShowDetailsImageButton, ApplyTint, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
        }

        /// <summary>
        /// Called by the one-way binding whenever the tint color changes, replacing any earlier
        /// filter on the button.
        /// </summary>
        private static void ApplyTint([NotNull] ImageButton imageButton, Color color)
        {
            // SrcIn keeps the icon's alpha but fills it with the given color, so the icon's shape
            // stays the same and only its color changes.
            var colorFilter = new PorterDuffColorFilter(color.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            imageButton.SetColorFilter(colorFilter);
        }

        protected override void Localize()
        {
            base.Localize();
            // The switch label is set in code from localized strings rather than through a
            // binding.
            DisplayAllTextView.Text = MobileStrings.DisplayAllSupportResistances;
        }
    }
}
