/*
 * Maps strategy ROI periods to time spans and to three sets of localized labels, and maps filter
 * labels back to periods. ToFilterDisplayName and ToStrategyRoiPeriod use the same MobileStrings
 * entries, so a filter label converts back to its period as long as those strings are distinct.
 * The long labels and short labels are not recognised by the reverse lookup, except
 * MobileStrings.All. Unknown periods throw ArgumentOutOfRangeException in the label methods, and
 * unmatched strings throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class StrategyRoiPeriodExtensions
    {
        /// <summary>
        /// Month and year periods are fixed day counts (30, 90, 180, 365), not calendar lengths.
        /// Max maps to TimeSpan.Zero rather than to a length.
        /// </summary>
        private static readonly Dictionary<StrategyRoiPeriod, TimeSpan> _statisticPeriodToTimeSpanMap =
            new Dictionary<StrategyRoiPeriod, TimeSpan>
            {
                { StrategyRoiPeriod.OneDay, TimeSpan.FromDays(1) },
                { StrategyRoiPeriod.OneWeek, TimeSpan.FromDays(7) },
                { StrategyRoiPeriod.OneMonth, TimeSpan.FromDays(30) },
                { StrategyRoiPeriod.ThreeMonths, TimeSpan.FromDays(90) },
                { StrategyRoiPeriod.SixMonths, TimeSpan.FromDays(180) },
                { StrategyRoiPeriod.OneYear, TimeSpan.FromDays(365) },
                { StrategyRoiPeriod.Max, TimeSpan.Zero }
            };

        public static TimeSpan ToTimeSpan(this StrategyRoiPeriod strategyRoiPeriod)
        {
            // The indexer throws KeyNotFoundException for a period missing from the map, unlike
            // the label methods, which throw ArgumentOutOfRangeException.
            return _statisticPeriodToTimeSpanMap[strategyRoiPeriod];
        }

        /// <summary>
        /// Long labels: for example, OneWeek gives Last7DaysPeriod. The day counts in these
        /// resource names match the spans in the map.
        /// </summary>
        public static string ToDisplayName(this StrategyRoiPeriod strategyRoiPeriod)
        {
            switch (strategyRoiPeriod)
            {
                case StrategyRoiPeriod.Max:
                    return MobileStrings.AllPeriod;

                case StrategyRoiPeriod.OneDay:
                    return MobileStrings.LastDayPeriod;

                case StrategyRoiPeriod.OneWeek:
                    return MobileStrings.Last7DaysPeriod;

                case StrategyRoiPeriod.OneMonth:
                    return MobileStrings.Last30DaysPeriod;

                case StrategyRoiPeriod.ThreeMonths:
                    return MobileStrings.Last90DaysPeriod;

                case StrategyRoiPeriod.SixMonths:
                    return MobileStrings.Last180DaysPeriod;

                case StrategyRoiPeriod.OneYear:
                    return MobileStrings.Last365DaysPeriod;

                default:
                    throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null);
            }
        }

        /// <summary>
        /// Compact labels such as Period_1W. Max shares MobileStrings.All with the filter labels.
        /// </summary>
        public static string ToShortDisplayName(this StrategyRoiPeriod strategyRoiPeriod)
        {
            switch (strategyRoiPeriod)
            {
                case StrategyRoiPeriod.Max:
                    return MobileStrings.All;

                case StrategyRoiPeriod.OneDay:
                    return MobileStrings.Period_1D;

                case StrategyRoiPeriod.OneWeek:
                    return MobileStrings.Period_1W;

                case StrategyRoiPeriod.OneMonth:
                    return MobileStrings.Period_1M;

                case StrategyRoiPeriod.ThreeMonths:
                    return MobileStrings.Period_3M;

                case StrategyRoiPeriod.SixMonths:
                    return MobileStrings.Period_6M;

                case StrategyRoiPeriod.OneYear:
                    return MobileStrings.Period_1Y;

                default:
                    throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null);
            }
        }

        /// <summary>
        /// Filter labels, the only set that ToStrategyRoiPeriod parses back.
        /// </summary>
        public static string ToFilterDisplayName(this StrategyRoiPeriod strategyRoiPeriod)
        {
            switch (strategyRoiPeriod)
            {
                case StrategyRoiPeriod.Max:
                    return MobileStrings.All;

                case StrategyRoiPeriod.OneDay:
                    return MobileStrings.OneDay;

                case StrategyRoiPeriod.OneWeek:
                    return MobileStrings.OneWeek;

                case StrategyRoiPeriod.OneMonth:
                    return MobileStrings.OneMonth;

                case StrategyRoiPeriod.ThreeMonths:
                    return MobileStrings.ThreeMonths;

                case StrategyRoiPeriod.SixMonths:
                    return MobileStrings.SixMonths;

                case StrategyRoiPeriod.OneYear:
                    return MobileStrings.OneYear;

                default:
                    throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null);
            }
        }

        /// <summary>
        /// Uses ordinal string equality against the current localized strings, so text produced
        /// under another language does not match and throws. Checks run in order, so if two strings
        /// were equal the earlier period would win.
        /// </summary>
        public static StrategyRoiPeriod ToStrategyRoiPeriod(this string value)
        {
            if (value == MobileStrings.All)
                return StrategyRoiPeriod.Max;

            if (value == MobileStrings.OneDay)
                return StrategyRoiPeriod.OneDay;

            if (value == MobileStrings.OneWeek)
                return StrategyRoiPeriod.OneWeek;

            if (value == MobileStrings.OneMonth)
                return StrategyRoiPeriod.OneMonth;

            if (value == MobileStrings.ThreeMonths)
                return StrategyRoiPeriod.ThreeMonths;

            if (value == MobileStrings.SixMonths)
                return StrategyRoiPeriod.SixMonths;

            if (value == MobileStrings.OneYear)
                return StrategyRoiPeriod.OneYear;

            // The exception message is the unmatched input itself. Null input matches nothing and
            // also ends up here.
            throw new ArgumentException(value);
        }
    }
}
