using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// The view is enabled while the bound command can run; clicks are not bound.
    /// </summary>
    public class EnabilityFromCommandExecutabilityBinding : CommandTargetBinding<View>
    {
        public EnabilityFromCommandExecutabilityBinding(View target)
            : base(target)
        {
        }

        protected override void OnCanExecuteChanged(View target)
        {
            target.Enabled = CanExecute;
        }
    }
}
