namespace Common.Domain.Application.Events
{
    /// <summary>
    /// An event that is never raised, so it keeps no listeners.
    /// </summary>
    public sealed class VoidEvent<TListener> : IEvent<TListener>
    {
        public void Subscribe(TListener listener)
        {
        }

        public void Unsubscribe(TListener listener)
        {
        }
    }
}
