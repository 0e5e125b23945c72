using Common.Domain.Application.Events;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Tells listeners when any of the app's lists scrolls.
    /// </summary>
    public interface IRecyclerViewEvents
    {
        IEvent<IRecyclerEventsListener> Event { get; }

        /// <summary>
        /// Called by a list on each scroll change.
        /// </summary>
        void RaiseScrollChanged();
    }
}
