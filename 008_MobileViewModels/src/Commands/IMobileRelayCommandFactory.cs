using System;

namespace Mobile.ViewModels.Commands
{
    public interface IMobileRelayCommandFactory
    {
        /// <param name="execute">What the command does.</param>
        /// <param name="canExecute">Whether it can run now; null when it always can.</param>
        /// <param name="checkCanExecuteOnExecute">When true, a call while it cannot run does nothing.</param>
        IMobileCommand Create(Action execute, Func<bool> canExecute, bool checkCanExecuteOnExecute);
    }
}
