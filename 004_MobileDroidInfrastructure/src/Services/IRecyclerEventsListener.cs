/*
 * Receives the scroll changes that RecyclerViewEvents passes on to each registered listener.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface IRecyclerEventsListener
    {
        void OnScrollChanged();
    }
}
