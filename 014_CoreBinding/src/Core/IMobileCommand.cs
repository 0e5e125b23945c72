using System;
using System.Windows.Input;

namespace Core.Binding.Core
{
    /// <summary>
    /// A command that views bind to; it says when whether it can run may have changed. Its owner
    /// disposes it, which drops the views' handlers.
    /// </summary>
    public interface IMobileCommand : ICommand, IDisposable
    {
        bool CanExecute();

        void Execute();

        void RaiseCanExecuteChanged();
    }
}
