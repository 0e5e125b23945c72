/*
 * Shared pieces for the trading tests. They include a server whose requests are answered the
 * moment they are subscribed to, and an empty pair of translators. There is also a by-id request
 * and response for deals, with a caching service over them, and one command record that meets
 * every command interface the message builders read. The default server answer is a timeout error,
 * so a test sees success only after it replaces Answer.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Modify;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Mobile.Infrastructure.Server.Trading;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Domain;

namespace Mobile.Tests.Infrastructure.Trading
{
    /// <summary>
    /// The trading server: each request is answered as soon as its completion is subscribed to.
    /// </summary>
    public sealed class TestServer : TestReadyStatus, IServerCommunicator
    {
        public readonly List<object> Sent = new List<object>();

        /// <summary>
        /// Called once per request at send time; replacing it changes the answer for later requests
        /// only.
        /// </summary>
        public Func<object, OperationResultArgs> Answer = request => new OperationResultArgs(null, new TimeoutException());

        public IServerRequest SendRequest(object request)
        {
            Sent.Add(request);
            // Sent grows on every call, even when the answer is a failure, which is how the
            // caching test counts round trips.
            return new AnsweredRequest(Answer(request));
        }

        public void RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
        }

        private sealed class AnsweredRequest : IServerRequest
        {
            private readonly OperationResultArgs _answer;

            public AnsweredRequest(OperationResultArgs answer) => _answer = answer;

            /// <summary>
            /// Adding a handler calls it immediately with the stored answer, so completion is
            /// synchronous and happens once per subscription; removing a handler does nothing.
            /// </summary>
            public event Action<OperationResultArgs> Complete { add => value(_answer); remove { } }
            public event Action Success { add { } remove { } }
            public string ClientMessageId => null;
        }
    }

    public sealed class NoDealExtras : IClosePositionDetailsTranslator, IProtoAdditionalChannelTranslator
    {
    }

    public sealed class DealByIdReq : IRequestableById<DealByIdReq>
    {
        public long Id;

        /// <summary>
        /// The deal-by-id test's answer reads Id back from this request to build the deal, so the
        /// requested id must end up here.
        /// </summary>
        public void SetId(long id) => Id = id;
    }

    public sealed record DealByIdRes(ProtoDeal Deal) : IResponseContainer<ProtoDeal>
    {
        public ProtoDeal GetResponse() => Deal;
    }

    /// <summary>
    /// Only fixes the four type arguments; fetching and caching come from the base class.
    /// </summary>
    public sealed class DealByIdService : EntityByIdServiceWithCashing<IDeal, DealByIdReq, DealByIdRes, ProtoDeal>
    {
        public DealByIdService(ICommunicator communicator, IAsyncMultiTranslator<ProtoDeal, IDeal> translator) : base(communicator, translator)
        {
        }
    }

    /// <summary>
    /// The flags default to false and ModifiedFields to null, so each test sets only what it
    /// checks.
    /// </summary>
    public sealed record TestCommand(ErrorCode? ErrorCode, bool IsPartial = false, bool IsStopLossChanged = false, bool IsTakeProfitChanged = false,
        bool IsTrailingStopLossChanged = false, ModifiedOrderFields ModifiedFields = null)
        : IClosePositionCommand, IMarketCommand, ICreatePendingOrderCommand, IModifyPositionCommand, IModifyOrderCommand
    {
        /// <summary>
        /// This text is what appears after failed with error in the fallback messages.
        /// </summary>
        public string ServerErrorMessage => "Rejected";
        public string SubmittedSizeString => "1k";
        public string QuantityOrVolumeString => "1k";
        public string SymbolName => "EURUSD";
        public TradeSide TradeSide => TradeSide.Buy;
        public OrderType OrderType => OrderType.Limit;
        public long PositionId => 5;
        public long OrderId => 5;
    }
}
