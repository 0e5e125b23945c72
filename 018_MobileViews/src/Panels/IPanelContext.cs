// Stand-in for the chart renderer: what a chart panel shows (its scales and bounds).
using System;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.Views.Panels
{
    /// <summary>
    /// Its scales map the chart's points to the panel's pixels and back; the panel's view gives its
    /// bounds.
    /// </summary>
    public interface IPanelContext : IUIThreadTransformationsProvider, IBoundsViewModel
    {
        /// <summary>
        /// The panel shows the times from <paramref name="from"/> to <paramref name="to"/> across its
        /// width, and the prices from <paramref name="lowPrice"/> up to <paramref name="highPrice"/> up
        /// its height.
        /// </summary>
        void SetVisibleRange(DateTime from, DateTime to, double lowPrice, double highPrice);
    }
}
