namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// Creates one back stack synchronization per screen host.
    /// </summary>
    public interface IBackStackSynchronizationServiceFactory
    {
        IBackStackSynchronizationService Create();
    }
}
