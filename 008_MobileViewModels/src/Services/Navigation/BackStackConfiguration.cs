/*
 * Immutable record of one back-stack entry: the app view model type, the screen view model type
 * within it, and a parameters object, all stored as given without checks.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public sealed class BackStackConfiguration : IBackStackConfiguration
    {
        public BackStackConfiguration(Type appViewModelType, Type viewModelType, object parameters)
        {
            AppViewModelType = appViewModelType;
            ViewModelType = viewModelType;
            Parameters = parameters;
        }

        public Type AppViewModelType { get; }

        public Type ViewModelType { get; }

        public object Parameters { get; }
    }
}
