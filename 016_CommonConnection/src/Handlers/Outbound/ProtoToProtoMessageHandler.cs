using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Protobuf;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Protobuf;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Turns the protobuf message of a <see cref="SendRequestMessage"/> into a
    /// <see cref="ProtoMessage"/> that carries it with its payload code and client message id. A
    /// message without a code on the link is logged and dropped.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IProtoToProtoMessageHandler))]
    public sealed class ProtoToProtoMessageHandler : IProtoToProtoMessageHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;

        public ProtoToProtoMessageHandler(IProtoMessageMapper protoMessageMapper, ILogger logger)
        {
            _protoMessageMapper = protoMessageMapper;
            _logger = logger;
        }

        public void HandleOutbound(IOutboundPipelineMessage message, IPipeline pipeline, Action<IOutboundPipelineMessage> next)
        {
            if (!(message is SendRequestMessage request) || !(request.Message is IMessage protoObject) || protoObject is ProtoMessage)
            {
                next(message);
                return;
            }

            if (!_protoMessageMapper.TryGetPayloadType(protoObject.GetType(), out _))
            {
                _logger.Error($"{protoObject.GetType().Name} has no payload type on this link; it is not sent.");
                return;
            }

            next(new SendRequestMessage(_protoMessageMapper.ToProtoMessage(protoObject, request.ClientMessageId), request.ClientMessageId));
        }
    }
}
