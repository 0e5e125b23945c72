using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Opens and closes the app's screens: the platform shows the view of the view model pushed.
    /// </summary>
    public interface INavigationService
    {
        void Push(IViewModel viewModel);

        /// <summary>
        /// Opens the screen of a view model that the container creates, on top of the current one.
        /// </summary>
        void Push(Type viewModelType);

        void Close(INavigatableViewModel viewModel);
    }
}
