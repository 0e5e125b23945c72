using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// As <see cref="ClickAndEnabilityBinding"/>, but the command runs once: after a click the view
    /// stays disabled until the command says that whether it can run has changed.
    /// </summary>
    public class SingleClickAndEnabilityBinding : ClickAndEnabilityBinding
    {
        private bool _isExecuted;

        public SingleClickAndEnabilityBinding(View target)
            : base(target)
        {
        }

        protected override void OnClick()
        {
            if (!_isExecuted && TryExecute())
            {
                _isExecuted = true;
                Target.Enabled = false;
            }
        }

        protected override void OnCanExecuteChanged(View target)
        {
            _isExecuted = false;
            base.OnCanExecuteChanged(target);
        }
    }
}
