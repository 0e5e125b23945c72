/*
 * Declares the second options tab. Unlike the first page, its items are of three types:
 * MagnetOption has its own magnet item type, TooltipOption is the tutorial view model, and the
 * rest are common option items.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Second page of the options sheet: how the chart behaves and looks.
    /// </summary>
    public interface IChartOptionsSheetPage2ViewModel : ITabViewModel
    {
        IChartOptionSheetItemViewModel GridOption { get; }

        IChartMagnetOptionSheetItemViewModel MagnetOption { get; }

        IChartOptionSheetItemViewModel VibrationOption { get; }

        /// <summary>
        /// This is the tutorial view model, not an option item, so it carries a command and no
        /// on/off state.
        /// </summary>
        IChartOptionsSheetTutorialViewModel TooltipOption { get; }

        IChartOptionSheetItemViewModel ManualDrawingOption { get; }

        IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }

        IChartOptionSheetItemViewModel DarkThemeOption { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
