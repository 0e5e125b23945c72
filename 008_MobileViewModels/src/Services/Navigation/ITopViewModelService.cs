using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Tracks the screen that the platform shows on top.
    /// </summary>
    public interface ITopViewModelService
    {
        /// <summary>
        /// Null while no screen is shown.
        /// </summary>
        INavigatableViewModel NavigatableViewModel { get; }

        /// <summary>
        /// Type of <see cref="NavigatableViewModel"/>, or null while no screen is shown.
        /// </summary>
        Type TypeOfNavigatableViewModel { get; }

        /// <summary>
        /// The view model of the tab shown in the current app, or null; read on the UI thread.
        /// </summary>
        IViewModel UIThreadCurrentTabViewModel { get; }
    }
}
