using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The chart's display options, kept together as one set of bits.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        /// <summary>
        /// Dark chart background, that is the dark theme.
        /// </summary>
        InvertMainChartBackgroundColor = 1
    }
}
