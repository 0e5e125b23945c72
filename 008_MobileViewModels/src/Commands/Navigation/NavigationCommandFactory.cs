/*
 * Makes navigation commands either from a given action or from a view model type that is pushed
 * through the navigation service.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    [Export(InstanceKind.Singleton, typeof(INavigationCommandFactory))]
    public sealed class NavigationCommandFactory : INavigationCommandFactory
    {
        private readonly INavigationService _navigationService;

        public NavigationCommandFactory(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public INavigationCommand Create(Action navigate)
        {
            // The service is not used in this overload; the given action decides where to go.
            return new NavigationCommand(navigate);
        }

        /// <summary>
        /// Each run pushes a new screen of the view model type.
        /// </summary>
        public INavigationCommand Create(Type viewModelType)
        {
            return new NavigationCommand(() => _navigationService.Push(viewModelType));
        }
    }
}
