using Common.Connection.Connection.Channel.Messages;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// The handlers between a connection and its network channel: outbound messages go through
    /// them to the channel, inbound ones from the channel through them to the final handler.
    /// </summary>
    public interface IPipeline
    {
        /// <summary>
        /// Passes the message to the first outbound handler.
        /// </summary>
        void SendOutboundStream(IOutboundPipelineMessage message);

        /// <summary>
        /// Passes the message to the first inbound handler.
        /// </summary>
        void ReceiveInboundStream(IInboundPipelineMessage message);
    }
}
