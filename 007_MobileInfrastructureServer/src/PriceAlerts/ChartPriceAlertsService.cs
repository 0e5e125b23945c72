/*
 * Manages the price alerts for one chart symbol on the identity server. Create, modify and remove
 * each send a CRUD request on the main thread and complete when the server answers, without
 * touching the local list. The list changes only through update events from the response
 * publisher. Update keeps events for this symbol, applies them by alert id and raises the change
 * events on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.Infrastructure.Server.PriceAlerts
{
    /// <summary>
    /// The chart's symbol's alerts on the identity server: each change is a CrudPriceAlert request
    /// on the main CId link, and the PriceAlertUpdateEvent that the server sends after each change,
    /// and when an alert fires, keeps <see cref="PriceAlerts"/> current. The events come on the main
    /// thread.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IChartPriceAlertsService))]
    public sealed class ChartPriceAlertsService : IChartPriceAlertsService
    {
        #region Fields

        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IThreadSafeChartSymbol _symbol;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Volatile, and always replaced by a new array rather than changed in place, so a reader
        /// on any thread sees either the whole old array or the whole new one.
        /// </summary>
        private volatile ChartPriceAlert[] _priceAlerts = Array.Empty<ChartPriceAlert>();

        #endregion

        #region Construction

        public ChartPriceAlertsService(IThreadSafeChartSymbol symbol, ICIdCommunicator communicator, IResponsePublisher responsePublisher,
            IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _symbol = symbol;
            _communicator = communicator;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            // The callback receives the events of every symbol; Update drops those that are not
            // this chart's.
            responsePublisher.RegisterCallback<ProtoCHPriceAlertUpdateEvent>((updateEvent, _) => Update(updateEvent));
        }

        #endregion

        #region Implementation of IChartPriceAlertsService

        public IReadOnlyList<ChartPriceAlert> PriceAlerts => _priceAlerts;

        public event Action PriceAlertsChanged;

        public event Action<ChartPriceAlert> PriceAlertFired;

        public Task CreateAsync(PriceAlertSide side, decimal price)
        {
            // The price is converted from decimal to double for the message. The side is cast by
            // number between the view enum and the wire enum.
            return SendAsync(ProtoPriceAlertOperation.PriceAlertOperationCreate, new ProtoCHPriceAlert { SymbolName = _symbol.Name, Side = (ProtoPriceAlertSide)side, Price = (double)price });
        }

        public Task ModifyAsync(ChartPriceAlert priceAlert, decimal price)
        {
            // Only the id and the new price are sent; the symbol and side are not.
            return SendAsync(ProtoPriceAlertOperation.PriceAlertOperationModify, new ProtoCHPriceAlert { PriceAlertId = priceAlert.Id, Price = (double)price });
        }

        public Task RemoveAsync(ChartPriceAlert priceAlert)
        {
            return SendAsync(ProtoPriceAlertOperation.PriceAlertOperationRemove, new ProtoCHPriceAlert { PriceAlertId = priceAlert.Id });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Completes once the server has answered.
        /// </summary>
        private async Task SendAsync(ProtoPriceAlertOperation operation, ProtoCHPriceAlert priceAlert)
        {
            // The request's success becomes the task's bool. SendAsync awaits it but discards it,
            // so a failed request still completes normally and the caller cannot tell.
            var answered = new TaskCompletionSource<bool>();
            await _mainThreadDispatcher.ExecuteAsync(() => _communicator.SendRequestAsPromise(new ProtoCHCrudPriceAlertReq { Operation = operation, PriceAlert = priceAlert })
                .OnCompleted(result => answered.TrySetResult(result.Succeed)));
            await answered.Task;
        }

        /// <summary>
        /// Alerts of other symbols are not the chart's.
        /// </summary>
        private void Update(ProtoCHPriceAlertUpdateEvent updateEvent)
        {
            var update = updateEvent.PriceAlert;
            if (update.SymbolName != _symbol.Name)
            {
                return;
            }

            // Built from the event rather than looked up in the list, so a modified alert shows
            // the server's new price.
            var priceAlert = new ChartPriceAlert(update.PriceAlertId, (PriceAlertSide)update.Side, (decimal)update.Price);
            var others = _priceAlerts.Where(a => a.Id != priceAlert.Id);
            // Example: with alerts [1, 2], an update for alert 2 with a new price gives [1, 2'],
            // with 2' moved to the end. A removed or triggered alert 2 gives [1]. An update for an
            // unknown alert 3 that is not removed appends it.
            _priceAlerts = (updateEvent.Removed || update.Triggered ? others : others.Append(priceAlert)).ToArray();
            // Update runs on the publisher's thread. The events are raised on the UI thread after
            // the list already holds the change. A fired alert also raises PriceAlertFired with
            // the alert built from the event, after it has been dropped from the list.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                PriceAlertsChanged.Raise();
                if (update.Triggered)
                {
                    PriceAlertFired.Raise(priceAlert);
                }
            });
        }

        #endregion
    }
}
