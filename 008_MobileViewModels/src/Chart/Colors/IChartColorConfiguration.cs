using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's colours in the current theme.
    /// </summary>
    public interface IChartColorConfiguration
    {
        Color MenuLabelForeground_HalfTransparent { get; }

        Color MenuLabelForeground_QuarterTransparent { get; }

        Color ToolsPanelTint { get; }
    }
}
