/*
 * Tests WatchlistSymbolWrapper. It starts with a cached item built from the saved memento and asks
 * the symbol repository for the server symbol only once the repository raises Ready. The answer
 * becomes a server item that keeps the saved sort order and raises SymbolItemChanged once. A reply
 * to an older request is dropped once a newer request has gone out.
 */
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class WatchlistSymbolWrapperTests
    {
        [Fact]
        public void ServerSymbolReplacesTheSavedItemAndKeepsItsPlace()
        {
            var symbols = new TestSymbolRepository();
            var wrapper = new WatchlistSymbolWrapper(new WatchlistSymbolMemento { SymbolName = "EURUSD", SortOrder = 3 },
                new WatchlistSymbolItemFactory(), symbols, new PrivateCancellationTokenFactory());
            var changes = 0;
            wrapper.SymbolItemChanged += () => changes++;

            Assert.IsType<CachedWatchlistSymbolItem>(wrapper.WatchlistSymbolItem);
            // The repository is not ready yet, so the wrapper has asked for nothing.
            Assert.Empty(symbols.Requests);

            symbols.IsReady = true;
            symbols.Requests[0].Promise.RaiseCompleted(new GetSymbolModelResult(new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"))));

            Assert.IsType<ServerWatchlistSymbolItem>(wrapper.WatchlistSymbolItem);
            // The saved sort order of 3 carries over to the server item.
            Assert.Equal(3, wrapper.WatchlistSymbolItem.SortOrder);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void StaleReplyAfterANewerRequestIsDropped()
        {
            var symbols = new TestSymbolRepository { IsReady = true };
            var wrapper = new WatchlistSymbolWrapper(new WatchlistSymbolMemento { SymbolName = "EURUSD" },
                new WatchlistSymbolItemFactory(), symbols, new PrivateCancellationTokenFactory());

            // IsReady is already true, but setting it again still raises Ready, so a second
            // request goes out before the first one is answered.
            symbols.IsReady = true;
            symbols.Requests[0].Promise.RaiseCompleted(new GetSymbolModelResult(new TestSymbol(null, null)));

            // The reply to the first request came after the second request, so the wrapper ignores
            // it and keeps the cached item.
            Assert.Equal(2, symbols.Requests.Count);
            Assert.IsType<CachedWatchlistSymbolItem>(wrapper.WatchlistSymbolItem);
        }
    }
}
