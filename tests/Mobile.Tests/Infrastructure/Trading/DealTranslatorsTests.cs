/*
 * Checks two deal translators and a caching by-id service against one symbol repository and one
 * TestServer, all registered in TestContainer. Symbol 7 is missing until a test puts EURUSD in,
 * and that is how the failure and success cases are chosen. TestServer answers every request at
 * once with a timeout unless the test replaces Answer.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Deals;
using Common.Domain.Server;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Domain;
using Mobile.Tests.ViewModels.Trade;
using Xunit;

namespace Mobile.Tests.Infrastructure.Trading
{
    public class DealTranslatorsTests
    {
        private readonly TestSymbol _eurUsd = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"));
        private readonly TestSymbolRepository _symbols = new TestSymbolRepository();
        private readonly TestServer _server = new TestServer();
        private readonly IResolver _resolver;

        public DealTranslatorsTests()
        {
            _resolver = TestContainer.Build(_symbols, _server, new TestAccount(), new NoDealExtras());
        }

        /// <summary>
        /// Every proto deal uses symbol 7 and is a sell partial close of 1000 at 1.25; only the
        /// deal id varies.
        /// </summary>
        private static ProtoDeal Proto(long dealId) => new ProtoDeal
        {
            DealId = dealId, PositionId = 2, SymbolId = 7, TradeSide = ProtoTradeSide.Sell, Volume = 1000, ExecutionPrice = 1.25,
            PositionImpact = ProtoPositionImpact.PartialClose
        };

        [Fact]
        public async Task BothTranslatorsBuildTheSameDealWithItsSymbol()
        {
            _symbols.ById[7] = _eurUsd;
            IDeal deal = null;

            // The assertions below rely on this promise having completed by the time the next line
            // runs.
            _resolver.Resolve<IProtoDealToDealTranslator>().ToDomain(new[] { Proto(1) }).OnSuccess(r => deal = r.Items.Single());
            var result = await _resolver.Resolve<IDealTranslator2>().TranslateAsync(Proto(1), PublicCancellationToken.None);

            Assert.Equal((1L, 2L, TradeSide.Sell, 1000m, 1.25m, PositionImpact.PartialClose), (deal.DealId, deal.PositionId, deal.TradeSide, deal.Volume, deal.ExecutionPrice, deal.PositionImpact));
            Assert.Same(_eurUsd, deal.Symbol);
            // Assert.Equivalent compares member by member, so both translators must fill the same
            // fields.
            Assert.Equivalent(deal, result.Value);
        }

        [Fact]
        public async Task AnUnknownSymbolFailsAndACancelledTokenCancels()
        {
            var translator = _resolver.Resolve<IDealTranslator2>();
            // With symbol 7 missing, translation reports failure instead of throwing.
            Assert.False((await translator.TranslateAsync(Proto(1), PublicCancellationToken.None)).IsSuccess);

            var token = new PrivateCancellationToken();
            // A token cancelled before the call makes TranslateAsync throw TaskCanceledException.
            token.Cancel();
            await Assert.ThrowsAsync<TaskCanceledException>(() => translator.TranslateAsync(Proto(1), token));
        }

        [Fact]
        public void EntityIsCachedOnlyOnceFetchedAndTranslated()
        {
            var service = new DealByIdService(_server, _resolver.Resolve<IProtoDealToDealTranslator>());
            GetEntityResult<IDeal> Get()
            {
                GetEntityResult<IDeal> result = null;
                service.GetEntity(3).OnCompleted(r => result = r);
                return result;
            }

            // First call: the default answer is a timeout, so nothing is cached.
            Assert.False(Get().Succeed);
            _server.Answer = request => new OperationResultArgs(new DealByIdRes(Proto(((DealByIdReq) request).Id)), null);
            // Second call: the server answers, but symbol 7 is still unknown, so translation fails
            // and again nothing is cached.
            Assert.False(Get().Succeed);
            _symbols.ById[7] = _eurUsd;
            var fetched = Get().Entity;

            Assert.Equal(3, fetched.DealId);
            // The fourth Get returns the same instance without sending anything, so the server saw
            // only three requests.
            Assert.Same(fetched, Get().Entity);
            Assert.Equal(3, _server.Sent.Count);
        }
    }
}
