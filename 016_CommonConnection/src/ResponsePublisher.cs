using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Common.Connection
{
    /// <summary>
    /// One for the app's CId links: what any of them receives reaches the callbacks registered here.
    /// Used on the main thread only.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IResponsePublisher))]
    public sealed class ResponsePublisher : IResponsePublisher
    {
        private readonly Dictionary<Delegate, Action<object, string>> _callbacks = new Dictionary<Delegate, Action<object, string>>();

        public void RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _callbacks[callback] = (response, clientMessageId) =>
            {
                if (response is TResponse typedResponse)
                {
                    callback(typedResponse, clientMessageId);
                }
            };
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _callbacks.Remove(callback);
        }

        public void PublishResponse(object response, string clientMessageId)
        {
            // A copy, so that a callback may register or unregister.
            foreach (var callback in _callbacks.Values.ToArray())
            {
                callback(response, clientMessageId);
            }
        }
    }
}
