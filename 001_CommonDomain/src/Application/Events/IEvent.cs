namespace Common.Domain.Application.Events
{
    /// <summary>
    /// An event whose handlers are listener objects.
    /// </summary>
    public interface IEvent<in TListener>
    {
        void Subscribe(TListener listener);

        void Unsubscribe(TListener listener);
    }
}
