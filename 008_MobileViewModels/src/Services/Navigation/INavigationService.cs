using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Opens and closes the app's screens on the platform.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Opens the screen of the given view model type on top of the current one.
        /// </summary>
        void Push(Type viewModelType);

        void Close(INavigatableViewModel viewModel);
    }
}
