namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// Keeps the platform's back stack of one screen host in step with the navigation's.
    /// </summary>
    public interface IBackStackSynchronizationService
    {}
}
