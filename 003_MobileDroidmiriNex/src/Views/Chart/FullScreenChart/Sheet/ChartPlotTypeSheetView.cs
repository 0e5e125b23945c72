/*
 * Shows a sheet of five image buttons, one per chart plot type: bars, candlesticks, line, dots and
 * area. Each button runs its own set command on click. It is marked Selected when the view model's
 * SelectedChartPlotType equals its type, and it takes its tint from the theme through the
 * selectable-icon converter. All five compare the same property against distinct values, so
 * exactly one button shows as selected whenever the value is one of these five types.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Chart;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
  [Register("mirinex.ChartPlotTypeSheetView")]
  public sealed class ChartPlotTypeSheetView : BindableConstraintView<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel>
  {
    public ChartPlotTypeSheetView(Context context)
      : base(context)
    {
    }


    public ChartPlotTypeSheetView(Context context, IAttributeSet attributeSet)
      : base(context, attributeSet)
    {
    }


    public override InflatePriority InflatePriority => InflatePriority.High;


    protected override int LayoutId => Resource.Layout.view_chart_plot_type_sheet;


    /// <summary>
    /// Every button goes through the same three bindings: click and enabled state from its command,
    /// Selected from the current plot type, and tint from the theme.
    /// </summary>
    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPlotTypeSheetView, IChartPlotTypeSheetViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);

      // For example, with SelectedChartPlotType set to Line, this block sets the bars button's
      // Selected to false while the line block sets its own to true. The one-way binding repeats
      // this comparison on every change of the property.
      bindingSet
        .BindClickAndEnabilityIgnoreQuickClick(BarsImageView, vm => vm.SetBarsCommand)
        .BindOneWay(BarsImageView,
          (v, value) => v.Selected = value == ChartPlotType.Bars,
          vm => vm.SelectedChartPlotType)
        .BindImageTintFromResourceId(BarsImageView, vm => vm.MainThreadChartColorsViewModel.Theme,
          ThemeToChartSelectableIconResourceIdConverter.Instance);

      bindingSet
        .BindClickAndEnabilityIgnoreQuickClick(CandleSticksImageView, vm => vm.SetCandleSticksCommand)
        .BindOneWay(CandleSticksImageView,
          (v, value) => v.Selected = value == ChartPlotType.CandleSticks,
          vm => vm.SelectedChartPlotType)
        .BindImageTintFromResourceId(CandleSticksImageView,vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

      bindingSet
        .BindClickAndEnabilityIgnoreQuickClick(LineImageView, vm => vm.SetLineCommand)
        .BindOneWay(LineImageView,
          (v, value) => v.Selected = value == ChartPlotType.Line,
          vm => vm.SelectedChartPlotType)
        .BindImageTintFromResourceId(LineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

      bindingSet
        .BindClickAndEnabilityIgnoreQuickClick(DotsImageView, vm => vm.SetDotsCommand)
        .BindOneWay(DotsImageView,
          (v, value) => v.Selected = value == ChartPlotType.Dots,
          vm => vm.SelectedChartPlotType)
        .BindImageTintFromResourceId(DotsImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

      bindingSet
        .BindClickAndEnabilityIgnoreQuickClick(AreaImageView, vm => vm.SetAreaCommand)
        .BindOneWay(AreaImageView,
          (v, value) => v.Selected = value == ChartPlotType.Area,
          vm => vm.SelectedChartPlotType)
        .BindImageTintFromResourceId(AreaImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

      // The background comes from the same SheetPanelBackground color used by the other chart
      // sheets in this folder.
      bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
    }


    /// <summary>
    /// Each image view property calls FindViewById on every access rather than caching the view.
    /// </summary>
    private ImageView BarsImageView => FindViewById<ImageView>(Resource.Id.barsImageView);


    private ImageView CandleSticksImageView => FindViewById<ImageView>(Resource.Id.candleSticksImageView);


    private ImageView LineImageView => FindViewById<ImageView>(Resource.Id.lineImageView);


    private ImageView DotsImageView => FindViewById<ImageView>(Resource.Id.dotsImageView);


    private ImageView AreaImageView => FindViewById<ImageView>(Resource.Id.areaImageView);
  }
}
