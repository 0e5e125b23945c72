using System;

namespace Mobile.ViewModels.Commands.Navigation
{
    public interface INavigationCommandFactory
    {
        /// <summary>
        /// A command that opens the screen of the given view model type.
        /// </summary>
        INavigationCommand Create(Type viewModelType);
    }
}
