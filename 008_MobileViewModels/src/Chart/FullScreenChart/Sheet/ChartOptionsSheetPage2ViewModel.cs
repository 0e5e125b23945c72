/*
 * Builds the second page of option tiles. Five plain options are created here and can never be
 * disabled, while the magnet and tooltip tiles arrive as constructor arguments and are only
 * stored, not built. As on the first page, everything is set up once in the constructor.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Option tiles for the chart's behaviour and theme, with the magnet and tooltip tiles.
    /// </summary>
    [Export(typeof(IChartOptionsSheetPage2ViewModel))]
    public sealed class ChartOptionsSheetPage2ViewModel : ViewModel, IChartOptionsSheetPage2ViewModel
    {
        #region Construction

        public ChartOptionsSheetPage2ViewModel(IChartSettingsPersistenceService chartSettingsPersistenceService,
                                               IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                               IMobileRelayCommandFactory mobileRelayCommandFactory,
                                               IChartMagnetOptionSheetItemViewModel magnetOption,
                                               IChartOptionsSheetTutorialViewModel tooltipOption)
        {
            // The two tiles passed in are kept as given; this class neither creates nor disposes
            // them.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            MagnetOption = magnetOption;
            TooltipOption = tooltipOption;
            // Unlike the first page's helper, this one always passes false for the disabled flag.
            IChartOptionSheetItemViewModel Create(ChartOption option) =>
                new ChartOptionSheetItemViewModel(option, false, chartSettingsPersistenceService, mainThreadChartColorsViewModel, mobileRelayCommandFactory);

            GridOption = Create(ChartOption.Grid);
            VibrationOption = Create(ChartOption.Vibration);
            ManualDrawingOption = Create(ChartOption.ManualDrawing);
            IndicatorTitlesOption = Create(ChartOption.IndicatorTitles);
            // The dark theme tile toggles InvertMainChartBackgroundColor, the option whose label
            // ToDisplayName returns as ChartOption_InvertMainChartBackgroundColor.
            DarkThemeOption = Create(ChartOption.InvertMainChartBackgroundColor);
        }

        #endregion

        #region Properties

        public string Title => MobileStrings.ChartSettings;

        public IChartOptionSheetItemViewModel GridOption { get; }

        public IChartMagnetOptionSheetItemViewModel MagnetOption { get; }

        public IChartOptionSheetItemViewModel VibrationOption { get; }

        public IChartOptionsSheetTutorialViewModel TooltipOption { get; }

        public IChartOptionSheetItemViewModel ManualDrawingOption { get; }

        public IChartOptionSheetItemViewModel IndicatorTitlesOption { get; }

        public IChartOptionSheetItemViewModel DarkThemeOption { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
