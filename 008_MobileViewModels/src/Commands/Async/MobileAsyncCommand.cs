/*
 * Guards the asynchronous action with a flag that is set before the action starts and cleared when
 * its task ends, raising CanExecuteChanged at both points.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Async
{
    /// <summary>
    /// A command whose work ends later: it cannot run again until its task ended, and views bound
    /// to it are disabled meanwhile.
    /// </summary>
    public sealed class MobileAsyncCommand : IMobileCommand
    {
        private readonly Func<Task> _execute;
        private bool _isRunning;

        public MobileAsyncCommand(Func<Task> execute)
        {
            _execute = execute;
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
            return !_isRunning;
        }

        public async void Execute(object parameter)
        {
            // A second tap while the task runs is ignored, even when the view has not yet
            // re-queried CanExecute.
            if (_isRunning)
            {
                return;
            }

            SetIsRunning(true);
            try
            {
                await _execute();
            }
            finally
            {
                // Kept in finally so the command becomes usable again even when the task faults.
                SetIsRunning(false);
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Only drops the subscribers; the action stays and the command can still run.
            CanExecuteChanged = null;
        }

        private void SetIsRunning(bool isRunning)
        {
            _isRunning = isRunning;
            RaiseCanExecuteChanged();
        }
    }
}
