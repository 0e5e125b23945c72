/*
 * Shows the neutral target sheet of a full-screen chart as a custom Android view, binding its
 * header, resist and support prices, a display-all switch and a details button to one sheet view
 * model. CreateBindings runs the base bindings first, then binds text, checked state and the
 * command, then colors from the main-thread chart color configuration. Text and background colors
 * use dedicated color bindings, while the details button's accent color passes through ApplyTint.
 * Localize fills the fixed labels. Child views are looked up by id on every property read, so they
 * resolve only once the layout has been inflated.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp
{
    /// <summary>
    /// The Register attribute exposes this type to Android under the given Java name, so layout XML
    /// can refer to it by that name.
    /// </summary>
    [Register("mirinex.BbspNeutralTargetSheetView")]
    public sealed class BbspNeutralTargetSheetView : BindableView<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>>
    {
        /// <summary>
        /// Passes a null attribute set to the base, for creating the view from code rather than
        /// from layout XML.
        /// </summary>
        public BbspNeutralTargetSheetView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from layout XML, with the attributes declared there.
        /// </summary>
        public BbspNeutralTargetSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.fullscreenchart_sheets_bbsp_neutral_target;

        /// <summary>
        /// Every path below starts at vm.ContentViewModel or vm.MainThreadChartColorsViewModel, so
        /// those objects must be present when the bindings are applied.
        /// </summary>
        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BbspNeutralTargetSheetView, IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindText(TargetTermTextView, vm => vm.ContentViewModel.HeaderViewModel.ChartType);
            bindingSet.BindText(SymbolNameTextView, vm => vm.ContentViewModel.HeaderViewModel.SymbolTitle);            
            bindingSet.BindText(DateTimeTextView, vm => vm.ContentViewModel.HeaderViewModel.DateTimeString);
            bindingSet.BindText(ResistValueTextView, vm => vm.ContentViewModel.PricesViewModel.ResistPrice);
            bindingSet.BindText(SupportValueTextView, vm => vm.ContentViewModel.PricesViewModel.SupportPrice);
            bindingSet.BindChecked(DisplayAllSwitch, vm => vm.ContentViewModel.SettingsViewModel.DisplayAllLevels);
            // One binding drives both the tap and the enabled state, following the command's
            // ability to execute.
            bindingSet.BindClickAndEnability(ShowDetailsImageButton, vm => vm.ContentViewModel.HeaderViewModel.ShowDetailsCommand);
            
            // The background binding targets this view itself, so the whole sheet takes the panel
            // background color.
            bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            
            // The resist, support, display-all and symbol-name labels use the quarter-transparent
            // label color; the target term and date-time labels below use the half-transparent
            // one.
            bindingSet.BindTextColorToPclColor(ResistTitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindTextColorToPclColor(SupportTitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindTextColorToPclColor(DisplayAllTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            bindingSet.BindTextColorToPclColor(TargetTermTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(DateTimeTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            bindingSet.BindTextColorToPclColor(SymbolNameTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);
            
            // An image button has no text color, so the accent color is passed to ApplyTint each
            // time the binding pushes a value.
            bindingSet.BindOneWay(ShowDetailsImageButton, new Action<ImageButton, Color>(ApplyTint), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelAccentForeground);
        }
        
        /// <summary>
        /// SrcIn draws the given color only where the icon has pixels: an opaque icon pixel takes
        /// the color, and a transparent one stays transparent, so the icon keeps its shape.
        /// </summary>
        private static void ApplyTint(ImageButton imageButton, Color color)
        {
            var filter = new PorterDuffColorFilter(color.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            imageButton.SetColorFilter(filter);   
        }
        
        /// <summary>
        /// Runs after the base localization; the resist and support titles are fixed strings, and
        /// only the display-all label comes from the localized resources.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            
            ResistTitleTextView.Text = "Resist";
            SupportTitleTextView.Text = "Support";
            DisplayAllTextView.Text = Mobile.LocalizedStrings.MobileStrings.DisplayAllSupportResistances;
        }

        /// <summary>
        /// Each read calls FindViewById again; nothing is cached, and the result is null if the id
        /// is not in the inflated layout.
        /// </summary>
        private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_header_subject_textview);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_header_symbolname_textview);
        private TextView DateTimeTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_header_datetime_textview);
        
        private TextView ResistTitleTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_pricebox_resist_title_textview);
        private TextView SupportTitleTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_pricebox_support_title_textview);
        private TextView ResistValueTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_pricebox_resist_value_textview);
        private TextView SupportValueTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_pricebox_support_value_textview);
        
        private TextView DisplayAllTextView => FindViewById<TextView>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_settings_displayall_textview);
        private AndroidX.AppCompat.Widget.SwitchCompat DisplayAllSwitch => FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_settings_displayall_switch);

        private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_showdetails_imagebutton);
    }
}
