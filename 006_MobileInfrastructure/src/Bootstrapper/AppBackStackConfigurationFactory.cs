/*
 * Builds back stack configurations that pair the app view model type fixed at construction with
 * the requested screen type and its parameters.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Bootstrapper
{
    public sealed class AppBackStackConfigurationFactory : IAppBackStackConfigurationFactory
    {
        private readonly Type _appViewModelType;

        public AppBackStackConfigurationFactory(Type appViewModelType)
        {
            _appViewModelType = appViewModelType;
        }

        public IBackStackConfiguration Create<TViewModel>(object parameters) where TViewModel : IViewModel
        {
            // The screen type comes from the generic argument, so callers name it in
            // Create<TViewModel>.
            return new BackStackConfiguration(_appViewModelType, typeof(TViewModel), parameters);
        }
    }
}
