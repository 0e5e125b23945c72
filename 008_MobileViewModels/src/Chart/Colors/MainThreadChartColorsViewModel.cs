using Common.Domain.Application.Themes;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart is dark while the InvertMainChartBackgroundColor option is on, as the UI-thread
    /// theme provider reads it; a change of the option swaps the colours.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainThreadChartColorsViewModel))]
    public sealed class MainThreadChartColorsViewModel : ViewModel, IMainThreadChartColorsViewModel
    {
        #region Fields

        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;

        #endregion

        #region Construction

        public MainThreadChartColorsViewModel(IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _chartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;
        }

        #endregion

        #region Properties

        public Theme Theme => _chartSettingsPersistenceService.Options.HasBitFlag(ChartOption.InvertMainChartBackgroundColor)
            ? Theme.Dark
            : Theme.Light;

        public IChartColorConfiguration Configuration => Theme == Theme.Dark
            ? ChartColorConfiguration.Dark
            : ChartColorConfiguration.Light;

        #endregion

        #region Private Methods

        private void OnOptionsUpdated()
        {
            RaisePropertyChanged(nameof(Theme));
            RaisePropertyChanged(nameof(Configuration));
        }

        #endregion
    }
}
