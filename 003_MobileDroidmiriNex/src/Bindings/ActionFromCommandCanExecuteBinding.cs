using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Calls the action with whether the bound command can run, at once and on each change.
    /// </summary>
    public class ActionFromCommandCanExecuteBinding<TView> : CommandTargetBinding<TView>
        where TView : View
    {
        private readonly Action<TView, bool> _action;

        public ActionFromCommandCanExecuteBinding(TView target, Action<TView, bool> action)
            : base(target)
        {
            _action = action;
        }

        protected override void OnCanExecuteChanged(TView target)
        {
            _action(target, CanExecute);
        }
    }
}
