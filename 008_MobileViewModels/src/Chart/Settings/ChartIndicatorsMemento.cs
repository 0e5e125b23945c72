using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// What is saved of the chart's indicators: those on the chart, and those used lately, latest first.
    /// </summary>
    public class ChartIndicatorsMemento
    {
        public List<string> ChartIndicators { get; set; } = new List<string>();

        public List<string> RecentlyUsedIndicators { get; set; } = new List<string>();
    }
}
