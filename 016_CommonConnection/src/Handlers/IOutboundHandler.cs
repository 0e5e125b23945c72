using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers
{
    /// <summary>
    /// A step of the outbound chain.
    /// </summary>
    public interface IOutboundHandler
    {
        /// <summary>
        /// Handles the message and hands it, or what it became, to <paramref name="next"/>.
        /// </summary>
        void HandleOutbound(IOutboundPipelineMessage message, IPipeline pipeline, Action<IOutboundPipelineMessage> next);
    }
}
