namespace Common.Connection.Log
{
    /// <summary>
    /// Writes protobuf messages as log text.
    /// </summary>
    public interface IProtoObjectLogger
    {
        string ToLogString(object protoObject);
    }
}
