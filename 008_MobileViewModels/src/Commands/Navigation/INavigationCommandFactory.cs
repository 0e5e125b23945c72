using System;

namespace Mobile.ViewModels.Commands.Navigation
{
    public interface INavigationCommandFactory
    {
        /// <param name="navigate">Opens the screen.</param>
        INavigationCommand Create(Action navigate);
    }
}
