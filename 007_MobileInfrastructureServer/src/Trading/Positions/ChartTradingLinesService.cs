/*
 * Serves the chart's trade-line actions. Orders are taken from the local order repository, but
 * positions are always fetched fresh from the server's position list before acting, so a position
 * already gone makes the action do nothing. AnswerAsync turns a request's Complete into a task
 * that finishes with the answer whether accepted or refused, so these tasks never fault from a
 * refusal. For edits, Quote keeps one live quote subscription and view model for the symbol last
 * opened, and OnQuoteReceived feeds that view model; opening another edit drops the previous
 * subscription.
 */
using System.Linq;
using Common.Domain.Async;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Server;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Infrastructure.Server.Trading.Positions
{
    /// <summary>
    /// The chart's order and position lines on the trading server: orders through the order
    /// service; a position is looked up in the server's position list, then doubled or reversed
    /// by a market order (the account is netted) or closed, each refusal told by the order
    /// service. Each task completes once the server has answered. An order or a position is
    /// edited on its modify screen, with its symbol's quotes until the next edit.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IChartTradingLinesService))]
    public sealed class ChartTradingLinesService : IChartTradingLinesService
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly IFactory<IOrder, ISymbolQuotesViewModel, ModifyPendingOrderViewModel> _modifyOrderFactory;
        private readonly IFactory<OpenPosition, ISymbolQuotesViewModel, ModifyPositionViewModel> _modifyPositionFactory;
        private readonly INavigationService _navigationService;
        private readonly IOrderRepository _orderRepository;
        private readonly IOrderService _orderService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolRepository _symbolRepository;
        /// <summary>
        /// Quote view model given to the last modify screen; replaced on each edit.
        /// </summary>
        private SymbolQuotesViewModel _quotes;
        /// <summary>
        /// Name whose quotes go to _quotes; null until the first edit, so quotes are ignored before
        /// then.
        /// </summary>
        private string _quotedSymbolName;
        /// <summary>
        /// The one quote subscription this service holds at a time.
        /// </summary>
        private ISubscription _subscription;

        #endregion

        #region Construction

        public ChartTradingLinesService(IServerCommunicator communicator, IOrderService orderService, IOrderRepository orderRepository, ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, ISpotQuoteReceiveClient spotQuoteReceiveClient, INavigationService navigationService,
            IFactory<IOrder, ISymbolQuotesViewModel, ModifyPendingOrderViewModel> modifyOrderFactory,
            IFactory<OpenPosition, ISymbolQuotesViewModel, ModifyPositionViewModel> modifyPositionFactory)
        {
            _communicator = communicator;
            _orderService = orderService;
            _orderRepository = orderRepository;
            _symbolRepository = symbolRepository;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _navigationService = navigationService;
            _modifyOrderFactory = modifyOrderFactory;
            _modifyPositionFactory = modifyPositionFactory;
            spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
        }

        #endregion

        #region Implementation of IChartTradingLinesService

        public void EditOrder(long orderId)
        {
            var order = _orderRepository.Orders.FirstOrDefault(o => o.Id == orderId);
            // An unknown order id gives a null name; the screen is pushed only when the symbol is
            // found.
            if (Quote(order?.SymbolName))
            {
                _navigationService.Push(_modifyOrderFactory.Create(order, _quotes));
            }
        }

        public Task CancelOrderAsync(long orderId)
        {
            return AnswerAsync(_orderService.CancelOrder(orderId));
        }

        /// <summary>
        /// Opens the position's protections, as the server lists them, once it has answered.
        /// </summary>
        public void EditPosition(long positionId)
        {
            FindAsync(positionId).ContinueWith(found =>
            {
                // The screen is pushed only when the server still has the position and its symbol
                // is known; the continuation runs on the main thread's scheduler.
                if (found.Result is { } position && Quote(position.SymbolName))
                {
                    // Stop loss and take profit are taken only where the server marks them
                    // present, and are null otherwise.
                    _navigationService.Push(_modifyPositionFactory.Create(new OpenPosition(position.PositionId, position.SymbolName, (TradeSide)position.TradeSide,
                        (decimal)position.Volume, (decimal)position.Price, position.HasStopLoss ? (decimal)position.StopLoss : null,
                        position.HasTakeProfit ? (decimal)position.TakeProfit : null), _quotes));
                }
            }, MainThread.TaskFactory.Scheduler);
        }

        public async Task DoublePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                // Same side and same volume: on a netted account this doubles the position, so a
                // buy of 1.5 adds 1.5 for a total of 3.
                await AnswerAsync(_orderService.SendMarketOrder(position.SymbolName, (TradeSide)position.TradeSide, (decimal)position.Volume));
            }
        }

        public async Task ReversePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                var opposite = position.TradeSide == ProtoTradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
                // Example: a buy of 1.5 gets a sell of 3, which closes the 1.5 and opens a sell of
                // 1.5.
                await AnswerAsync(_orderService.SendMarketOrder(position.SymbolName, opposite, 2 * (decimal)position.Volume));
            }
        }

        public async Task ClosePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                // The whole volume the server lists is closed.
                await AnswerAsync(_orderService.ClosePosition(positionId, position.SymbolName, (decimal)position.Volume));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The symbol's quotes go to a new view model until the next edit; false when the symbol
        /// is not known.
        /// </summary>
        private bool Quote(string symbolName)
        {
            var symbol = _symbolRepository.Symbols.FirstOrDefault(s => s.Name == symbolName);
            if (symbol == null)
            {
                return false;
            }

            // Dropping the old subscription first lowers its count in the quote service, so an
            // earlier screen's symbol stops being asked for unless others hold it.
            _subscription?.Unsubscribe();
            // A fresh view model each time, so the previous screen no longer receives updates.
            _quotes = new SymbolQuotesViewModel();
            _quotedSymbolName = symbol.Name;
            _subscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { symbol });
            return true;
        }

        private void OnQuoteReceived(ISpotQuote quote)
        {
            // Only quotes for the last opened symbol pass; _quotes is always set whenever this
            // name is.
            if (quote.SymbolName == _quotedSymbolName)
            {
                _quotes.Update(quote.Bid, quote.Ask);
            }
        }

        /// <summary>
        /// The open position with the id, or null when the server no longer has it.
        /// </summary>
        private async Task<ProtoPosition> FindAsync(long positionId)
        {
            // A fresh list is asked for each time; a refused list gives null, and so does an id
            // that isn't in it.
            var answer = await AnswerAsync(_communicator.SendRequest(new ProtoPositionListReq()));
            return answer.TryGetResponse(out ProtoPositionListRes list) ? list.Position.FirstOrDefault(p => p.PositionId == positionId) : null;
        }

        private static Task<OperationResultArgs> AnswerAsync(IServerRequest request)
        {
            var answered = new TaskCompletionSource<OperationResultArgs>();
            // Completes for accepted and refused answers alike; a request whose Complete is never
            // raised leaves the task pending.
            request.Complete += answer => answered.TrySetResult(answer);
            return answered.Task;
        }

        #endregion
    }
}
