using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Infrastructure.Server.Trading.Positions
{
    /// <summary>
    /// The chart's order and position lines on the trading server: orders through the order
    /// service; a position is looked up in the server's position list, then doubled or reversed
    /// by a market order (the account is netted) or closed, each refusal told by the order
    /// service. Each task completes once the server has answered.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IChartTradingLinesService))]
    public sealed class ChartTradingLinesService : IChartTradingLinesService
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly IOrderService _orderService;

        #endregion

        #region Construction

        public ChartTradingLinesService(IServerCommunicator communicator, IOrderService orderService)
        {
            _communicator = communicator;
            _orderService = orderService;
        }

        #endregion

        #region Implementation of IChartTradingLinesService

        public void EditOrder(long orderId)
        {
        }

        public Task CancelOrderAsync(long orderId)
        {
            return AnswerAsync(_orderService.CancelOrder(orderId));
        }

        public void EditPosition(long positionId)
        {
        }

        public async Task DoublePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                await AnswerAsync(_orderService.SendMarketOrder(position.SymbolName, (TradeSide)position.TradeSide, (decimal)position.Volume));
            }
        }

        public async Task ReversePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                var opposite = position.TradeSide == ProtoTradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
                await AnswerAsync(_orderService.SendMarketOrder(position.SymbolName, opposite, 2 * (decimal)position.Volume));
            }
        }

        public async Task ClosePositionAsync(long positionId)
        {
            if (await FindAsync(positionId) is { } position)
            {
                await AnswerAsync(_orderService.ClosePosition(positionId, position.SymbolName, (decimal)position.Volume));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The open position with the id, or null when the server no longer has it.
        /// </summary>
        private async Task<ProtoPosition> FindAsync(long positionId)
        {
            var answer = await AnswerAsync(_communicator.SendRequest(new ProtoPositionListReq()));
            return answer.TryGetResponse(out ProtoPositionListRes list) ? list.Position.FirstOrDefault(p => p.PositionId == positionId) : null;
        }

        private static Task<OperationResultArgs> AnswerAsync(IServerRequest request)
        {
            var answered = new TaskCompletionSource<OperationResultArgs>();
            request.Complete += answer => answered.TrySetResult(answer);
            return answered.Task;
        }

        #endregion
    }
}
