/*
 * Measures round-trip latency to one proxy endpoint over a message pipeline. The constructor
 * builds the pipeline around a final inbound handler, and that handler's connected, failure and
 * ping-response callbacks all set one shared manual-reset event. Connect and MeasureLatency each
 * send an outbound message and then block in WaitForResponse until the event is set or a timeout
 * passes. A failure message is stored and rethrown by the wait. Dispose detaches the callbacks,
 * sends a disconnect and disposes the event under the same lock the callbacks take.
 */
using System;
using Common.Connection.Connection;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers.Inbound;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;
using Core.Framework.Extension.Validator.Ensure;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    [Export(InstanceKind.InstancePerRequest, typeof (IProxyLatencyMeasureConnection))]
    public class ProxyLatencyMeasureConnection : IProxyLatencyMeasureConnection
    {
        private readonly ConnectionEndPoint _connectionEndPoint;
        private readonly IFinalInboundHandler _finalHandler;
        private readonly IPipeline _pipeline;
        private readonly IStopwatch _stopwatch;
        private readonly ISynchronizationEvent _synchronizationEvent;
        /// <summary>
        /// Connect waits at most 3 seconds for a connected or failure message before it throws
        /// TimeoutException.
        /// </summary>
        private readonly TimeSpan _connectionTimeout = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Holds the last failure message, which WaitForResponse rethrows after the event is set.
        /// </summary>
        private IInboundPipelineMessage _lastPipelineMessage;
        /// <summary>
        /// Each ping round trip waits at most 5 seconds.
        /// </summary>
        private readonly TimeSpan _roundTripTimeout = TimeSpan.FromSeconds(5);

        public ProxyLatencyMeasureConnection(IServerProxyLatencyMeasurePipelineFactory pipelineFactory,
                                             IFactory<IFinalInboundHandler> finalInboundStreamHandlerFactory,
                                             ISynchronizationEventFactory synchronizationEventFactory,
                                             IStopwatchFactory stopwatchFactory,
                                             ConnectionEndPoint connectionEndPoint)
        {
            _connectionEndPoint = connectionEndPoint;
            _stopwatch = stopwatchFactory.Create();
            _synchronizationEvent = synchronizationEventFactory.CreateManualResetEvent();

            _finalHandler = finalInboundStreamHandlerFactory.Create();
            // The handler is wired before the pipeline is created from it. Dispose detaches the
            // same three callbacks.
            _finalHandler.On<ConnectedMessage>().Received += OnConnectedMessageReceived;
            _finalHandler.On<PipelineFailureMessage>().Received += OnPipelineFailureMessageReceived;
            _finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnPipelineMessageReceived;

            var loggerFactory = LoggerFactory.GetLoggerFactory("ProxyLatencyMeasureConnection");
            _pipeline = pipelineFactory.Create(_finalHandler, loggerFactory);
        }

        public void Connect()
        {
            var connectToEndPointMessage = new ConnectToEndPointMessage(_connectionEndPoint);
            _pipeline.SendOutboundStream(connectToEndPointMessage);

            // Returns once the connected or failure callback sets the event. If a failure arrived,
            // this throws that failure's exception.
            WaitForResponse("Connect", _connectionTimeout);
        }

        /// <summary>
        ///     Performs the test of latency and returns the elapsed time.
        /// </summary>
        public TimeSpan MeasureLatency()
        {
            // Restart zeroes the stopwatch, so Elapsed covers only this ping, including the wait.
            // For example, a reply after 120 ms returns about 120 ms. A timeout or failure throws
            // before Stop is reached.
            _stopwatch.Restart();
            MakeRoundTrip(_roundTripTimeout);
            _stopwatch.Stop();

            return _stopwatch.Elapsed;
        }

        private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage message)
        {
            // Locking on the event keeps the disposed check and Set from interleaving with
            // Dispose. A message that arrives after disposal is ignored.
            lock(_synchronizationEvent)
            {
                if (_synchronizationEvent.IsDisposed)
                {
                    return;
                }

                // Only a ping response ends the round-trip wait. Other responses or events leave
                // WaitOne blocked until the timeout.
                var pingRes = message.ResponseOrEvent as ProtoProxyPingRes;
                if (pingRes != null)
                {
                    _synchronizationEvent.Set();
                }
            }
        }

        private void OnPipelineFailureMessageReceived(PipelineFailureMessage message)
        {
            lock(_synchronizationEvent)
            {
                if (_synchronizationEvent.IsDisposed)
                {
                    return;
                }

                _lastPipelineMessage = message;
                _synchronizationEvent.Set();
            }
        }

        private void OnConnectedMessageReceived(ConnectedMessage connectedMessage)
        {
            lock(_synchronizationEvent)
            {
                if (_synchronizationEvent.IsDisposed)
                {
                    return;
                }
                _synchronizationEvent.Set();
            }
        }

        private void MakeRoundTrip(TimeSpan timeout)
        {
            // The manual-reset event is still set from Connect or the previous ping. Without this
            // Reset, WaitOne would return at once and the measured latency would be near zero.
            _synchronizationEvent.Reset();
            var outboundMessage = new SendRequestMessage(new ProtoProxyPingReq(), null);
            _pipeline.SendOutboundStream(outboundMessage);

            WaitForResponse("MakeRoundTrip", timeout);
        }

        private void WaitForResponse(String operationSignature, TimeSpan timeout)
        {
            // WaitOne returns false if the timeout passes without a Set. The message then reads,
            // for example, "MakeRoundTrip failed due to the timeout 5000 ms expires."
            if (!_synchronizationEvent.WaitOne(timeout))
            {
                throw new TimeoutException(
                    string.Format("{0} failed due to the timeout {1} ms expires.",
                                  operationSignature,
                                  timeout.TotalMilliseconds));
            }

            // Success and failure both set the event, so the stored failure message decides
            // whether the wait returns or throws.
            var pipelineFailureMessage = _lastPipelineMessage as PipelineFailureMessage;
            if (pipelineFailureMessage != null)
            {
                throw pipelineFailureMessage.Exception;
            }
        }

        public void Dispose()
        {
            // Callbacks are detached before the disconnect is sent. The event is then disposed
            // inside the lock, so a callback already holding the lock finishes first and later
            // ones see IsDisposed.
            _finalHandler.On<ConnectedMessage>().Received -= OnConnectedMessageReceived;
            _finalHandler.On<PipelineFailureMessage>().Received -= OnPipelineFailureMessageReceived;
            _finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnPipelineMessageReceived;

            _pipeline.SendOutboundStream(new DisconnectMessage());
            lock(_synchronizationEvent)
            {
                _synchronizationEvent.Dispose();
            }
        }

    }
}
