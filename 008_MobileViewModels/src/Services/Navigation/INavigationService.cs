using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Shows screens: the platform opens the view of the view model pushed.
    /// </summary>
    public interface INavigationService
    {
        void Push(IViewModel viewModel);

        /// <summary>
        /// Shows a view model that the container creates.
        /// </summary>
        void Push(Type viewModelType);
    }
}
