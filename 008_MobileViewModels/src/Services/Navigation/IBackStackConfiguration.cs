using System;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// The screens that navigation shows at once: an app of the app switcher with a screen on top.
    /// </summary>
    public interface IBackStackConfiguration
    {
        /// <summary>
        /// The view model type of the app (trade, copy, ...).
        /// </summary>
        Type AppViewModelType { get; }

        /// <summary>
        /// The view model type of the screen on top.
        /// </summary>
        Type ViewModelType { get; }

        /// <summary>
        /// What the screen on top is opened with, or null.
        /// </summary>
        object Parameters { get; }
    }
}
