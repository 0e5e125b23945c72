/*
 * Carries out the network side of a pipeline. Send picks the work by the outbound message's type,
 * and results come back only as inbound messages handed to the pipeline. Connect and read run
 * without being awaited, while a write runs at once on the caller's thread. Every operation first
 * takes the current client and later reports through Report, so the client swap in Replace, done
 * under one lock, decides whose results still count.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Connection.Connection.Channel
{
    /// <summary>
    /// A channel over a TCP socket that writes and reads length-prefixed frames. It keeps one link
    /// at a time: connecting closes the one before, and whatever a closed link still reports is
    /// dropped.
    /// </summary>
    public sealed class TcpNetworkChannel : INetworkChannel
    {
        private readonly ILogger _logger;
        private readonly IPipeline _pipeline;
        /// <summary>
        /// Guards _tcpClient; Current and Replace are the only places that read or swap it.
        /// </summary>
        private readonly object _sync = new object();
        private TcpClient _tcpClient;

        public TcpNetworkChannel(IPipeline pipeline, ILogger logger)
        {
            _pipeline = pipeline;
            _logger = logger;
        }

        private TcpClient Current
        {
            get
            {
                lock (_sync)
                {
                    return _tcpClient;
                }
            }
        }

        public void Send(IOutboundPipelineMessage message)
        {
            switch (message)
            {
                case ConnectToEndPointMessage connectMessage:
                    // Not awaited: the outcome arrives later as a ConnectedMessage or a
                    // PipelineFailureMessage, and only if this client is still current by then.
                    ConnectAsync(connectMessage.EndPoint).IgnoreResult();
                    break;
                case SendBytesMessage bytesMessage:
                    Write(bytesMessage.Bytes);
                    break;
                case ReadNextFrameMessage _:
                    // One message reads one frame; the next frame is read only when another
                    // ReadNextFrameMessage is sent.
                    ReadAsync().IgnoreResult();
                    break;
                case DisconnectMessage _:
                    // Closes and clears the client without reporting anything; afterwards writes
                    // and reads do nothing until a new connect.
                    Replace(null);
                    break;
                default:
                    _logger.Error($"{message.GetType().Name} cannot be sent on the network.");
                    break;
            }
        }

        private async Task ConnectAsync(ConnectionEndPoint endPoint)
        {
            var tcpClient = new TcpClient();
            // The new client becomes current before it connects, so its own result passes the
            // check in Report while any earlier client's does not.
            Replace(tcpClient);
            try
            {
                await tcpClient.ConnectAsync(endPoint.Host, endPoint.Port);
                Report(tcpClient, new ConnectedMessage(endPoint));
            }
            catch (Exception exception)
            {
                Report(tcpClient, new PipelineFailureMessage(exception));
            }
        }

        private async Task ReadAsync()
        {
            var tcpClient = Current;
            // With no connected or connecting client the request is dropped and nothing is
            // reported.
            if (tcpClient == null)
            {
                return;
            }

            try
            {
                var frame = await LengthPrefixedFrames.ReadAsync(tcpClient.GetStream(), CancellationToken.None);
                // A null frame from the reader becomes a failure with SocketError.ConnectionReset,
                // so it reaches the pipeline like any other lost link.
                Report(tcpClient, frame == null
                    ? new PipelineFailureMessage(new SocketException((int) SocketError.ConnectionReset))
                    : new ReceivedBytesMessage(frame));
            }
            catch (Exception exception)
            {
                Report(tcpClient, new PipelineFailureMessage(exception));
            }
        }

        private void Write(byte[] bytes)
        {
            var tcpClient = Current;
            // Bytes written with no client are lost silently; only an exception from the write
            // itself is reported.
            if (tcpClient == null)
            {
                return;
            }

            try
            {
                LengthPrefixedFrames.Write(tcpClient.GetStream(), bytes);
            }
            catch (Exception exception)
            {
                Report(tcpClient, new PipelineFailureMessage(exception));
            }
        }

        private void Replace(TcpClient tcpClient)
        {
            lock (_sync)
            {
                // Disposing inside the lock means no caller gets the old client from Current after
                // this point. An operation that already holds it fails or finishes, and Report
                // then drops its message.
                _tcpClient?.Dispose();
                _tcpClient = tcpClient;
            }
        }

        private void Report(TcpClient tcpClient, IInboundPipelineMessage message)
        {
            // Compared by reference: a message from a client that was replaced, or cleared by a
            // disconnect, goes nowhere.
            if (Current != tcpClient)
            {
                return;
            }

            _pipeline.ReceiveInboundStream(message);
        }
    }
}
