using System;

namespace Mobile.ViewModels.Commands
{
    public sealed class MobileRelayCommand : IMobileCommand
    {
        private readonly Func<bool> _canExecute;
        private readonly bool _checkCanExecuteOnExecute;
        private readonly Action _execute;

        public MobileRelayCommand(Action execute, Func<bool> canExecute, bool checkCanExecuteOnExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
            _checkCanExecuteOnExecute = checkCanExecuteOnExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (_checkCanExecuteOnExecute && !CanExecute(parameter))
            {
                return;
            }

            _execute();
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
