using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers
{
    /// <summary>
    /// A step of the inbound chain.
    /// </summary>
    public interface IInboundHandler
    {
        /// <summary>
        /// Handles the message and hands it, or what it became, to <paramref name="next"/>;
        /// <paramref name="pipeline"/> lets it send outbound messages of its own.
        /// </summary>
        void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next);
    }
}
