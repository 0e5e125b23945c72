using Common.Domain.Drawings.FibonacciRetracement;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The price levels of a retracement under a "Price" tab; a level shown, hidden or moved there
    /// goes to the drawing, whose repository saves it.
    /// </summary>
    public sealed class PriceTimeLevelsSheetViewModel : DrawingParametersSheetViewModelBase, IPriceTimeLevelsSheetViewModel
    {
        public PriceTimeLevelsSheetViewModel(IMobileRelayCommandFactory commandFactory, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
            IMainThreadFibonacciRetracement drawing)
            : base(mainThreadChartColorsViewModel, new[]
            {
                new DrawingParametersSheetTextParameterViewModel(commandFactory, () => new DrawingLevelsSheetViewModel(mainThreadChartColorsViewModel, drawing).Parameters,
                    MobileStrings.Price, mainThreadChartColorsViewModel)
            })
        {
        }
    }
}
