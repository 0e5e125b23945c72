using System;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ChartOptionExtensions
    {
        /// <summary>
        /// True when every bit of <paramref name="flag"/> is set in <paramref name="options"/>.
        /// </summary>
        public static bool HasBitFlag(this ChartOption options, ChartOption flag)
        {
            return (options & flag) == flag;
        }

        public static string ToDisplayName(this ChartOption chartOption)
        {
            switch (chartOption)
            {
                case ChartOption.InvertMainChartBackgroundColor:
                    return MobileStrings.ChartOption_InvertMainChartBackgroundColor;
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartOption), chartOption, null);
            }
        }
    }
}
