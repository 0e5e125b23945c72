using System;
using System.Windows.Input;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Base of the bindings of a view to a command: it follows the bound command's
    /// CanExecuteChanged, and runs the command when it can.
    /// </summary>
    public abstract class CommandTargetBinding<TView> : MvxTargetBinding<TView, ICommand>
        where TView : class
    {
        protected CommandTargetBinding(TView target)
            : base(target)
        {
        }

        protected ICommand Command { get; private set; }

        protected bool CanExecute => Command != null && Command.CanExecute(null);

        protected override void SetValueImpl(TView target, ICommand value)
        {
            if (Command != null)
            {
                Command.CanExecuteChanged -= OnCanExecuteChanged;
            }

            Command = value;
            if (Command != null)
            {
                Command.CanExecuteChanged += OnCanExecuteChanged;
            }

            OnCanExecuteChanged(target);
        }

        /// <summary>
        /// Runs the command when it can; false when it could not.
        /// </summary>
        protected bool TryExecute()
        {
            if (!CanExecute)
            {
                return false;
            }

            Command.Execute(null);
            return true;
        }

        /// <summary>
        /// Called with a new command, and when the command's executability may have changed.
        /// </summary>
        protected virtual void OnCanExecuteChanged(TView target)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            if (Command != null)
            {
                Command.CanExecuteChanged -= OnCanExecuteChanged;
                Command = null;
            }
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (Target != null)
            {
                OnCanExecuteChanged(Target);
            }
        }
    }
}
