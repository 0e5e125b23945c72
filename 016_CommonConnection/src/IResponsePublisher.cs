using System;

namespace Common.Connection
{
    /// <summary>
    /// Hands the messages a connection receives to the callbacks registered for their type.
    /// </summary>
    public interface IResponsePublisher
    {
        /// <summary>
        /// The callback gets each received <typeparamref name="TResponse"/> and its client message
        /// id (null for an event).
        /// </summary>
        void RegisterCallback<TResponse>(Action<TResponse, string> callback);

        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);

        void PublishResponse(object response, string clientMessageId);
    }
}
