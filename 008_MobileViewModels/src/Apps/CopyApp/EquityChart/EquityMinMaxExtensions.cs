using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    public static class EquityMinMaxExtensions
    {
        /// <summary>
        /// The range of every value the chart draws: equity, balance and the equity band.
        /// </summary>
        public static MinMax GetMinMaxByAllValues(this IReadOnlyList<Common.Domain.Copy.Equity.Equity> equities)
        {
            var values = equities.SelectMany(e => new[] { e.EquityValue, e.Balance, e.MinEquity, e.MaxEquity }).ToArray();
            return new MinMax(values.Min(), values.Max());
        }

        /// <summary>
        /// The range widened to whole steps of its own order of magnitude: 980 to 1130 gives 900
        /// to 1200. A flat range gets one step on either side.
        /// </summary>
        public static MinMax GetRoundedEquityMinMax(this MinMax minMax)
        {
            var range = minMax.Max - minMax.Min;
            var magnitude = range > 0 ? range : Math.Max(Math.Abs(minMax.Max), 1);
            var step = Math.Pow(10, Math.Floor(Math.Log10(magnitude)));
            var min = Math.Floor(minMax.Min / step) * step;
            var max = Math.Ceiling(minMax.Max / step) * step;
            return min < max ? new MinMax(min, max) : new MinMax(min - step, max + step);
        }
    }
}
