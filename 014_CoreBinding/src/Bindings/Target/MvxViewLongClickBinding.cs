using System.Windows.Input;
using Android.Views;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Runs the bound command on a long click, when it can run; the long click then counts as
    /// handled.
    /// </summary>
    public class MvxViewLongClickBinding : MvxTargetBinding<View, ICommand>
    {
        private ICommand _command;

        public MvxViewLongClickBinding(View target)
            : base(target)
        {
            target.LongClick += OnLongClick;
        }

        protected override void SetValueImpl(View target, ICommand value)
        {
            _command = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            Target.LongClick -= OnLongClick;
            _command = null;
        }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            e.Handled = _command != null && _command.CanExecute(null);
            if (e.Handled)
            {
                _command.Execute(null);
            }
        }
    }
}
