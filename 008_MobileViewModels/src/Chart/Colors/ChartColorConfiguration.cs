using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's colours of one theme: labels are one foreground at full, half and quarter
    /// strength over the sheet background.
    /// </summary>
    public sealed class ChartColorConfiguration : IChartColorConfiguration
    {
        #region Construction

        public static readonly ChartColorConfiguration Light = new ChartColorConfiguration(
            Color.FromArgb(0xFF, 0x20, 0x20, 0x20), Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF), Color.FromArgb(0xFF, 0xE0, 0xE0, 0xE0));

        public static readonly ChartColorConfiguration Dark = new ChartColorConfiguration(
            Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0), Color.FromArgb(0xFF, 0x1E, 0x22, 0x2A), Color.FromArgb(0xFF, 0x33, 0x38, 0x42));

        private ChartColorConfiguration(Color foreground, Color background, Color divider)
        {
            MenuLabelForeground = foreground;
            MenuLabelForeground_HalfTransparent = Color.FromArgb(0x80, foreground.R, foreground.G, foreground.B);
            MenuLabelForeground_QuarterTransparent = Color.FromArgb(0xBF, foreground.R, foreground.G, foreground.B);
            HintTextColor = MenuLabelForeground_HalfTransparent;
            ToolsPanelTint = MenuLabelForeground_HalfTransparent;
            SheetPanelBackground = background;
            SheetPanelDivider = divider;
        }

        #endregion

        #region Properties

        public Color ActiveHintTextColor => MenuLabelAccentForeground;

        public Color HintTextColor { get; }

        public Color MenuLabelAccentForeground { get; } = Color.FromArgb(0xFF, 0x1E, 0x88, 0xE5);

        public Color MenuLabelForeground { get; }

        public Color MenuLabelForeground_HalfTransparent { get; }

        public Color MenuLabelForeground_QuarterTransparent { get; }

        public Color SheetPanelBackground { get; }

        public Color SheetPanelDivider { get; }

        public Color ToolsPanelTint { get; }

        #endregion
    }
}
