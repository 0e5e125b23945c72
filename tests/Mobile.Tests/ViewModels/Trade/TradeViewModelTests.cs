/*
 * Checks a deal detail row that refreshes its value only on request. It also checks the range view
 * model, which keeps From at or below To inside its bounds, and two converters for percentages and
 * position impacts.
 */
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items;
using Mobile.ViewModels.Controls.RangeSlider;
using Mobile.ViewModels.Converters;
using Xunit;

namespace Mobile.Tests.ViewModels.Trade
{
    public class TradeViewModelTests
    {
        [Fact]
        public void DealDetailRowShowsItsValueAgainOnlyWhenItChanged()
        {
            var value = 1;
            var row = new TextInfoItemViewModel("Profit", () => value);
            var changed = new List<string>();
            row.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            value = 2;
            // The row still shows 1 because it reads its getter only on UpdateValue, and the
            // second call with an unchanged value raises nothing.
            Assert.Equal(1, row.Value);
            row.UpdateValue();
            row.UpdateValue();
            Assert.Equal(2, row.Value);
            Assert.Equal(new[] { nameof(row.Value) }, changed);
        }

        [Fact]
        public void RangeKeepsFromNotAboveToWithinTheBounds()
        {
            using var resolver = TestContainer.Build();
            using var range = resolver.Resolve<IRangeViewModelFactory>().Create(2m, 5m, 0m, 10m);
            var changed = new List<string>();
            range.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            range.From = 8m;
            // From 8 pushes To up from 5 to 8; To 3 is then raised to From, so To is reported
            // twice.
            range.To = 3m;
            Assert.Equal((8m, 8m), (range.From, range.To));
            Assert.Equal(new[] { "From", "To", "To" }, changed);

            // -4 is cut to the lower bound 0, and Reset restores From and To to the bounds 0 and
            // 10.
            range.From = -4m;
            Assert.Equal(0m, range.From);
            range.Reset();
            Assert.Equal((0m, 10m), (range.From, range.To));
        }

        [Fact]
        public void ConvertersShowPercentOrADashAndTheImpactsText()
        {
            // Invariant culture keeps the decimal point in the expected text; 12.346 is rounded to
            // two places.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var percent = NullableDecimalToPercentConverter.Instance;
            var impact = PositionImpactLocalizationConverter.Instance;

            Assert.Equal("12.35%", percent.Convert(12.346m, typeof(string), null, null));
            Assert.Equal("—", percent.Convert(null, typeof(string), null, null));
            Assert.Equal("Partial close", impact.Convert(PositionImpact.PartialClose, typeof(string), null, null));
        }
    }
}
