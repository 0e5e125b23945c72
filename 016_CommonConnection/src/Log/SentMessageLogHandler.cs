/*
 * Logs each outgoing request before passing every message on unchanged. The payload code comes
 * from the mapper given to it, which must know the link's message types.
 */
using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Log
{
    /// <summary>
    /// Logs each message sent to the server, with its payload code and client message id.
    /// </summary>
    public sealed class SentMessageLogHandler : IOutboundHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoObjectLogger _protoObjectLogger;

        public SentMessageLogHandler(IProtoMessageMapper protoMessageMapper, LoggerFactory loggerFactory, IProtoObjectLogger protoObjectLogger)
        {
            _protoMessageMapper = protoMessageMapper;
            _logger = loggerFactory.GetLogger<SentMessageLogHandler>();
            _protoObjectLogger = protoObjectLogger;
        }

        public void HandleOutbound(IOutboundPipelineMessage message, IPipeline pipeline, Action<IOutboundPipelineMessage> next)
        {
            if (message is SendRequestMessage request)
            {
                // A type the mapper has no code for logs "?" instead of a number and is still
                // passed on.
                var payloadType = _protoMessageMapper.TryGetPayloadType(request.Message.GetType(), out var code) ? code.ToString() : "?";
                // A message sent without a client message id, as SendMessage sends it, logs with
                // empty parentheses.
                _logger.Info($"Sent {payloadType} ({request.ClientMessageId}): {_protoObjectLogger.ToLogString(request.Message)}");
            }

            next(message);
        }
    }
}
