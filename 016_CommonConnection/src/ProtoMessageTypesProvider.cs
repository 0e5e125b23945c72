using System.Collections.Generic;
using Core.Connection.Protobuf.Common;

namespace Common.Connection
{
    /// <summary>
    /// The message types of a link, from the modules given; an earlier module wins a shared code.
    /// </summary>
    public class ProtoMessageTypesProvider : IProtoMessageTypesProvider
    {
        public ProtoMessageTypesProvider(params IProtobufTypesMapModule[] modules)
        {
            Modules = modules;
        }

        public IReadOnlyList<IProtobufTypesMapModule> Modules { get; }
    }
}
