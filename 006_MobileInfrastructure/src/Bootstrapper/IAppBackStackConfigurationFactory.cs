using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Creates back stacks within one app of the app switcher (trade, copy, ...).
    /// </summary>
    public interface IAppBackStackConfigurationFactory
    {
        /// <summary>
        /// The app's root screen with the screen of <typeparamref name="TViewModel"/> on top.
        /// </summary>
        IBackStackConfiguration Create<TViewModel>(object parameters) where TViewModel : IViewModel;
    }
}
