/*
 * Hands out a new back stack synchronization service on every Create call, so no instance is
 * shared.
 */
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class BackStackSynchronizationServiceFactory : IBackStackSynchronizationServiceFactory
    {
        public IBackStackSynchronizationService Create()
        {
            return new BackStackSynchronizationService();
        }
    }
}
