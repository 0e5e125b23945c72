using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's colours in the current theme.
    /// </summary>
    public interface IChartColorConfiguration
    {
        Color ActiveHintTextColor { get; }

        Color HintTextColor { get; }

        Color MenuLabelAccentForeground { get; }

        Color MenuLabelForeground { get; }

        Color MenuLabelForeground_HalfTransparent { get; }

        Color MenuLabelForeground_QuarterTransparent { get; }

        Color SheetPanelBackground { get; }

        Color SheetPanelDivider { get; }

        Color ToolsPanelTint { get; }
    }
}
