using System;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// The event of one message type at the final handler.
    /// </summary>
    public sealed class InboundMessageEvent<TMessage>
    {
        public event Action<TMessage> Received;

        internal void Raise(TMessage message)
        {
            Received?.Invoke(message);
        }
    }
}
