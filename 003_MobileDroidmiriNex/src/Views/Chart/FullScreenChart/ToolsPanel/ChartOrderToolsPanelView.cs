/*
 * Shows a small chart panel with edit and cancel icons for an order. It binds each icon's click
 * and enabled state to a view model command, and tints each icon from the chart theme. The base
 * class inflates the layout given by LayoutId before these bindings are made.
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
    /// <summary>
    /// Registered under a fixed Java name so layouts can reference this view by the "mirinex."
    /// tag; renaming the string breaks any XML that uses it.
    /// </summary>
    [Register("mirinex.ChartOrderToolsPanelView")]
    public class ChartOrderToolsPanelView : BindableView<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel>
    {
        /// <summary>
        /// Used when the view is built in code; it passes no XML attributes.
        /// </summary>
        public ChartOrderToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartOrderToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        protected override int LayoutId => Resource.Layout.chart_order_tools_panel;

        /// <summary>
        /// Both icons use the same pair of helpers, so adding another icon means repeating the
        /// pattern.
        /// </summary>
        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The icon's enabled state follows the command, and its tint resource id comes from
            // the theme through the converter.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(EditOrderImageView, vm => vm.EditCommand)
              .BindImageTintFromResourceId(EditOrderImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(CancelOrderImageView, vm => vm.CancelCommand)
              .BindImageTintFromResourceId(CancelOrderImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }

        /// <summary>
        /// Looked up on every read; the layout must contain imageView_edit and imageView_cancel.
        /// </summary>
        private ImageView EditOrderImageView => FindViewById<ImageView>(Resource.Id.imageView_edit);

        private ImageView CancelOrderImageView => FindViewById<ImageView>(Resource.Id.imageView_cancel);
    }
}
