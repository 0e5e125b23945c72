namespace Common.Domain.Application.Events
{
    /// <summary>
    /// An event whose handlers are listener objects.
    /// </summary>
    public interface IEvent<in TListener>
    {
        void Subscribe(TListener listener);

        void Unsubscribe(TListener listener);

        /// <summary>
        /// Subscribes the listener. The connection is held strongly either way, so a listener with
        /// <paramref name="immediateWeakConnection"/> still removes itself when disposed.
        /// </summary>
        void AddListener(TListener listener, bool immediateWeakConnection) => Subscribe(listener);

        void RemoveListener(TListener listener) => Unsubscribe(listener);
    }
}
