using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    [Export(InstanceKind.Singleton, typeof(INavigationCommandFactory))]
    public sealed class NavigationCommandFactory : INavigationCommandFactory
    {
        #region Construction

        public NavigationCommandFactory(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        #endregion

        #region INavigationCommandFactory

        public INavigationCommand Create(Type viewModelType)
        {
            return new NavigationCommand(_navigationService, viewModelType);
        }

        #endregion

        #region Fields

        private readonly INavigationService _navigationService;

        #endregion
    }
}
