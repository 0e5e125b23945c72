using System;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Protobuf
{
    /// <summary>
    /// Maps the payload codes of the messages that every server link carries to their classes.
    /// </summary>
    public class CommonMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 50: return typeof(ProtoErrorRes);
                case 51: return typeof(ProtoHeartbeatEvent);
                default: return null;
            }
        }
    }
}
