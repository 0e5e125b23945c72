/*
 * Shows the chart frame period sheet as a flow layout of items taken from the view model's Items,
 * with a background from the chart sheet panel color. Each item becomes a view through a factory
 * chosen by the item view model's type. Favorite periods become FavoriteChartFramePeriodView, and
 * the footer becomes ChartFramePeriodFooterView.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.ItemTemplateSelectors;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
  [Register("mirinex.ChartFramePeriodSheetView")]
  public sealed class ChartFramePeriodSheetView : BindableConstraintView<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel>
  {
    public ChartFramePeriodSheetView(Context context)
      : base(context)
    {
    }


    public ChartFramePeriodSheetView(Context context, IAttributeSet attributeSet)
      : base(context, attributeSet)
    {
    }


    public override InflatePriority InflatePriority => InflatePriority.High;


    protected override int LayoutId => Resource.Layout.view_chart_frame_period_sheet;


    private BindableFlowLayout BindableFlowLayout => FindViewById<BindableFlowLayout>(Resource.Id.bindableFlowLayout);


    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartFramePeriodSheetView, IChartFramePeriodSheetViewModel> bindingSet)
    {
      // The factory set next assumes the flow layout's adapter is a BindableFlowLayoutAdapter;
      // with any other adapter the cast yields null and the call fails. An item of neither known
      // view model type throws InvalidOperationException.
      base.CreateBindings(bindingSet);

      (BindableFlowLayout.Adapter as BindableFlowLayoutAdapter)!.SetFuncAsViewFactory((layoutInflaterHolder, dataContext, parent, templateId) =>
        dataContext switch
        {
          IFavoriteChartFramePeriodViewModel _ => new FavoriteChartFramePeriodView(layoutInflaterHolder, dataContext, parent),
          IChartFramePeriodFooterViewModel _ => new ChartFramePeriodFooterView(layoutInflaterHolder, dataContext, parent),
          _ => throw new InvalidOperationException()
        });

      // Item views for Items are built by the factory installed above.
      bindingSet.BindProperty(BindableFlowLayout, v => v.ItemsSource, vm => vm.Items);

      bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
    }
  }
}
