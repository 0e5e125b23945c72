/*
 * Draws a chart option tile in the sheet, with a ring, an icon chosen by the option, a title and
 * selected and disabled states. Bindings supply the icon from the chart option, the title once
 * from the option name, clicks and enabled state from the click command, the selection flag, the
 * color configuration, and the view's alpha from the disabled flag. The selection and
 * configuration setters both call `ApplyColors`, so ring, icon and title share one color whichever
 * value arrives last.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    [Register("mirinex.ChartOptionsSheetItemView")]
    public sealed class ChartOptionsSheetItemView
        : BindableConstraintView<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel>
    {
        /// <summary>
        /// Holds the last configuration pushed by the binding; while it is null, `ApplyColors`
        /// returns without painting.
        /// </summary>
        private IChartColorConfiguration _chartColorConfiguration;
        private bool _isSelected;

        public ChartOptionsSheetItemView(Context context) : base(context, null)
        {
        }

        public ChartOptionsSheetItemView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The layout must contain the `OptionRing`, `OptionIcon` and `OptionTitle` ids looked up
        /// below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.ChartMagnetOptionSheetItemView;

        public override InflatePriority InflatePriority => InflatePriority.InflateOnIdle;
        
        [UsedImplicitly]
        public IChartColorConfiguration ChartColorConfiguration
        {
            get => _chartColorConfiguration;
            set
            {
                _chartColorConfiguration = value;
                ApplyColors();
            }
        }

        [UsedImplicitly]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                ApplyColors();
            }
        }

        /// <summary>
        /// Each lookup runs `FindViewById` on every access, so these properties only resolve after
        /// inflation.
        /// </summary>
        private ImageView Ring => FindViewById<ImageView>(Resource.Id.OptionRing);

        private ImageView Icon => FindViewById<ImageView>(Resource.Id.OptionIcon);

        private TextView Title => FindViewById<TextView>(Resource.Id.OptionTitle);

        protected override void CreateBindings(
            BindingContext.MvxFluentBindingDescriptionSet<ChartOptionsSheetItemView, IChartOptionSheetItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDrawableId(Icon, vm => vm.ChartOption, ChartOptionToImageIdConverter.Instance);
            // The name is bound `OneTime`, so a later change to `Name` in the view model does not
            // update the title.
            bindingSet.BindText(Title, vm => vm.Name, BindingMode.OneTime);
            bindingSet.BindClickAndEnability(this, vm => vm.ClickCommand);
            // Unlike the magnet tile, selection comes straight from the view model's own flag
            // instead of being derived from another value.
            bindingSet.BindProperty(this, v => v.IsSelected, vm => vm.IsSelected);
            bindingSet.BindProperty(this, v => v.ChartColorConfiguration,
                vm => vm.MainThreadChartColorsViewModel.Configuration);
            // Disabled state is shown only through the whole view's alpha as converted from
            // `IsDisabled`. It works apart from the tint, so a disabled selected tile keeps the
            // accent color.
            bindingSet.BindProperty(this, v => v.Alpha, vm => vm.IsDisabled,
                BoolToTwoThirdsTransparentConverter.Instance);
        }

        private void ApplyColors()
        {
            // Selection may be bound before the configuration arrives; skipping here keeps the
            // layout colors until the configuration setter calls again.
            if (ChartColorConfiguration == null)
            {
                return;
            }

            // The accent foreground is used when the tile is selected, and the half-transparent
            // label foreground when it is not.
            var mainColor = IsSelected
                ? ChartColorConfiguration.MenuLabelAccentForeground.ToAndroidColor()
                : ChartColorConfiguration.MenuLabelForeground_HalfTransparent.ToAndroidColor();
            // `ColorStateList.ValueOf` produces a single color for all states, so the tint does
            // not vary with press or focus.
            ImageViewCompat.SetImageTintList(Ring, ColorStateList.ValueOf(mainColor));
            ImageViewCompat.SetImageTintList(Icon, ColorStateList.ValueOf(mainColor));
            Title.SetTextColor(mainColor);
        }
    }
}
