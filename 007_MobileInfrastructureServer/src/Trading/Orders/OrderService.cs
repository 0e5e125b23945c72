/*
 * Turns each trading call into a protobuf request, sends it at once and returns the request so the
 * caller can follow its answer. A command object for the same trade is built alongside and hooked
 * to the request's Complete. Order and position edits end in a message box with the outcome either
 * way. New orders and closes speak only when refused, through the notification panel on the UI
 * thread. Prices and volumes go over the wire as doubles.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;
using System;
using Common.Domain.Connection;
using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Trading.MessageBuilding;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// Builds the trading server's order messages and sends them through its connection.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOrderService))]
    public sealed class OrderService : IOrderService
    {
        private readonly IServerCommunicator _communicator;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Lazy, so the panel is created only when the first refusal is shown.
        /// </summary>
        private readonly Lazy<INotificationPanelViewModel> _notificationPanel;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public OrderService(IServerCommunicator communicator, IDialogService dialogService, Lazy<INotificationPanelViewModel> notificationPanel,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _communicator = communicator;
            _dialogService = dialogService;
            _notificationPanel = notificationPanel;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// Cancelling tells the user nothing; the caller follows the returned request.
        /// </summary>
        public IServerRequest CancelOrder(long orderId)
        {
            return _communicator.SendRequest(new ProtoCancelOrderReq { OrderId = orderId });
        }

        public IServerRequest ModifyOrder(long orderId, decimal volume, decimal price, decimal? stopLoss, decimal? takeProfit, DateTime? expiration,
            ModifiedOrderFields modifiedFields)
        {
            var message = new ProtoAmendOrderReq { OrderId = orderId, Volume = (double)volume, Price = (double)price };
            // Stop loss and take profit are set only when given; an absent value leaves its field
            // unset in the message.
            if (stopLoss.HasValue)
            {
                message.StopLoss = (double)stopLoss.Value;
            }

            if (takeProfit.HasValue)
            {
                message.TakeProfit = (double)takeProfit.Value;
            }

            if (expiration.HasValue)
            {
                // ToUniversalTime treats an Unspecified time as local; the UTC time goes out as
                // milliseconds since the Unix epoch.
                message.ExpirationTimestamp = new DateTimeOffset(expiration.Value.ToUniversalTime()).ToUnixTimeMilliseconds();
            }

            var request = _communicator.SendRequest(message);
            var command = new ModifyOrderCommand(orderId, modifiedFields);
            // The edit is told in a message box titled Orders when done, or titled Error with the
            // server's error text when refused.
            ShowResult(request, command, MobileStrings.Orders, command.GetExecutedMessageEx, () => command.ServerErrorMessage);
            return request;
        }

        public IServerRequest SendPendingOrder(string symbolName, TradeSide tradeSide, OrderType orderType, decimal volume, decimal price)
        {
            // The side is cast by its number as well, so ProtoTradeSide and TradeSide must match.
            var request = _communicator.SendRequest(new ProtoNewOrderReq
            {
                SymbolName = symbolName,
                // ProtoOrderType lists the kinds in the same order as OrderType.
                OrderType = (ProtoOrderType)orderType,
                TradeSide = (ProtoTradeSide)tradeSide,
                Volume = (double)volume,
                Price = (double)price
            });

            // The command gets the same symbol, side, type and volume the request carried, so its
            // refusal text names them.
            var command = new CreatePendingOrderCommand(symbolName, tradeSide, orderType, volume);
            ShowRefusal(request, command, command.GetFormattedErrorMessage);
            return request;
        }

        public IServerRequest SendMarketOrder(string symbolName, TradeSide tradeSide, decimal volume, decimal? stopLoss = null, decimal? takeProfit = null)
        {
            // A market order carries no price field.
            var message = new ProtoNewOrderReq
            {
                SymbolName = symbolName,
                OrderType = ProtoOrderType.Market,
                TradeSide = (ProtoTradeSide)tradeSide,
                Volume = (double)volume
            };
            if (stopLoss.HasValue)
            {
                message.StopLoss = (double)stopLoss.Value;
            }

            if (takeProfit.HasValue)
            {
                message.TakeProfit = (double)takeProfit.Value;
            }

            var request = _communicator.SendRequest(message);

            var command = new MarketCommand(symbolName, tradeSide, volume);
            ShowRefusal(request, command, command.GetFormattedErrorMessage);
            return request;
        }

        public IServerRequest ClosePosition(long positionId, string symbolName, decimal volume)
        {
            var request = _communicator.SendRequest(new ProtoClosePositionReq { PositionId = positionId, Volume = (double)volume });
            var command = new ClosePositionCommand(symbolName, volume, false);
            // Closes the given volume; the command gets the symbol and volume only for its refusal
            // text.
            ShowRefusal(request, command, () => command.GetFormattedErrorMessage(false));
            return request;
        }

        public IServerRequest ModifyPosition(long positionId, decimal? stopLoss, decimal? takeProfit, bool isStopLossChanged, bool isTakeProfitChanged)
        {
            // Only the given protections are set; the two flags go only to the command, for its
            // messages.
            var message = new ProtoAmendPositionSltpReq { PositionId = positionId };
            if (stopLoss.HasValue)
            {
                message.StopLoss = (double)stopLoss.Value;
            }

            if (takeProfit.HasValue)
            {
                message.TakeProfit = (double)takeProfit.Value;
            }

            var request = _communicator.SendRequest(message);
            var command = new ModifyPositionCommand(positionId, isStopLossChanged, isTakeProfitChanged);
            // Done edits are titled Modify.
            ShowResult(request, command, MobileStrings.Modify, command.GetExecutedMessageEx, () => command.GetErrorMessageEx(false));
            return request;
        }

        /// <summary>
        /// Tells the user the outcome of the request in a message box, in the command's words: done
        /// under the title given, or refused.
        /// </summary>
        private void ShowResult(IServerRequest request, TradeCommand command, string title, Func<string> executedMessage, Func<string> errorMessage)
        {
            request.Complete += answer =>
            {
                // Complete is raised for success and failure alike; the command decides from the
                // answer whether the server refused, and the message text is built only then.
                var refused = command.TryReadRefusal(answer);
                // The message box is not awaited, so the handler returns at once.
                _dialogService.ShowMessageBoxAsync(refused ? MobileStrings.Error : title, refused ? errorMessage() : executedMessage(), MobileStrings.OK,
                    new PrivateCancellationToken());
            };
        }

        /// <summary>
        /// Tells the user the refusal of the request, in the command's words, as a failed trading
        /// result in the notification panel; an accepted request is not told.
        /// </summary>
        private void ShowRefusal(IServerRequest request, TradeCommand command, Func<string> errorMessage)
        {
            request.Complete += answer =>
            {
                if (command.TryReadRefusal(answer))
                {
                    var notification = new NotificationViewModel(MobileStrings.Error, errorMessage());
                    // The panel is reached through the UI dispatcher, and the call is not awaited.
                    _uiThreadDispatcher.ExecuteAsync(() => _notificationPanel.Value.ShowTradingResult(notification, false));
                }
            };
        }
    }
}
