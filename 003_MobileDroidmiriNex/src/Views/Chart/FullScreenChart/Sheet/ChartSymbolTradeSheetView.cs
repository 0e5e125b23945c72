/*
 * Hosts a SymbolTradeView inside the chart sheet, passing it the view model's
 * SymbolTradeWithInfoViewModel as its data context and painting the sheet panel background.
 * Touches outside a focused field are set to hide the keyboard.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
  [Register("mirinex.ChartSymbolTradeSheetView")]
  public sealed class ChartSymbolTradeSheetView : BindableView<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel>
  {
    public ChartSymbolTradeSheetView(Context context)
      : base(context)
    {
    }


    public ChartSymbolTradeSheetView(Context context, IAttributeSet attributeSet)
      : base(context, attributeSet)
    {
    }


    protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;


    public override InflatePriority InflatePriority => InflatePriority.High;


    protected override int LayoutId => Resource.Layout.view_chart_symbol_trade_sheet;


    private SymbolTradeView SymbolTradeView => FindViewById<SymbolTradeView>(Resource.Id.symbolTradeView);


    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartSymbolTradeSheetView, IChartSymbolTradeSheetViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);

      // Keeps the child's data context in step with later changes to SymbolTradeWithInfoViewModel.
      bindingSet.BindDataContext(SymbolTradeView, vm => vm.SymbolTradeWithInfoViewModel);

      bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
    }


    public override BindMode Prebind(IChartSymbolTradeSheetViewModel? viewModel)
    {
      base.Prebind(viewModel);

      // Gives the child its data context directly during prebinding, so it has one without waiting
      // for the DataContext binding. A null view model throws NullReferenceException here despite
      // the nullable parameter.
      SymbolTradeView.DataContext = viewModel!.SymbolTradeWithInfoViewModel;

      return BindMode.Native;
    }
  }
}
