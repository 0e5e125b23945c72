using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Maps the payload codes of the trading server's proxy messages to their classes.
    /// </summary>
    public class ServerMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 52: return typeof(ProtoProxyPingReq);
                case 53: return typeof(ProtoProxyPingRes);
                default: return null;
            }
        }
    }
}
