/*
 * Sits between callers and a pipeline: outbound calls become pipeline messages, and the final
 * inbound handler's messages become this class's events. A request is recorded under its client
 * message id before it is sent. It leaves the table exactly once, either when a received message
 * carries that id back or when a failure or disconnect empties the table. Table and id counter
 * share one lock; results and events are raised outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Connection.Pipelines;
using Common.Domain.Connection;
using Common.Domain.Server;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// Numbers the requests it sends and completes each with the message that carries its number
    /// back. A failure or a disconnect completes the waiting requests with an exception. Requests
    /// may be sent from any thread; the pipeline's messages come on the main thread.
    /// </summary>
    public sealed class PipelineManager : IPipelineManager
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Waiting requests by client message id, locked on itself; written from callers' threads
        /// and from the message callbacks.
        /// </summary>
        private readonly Dictionary<string, ServerRequest> _pendingRequests = new Dictionary<string, ServerRequest>();
        private readonly IPipeline _pipeline;
        /// <summary>
        /// Counter behind the ids; the first request gets "1", the second "2".
        /// </summary>
        private long _lastClientMessageId;

        public PipelineManager(IPipelineFactory pipelineFactory, IFinalInboundHandler finalInboundHandler, LoggerFactory loggerFactory)
        {
            _logger = loggerFactory.GetLogger<PipelineManager>();
            finalInboundHandler.On<ConnectedMessage>().Received += OnConnected;
            finalInboundHandler.On<PipelineFailureMessage>().Received += OnPipelineFailure;
            finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnMessageReceived;
            // The callbacks are subscribed before the pipeline is built, so none of its messages
            // can reach the final handler ahead of them.
            _pipeline = pipelineFactory.Create(finalInboundHandler, loggerFactory);
        }

        public event Action<ConnectionEndPoint> Connected;
        public event Action<DisconnectReason> Disconnected;
        public event Action<PipelineFailureMessage> PipelineFailureMessageReceived;
        public event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;

        public void Connect(ConnectToEndPointMessage connectToEndPointMessage)
        {
            _pipeline.SendOutboundStream(connectToEndPointMessage);
        }

        public void Disconnect(DisconnectReason disconnectReason)
        {
            _logger.Info($"Disconnect with reason {disconnectReason}");
            _pipeline.SendOutboundStream(new DisconnectMessage());
            // The TCP channel in this document reports nothing on disconnect, so waiting requests
            // are failed here before Disconnected is raised.
            FailPendingRequests(new InvalidOperationException($"Disconnected with reason {disconnectReason}."));
            Disconnected.Raise(disconnectReason);
        }

        public IServerRequest SendRequest(object request)
        {
            ServerRequest serverRequest;
            lock (_pendingRequests)
            {
                serverRequest = new ServerRequest((++_lastClientMessageId).ToString());
                // Registered under the lock before sending, so a response that comes back at once
                // already finds its entry.
                _pendingRequests.Add(serverRequest.ClientMessageId, serverRequest);
            }

            _pipeline.SendOutboundStream(new SendRequestMessage(request, serverRequest.ClientMessageId));
            return serverRequest;
        }

        public void SendMessage(object message)
        {
            // No id is registered, so nothing waits for an answer and no received message can be
            // matched to this one.
            _pipeline.SendOutboundStream(new SendRequestMessage(message, null));
        }

        private void OnConnected(ConnectedMessage message)
        {
            Connected.Raise(message.EndPoint);
        }

        private void OnPipelineFailure(PipelineFailureMessage message)
        {
            _logger.Info($"Pipeline failed: {message.Exception.Message}");
            FailPendingRequests(message.Exception);
            PipelineFailureMessageReceived.Raise(message);
        }

        private void OnMessageReceived(ReceivedResponseOrEventPipelineMessage message)
        {
            ServerRequest serverRequest = null;
            lock (_pendingRequests)
            {
                // Events and messages without a CmdId only raise PipelineMessageReceived. An id
                // with no entry, such as one already failed by a disconnect, is treated the same
                // way.
                if (message.CmdId != null)
                {
                    _pendingRequests.Remove(message.CmdId, out serverRequest);
                }
            }

            if (serverRequest != null)
            {
                // Completed outside the lock. A ProtoErrorRes still completes the request, as a
                // response rather than an exception.
                serverRequest.SetResult(message.ResponseOrEvent, null);
            }

            PipelineMessageReceived.Raise(message);
        }

        private void FailPendingRequests(Exception exception)
        {
            ServerRequest[] pendingRequests;
            lock (_pendingRequests)
            {
                // Snapshot and clear in one step, so each waiting request is failed once and a
                // late response for it finds nothing.
                pendingRequests = _pendingRequests.Values.ToArray();
                _pendingRequests.Clear();
            }

            foreach (var serverRequest in pendingRequests)
            {
                serverRequest.SetResult(null, exception);
            }
        }
    }
}
