using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Google.Protobuf;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Serializes the protobuf message of a <see cref="SendRequestMessage"/> into the bytes of a
    /// frame.
    /// </summary>
    public sealed class ProtoMessageToBytesHandler : IOutboundHandler
    {
        public void HandleOutbound(IOutboundPipelineMessage message, IPipeline pipeline, Action<IOutboundPipelineMessage> next)
        {
            if (message is SendRequestMessage request && request.Message is IMessage protoObject)
            {
                next(new SendBytesMessage(protoObject.ToByteArray()));
                return;
            }

            next(message);
        }
    }
}
