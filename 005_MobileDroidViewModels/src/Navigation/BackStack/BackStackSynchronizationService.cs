using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    /// <summary>
    /// Keeps a fragment host's back stack in step with the navigation's; the fragment hosts come
    /// with the views.
    /// </summary>
    public class BackStackSynchronizationService : IBackStackSynchronizationService
    {
    }
}
