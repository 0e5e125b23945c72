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
        InvertMainChartBackgroundColor = 1,

        /// <summary>
        /// Ask price line.
        /// </summary>
        AskLine = 2,

        /// <summary>
        /// Bid price line.
        /// </summary>
        BidLine = 4,

        /// <summary>
        /// Open positions' lines.
        /// </summary>
        Positions = 8,

        /// <summary>
        /// Pending orders' lines.
        /// </summary>
        Orders = 16,

        /// <summary>
        /// Lines between periods.
        /// </summary>
        PeriodSeparators = 32,

        /// <summary>
        /// Tick volume bars.
        /// </summary>
        TickVolume = 64,

        /// <summary>
        /// Signal targets.
        /// </summary>
        Targets = 128,

        /// <summary>
        /// Price alerts' lines.
        /// </summary>
        PriceAlerts = 256,

        /// <summary>
        /// Grid lines.
        /// </summary>
        Grid = 512,

        /// <summary>
        /// Vibration on chart gestures.
        /// </summary>
        Vibration = 1024,

        /// <summary>
        /// Drawings placed by hand, point by point.
        /// </summary>
        ManualDrawing = 2048,

        /// <summary>
        /// Indicator titles on their panels.
        /// </summary>
        IndicatorTitles = 4096
    }
}
