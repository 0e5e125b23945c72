using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's colours of one theme.
    /// </summary>
    public sealed class ChartColorConfiguration : IChartColorConfiguration
    {
        #region Instances

        public static readonly ChartColorConfiguration Light = new(foreground: Rgb(0x21, 0x21, 0x21), background: Rgb(0xFF, 0xFF, 0xFF),
            panel: Rgb(0xF7, 0xF7, 0xF7), divider: Rgb(0xE0, 0xE0, 0xE0), accent: Rgb(0x1E, 0x88, 0xE5), icon: Rgb(0x75, 0x75, 0x75));

        public static readonly ChartColorConfiguration Dark = new(foreground: Rgb(0xEE, 0xEE, 0xEE), background: Rgb(0x12, 0x12, 0x12),
            panel: Rgb(0x1E, 0x1E, 0x1E), divider: Rgb(0x33, 0x33, 0x33), accent: Rgb(0x42, 0xA5, 0xF5), icon: Rgb(0xBD, 0xBD, 0xBD));

        #endregion

        #region Constructors

        private ChartColorConfiguration(Color foreground, Color background, Color panel, Color divider, Color accent, Color icon)
        {
            MenuLabelForeground = foreground;
            MenuLabelForeground_HalfTransparent = Color.FromArgb(0x80, foreground.R, foreground.G, foreground.B);
            MenuLabelForeground_QuarterTransparent = Color.FromArgb(0xC0, foreground.R, foreground.G, foreground.B);
            Background = background;
            SheetPanelBackground = panel;
            SheetPanelDivider = divider;
            OptionRingOff = divider;
            MenuLabelAccentForeground = accent;
            ActiveHintTextColor = accent;
            HintTextColor = MenuLabelForeground_HalfTransparent;
            IconColor = icon;
            ToolsPanelTint = icon;
        }

        #endregion

        #region Properties

        public Color ActiveHintTextColor { get; }
        public Color Background { get; }
        public Color HintTextColor { get; }
        public Color IconColor { get; }
        public Color MenuLabelAccentForeground { get; }
        public Color MenuLabelForeground { get; }
        public Color MenuLabelForeground_HalfTransparent { get; }
        public Color MenuLabelForeground_QuarterTransparent { get; }
        public Color OptionRingOff { get; }
        public Color SheetPanelBackground { get; }
        public Color SheetPanelDivider { get; }
        public Color ToolsPanelTint { get; }

        #endregion

        private static Color Rgb(byte r, byte g, byte b) => Color.FromArgb(0xFF, r, g, b);
    }
}
