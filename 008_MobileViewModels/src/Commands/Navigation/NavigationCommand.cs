using System;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>
    /// Always runs; each run pushes a new screen of the view model type.
    /// </summary>
    public sealed class NavigationCommand : INavigationCommand
    {
        #region Construction

        public NavigationCommand(INavigationService navigationService, Type viewModelType)
        {
            _navigationService = navigationService;
            _viewModelType = viewModelType;
        }

        #endregion

        #region INavigationCommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _navigationService.Push(_viewModelType);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            CanExecuteChanged = null;
        }

        #endregion

        #region Fields

        private readonly INavigationService _navigationService;
        private readonly Type _viewModelType;

        #endregion
    }
}
