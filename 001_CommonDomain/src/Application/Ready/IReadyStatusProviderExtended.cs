using Common.Domain.Application.Events;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Also tells listener objects of each change, on the provider's thread.
    /// </summary>
    public interface IReadyStatusProviderExtended : IReadyStatusProvider
    {
        IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
    }
}
