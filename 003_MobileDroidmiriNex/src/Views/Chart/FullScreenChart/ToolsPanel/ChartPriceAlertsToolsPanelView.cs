/*
 * Shows a chart panel with duplicate, edit and remove icons for price alerts. It binds the clicks
 * to view model commands and tints the icons from the chart theme. The edit icon also takes its
 * background color and selected state from the view model, so the view model can show edit mode on
 * it. Unlike the order and position panels, plain BindClick is used here, so these bindings do not
 * tie the icons' enabled state to the commands.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    [Register("mirinex.ChartPriceAlertsToolsPanelView")]
    public sealed class ChartPriceAlertsToolsPanelView : BindableView<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel>
    {
        /// <summary>
        /// Used when the view is built in code; it passes no XML attributes.
        /// </summary>
        public ChartPriceAlertsToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartPriceAlertsToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        protected override int LayoutId => Resource.Layout.chart_price_alerts_tools_panel;

        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel> set)
        {
            base.CreateBindings(set);

            // Duplicate and remove only get a click and a theme tint.
            set.BindClick(DuplicateImageView, vm => vm.DuplicateCommand)
                .BindClick(EditImageView, vm => vm.EditCommand)
                .BindClick(RemoveImageView, vm => vm.RemoveCommand)
                .BindImageTintFromResourceId(DuplicateImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindImageTintFromResourceId(RemoveImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindBackgroundToPclColor(EditImageView, vm => vm.EditButtonBackgroundColor)
                .BindOneWay(EditImageView, (v, value) => v.Selected = value, vm => vm.IsEditButtonSelected)
                .BindImageTintFromResourceId(EditImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }

        /// <summary>
        /// Looked up on every read; the layout must define imageView_duplicate, imageView_edit and
        /// imageView_remove.
        /// </summary>
        private ImageView DuplicateImageView => FindViewById<ImageView>(Resource.Id.imageView_duplicate);

        private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.imageView_edit);

        private ImageView RemoveImageView => FindViewById<ImageView>(Resource.Id.imageView_remove);
    }
}
