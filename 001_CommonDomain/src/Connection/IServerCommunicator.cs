namespace Common.Domain.Connection
{
    /// <summary>
    /// Sends requests to the trading server.
    /// </summary>
    public interface IServerCommunicator : ICommunicator
    {
    }
}
