/*
 * Two helpers over ChartOption: one tests whether a value includes a combination of flags, and the
 * other maps each listed option to its localized label.
 */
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
            // The mask keeps only the bits of flag that are set. For example, AskLine|Grid with
            // flag AskLine gives AskLine, so the result is true, while flag AskLine|BidLine also
            // gives AskLine and the result is false. A flag of zero always yields true.
            return (options & flag) == flag;
        }

        /// <summary>
        /// Any value without a case here throws, so a newly added option needs a case before its
        /// label can be shown.
        /// </summary>
        public static string ToDisplayName(this ChartOption chartOption)
        {
            switch (chartOption)
            {
                case ChartOption.InvertMainChartBackgroundColor:
                    return MobileStrings.ChartOption_InvertMainChartBackgroundColor;
                case ChartOption.AskLine:
                    return MobileStrings.ChartOption_AskLine;
                case ChartOption.BidLine:
                    return MobileStrings.ChartOption_BidLine;
                case ChartOption.Positions:
                    return MobileStrings.ChartOption_Positions;
                case ChartOption.Orders:
                    return MobileStrings.ChartOption_Orders;
                case ChartOption.PeriodSeparators:
                    return MobileStrings.ChartOption_PeriodSeparators;
                case ChartOption.TickVolume:
                    return MobileStrings.ChartOption_TickVolume;
                case ChartOption.Targets:
                    return MobileStrings.ChartOption_Targets;
                case ChartOption.PriceAlerts:
                    return MobileStrings.ChartOption_PriceAlerts;
                case ChartOption.Grid:
                    return MobileStrings.ChartOption_Grid;
                case ChartOption.Vibration:
                    return MobileStrings.ChartOption_Vibration;
                case ChartOption.ManualDrawing:
                    return MobileStrings.ChartOption_ManualDrawing;
                case ChartOption.IndicatorTitles:
                    return MobileStrings.ChartOption_IndicatorTitles;
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartOption), chartOption, null);
            }
        }
    }
}
