/*
 * Wraps one navigation action. The command can execute exactly while it holds the action, and
 * Dispose drops it.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Navigation
{
    public sealed class NavigationCommand : INavigationCommand
    {
        private Action _navigate;

        public NavigationCommand(Action navigate)
        {
            _navigate = navigate;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public void Execute()
        {
            Execute(null);
        }

        public bool CanExecute(object parameter)
        {
            return _navigate != null;
        }

        public void Execute(object parameter)
        {
            // After Dispose the action is null, so Execute does nothing.
            _navigate?.Invoke();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the action, so the owner that made it is no longer held.
        /// </summary>
        public void Dispose()
        {
            _navigate = null;
            // Tells bound views that CanExecute now returns false.
            RaiseCanExecuteChanged();
        }
    }
}
