/*
 * Shows a chart panel with edit, double, reverse and close icons for an open position. Each icon
 * is bound to a view model command and tinted from the chart theme through the same converter. The
 * close icon is handled differently from the rest: a single tap and a double tap go to two
 * separate commands. The class is sealed, and the base class inflates LayoutId before the bindings
 * are made.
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
    [Register("mirinex.ChartPositionToolsPanelView")]
    public sealed class ChartPositionToolsPanelView : BindableView<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel>
    {
        /// <summary>
        /// Used when the view is built in code; it passes no XML attributes.
        /// </summary>
        public ChartPositionToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartPositionToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        protected override int LayoutId => Resource.Layout.chart_position_tools_panel;

        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Edit, double and reverse use the same click-and-enabled helper as the order panel.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(EditPositionImageView, vm => vm.EditCommand)
              .BindImageTintFromResourceId(EditPositionImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(DoublePositionImageView, vm => vm.DoubleCommand)
              .BindImageTintFromResourceId(DoublePositionImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(ReversePositionImageView, vm => vm.ReverseCommand)
              .BindImageTintFromResourceId(ReversePositionImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // Close has two commands. Only the single-tap binding also controls whether the icon
            // is enabled, and the double tap goes to CloseDoubleTapCommand. Replacing these with
            // the plain click helper would drop the double-tap action.
            bindingSet.BindSingleClickAndEnability(ClosePositionImageView, vm => vm.CloseSingleTapCommand)
              .BindDoubleClick(ClosePositionImageView, vm => vm.CloseDoubleTapCommand)
              .BindImageTintFromResourceId(ClosePositionImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }

        /// <summary>
        /// Every property searches the view tree on each read, so the four ids must exist in
        /// chart_position_tools_panel.
        /// </summary>
        private ImageView EditPositionImageView => FindViewById<ImageView>(Resource.Id.imageView_edit);

        private ImageView DoublePositionImageView => FindViewById<ImageView>(Resource.Id.imageView_double);

        private ImageView ReversePositionImageView => FindViewById<ImageView>(Resource.Id.imageView_reverse);

        private ImageView ClosePositionImageView => FindViewById<ImageView>(Resource.Id.imageView_close);
    }
}
