/*
 * Checks the StrategyRoiPeriod extensions. Each period maps to a span of days and has non-empty
 * display and short labels, and its filter label parses back to the same period. An unknown label
 * throws ArgumentException.
 */
using System;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Extensions;
using Xunit;

namespace Mobile.Tests.Copy
{
    public sealed class StrategyRoiPeriodExtensionsTests
    {
        [Theory]
        [InlineData(StrategyRoiPeriod.OneWeek, 7)]
        [InlineData(StrategyRoiPeriod.Max, 0)]
        public void EachPeriodHasItsDaysAndLabelsAndItsFilterLabelReadsBack(StrategyRoiPeriod period, int days)
        {
            // Max maps to a zero span.
            Assert.Equal(TimeSpan.FromDays(days), period.ToTimeSpan());
            Assert.False(string.IsNullOrEmpty(period.ToDisplayName()));
            Assert.False(string.IsNullOrEmpty(period.ToShortDisplayName()));
            Assert.Equal(period, period.ToFilterDisplayName().ToStrategyRoiPeriod());
        }

        [Fact]
        public void AnUnknownFilterLabelThrows()
        {
            Assert.Throws<ArgumentException>(() => "no such period".ToStrategyRoiPeriod());
        }
    }
}
