using System;
using System.IO;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Outbound.Handshake
{
    /// <summary>
    /// Holds back the <see cref="ConnectedMessage"/> of a new link until the link is upgraded to
    /// protobuf: sends the request, reads the first frame as the answer, and then hands on the
    /// connected message, or a failure when the upgrade is refused.
    /// </summary>
    public sealed class UpgradeToProtobufHandshakeHandler : IInboundHandler
    {
        private readonly IUProxyHubV1UpgradeToProtobufHandshakeGenerator _handshakeGenerator;
        private readonly ILogger _logger;
        private ConnectedMessage _upgradingConnectedMessage;

        public UpgradeToProtobufHandshakeHandler(IUProxyHubV1UpgradeToProtobufHandshakeGenerator handshakeGenerator, ILogger logger)
        {
            _handshakeGenerator = handshakeGenerator;
            _logger = logger;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            switch (message)
            {
                case ConnectedMessage connectedMessage:
                    _logger.Info($"Upgrading the link to {connectedMessage.EndPoint} to protobuf.");
                    _upgradingConnectedMessage = connectedMessage;
                    pipeline.SendOutboundStream(new SendBytesMessage(_handshakeGenerator.CreateRequest()));
                    pipeline.SendOutboundStream(new ReadNextFrameMessage());
                    return;
                case ReceivedBytesMessage answer when _upgradingConnectedMessage != null:
                    var upgradedMessage = _upgradingConnectedMessage;
                    _upgradingConnectedMessage = null;
                    next(_handshakeGenerator.IsAccepted(answer.Bytes)
                        ? upgradedMessage
                        : new PipelineFailureMessage(new InvalidDataException("The upgrade to protobuf was refused.")));
                    return;
                case PipelineFailureMessage _:
                    _upgradingConnectedMessage = null;
                    break;
            }

            next(message);
        }
    }
}
