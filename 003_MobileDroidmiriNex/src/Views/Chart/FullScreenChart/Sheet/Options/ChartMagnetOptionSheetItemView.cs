/*
 * Draws the magnet option tile in the chart sheet as a ring, an icon and a localized title.
 * Bindings drive four things: the icon drawable from the view model's current magnet type, the
 * `IsSelected` flag derived from that same type, clicks and enabled state through the click
 * command, and the chart color configuration. The `IsSelected` and `ChartColorConfiguration`
 * setters both call `ApplyColors`, so whichever value arrives later repaints all three parts in a
 * single color. Until a configuration has arrived, selection changes draw nothing.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using Common.Domain.Drawings.Magnet;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    [Register("mirinex.ChartMagnetOptionSheetItemView")]
    public sealed class ChartMagnetOptionSheetItemView
        : BindableConstraintView<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel>
    {
        /// <summary>
        /// Holds the last configuration pushed by the binding. It stays null until the first value
        /// arrives, and while it is null `ApplyColors` returns early.
        /// </summary>
        private IChartColorConfiguration _chartColorConfiguration;
        private bool _isSelected;

        public ChartMagnetOptionSheetItemView(Context context) : base(context, null)
        {
        }

        public ChartMagnetOptionSheetItemView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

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
        /// `Ring`, `Icon` and `Title` look up their child by id on every access instead of caching
        /// it, so they only find the child once the layout has been inflated.
        /// </summary>
        private ImageView Ring => FindViewById<ImageView>(Resource.Id.OptionRing);

        private ImageView Icon => FindViewById<ImageView>(Resource.Id.OptionIcon);

        private TextView Title => FindViewById<TextView>(Resource.Id.OptionTitle);

        protected override void CreateBindings(
            BindingContext.MvxFluentBindingDescriptionSet<ChartMagnetOptionSheetItemView, IChartMagnetOptionSheetItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon follows the magnet type through the converter, so changing the type swaps
            // the drawable without touching its tint.
            bindingSet.BindDrawableId(Icon, vm => vm.CurrentMagnetType, MagnetTypeToImageIdConverter.Instance);
            bindingSet.BindClickAndEnability(this, vm => vm.ClickCommand);

            bindingSet.BindProperty(this, v => v.ChartColorConfiguration,
                vm => vm.MainThreadChartColorsViewModel.Configuration);
            // Selection is derived rather than bound directly: `MagnetType.None` gives false and
            // the half-transparent color, and any other type gives true and the accent color.
            bindingSet.BindOneWay(this, (v, value) => v.IsSelected = value != MagnetType.None,
                vm => vm.CurrentMagnetType);
        }

        protected override void Localize()
        {
            base.Localize();

            // The title is a fixed localized string, not a view-model value, so it is set here
            // rather than bound.
            Title.Text = MobileStrings.Magnet;
        }

        private void ApplyColors()
        {
            // Either setter can fire before a configuration exists. Returning here leaves the
            // layout's own colors in place until the configuration setter runs `ApplyColors`
            // again.
            if (ChartColorConfiguration == null)
            {
                return;
            }

            var mainColor = IsSelected
                ? ChartColorConfiguration.MenuLabelAccentForeground.ToAndroidColor()
                : ChartColorConfiguration.MenuLabelForeground_HalfTransparent.ToAndroidColor();
            // `ColorStateList.ValueOf` yields one color for every state, so pressed or disabled
            // states do not shift the tint. `ImageViewCompat` applies the tint list through the
            // AndroidX compat path.
            ImageViewCompat.SetImageTintList(Ring, ColorStateList.ValueOf(mainColor));
            ImageViewCompat.SetImageTintList(Icon, ColorStateList.ValueOf(mainColor));
            Title.SetTextColor(mainColor);
        }
    }
}
