using System;
using Common.Connection.Protobuf;
using Google.Protobuf;

namespace Common.Connection
{
    /// <summary>
    /// Puts messages into the <see cref="ProtoMessage"/> envelope and takes them out, by the
    /// payload codes of a link's message types.
    /// </summary>
    public interface IProtoMessageMapper
    {
        bool TryGetPayloadType(Type messageType, out uint payloadType);

        /// <summary>
        /// Throws <see cref="InvalidOperationException"/> for a message type without a code.
        /// </summary>
        ProtoMessage ToProtoMessage(IMessage message, string clientMessageId);

        /// <summary>
        /// Gives the payload as its message class, or null when the code is unknown.
        /// </summary>
        IMessage FromProtoMessage(ProtoMessage protoMessage);
    }
}
