using System.Collections.Generic;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Handlers;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Each handler hands a message on, changed or not, by calling the next step it is given; one
    /// that does not call it stops the message. The outbound chain ends in the network channel.
    /// </summary>
    public sealed class Pipeline : IPipeline
    {
        private readonly IReadOnlyList<IInboundHandler> _inboundHandlers;
        private readonly ILogger _logger;
        private readonly IReadOnlyList<IOutboundHandler> _outboundHandlers;
        private INetworkChannel _networkChannel;

        public Pipeline(IReadOnlyList<IOutboundHandler> outboundHandlers, IReadOnlyList<IInboundHandler> inboundHandlers, ILogger logger)
        {
            _outboundHandlers = outboundHandlers;
            _inboundHandlers = inboundHandlers;
            _logger = logger;
        }

        /// <summary>
        /// Must be called before the first message is sent.
        /// </summary>
        public void SetNetworkChannel(INetworkChannel networkChannel)
        {
            _networkChannel = networkChannel;
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            PassOutbound(0, message);
        }

        public void ReceiveInboundStream(IInboundPipelineMessage message)
        {
            PassInbound(0, message);
        }

        private void PassOutbound(int index, IOutboundPipelineMessage message)
        {
            if (index == _outboundHandlers.Count)
            {
                _networkChannel.Send(message);
                return;
            }

            _outboundHandlers[index].HandleOutbound(message, this, next => PassOutbound(index + 1, next));
        }

        private void PassInbound(int index, IInboundPipelineMessage message)
        {
            if (index == _inboundHandlers.Count)
            {
                _logger.Info($"{message.GetType().Name} passed the final handler.");
                return;
            }

            _inboundHandlers[index].HandleInbound(message, this, next => PassInbound(index + 1, next));
        }
    }
}
