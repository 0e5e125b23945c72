using System;
using System.IO;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Protobuf;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Protobuf;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Reads each frame as a <see cref="ProtoMessage"/> and hands on its payload as its message
    /// class. A payload of unknown code is handed on as the envelope itself, or, when told to
    /// fail on it, ends the link with a failure; so do bytes that are no envelope.
    /// </summary>
    public sealed class BytesToProtoOrProtoMessageHandler : IInboundHandler
    {
        private readonly bool _failOnUnknownPayloadType;
        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;

        public BytesToProtoOrProtoMessageHandler(IProtoMessageMapper protoMessageMapper, ILogger logger, bool failOnUnknownPayloadType)
        {
            _protoMessageMapper = protoMessageMapper;
            _logger = logger;
            _failOnUnknownPayloadType = failOnUnknownPayloadType;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            if (!(message is ReceivedBytesMessage bytesMessage))
            {
                next(message);
                return;
            }

            ProtoMessage protoMessage;
            IMessage payload;
            try
            {
                protoMessage = ProtoMessage.Parser.ParseFrom(bytesMessage.Bytes);
                payload = _protoMessageMapper.FromProtoMessage(protoMessage);
            }
            catch (InvalidProtocolBufferException exception)
            {
                next(new PipelineFailureMessage(exception));
                return;
            }

            if (payload == null)
            {
                _logger.Info($"Received the unknown payload type {protoMessage.PayloadType}.");
                if (_failOnUnknownPayloadType)
                {
                    next(new PipelineFailureMessage(new InvalidDataException($"Unknown payload type {protoMessage.PayloadType}.")));
                    return;
                }
            }

            var cmdId = string.IsNullOrEmpty(protoMessage.ClientMsgId) ? null : protoMessage.ClientMsgId;
            next(new ReceivedResponseOrEventPipelineMessage(payload ?? protoMessage, cmdId));
        }
    }
}
