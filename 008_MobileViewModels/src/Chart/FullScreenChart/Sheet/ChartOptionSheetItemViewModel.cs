/*
 * Adds tile behaviour to the base option view model. The base receives the option and the
 * persistence service, and this class adds a click command that negates IsSelected, with the
 * command's can-execute check tied to IsDisabled.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The option's checkbox as a tile: a tap flips the persisted flag, unless the tile is disabled.
    /// </summary>
    public sealed class ChartOptionSheetItemViewModel : ChartOptionViewModel, IChartOptionSheetItemViewModel
    {
        #region Construction

        public ChartOptionSheetItemViewModel(ChartOption chartOption,
                                             bool isDisabled,
                                             IChartSettingsPersistenceService chartSettingsPersistenceService,
                                             IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(chartOption, chartSettingsPersistenceService)
        {
            ChartOption = chartOption;
            IsDisabled = isDisabled;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // IsDisabled is fixed at construction, so a tile created disabled stays disabled for
            // this instance's whole life.
            ClickCommand = mobileRelayCommandFactory.Create(() => IsSelected = !IsSelected, () => !IsDisabled, true);
        }

        #endregion

        #region Properties

        public ChartOption ChartOption { get; }

        public IMobileCommand ClickCommand { get; }

        public bool IsDisabled { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
