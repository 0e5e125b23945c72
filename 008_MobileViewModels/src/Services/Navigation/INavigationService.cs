using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Opens and closes the app's screens: the platform shows the view of the view model pushed.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Raised before each change of the screens shown.
        /// </summary>
        event Action BeforeNavigate;

        /// <summary>
        /// Replaces the screens shown with the given back stack.
        /// </summary>
        void Navigate(IBackStackConfiguration backStackConfiguration);

        void Push(IViewModel viewModel);

        /// <summary>
        /// Opens the screen of a view model that the container creates, on top of the current one.
        /// </summary>
        void Push(Type viewModelType);

        void Close(INavigatableViewModel viewModel);
    }
}
