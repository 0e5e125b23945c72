using System;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Sends requests to the trading server; ready while its link is authorized for an account.
    /// </summary>
    public interface IServerCommunicator : ICommunicator
    {
        /// <summary>
        /// Calls back with each message of the type that the server sends, answers and events
        /// alike, with the id of the request that it answers (null for an event), on the main thread.
        /// </summary>
        void RegisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
