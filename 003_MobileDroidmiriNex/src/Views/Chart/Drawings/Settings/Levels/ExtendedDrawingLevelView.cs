/*
 * A list row that edits one drawing level. A checkbox toggles whether the level is displayed, and
 * that flag controls the rest of the row. The percentage stays visible but is disabled while the
 * level is hidden. Line width, line dash and color are removed from the layout while it is hidden.
 * Width and dash are integers in the view model. Converters turn them into the decimals the
 * numeric controls use, and their limits and step sizes come from the view model too.
 * OnAttachedToWindow applies fixed control settings, and Localize sets hints and labels.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class ExtendedDrawingLevelView : BaseRecyclerViewHolder<ExtendedDrawingLevelViewModel>
    {
        public ExtendedDrawingLevelView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExtendedDrawingLevelViewModel>, ExtendedDrawingLevelViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Two-way, so ticking the box updates IsDisplayed, which in turn drives the enabled
            // and visibility bindings below.
            bindingSet.BindChecked(IsDisplayedCheckBox, vm => vm.IsDisplayed, BindingMode.TwoWay);

            // The percentage goes through PercentConverter both ways. When IsDisplayed is false,
            // the control is disabled but keeps its place in the layout.
            bindingSet
                .BindProperty(PercentageControl, v => v.Value, vm => vm.Percentage, PercentConverter.Instance, null, BindingMode.TwoWay)
                .BindEnability(PercentageControl, vm => vm.IsDisplayed, BindingMode.Default);

            // The integer LineWidth is shown as a decimal. If MinLineWidth is null, the fallback
            // makes MinValue decimal.Zero, for example a null minimum becomes 0. A null
            // MaxLineWidth goes through the nullable converter with no fallback. When IsDisplayed
            // is false the control is Gone, so it takes no space.
            bindingSet
                .BindProperty(LineWidthControl, v => v.Value, vm => vm.LineWidth, IntToDecimalConverter.Instance, null, BindingMode.TwoWay)
                .BindPropertyWithFallback(LineWidthControl, v => v.MinValue, vm => vm.MinLineWidth, NullableIntToDecimalConverter.Instance, decimal.Zero, BindingMode.Default)
                .BindProperty(LineWidthControl, v => v.MaxValue, vm => vm.MaxLineWidth, NullableIntToDecimalConverter.Instance, null, BindingMode.Default)
                .BindProperty(LineWidthControl, v => v.StepSize, vm => vm.LineWidthStepSize, IntToDecimalConverter.Instance, null, BindingMode.Default)
                .BindVisibility(LineWidthControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance);

            // The same pattern as line width, applied to the dash values and their limits.
            bindingSet
                .BindProperty(LineDashControl, v => v.Value, vm => vm.LineDash, IntToDecimalConverter.Instance, null, BindingMode.TwoWay)
                .BindPropertyWithFallback(LineDashControl, v => v.MinValue, vm => vm.MinLineDash, NullableIntToDecimalConverter.Instance, decimal.Zero, BindingMode.Default)
                .BindProperty(LineDashControl, v => v.MaxValue, vm => vm.MaxLineDash, NullableIntToDecimalConverter.Instance, null, BindingMode.Default)
                .BindProperty(LineDashControl, v => v.StepSize, vm => vm.LineDashStepSize, IntToDecimalConverter.Instance, null, BindingMode.Default)
                .BindVisibility(LineDashControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance);

            // The color is two-way like the other values, and the control is Gone when the level
            // is not displayed.
            bindingSet.BindProperty(ColorControl, c => c.Color, vm => vm.Color, BindingMode.TwoWay);
            bindingSet.BindVisibility(ColorControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance);
        }

        /// <summary>
        /// Runs each time the holder is attached, so these fixed settings are applied again
        /// whenever the row is reattached.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Percentage has no bound minimum, so it is fixed at zero here.
            PercentageControl.MinValue = decimal.Zero;
            // No digits after the point keeps the width and dash values whole, which matches the
            // integer view model values behind IntToDecimalConverter.
            LineWidthControl.MaxDigitsAfterDot = 0;
            LineDashControl.MaxDigitsAfterDot = 0;

            ColorControl.SetStyle(Resource.Style.ColorControl);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Width and dash get their labels as hints, while the color control takes its label as
            // Text.
            LineWidthControl.Hint = MobileStrings.LineWidth;
            LineDashControl.Hint = MobileStrings.LineDash;
            ColorControl.Text = MobileStrings.Color;
        }

        private CheckBox IsDisplayedCheckBox => FindViewById<CheckBox>(Resource.Id.checkBoxLevelIsDisplayed);

        /// <summary>
        /// All of these are expression-bodied lookups, so each access calls FindViewById again.
        /// </summary>
        private MaterialIncrementableNumericControl PercentageControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.controlLevelPercentage);
        private MaterialIncrementableNumericControl LineWidthControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.controlLevelLineWidth);
        private MaterialIncrementableNumericControl LineDashControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.controlLevelLineDashDash);
        private ColorSelectionControl ColorControl => FindViewById<ColorSelectionControl>(2131232357);
    }
}
