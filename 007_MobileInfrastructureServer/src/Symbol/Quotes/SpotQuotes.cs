/*
 * Shares the trading server's spot quote stream among many subscribers by counting, per symbol id,
 * how many live subscriptions hold it. Subscribing raises the counts and asks the server for the
 * symbols, while a subscription's Unsubscribe lowers them and asks the server to drop only those
 * that reach zero. Each incoming spot is resolved to its symbol model through the symbol
 * repository, kept as the latest quote for GetQuote and passed on through QuoteReceived. When the
 * link becomes ready again, every held symbol is asked for anew.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    /// <summary>
    /// The spot quotes of the trading server: a symbol's quotes come while at least one
    /// subscription holds it, also on the link of another account, and the latest quote of each
    /// symbol is kept. The trader's spread settings are not in this build: quotes are not shifted.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISpotQuoteSubscriptionManager), typeof(ISpotQuoteReceiveClient), typeof(IShiftedQuotesProvider))]
    public sealed class SpotQuotes : ISpotQuoteSubscriptionManager, ISpotQuoteReceiveClient, IShiftedQuotesProvider
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        /// <summary>
        /// Latest bid and ask per symbol, keyed by the repository's symbol model instance.
        /// </summary>
        private readonly ConcurrentDictionary<ISymbol, ShiftedQuote> _quotes = new ConcurrentDictionary<ISymbol, ShiftedQuote>();
        /// <summary>
        /// Symbol id to the number of subscriptions holding it; guarded by locking on itself.
        /// </summary>
        private readonly Dictionary<long, int> _subscriptions = new Dictionary<long, int>();
        private readonly ISymbolRepository _symbolRepository;

        #endregion

        #region Construction

        public SpotQuotes(IServerCommunicator communicator, ISymbolRepository symbolRepository)
        {
            _communicator = communicator;
            _symbolRepository = symbolRepository;
            _communicator.RegisterCallback<ProtoSpotEvent>(OnSpot);
            _communicator.Ready += OnReady;
        }

        #endregion

        public event Action<ISpotQuote> QuoteReceived;

        #region Methods

        public ISubscription SubscribeToSymbols(ISymbol[] symbols)
        {
            // Symbols are matched by name against the repository's models to get their ids; a name
            // the repository doesn't list gives no id.
            var ids = _symbolRepository.Symbols.OfType<SymbolModel>().Where(symbol => symbols.Any(s => s.Name == symbol.Name)).Select(symbol => symbol.Id).ToArray();
            var request = new ProtoSubscribeSpotsReq();
            lock (_subscriptions)
            {
                foreach (var id in ids)
                {
                    // A missing id counts as 0, so the first subscription stores 1 and a second
                    // one for the same symbol stores 2.
                    _subscriptions[id] = _subscriptions.GetValueOrDefault(id) + 1;
                }
            }

            request.SymbolId.AddRange(ids);
            _communicator.SendRequest(request);
            // The subscription keeps its own id array, so it lowers exactly the counts it raised.
            return new Subscription(() => Unsubscribe(ids));
        }

        public ShiftedQuote GetQuote(ISymbol symbol)
        {
            return _quotes.GetValueOrDefault(symbol);
        }

        private void Unsubscribe(long[] ids)
        {
            var request = new ProtoUnsubscribeSpotsReq();
            lock (_subscriptions)
            {
                foreach (var id in ids)
                {
                    // Example: two subscriptions hold id 7; the first Unsubscribe lowers 2 to 1
                    // and sends nothing for it, the second lowers 1 to 0, removes it and puts 7 in
                    // the request.
                    if (--_subscriptions[id] == 0)
                    {
                        _subscriptions.Remove(id);
                        request.SymbolId.Add(id);
                    }
                }
            }

            _communicator.SendRequest(request);
        }

        /// <summary>
        /// A new link knows none of the subscriptions.
        /// </summary>
        private void OnReady()
        {
            var request = new ProtoSubscribeSpotsReq();
            lock (_subscriptions)
            {
                // The keys are copied under the lock, so the request is built from one consistent
                // set.
                request.SymbolId.AddRange(_subscriptions.Keys);
            }

            if (request.SymbolId.Count > 0)
            {
                _communicator.SendRequest(request);
            }
        }

        private void OnSpot(ProtoSpotEvent spot, string clientMessageId)
        {
            // The look-up waits until the repository has loaded its symbols, so spots that arrive
            // earlier are handled once the list is in.
            _symbolRepository.GetSymbolModelById(spot.SymbolId, PublicCancellationToken.None).OnSuccess(result =>
            {
                var symbol = (SymbolModel)result.SymbolModel;
                // Bid and ask arrive as doubles and take the symbol's digits; the ShiftedQuote
                // below gets the same prices unchanged.
                var quote = new SpotQuote(symbol.Name, new Quote((decimal)spot.Bid, symbol.Digits), new Quote((decimal)spot.Ask, symbol.Digits));
                _quotes[symbol] = new ShiftedQuote(quote.Bid.Price, quote.Ask.Price);
                QuoteReceived?.Invoke(quote);
            });
        }

        #endregion

        private sealed class SpotQuote : ISpotQuote
        {
            public SpotQuote(string symbolName, Quote bid, Quote ask)
            {
                SymbolName = symbolName;
                Bid = bid;
                Ask = ask;
            }

            public string SymbolName { get; }

            public Quote Bid { get; }

            public Quote Ask { get; }
        }

        private sealed class Subscription : ISubscription
        {
            private readonly Action _unsubscribe;

            public Subscription(Action unsubscribe)
            {
                _unsubscribe = unsubscribe;
            }

            public void Unsubscribe()
            {
                _unsubscribe();
            }
        }
    }
}
