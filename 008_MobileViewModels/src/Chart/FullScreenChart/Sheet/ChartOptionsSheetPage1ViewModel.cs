/*
 * Builds the first page of chart option tiles once, in the constructor, each as a new item sharing
 * the persistence service, colours and command factory passed in. A local function keeps those
 * shared arguments in one place, so only the option and its disabled flag vary between tiles. The
 * build configuration is read only here, so tiles already built do not follow a later change to
 * it.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// One tile per drawn element; the targets tile is disabled in builds without signal targets.
    /// </summary>
    [Export(typeof(IChartOptionsSheetPage1ViewModel))]
    public sealed class ChartOptionsSheetPage1ViewModel : ViewModel, IChartOptionsSheetPage1ViewModel
    {
        #region Construction

        public ChartOptionsSheetPage1ViewModel(IChartSettingsPersistenceService chartSettingsPersistenceService,
                                               IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                               IMobileRelayCommandFactory mobileRelayCommandFactory,
                                               IBuildConfiguration buildConfiguration)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Captures the constructor's parameters, and isDisabled defaults to false, so only the
            // targets tile passes a value for it.
            IChartOptionSheetItemViewModel Create(ChartOption option, bool isDisabled = false) =>
                new ChartOptionSheetItemViewModel(option, isDisabled, chartSettingsPersistenceService, mainThreadChartColorsViewModel, mobileRelayCommandFactory);

            AskOption = Create(ChartOption.AskLine);
            BidOption = Create(ChartOption.BidLine);
            PositionsOption = Create(ChartOption.Positions);
            OrdersOption = Create(ChartOption.Orders);
            PeriodSeparatorsOption = Create(ChartOption.PeriodSeparators);
            TickVolumeOption = Create(ChartOption.TickVolume);
            // Disabled when IsBbspEnabled is false; the tile is still created, but its click
            // command cannot execute.
            TargetsOption = Create(ChartOption.Targets, !buildConfiguration.IsBbspEnabled);
            PriceAlertsOption = Create(ChartOption.PriceAlerts);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the same string as the second page's Title.
        /// </summary>
        public string Title => MobileStrings.ChartSettings;

        public IChartOptionSheetItemViewModel AskOption { get; }

        public IChartOptionSheetItemViewModel BidOption { get; }

        public IChartOptionSheetItemViewModel PositionsOption { get; }

        public IChartOptionSheetItemViewModel OrdersOption { get; }

        public IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }

        public IChartOptionSheetItemViewModel TickVolumeOption { get; }

        public IChartOptionSheetItemViewModel TargetsOption { get; }

        public IChartOptionSheetItemViewModel PriceAlertsOption { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
