using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    /// <summary>
    /// Asks the channel for the first frame once the link is open, and for the next one each time
    /// a message has come in; reading so stops with a failure, and never runs ahead of the
    /// handlers.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IReadLoopInboundHandler))]
    public sealed class ReadLoopInboundHandler : IReadLoopInboundHandler
    {
        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            if (message is ConnectedMessage || message is ReceivedResponseOrEventPipelineMessage)
            {
                pipeline.SendOutboundStream(new ReadNextFrameMessage());
            }

            next(message);
        }
    }
}
