using System;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// The chart's saved settings. Setting <see cref="Options"/> saves them.
    /// </summary>
    public interface IChartSettingsPersistenceService
    {
        ChartOption Options { get; set; }

        /// <summary>
        /// Raised after <see cref="Options"/> changes; handlers read Options for the new value.
        /// </summary>
        event Action OptionsUpdated;
    }
}
