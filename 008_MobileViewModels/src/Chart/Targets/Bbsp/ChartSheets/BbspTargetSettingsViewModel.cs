using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// Whether the chart draws every support and resistance level or only the tapped signal's; one
    /// choice for all the signals' sheets.
    /// </summary>
    [Export(typeof(BbspTargetSettingsViewModel))]
    public sealed class BbspTargetSettingsViewModel : ViewModel
    {
        private bool _displayAllLevels;

        public bool DisplayAllLevels
        {
            get => _displayAllLevels;
            set => SetProperty(ref _displayAllLevels, value);
        }
    }
}
