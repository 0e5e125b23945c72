/*
 * ToProtoMessage wraps a message using the type-to-code map, and FromProtoMessage parses a payload
 * using the code-to-parser map. Both maps are written only in the constructor and only read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Common.Connection.Protobuf;
using Core.Container.Attributes;
using Google.Protobuf;

namespace Common.Connection
{
    /// <summary>
    /// Builds both directions of the code map once, by asking each module for every code.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IProtoMessageMapper))]
    public sealed class ProtoMessageMapper : IProtoMessageMapper
    {
        /// <summary>
        /// The services number their messages below this.
        /// </summary>
        private const uint PayloadTypesCount = ushort.MaxValue + 1;

        /// <summary>
        /// Code to parser; used only by FromProtoMessage.
        /// </summary>
        private readonly Dictionary<uint, MessageParser> _parsers = new Dictionary<uint, MessageParser>();
        /// <summary>
        /// Message type to code; used by TryGetPayloadType and so by ToProtoMessage.
        /// </summary>
        private readonly Dictionary<Type, uint> _payloadTypes = new Dictionary<Type, uint>();

        public ProtoMessageMapper(IProtoMessageTypesProvider protoMessageTypesProvider)
        {
            foreach (var module in protoMessageTypesProvider.Modules)
            {
                for (uint payloadType = 0; payloadType < PayloadTypesCount; payloadType++)
                {
                    var type = module.TryGetProtoTypeFor(payloadType);
                    // The first module with a type for a code keeps it; a type a later module
                    // gives for the same code is ignored.
                    if (type == null || _parsers.ContainsKey(payloadType))
                    {
                        continue;
                    }

                    // Reads the static Parser property of the generated type. A type with no
                    // public Parser makes GetProperty return null and the constructor throw.
                    _parsers.Add(payloadType, (MessageParser) type.GetProperty("Parser").GetValue(null));
                    // TryAdd keeps the first code seen for a type. A type found under codes 5 and
                    // 9 is sent as 5 but parsed from either.
                    _payloadTypes.TryAdd(type, payloadType);
                }
            }
        }

        public bool TryGetPayloadType(Type messageType, out uint payloadType)
        {
            return _payloadTypes.TryGetValue(messageType, out payloadType);
        }

        public ProtoMessage ToProtoMessage(IMessage message, string clientMessageId)
        {
            if (!TryGetPayloadType(message.GetType(), out var payloadType))
            {
                throw new InvalidOperationException($"{message.GetType().Name} has no payload type on this link.");
            }

            // A null client message id is written as an empty string.
            return new ProtoMessage { PayloadType = payloadType, Payload = message.ToByteString(), ClientMsgId = clientMessageId ?? string.Empty };
        }

        public IMessage FromProtoMessage(ProtoMessage protoMessage)
        {
            // An unknown code gives null rather than an exception.
            return _parsers.TryGetValue(protoMessage.PayloadType, out var parser) ? parser.ParseFrom(protoMessage.Payload) : null;
        }
    }
}
