using System.Collections.Generic;
using Common.Domain.Chart;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// What is saved of the chart's time frames: the one shown and the favourites, in order.
    /// </summary>
    public class ChartFramePeriodsMemento
    {
        public ChartFramePeriod SelectedFramePeriod { get; set; } = ChartFramePeriod.H1;

        public List<ChartFramePeriod> FavoriteFramePeriods { get; set; } = new List<ChartFramePeriod>
        {
            ChartFramePeriod.M1, ChartFramePeriod.M5, ChartFramePeriod.M15, ChartFramePeriod.H1, ChartFramePeriod.H4, ChartFramePeriod.D1
        };
    }
}
