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

        Color ActiveHintTextColor { get; }

        Color HintTextColor { get; }

        Color Background { get; }

        Color IconColor { get; }

        Color MenuLabelAccentForeground { get; }

        Color MenuLabelForeground { get; }

        Color OptionRingOff { get; }

        Color SheetPanelBackground { get; }

        Color SheetPanelDivider { get; }
    }
}
