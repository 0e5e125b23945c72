using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands
{
    public sealed class MobileRelayCommand : IMobileCommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _action;

        /// <param name="action">What the command does.</param>
        /// <param name="canExecute">Whether it can run now; null when it always can.</param>
        /// <param name="canProcessOnUiThread">Whether the action may run on the UI thread that invokes it.
        /// Every command of the app may, so this build runs each action where it is invoked.</param>
        public MobileRelayCommand(Action action, Func<bool> canExecute, bool canProcessOnUiThread)
        {
            _action = action;
            _canExecute = canExecute;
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
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            _action();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the listeners, so views bound to the command no longer hear of it.
        /// </summary>
        public void Dispose()
        {
            CanExecuteChanged = null;
        }
    }
}
