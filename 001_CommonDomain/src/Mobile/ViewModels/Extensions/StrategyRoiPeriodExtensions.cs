/*
 * Maps StrategyRoiPeriod values to time spans and to three sets of localized labels, and parses
 * one of those label sets back into a period. ToTimeSpan reads a static dictionary. The three
 * display methods use switch expressions that throw ArgumentOutOfRangeException for any value
 * outside the seven listed. ToStrategyRoiPeriod compares only against the labels that
 * ToFilterDisplayName returns, so a filter label round-trips. A long or short label parses only if
 * its text equals a filter label. All is the exception, because it uses MobileStrings.All in both
 * the short and the filter form.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Consists only of extension methods on StrategyRoiPeriod and string. Its only state is the
    /// static map below, which no shown code changes after type initialization.
    /// </summary>
    public static class StrategyRoiPeriodExtensions
    {
        /// <summary>
        /// Months and years are fixed day counts rather than calendar lengths: OneMonth is 30 days
        /// and OneYear is 365. All maps to TimeSpan.Zero instead of a length, so a caller computing
        /// now minus the span gets now itself. A period missing from this map makes ToTimeSpan
        /// throw KeyNotFoundException from the indexer, not ArgumentOutOfRangeException like the
        /// switch methods.
        /// </summary>
        private static readonly Dictionary<StrategyRoiPeriod, TimeSpan> _statisticPeriodToTimeSpanMap = new Dictionary<StrategyRoiPeriod, TimeSpan>
        {
            { StrategyRoiPeriod.OneDay, TimeSpan.FromDays(1) },
            { StrategyRoiPeriod.OneWeek, TimeSpan.FromDays(7) },
            { StrategyRoiPeriod.OneMonth, TimeSpan.FromDays(30) },
            { StrategyRoiPeriod.ThreeMonths, TimeSpan.FromDays(90) },
            { StrategyRoiPeriod.SixMonths, TimeSpan.FromDays(180) },
            { StrategyRoiPeriod.OneYear, TimeSpan.FromDays(365) },
            { StrategyRoiPeriod.All, TimeSpan.Zero }
        };

        /// <summary>
        /// Converts <see cref="StrategyRoiPeriod"/> to <see cref="TimeSpan"/>.
        /// </summary>
        public static TimeSpan ToTimeSpan(this StrategyRoiPeriod strategyRoiPeriod) => _statisticPeriodToTimeSpanMap[strategyRoiPeriod];

        /// <summary>
        /// Converts <see cref="StrategyRoiPeriod"/> to a string which describes the period using long form.
        /// </summary>
        public static string ToDisplayName(this StrategyRoiPeriod strategyRoiPeriod) => strategyRoiPeriod switch
        {
            StrategyRoiPeriod.All => MobileStrings.AllPeriod,
            StrategyRoiPeriod.OneDay => MobileStrings.LastDayPeriod,
            StrategyRoiPeriod.OneWeek => MobileStrings.Last7DaysPeriod,
            StrategyRoiPeriod.OneMonth => MobileStrings.Last30DaysPeriod,
            StrategyRoiPeriod.ThreeMonths => MobileStrings.Last90DaysPeriod,
            StrategyRoiPeriod.SixMonths => MobileStrings.Last180DaysPeriod,
            StrategyRoiPeriod.OneYear => MobileStrings.Last365DaysPeriod,
            _ => throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null)
        };

        /// <summary>
        /// Converts <see cref="StrategyRoiPeriod"/> to a string which describes the period using short form.
        /// </summary>
        public static string ToShortDisplayName(this StrategyRoiPeriod strategyRoiPeriod) => strategyRoiPeriod switch
        {
            StrategyRoiPeriod.All => MobileStrings.All,
            StrategyRoiPeriod.OneDay => MobileStrings.Period_1D,
            StrategyRoiPeriod.OneWeek => MobileStrings.Period_1W,
            StrategyRoiPeriod.OneMonth => MobileStrings.Period_1M,
            StrategyRoiPeriod.ThreeMonths => MobileStrings.Period_3M,
            StrategyRoiPeriod.SixMonths => MobileStrings.Period_6M,
            StrategyRoiPeriod.OneYear => MobileStrings.Period_1Y,
            _ => throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null)
        };

        /// <summary>
        /// Converts <see cref="StrategyRoiPeriod"/> to a string which describes the period.
        /// </summary>
        public static string ToFilterDisplayName(this StrategyRoiPeriod strategyRoiPeriod) => strategyRoiPeriod switch
        {
            StrategyRoiPeriod.All => MobileStrings.All,
            StrategyRoiPeriod.OneDay => MobileStrings.OneDay,
            StrategyRoiPeriod.OneWeek => MobileStrings.OneWeek,
            StrategyRoiPeriod.OneMonth => MobileStrings.OneMonth,
            StrategyRoiPeriod.ThreeMonths => MobileStrings.ThreeMonths,
            StrategyRoiPeriod.SixMonths => MobileStrings.SixMonths,
            StrategyRoiPeriod.OneYear => MobileStrings.OneYear,
            _ => throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null)
        };

        /// <summary>
        /// Converts string to <see cref="StrategyRoiPeriod"/>.
        /// </summary>
        public static StrategyRoiPeriod ToStrategyRoiPeriod(this string value)
        {
            // Each check uses string ==, which is an ordinal, case-sensitive comparison against
            // the MobileStrings values at call time. Checks run in order and the first match wins,
            // which only matters if two of these strings share the same text. A null value matches
            // nothing and falls through to the throw.
            if(value == MobileStrings.All)
            {
                return StrategyRoiPeriod.All;
            }
            if(value == MobileStrings.OneDay)
            {
                return StrategyRoiPeriod.OneDay;
            }
            if(value == MobileStrings.OneWeek)
            {
                return StrategyRoiPeriod.OneWeek;
            }
            if(value == MobileStrings.OneMonth)
            {
                return StrategyRoiPeriod.OneMonth;
            }
            if(value == MobileStrings.ThreeMonths)
            {
                return StrategyRoiPeriod.ThreeMonths;
            }
            if(value == MobileStrings.SixMonths)
            {
                return StrategyRoiPeriod.SixMonths;
            }
            if(value == MobileStrings.OneYear)
            {
                return StrategyRoiPeriod.OneYear;
            }
            // Any unmatched text ends here, including a long or short display name whose text
            // differs from every filter label. The single argument becomes the exception message,
            // so the message is the input text itself.
            throw new ArgumentException(value);
        }
    }
}
