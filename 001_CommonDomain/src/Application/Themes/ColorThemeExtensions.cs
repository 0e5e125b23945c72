using System;

namespace Common.Domain.Application.Themes
{
    public static class ColorThemeExtensions
    {
        /// <summary>
        /// The theme's name as analytic events carry it, e.g. "dark".
        /// </summary>
        public static string ToAnalyticString(this ColorTheme colorTheme)
        {
            switch (colorTheme)
            {
                case ColorTheme.Dark:
                    return "dark";
                default:
                    throw new ArgumentOutOfRangeException(nameof(colorTheme), colorTheme, null);
            }
        }
    }
}
