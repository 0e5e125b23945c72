namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// A request message that asks the server for one entity by its id.
    /// </summary>
    public interface IRequestableById<TProtoRequest> where TProtoRequest : class
    {
        void SetId(long id);
    }
}
