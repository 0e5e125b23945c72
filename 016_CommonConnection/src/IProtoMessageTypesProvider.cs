using System.Collections.Generic;
using Core.Connection.Protobuf.Common;

namespace Common.Connection
{
    /// <summary>
    /// Gives the map modules of the messages one server link carries.
    /// </summary>
    public interface IProtoMessageTypesProvider
    {
        IReadOnlyList<IProtobufTypesMapModule> Modules { get; }
    }
}
