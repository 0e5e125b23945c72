using System;
using System.Collections.Generic;
using Core.Framework.Extension.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    public static class EquityChartPointCalculator
    {
        /// <summary>
        /// One point per equity, in their order, spread evenly from the left edge to
        /// <paramref name="width"/>; a single equity stands at the left edge.
        /// </summary>
        public static IReadOnlyList<TPoint> CreatePoints<TPoint>(
            IYTransformation yTransformation,
            IReadOnlyList<Common.Domain.Copy.Equity.Equity> equities,
            int width,
            Func<Common.Domain.Copy.Equity.Equity, double> value,
            Func<float, float, TPoint> createPoint)
        {
            var points = new List<TPoint>(equities.Count);
            var step = equities.Count > 1 ? (float)width / (equities.Count - 1) : 0f;
            for (var i = 0; i < equities.Count; i++)
            {
                points.Add(createPoint(i * step, yTransformation.GetY(value(equities[i]))));
            }

            return points;
        }
    }
}
