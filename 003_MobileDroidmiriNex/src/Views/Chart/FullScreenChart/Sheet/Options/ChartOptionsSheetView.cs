/*
 * Hosts the chart settings sheet: a titled panel with a ViewPager2 of pages and two indicator
 * icons that show the selected page. The pager adapter is created once the layout is ready and is
 * then bound to the view model's page list and selected page. The adapter's selection event and
 * any change of the color configuration both rerun OnPageChanged, which tints the current page's
 * indicator with the accent color and the other one gray. When the view is disposed, the adapter
 * is unsubscribed and disposed.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using AndroidX.Core.Widget;
using AndroidX.ViewPager2.Widget;

using Core.Binding.BindingContext;

using JetBrains.Annotations;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;

using Mobile.LocalizedStrings;

using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    [Register("mirinex.ChartOptionsSheetView")]
    [UsedImplicitly]
    public sealed class ChartOptionsSheetView : BindableConstraintView<ChartOptionsSheetView, IChartOptionsSheetViewModel>
    {
        private IChartColorConfiguration? _chartColorConfiguration;

        /// <summary>
        /// Bound from the view model's configuration. Setting it recolors the indicators at once,
        /// because both indicator colors are read from it.
        /// </summary>
        [UsedImplicitly]
        public IChartColorConfiguration? ChartColorConfiguration
        {
            get => _chartColorConfiguration;
            set
            {
                _chartColorConfiguration = value;
                OnPageChanged(null, null);
            }
        }

        private ViewPager2Adapter? _viewPager2Adapter;
        
        private TextView ChartSettingsTitle => FindViewById<TextView>(Resource.Id.chart_options_sheet_view_title)!;
        private ViewPager2 Pager => FindViewById<ViewPager2>(Resource.Id.chart_options_sheet_view_pager)!;
        private ImageView Page1Indicator => FindViewById<ImageView>(Resource.Id.chart_options_sheet_view_page_setting_indicator)!;
        private ImageView Page2Indicator => FindViewById<ImageView>(Resource.Id.chart_options_sheet_view_page_theme_indicator)!;

        /// <summary>
        /// With no configuration both indicator colors fall back to transparent, so the indicators
        /// show no color until a configuration is bound.
        /// </summary>
        private Android.Graphics.Color GrayColor => ChartColorConfiguration?.MenuLabelForeground_HalfTransparent.ToAndroidColor() ?? Android.Graphics.Color.Transparent;
        private Android.Graphics.Color AccentColor => ChartColorConfiguration?.MenuLabelAccentForeground.ToAndroidColor() ?? Android.Graphics.Color.Transparent;

        public ChartOptionsSheetView(Context context)
            : base(context, null!)
        {
        }

        public ChartOptionsSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.SuperHigh;
        protected override int LayoutId => Resource.Layout.chart_options_sheet_view;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Needs the view's Context to be a MainActivity, and the cast throws otherwise. The
            // adapter must exist before CreateBindings runs, because the bindings there target it.
            _viewPager2Adapter = new ViewPager2Adapter((MainActivity)Context!, Pager);
            _viewPager2Adapter.SelectedTabViewModelChanged += OnPageChanged;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOptionsSheetView, IChartOptionsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet
                .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindTextColorToPclColor(ChartSettingsTitle, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);

            bindingSet
                .BindProperty(this, v => v.ChartColorConfiguration, vm => vm.MainThreadChartColorsViewModel.Configuration)
                .BindProperty(_viewPager2Adapter, v => v.TabViewModels, vm => vm.Pages)
                .BindProperty(_viewPager2Adapter, v => v.SelectedTabViewModel, vm => vm.SelectedPage);
        }

        protected override void Localize()
        {
            base.Localize();
            ChartSettingsTitle.Text = MobileStrings.ChartSettings;
        }

        private void OnPageChanged(object? sender, EventArgs? e)
        {
            // IndexOf gives -1 when the selected page is not in the list, which leaves both
            // indicators gray. With no adapter or no page list the index defaults to 0, so the
            // first indicator is accented. Example: with two pages and the second selected, the
            // index is 1, so Page1 turns gray and Page2 takes the accent.
            var index = _viewPager2Adapter?.TabViewModels?.IndexOf(_viewPager2Adapter.SelectedTabViewModel) ?? 0;

            ImageViewCompat.SetImageTintList(Page1Indicator, ColorStateList.ValueOf(index is 0 ? AccentColor : GrayColor));
            ImageViewCompat.SetImageTintList(Page2Indicator, ColorStateList.ValueOf(index is 1 ? AccentColor : GrayColor));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // This runs only on explicit disposal. The event is unhooked first so the adapter can
            // no longer call back into this view, and then the adapter itself is disposed.
            if (disposing && _viewPager2Adapter != null)
            {
                _viewPager2Adapter.SelectedTabViewModelChanged -= OnPageChanged;
                _viewPager2Adapter.Dispose();
            }
        }
    }
}
