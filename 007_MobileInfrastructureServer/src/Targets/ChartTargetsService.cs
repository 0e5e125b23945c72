/*
 * Fetches the current signals for the chart's symbol from the trading server on every call, with
 * no caching, and turns the callback-style answer into a task.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Chart.Targets;

namespace Mobile.Infrastructure.Server.Targets
{
    /// <summary>
    /// Asks the trading server for the signals on the chart's symbol each time.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IChartTargetsService))]
    public sealed class ChartTargetsService : IChartTargetsService
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly IThreadSafeChartSymbol _symbol;

        #endregion

        #region Construction

        public ChartTargetsService(IServerCommunicator communicator, IThreadSafeChartSymbol symbol)
        {
            _communicator = communicator;
            _symbol = symbol;
        }

        #endregion

        #region Implementation of IChartTargetsService

        public Task<(ITradingCentralTarget TradingCentral, IBbspTarget Bbsp)> GetTargetsAsync()
        {
            var answered = new TaskCompletionSource<(ITradingCentralTarget, IBbspTarget)>();
            // The symbol name is read at call time, so a symbol change on the chart affects only
            // later calls.
            _communicator.SendRequest(new ProtoSymbolTargetsReq { SymbolName = _symbol.Name }).Complete += answer =>
            {
                if (answer.TryGetResponse(out ProtoSymbolTargetsRes targets))
                {
                    // Either signal is null when the server left it out of the answer, and both
                    // can be null.
                    answered.TrySetResult((targets.TradingCentral == null ? null : new TradingCentralTarget(targets.TradingCentral),
                        targets.Bbsp == null ? null : new BbspTarget(targets.Bbsp)));
                }
                else
                {
                    // Falls back to an InvalidOperationException when the answer has no exception
                    // of its own, so a failed answer always ends the task faulted.
                    answered.TrySetException(answer.Exception ?? new InvalidOperationException("The server sent no targets."));
                }
            };

            return answered.Task;
        }

        #endregion
    }
}
