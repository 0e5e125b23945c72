using System;
using System.Windows.Input;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// A command that views bind to; it says when whether it can run may have changed.
    /// </summary>
    public interface IMobileCommand : ICommand, IDisposable
    {
        void RaiseCanExecuteChanged();
    }
}
