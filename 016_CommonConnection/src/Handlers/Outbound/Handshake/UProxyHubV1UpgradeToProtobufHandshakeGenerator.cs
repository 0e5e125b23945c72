/*
 * Supplies the fixed request bytes of the proxy hub's version 1 handshake. It accepts an answer
 * only when it equals the expected answer byte for byte, length included.
 */
using System;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.Outbound.Handshake
{
    [Export(InstanceKind.Singleton, typeof(IUProxyHubV1UpgradeToProtobufHandshakeGenerator))]
    public sealed class UProxyHubV1UpgradeToProtobufHandshakeGenerator : IUProxyHubV1UpgradeToProtobufHandshakeGenerator
    {
        public byte[] CreateRequest()
        {
            return UProxyHubV1Handshake.Request;
        }

        public bool IsAccepted(byte[] answer)
        {
            return answer.AsSpan().SequenceEqual(UProxyHubV1Handshake.Answer);
        }
    }
}
