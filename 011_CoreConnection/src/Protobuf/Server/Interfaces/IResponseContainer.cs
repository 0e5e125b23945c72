namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A response message that carries one entity message.
    /// </summary>
    public interface IResponseContainer<TProto> where TProto : class
    {
        TProto GetResponse();
    }
}
