/*
 * Renders the footer item of the chart frame period list: an icon that runs the view model's click
 * command, and a divider line. Both are colored from the chart color configuration and theme. The
 * base list item view inflates the footer layout against the given parent, and CreateBindings then
 * wires the icon and divider to the view model.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.ItemTemplateSelectors;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
  public sealed class ChartFramePeriodFooterView : BaseListItemView<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel>
  {
    public ChartFramePeriodFooterView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent)
      : base(mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.item_chart_frame_period_footer)
    {
    }


    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodFooterView, IChartFramePeriodFooterViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);

      // The icon's click and enabled state follow ClickCommand. Its tint is picked by converting
      // the current theme to a selectable-icon resource id.
      bindingSet.BindClickAndEnability(ImageView, vm => vm.ClickCommand)
        .BindBackgroundToPclColor(Divider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
        .BindImageTintFromResourceId(ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
    }


    /// <summary>
    /// Looked up in Content on every access rather than cached.
    /// </summary>
    private ImageView ImageView => Content.FindViewById<ImageView>(Resource.Id.imageView);

    
    private View Divider => Content.FindViewById<View>(Resource.Id.divider);
  }
}
