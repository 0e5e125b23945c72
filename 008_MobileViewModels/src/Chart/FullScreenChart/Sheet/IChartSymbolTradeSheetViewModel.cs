using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Sheet trading the charted symbol: its trade panel, in the chart's colours.
    /// </summary>
    public interface IChartSymbolTradeSheetViewModel : IViewModel
    {
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
