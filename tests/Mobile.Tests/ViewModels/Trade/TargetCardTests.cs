using System.Linq;
using Common.Domain.Blotter.Events;
using Core.Container;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Xunit;

namespace Mobile.Tests.ViewModels.Trade
{
    public class TargetCardTests
    {
        private static ITargetCardContentViewModel CreateCard(TestTargetCardParts parts)
        {
            var resolver = TestContainer.Build(parts, parts.Screen);
            return resolver.Resolve<IFactory<ITargetBlotterItem, ITargetCardContentViewModel>>().Create(parts);
        }

        [Fact]
        public void CardHoldsQuotesOnlyWhileShown()
        {
            var parts = new TestTargetCardParts { SymbolModel = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD")) };
            var card = CreateCard(parts);
            Assert.True(parts.Screen.IsActive);
            Assert.Equal("Medium term", card.Term);
            Assert.Empty(parts.Subscribed);

            card.IsInVisibleArea = true;
            card.IsInVisibleArea = true;
            Assert.Same(parts.SymbolModel, Assert.Single(parts.Subscribed).Single());
            card.IsInVisibleArea = false;
            Assert.Equal(1, parts.Unsubscribed);

            card.IsInVisibleArea = true;
            card.Dispose();
            card.IsInVisibleArea = false;
            card.IsInVisibleArea = true;
            Assert.Equal(2, parts.Subscribed.Count);
            Assert.Equal(2, parts.Unsubscribed);
        }

        [Fact]
        public void CardWithoutSymbolHasNoTradeFormButOpensDetails()
        {
            var parts = new TestTargetCardParts();
            var card = CreateCard(parts);

            card.IsInVisibleArea = true;
            card.ShowDetailsCommand.Execute(null);
            card.Dispose();

            Assert.Null(card.TradeViewModel);
            Assert.Empty(parts.Subscribed);
            Assert.Same(parts.Screen, Assert.Single(parts.Pushed));
        }
    }
}
