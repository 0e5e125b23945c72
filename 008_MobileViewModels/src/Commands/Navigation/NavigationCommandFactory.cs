using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.Navigation
{
    [Export(typeof(INavigationCommandFactory))]
    public sealed class NavigationCommandFactory : INavigationCommandFactory
    {
        public INavigationCommand Create(Action navigate)
        {
            return new NavigationCommand(navigate);
        }
    }
}
