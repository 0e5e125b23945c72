using System;

namespace Mobile.ViewModels.Commands.Navigation
{
    public interface INavigationCommandFactory
    {
        /// <param name="navigate">Opens the screen.</param>
        INavigationCommand Create(Action navigate);

        /// <summary>
        /// A command that opens the screen of the given view model type.
        /// </summary>
        INavigationCommand Create(Type viewModelType);
    }
}
