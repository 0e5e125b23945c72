/*
 * Creates independent scheduler instances that the caller disposes.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface IForegroundStateSchedulerUIThreadServiceFactory
    {
        IForegroundStateSchedulerUIThreadService Create();
    }
}
