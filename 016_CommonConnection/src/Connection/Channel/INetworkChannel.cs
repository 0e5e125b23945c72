using Common.Connection.Connection.Channel.Messages;

namespace Common.Connection.Connection.Channel
{
    /// <summary>
    /// The end of a pipeline's outbound chain: carries out what reaches it on the network, and
    /// passes what happens there into the pipeline's inbound chain.
    /// </summary>
    public interface INetworkChannel
    {
        void Send(IOutboundPipelineMessage message);
    }
}
