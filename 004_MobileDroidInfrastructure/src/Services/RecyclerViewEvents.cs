/*
 * A singleton that forwards each scroll change to every listener registered on its event. The
 * event is created for the UI thread.
 */
using Common.Domain.Application.Events;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    [Export(InstanceKind.Singleton, typeof(IRecyclerViewEvents))]
    public sealed class RecyclerViewEvents : IRecyclerViewEvents
    {
        private readonly Event<IRecyclerEventsListener> _event = new Event<IRecyclerEventsListener>(ThreadKind.Ui, true);

        public IEvent<IRecyclerEventsListener> Event => _event;

        public void RaiseScrollChanged()
        {
            _event.ForEachListener(l => l.OnScrollChanged());
        }
    }
}
