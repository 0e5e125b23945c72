using Core.Container.Attributes;

namespace Common.Connection.Log
{
    /// <summary>
    /// Gives the message's class and its fields as JSON.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProtoObjectLogger))]
    public sealed class ProtoObjectLogger : IProtoObjectLogger
    {
        public string ToLogString(object protoObject)
        {
            return $"{protoObject.GetType().Name} {protoObject}";
        }
    }
}
