using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Domain.Connection;
using Common.Domain.Server;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// Runs one pipeline for a connection, on the main thread: opens and closes its link, sends
    /// requests and pairs the responses with them.
    /// </summary>
    public interface IPipelineManager
    {
        event Action<ConnectionEndPoint> Connected;

        /// <summary>
        /// Raised by every <see cref="Disconnect"/>, whether a link was open or not.
        /// </summary>
        event Action<DisconnectReason> Disconnected;

        event Action<PipelineFailureMessage> PipelineFailureMessageReceived;

        /// <summary>
        /// Raised for every message received, responses and events alike.
        /// </summary>
        event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;

        void Connect(ConnectToEndPointMessage connectToEndPointMessage);

        /// <summary>
        /// Closes the link; the requests still waiting complete with an exception.
        /// </summary>
        void Disconnect(DisconnectReason disconnectReason);

        IServerRequest SendRequest(object request);

        /// <summary>
        /// Sends a message that awaits no response.
        /// </summary>
        void SendMessage(object message);
    }
}
