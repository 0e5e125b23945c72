// Stand-in for the trading server behind the proxy hub: trader accounts, symbols and their quotes,
// orders, positions and deals, answered from the servers' state. Quotes move by a random walk on
// a timer and reach the links that subscribed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Connection.Protobuf;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Google.Protobuf;

namespace Servers
{
    /// <summary>
    /// A link is authorized for one trader account with a sign-in token of its user. Each request
    /// and each tick of the quotes works on the state under its lock. Accounts are netted: one
    /// position per symbol, in the deposit asset's terms at a leverage of 1:100.
    /// </summary>
    public sealed class TradingServer : IHubService, IDisposable
    {
        #region Fields

        private const double Leverage = 100;

        private readonly Random _random = new Random();
        private readonly Dictionary<HubLink, Session> _sessions = new Dictionary<HubLink, Session>();
        private readonly ServerState _state;
        private readonly Timer _timer;
        private long _lastId;

        #endregion

        #region Construction

        public TradingServer(ServerState state)
        {
            _state = state;
            _lastId = state.Traders.SelectMany(t => t.Orders.Select(o => o.Id).Concat(t.Deals.SelectMany(d => new[] { d.Id, d.PositionId }))).DefaultIfEmpty().Max();
            _timer = new Timer(_ => Tick(), null, 250, 250);
        }

        #endregion

        #region IHubService

        public IProtobufTypesMapModule Map { get; } = new ServerMessagesMapModule();

        /// <summary>
        /// Each quote that a tick computes: the symbol's name, bid and ask.
        /// </summary>
        public event Action<string, double, double> Quoted;

        public void Handle(HubLink link, IMessage message, string clientMsgId)
        {
            lock (_state)
            {
                link.Send(Answer(link, message), clientMsgId);
            }
        }

        #endregion

        public void Dispose()
        {
            _timer.Dispose();
        }

        #region Methods

        private IMessage Answer(HubLink link, IMessage message)
        {
            if (message is ProtoTraderAuthReq auth)
            {
                return Authorize(link, auth);
            }

            if (!_sessions.TryGetValue(link, out var session))
            {
                return Refuse("NOT_AUTHORIZED", "The link is not authorized for a trader account.");
            }

            var trader = session.Trader;
            switch (message)
            {
                case ProtoTraderReq:
                    return new ProtoTraderRes { Trader = ToProto(trader) };
                case ProtoServerTimeReq:
                    return new ProtoServerTimeRes { Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                case ProtoSymbolsListReq:
                    var symbols = new ProtoSymbolsListRes();
                    symbols.AssetClass.AddRange(_state.AssetClasses.Select(c => new ProtoAssetClass { Id = c.Id, Name = c.Name, TradeInLots = c.TradeInLots }));
                    symbols.AssetName.AddRange(_state.Assets);
                    symbols.Symbol.AddRange(_state.Symbols.Select(s => new ProtoSymbol
                    {
                        SymbolId = s.Id, Name = s.Name, Description = s.Description, Digits = s.Digits, AssetClassId = s.AssetClassId, BaseAssetName = s.BaseAsset,
                        QuoteAssetName = s.QuoteAsset, MinVolume = s.MinVolume, StepVolume = s.StepVolume, MinCommissionAssetName = s.MinCommissionAsset
                    }));
                    return symbols;
                case ProtoDealListReq:
                    var deals = new ProtoDealListRes();
                    deals.Deal.AddRange(trader.Deals.Select(ToProto));
                    return deals;
                case ProtoOrderListReq:
                    var orders = new ProtoOrderListRes();
                    orders.Order.AddRange(trader.Orders.Select(ToProto));
                    return orders;
                case ProtoSubscribeSpotsReq request:
                    session.Spots.UnionWith(request.SymbolId);
                    return new ProtoSubscribeSpotsRes();
                case ProtoUnsubscribeSpotsReq request:
                    session.Spots.ExceptWith(request.SymbolId);
                    return new ProtoUnsubscribeSpotsRes();
                case ProtoNewOrderReq request:
                    return PlaceOrder(trader, request);
                case ProtoPositionListReq:
                    var positions = new ProtoPositionListRes();
                    positions.Position.AddRange(trader.Positions.Select(ToProto));
                    return positions;
                case ProtoClosePositionReq request:
                    var position = trader.Positions.FirstOrDefault(p => p.Id == request.PositionId);
                    if (position == null)
                    {
                        return Refuse("POSITION_NOT_FOUND", $"There is no open position {request.PositionId}.");
                    }

                    var volume = request.Volume == 0 ? Math.Abs(position.Volume) : Math.Min(request.Volume, Math.Abs(position.Volume));
                    if (RefuseVolume(Symbol(position.Symbol), volume) is { } wrong)
                    {
                        return wrong;
                    }

                    var close = Close(trader, position, volume);
                    SendToTrader(trader, new ProtoTraderUpdateEvent { Trader = ToProto(trader) });
                    return close;
                case ProtoAmendPositionSltpReq request:
                    var protectedPosition = trader.Positions.FirstOrDefault(p => p.Id == request.PositionId);
                    if (protectedPosition == null)
                    {
                        return Refuse("POSITION_NOT_FOUND", $"There is no open position {request.PositionId}.");
                    }

                    protectedPosition.StopLoss = request.HasStopLoss ? request.StopLoss : null;
                    protectedPosition.TakeProfit = request.HasTakeProfit ? request.TakeProfit : null;
                    return new ProtoAmendPositionSltpRes { Position = ToProto(protectedPosition) };
                case ProtoCancelOrderReq request:
                    var cancelled = trader.Orders.FirstOrDefault(o => o.Id == request.OrderId);
                    if (cancelled == null)
                    {
                        return Refuse("ORDER_NOT_FOUND", $"There is no pending order {request.OrderId}.");
                    }

                    trader.Orders.Remove(cancelled);
                    return new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderCancelled, Order = ToProto(cancelled) };
                case ProtoAmendOrderReq request:
                    var amended = trader.Orders.FirstOrDefault(o => o.Id == request.OrderId);
                    if (amended == null)
                    {
                        return Refuse("ORDER_NOT_FOUND", $"There is no pending order {request.OrderId}.");
                    }

                    if (RefuseVolume(Symbol(amended.Symbol), request.Volume) is { } abnormal)
                    {
                        return abnormal;
                    }

                    (amended.Volume, amended.Price) = (request.Volume, request.Price);
                    return new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderReplaced, Order = ToProto(amended) };
                case ProtoSymbolTargetsReq request:
                    return Symbol(request.SymbolName) is { } targeted
                        ? ToTargets(targeted)
                        : Refuse("SYMBOL_NOT_FOUND", $"There is no symbol {request.SymbolName}.");
                case ProtoWatchlistReq:
                    return ToWatchlist(trader);
                case ProtoSaveWatchlistReq request:
                    trader.Watchlist = request.SymbolName.ToList();
                    return ToWatchlist(trader);
                default:
                    return Refuse("UNSUPPORTED_MESSAGE", $"{message.Descriptor.Name} is not served.");
            }
        }

        /// <summary>
        /// The token must be one that the identity server issued, to a user that the account is
        /// linked to.
        /// </summary>
        private IMessage Authorize(HubLink link, ProtoTraderAuthReq request)
        {
            var user = _state.Tokens.TryGetValue(request.AuthToken, out var email) ? _state.FindUser(email) : null;
            if (user == null)
            {
                return Refuse("CH_ACCESS_TOKEN_INVALID", "The sign-in has expired. Please sign in again.");
            }

            var trader = user.TraderLogins.Contains(request.TraderLogin) ? _state.Traders.FirstOrDefault(t => t.Login == request.TraderLogin) : null;
            if (trader == null)
            {
                return Refuse("ACCOUNT_NOT_LINKED", $"The account {request.TraderLogin} is not linked to {user.Email}.");
            }

            _sessions[link] = new Session(trader);
            return new ProtoTraderAuthRes { Trader = ToProto(trader) };
        }

        /// <summary>
        /// A market order fills at once at the current quote; a pending order waits for a quote to
        /// touch its price. Either needs a volume of the symbol's rules and the margin for it.
        /// </summary>
        private IMessage PlaceOrder(Trader trader, ProtoNewOrderReq request)
        {
            var symbol = Symbol(request.SymbolName);
            if (symbol == null)
            {
                return Refuse("SYMBOL_NOT_FOUND", $"There is no symbol {request.SymbolName}.");
            }

            if (RefuseVolume(symbol, request.Volume) is { } abnormal)
            {
                return abnormal;
            }

            var isMarket = request.OrderType == ProtoOrderType.Market;
            var price = isMarket ? (request.TradeSide == ProtoTradeSide.Buy ? symbol.Ask : symbol.Bid) : request.Price;
            var usedMargin = trader.Positions.Sum(p => Margin(trader, Symbol(p.Symbol), Math.Abs(p.Volume), p.Price));
            if (usedMargin + Margin(trader, symbol, request.Volume, price) > Equity(trader))
            {
                return new ProtoOrderErrorEvent { ErrorCode = ProtoErrorCode.NoMoney, Description = "Not enough money" };
            }

            var order = new TradingOrder { Id = ++_lastId, Symbol = symbol.Name, Side = request.TradeSide, Type = request.OrderType, Volume = request.Volume, Price = price };
            if (!isMarket)
            {
                trader.Orders.Add(order);
                return new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderAccepted, Order = ToProto(order) };
            }

            var fill = Fill(trader, order);
            SendToTrader(trader, new ProtoTraderUpdateEvent { Trader = ToProto(trader) });
            return fill;
        }

        /// <summary>
        /// Fills the order at the current quote into the symbol's position and a deal, and charges
        /// the symbol's commission; a part that closes the position books its profit.
        /// </summary>
        private ProtoExecutionEvent Fill(Trader trader, TradingOrder order)
        {
            var symbol = Symbol(order.Symbol);
            var price = order.Side == ProtoTradeSide.Buy ? symbol.Ask : symbol.Bid;
            var volume = order.Side == ProtoTradeSide.Buy ? order.Volume : -order.Volume;
            var position = trader.Positions.FirstOrDefault(p => p.Symbol == symbol.Name);
            ProtoPositionImpact impact;
            if (position == null)
            {
                position = new TradingPosition { Id = ++_lastId, Symbol = symbol.Name, Volume = volume, Price = price };
                trader.Positions.Add(position);
                impact = ProtoPositionImpact.Open;
            }
            else if (Math.Sign(position.Volume) == Math.Sign(volume))
            {
                position.Price = (position.Price * position.Volume + price * volume) / (position.Volume + volume);
                position.Volume += volume;
                impact = ProtoPositionImpact.Increase;
            }
            else
            {
                var closed = Math.Min(Math.Abs(volume), Math.Abs(position.Volume)) * Math.Sign(position.Volume);
                trader.Balance += ToDeposit(trader, symbol.QuoteAsset, closed * (price - position.Price));
                impact = Math.Abs(volume) < Math.Abs(position.Volume) ? ProtoPositionImpact.PartialClose
                    : Math.Abs(volume) == Math.Abs(position.Volume) ? ProtoPositionImpact.Close : ProtoPositionImpact.Reverse;
                position.Volume += volume;
                if (impact == ProtoPositionImpact.Close)
                {
                    trader.Positions.Remove(position);
                }
                else if (impact == ProtoPositionImpact.Reverse)
                {
                    (position.Price, position.StopLoss, position.TakeProfit) = (price, null, null);
                }
            }

            trader.Balance -= ToDeposit(trader, symbol.MinCommissionAsset, symbol.MinCommission);
            var deal = new TradingDeal { Id = ++_lastId, PositionId = position.Id, Symbol = symbol.Name, Side = order.Side, Volume = order.Volume, Price = price, Impact = impact, Time = DateTime.UtcNow };
            trader.Deals.Add(deal);
            return new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderFilled, Order = ToProto(order), Deal = ToProto(deal) };
        }

        /// <summary>
        /// Moves each quote by a few points, sends the quotes to the links that subscribed, fills
        /// the pending orders and closes the positions whose protection the new quotes touch, and
        /// tells the accounts with positions their new figures.
        /// </summary>
        private void Tick()
        {
            lock (_state)
            {
                foreach (var symbol in _state.Symbols)
                {
                    symbol.Bid = Math.Round(symbol.Bid + _random.Next(-3, 4) * Math.Pow(10, -symbol.Digits), symbol.Digits);
                    Quoted?.Invoke(symbol.Name, symbol.Bid, symbol.Ask);
                }

                foreach (var (link, session) in _sessions.ToArray())
                {
                    foreach (var symbol in _state.Symbols.Where(s => session.Spots.Contains(s.Id)))
                    {
                        Send(link, new ProtoSpotEvent { SymbolId = symbol.Id, Bid = symbol.Bid, Ask = symbol.Ask });
                    }
                }

                foreach (var trader in _state.Traders)
                {
                    foreach (var order in trader.Orders.Where(o => IsTouched(Symbol(o.Symbol), o)).ToArray())
                    {
                        trader.Orders.Remove(order);
                        SendToTrader(trader, Fill(trader, order));
                    }

                    foreach (var position in trader.Positions.Where(p => IsProtectionTouched(Symbol(p.Symbol), p)).ToArray())
                    {
                        SendToTrader(trader, Close(trader, position, Math.Abs(position.Volume)));
                    }

                    if (trader.Positions.Count > 0)
                    {
                        SendToTrader(trader, new ProtoTraderUpdateEvent { Trader = ToProto(trader) });
                    }
                }
            }
        }

        /// <summary>
        /// Fills a market order against the position, for the volume given.
        /// </summary>
        private ProtoExecutionEvent Close(Trader trader, TradingPosition position, double volume)
        {
            return Fill(trader, new TradingOrder
            {
                Id = ++_lastId, Symbol = position.Symbol, Side = position.Volume > 0 ? ProtoTradeSide.Sell : ProtoTradeSide.Buy, Type = ProtoOrderType.Market, Volume = volume
            });
        }

        /// <summary>
        /// A buy position closes at the bid, a sell one at the ask: its stop loss is touched at its
        /// price or worse, its take profit at its price or better.
        /// </summary>
        private static bool IsProtectionTouched(TradingSymbol symbol, TradingPosition position)
        {
            var isBuy = position.Volume > 0;
            var quote = isBuy ? symbol.Bid : symbol.Ask;
            return position.StopLoss is { } stopLoss && (isBuy ? quote <= stopLoss : quote >= stopLoss)
                || position.TakeProfit is { } takeProfit && (isBuy ? quote >= takeProfit : quote <= takeProfit);
        }

        /// <summary>
        /// A buy order watches the ask, a sell order the bid: a limit fills at its price or better,
        /// a stop at its price or worse.
        /// </summary>
        private static bool IsTouched(TradingSymbol symbol, TradingOrder order)
        {
            var quote = order.Side == ProtoTradeSide.Buy ? symbol.Ask : symbol.Bid;
            var isBelow = (order.Side == ProtoTradeSide.Buy) == (order.Type == ProtoOrderType.Limit);
            return isBelow ? quote <= order.Price : quote >= order.Price;
        }

        private void SendToTrader(Trader trader, IMessage message)
        {
            foreach (var (link, _) in _sessions.Where(s => s.Value.Trader == trader).ToArray())
            {
                Send(link, message);
            }
        }

        /// <summary>
        /// A link that has closed is forgotten.
        /// </summary>
        private void Send(HubLink link, IMessage message)
        {
            if (!link.Send(message))
            {
                _sessions.Remove(link);
            }
        }

        private TradingSymbol Symbol(string name)
        {
            return _state.Symbols.FirstOrDefault(s => s.Name == name);
        }

        private static IMessage RefuseVolume(TradingSymbol symbol, double volume)
        {
            return volume < symbol.MinVolume || Math.Abs(Math.IEEERemainder(volume, symbol.StepVolume)) > 1e-9
                ? new ProtoOrderErrorEvent { ErrorCode = ProtoErrorCode.AbnormalVolume, Description = $"The volume must be at least {symbol.MinVolume} in steps of {symbol.StepVolume}." }
                : null;
        }

        private double Margin(Trader trader, TradingSymbol symbol, double volume, double price)
        {
            return ToDeposit(trader, symbol.QuoteAsset, volume * price) / Leverage;
        }

        /// <summary>
        /// The balance with the open positions' profit at the current quotes.
        /// </summary>
        private double Equity(Trader trader)
        {
            return trader.Balance + GrossProfit(trader);
        }

        private double GrossProfit(Trader trader)
        {
            return trader.Positions.Sum(p =>
            {
                var symbol = Symbol(p.Symbol);
                return ToDeposit(trader, symbol.QuoteAsset, p.Volume * ((p.Volume > 0 ? symbol.Bid : symbol.Ask) - p.Price));
            });
        }

        /// <summary>
        /// Converts through the symbol that joins the asset to the deposit asset, either way round.
        /// </summary>
        private double ToDeposit(Trader trader, string asset, double amount)
        {
            if (asset == trader.DepositAsset)
            {
                return amount;
            }

            var direct = _state.Symbols.FirstOrDefault(s => s.BaseAsset == asset && s.QuoteAsset == trader.DepositAsset);
            return direct != null ? amount * direct.Bid : amount / _state.Symbols.First(s => s.BaseAsset == trader.DepositAsset && s.QuoteAsset == asset).Ask;
        }

        private ProtoTrader ToProto(Trader trader)
        {
            var grossProfit = GrossProfit(trader);
            return new ProtoTrader
            {
                TraderLogin = trader.Login, GroupId = trader.GroupId, IsFakeSpreadBetting = trader.FakeSpreadBetting, DepositAssetName = trader.DepositAsset,
                Balance = Math.Round(trader.Balance, 2), Equity = Math.Round(trader.Balance + grossProfit, 2), GrossProfit = Math.Round(grossProfit, 2),
                // What closing every position would take from the profit.
                NetProfit = Math.Round(grossProfit - trader.Positions.Sum(p => ToDeposit(trader, Symbol(p.Symbol).MinCommissionAsset, Symbol(p.Symbol).MinCommission)), 2),
                TotalBonus = trader.TotalBonus, ActiveBonus = trader.ActiveBonus, ConvertedBonus = trader.ConvertedBonus
            };
        }

        private ProtoDeal ToProto(TradingDeal deal)
        {
            return new ProtoDeal
            {
                DealId = deal.Id, PositionId = deal.PositionId, SymbolId = Symbol(deal.Symbol).Id, TradeSide = deal.Side, Volume = deal.Volume, ExecutionPrice = deal.Price,
                PositionImpact = deal.Impact, ExecutionTimestamp = new DateTimeOffset(deal.Time).ToUnixTimeMilliseconds()
            };
        }

        private static ProtoPosition ToProto(TradingPosition position)
        {
            var proto = new ProtoPosition
            {
                PositionId = position.Id, SymbolName = position.Symbol, TradeSide = position.Volume > 0 ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                Volume = Math.Abs(position.Volume), Price = position.Price
            };
            if (position.StopLoss is { } stopLoss)
            {
                proto.StopLoss = stopLoss;
            }

            if (position.TakeProfit is { } takeProfit)
            {
                proto.TakeProfit = takeProfit;
            }

            return proto;
        }

        private static ProtoOrder ToProto(TradingOrder order)
        {
            return new ProtoOrder { OrderId = order.Id, SymbolName = order.Symbol, TradeSide = order.Side, OrderType = order.Type, Volume = order.Volume, Price = order.Price };
        }

        private static ProtoSymbolTargetsRes ToTargets(TradingSymbol symbol)
        {
            var targets = new ProtoSymbolTargetsRes();
            if (symbol.TradingCentralTarget is { } tc)
            {
                targets.TradingCentral = new ProtoTradingCentralTarget
                {
                    Term = tc.Term, IsRising = tc.IsRising, TargetPrice = tc.TargetPrice, StopPrice = tc.StopPrice, Title = tc.Title, Summary = tc.Summary,
                    Timestamp = new DateTimeOffset(tc.Time).ToUnixTimeMilliseconds()
                };
            }

            if (symbol.BbspTarget is { } bbsp)
            {
                targets.Bbsp = new ProtoBbspTarget
                {
                    ChartType = bbsp.ChartType, ResistPrice = bbsp.ResistPrice, SupportPrice = bbsp.SupportPrice, Details = bbsp.Details,
                    Timestamp = new DateTimeOffset(bbsp.Time).ToUnixTimeMilliseconds()
                };
                if (bbsp.IsRising.HasValue)
                {
                    targets.Bbsp.IsRising = bbsp.IsRising.Value;
                }
            }

            return targets;
        }

        private static ProtoWatchlistRes ToWatchlist(Trader trader)
        {
            var watchlist = new ProtoWatchlistRes();
            watchlist.SymbolName.AddRange(trader.Watchlist);
            return watchlist;
        }

        private static IMessage Refuse(string errorCode, string description)
        {
            return new ProtoErrorRes { ErrorCode = errorCode, Description = description };
        }

        #endregion

        /// <summary>
        /// What the server knows of an authorized link: its account and the symbols it follows.
        /// </summary>
        private sealed class Session
        {
            public Session(Trader trader)
            {
                Trader = trader;
            }

            public Trader Trader { get; }

            public HashSet<long> Spots { get; } = new HashSet<long>();
        }
    }
}
