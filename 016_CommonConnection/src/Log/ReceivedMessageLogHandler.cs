/*
 * Logs every received response or event with its command id, as text from the proto object logger,
 * then passes every message on unchanged.
 */
using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Log
{
    /// <summary>
    /// Logs each message received from the server, with the client message id it answers.
    /// </summary>
    public sealed class ReceivedMessageLogHandler : IInboundHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoObjectLogger _protoObjectLogger;

        public ReceivedMessageLogHandler(LoggerFactory loggerFactory, IProtoObjectLogger protoObjectLogger)
        {
            _logger = loggerFactory.GetLogger<ReceivedMessageLogHandler>();
            _protoObjectLogger = protoObjectLogger;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            if (message is ReceivedResponseOrEventPipelineMessage received)
            {
                // An event without a CmdId logs as "Received (): " followed by the text, since a
                // null interpolates as empty.
                _logger.Info($"Received ({received.CmdId}): {_protoObjectLogger.ToLogString(received.ResponseOrEvent)}");
            }

            // Called for every message, logged or not, so this handler never stops the chain.
            next(message);
        }
    }
}
