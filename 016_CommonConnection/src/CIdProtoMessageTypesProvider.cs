using Common.Connection.Protobuf;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Connection
{
    /// <summary>
    /// The message types of the CId link: the CId messages, the copy-trading ones and the common ones.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProtoMessageTypesProvider))]
    public sealed class CIdProtoMessageTypesProvider : ProtoMessageTypesProvider
    {
        public CIdProtoMessageTypesProvider()
            : base(new CIDMessagesMapModule(), new CopyMessagesMapModule(), new CommonMessagesMapModule())
        {
        }
    }
}
