using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A click runs the bound command, and the view is enabled while the command can run.
    /// </summary>
    public class ClickAndEnabilityBinding : ClickBinding
    {
        public ClickAndEnabilityBinding(View target)
            : base(target)
        {
        }

        protected override void OnCanExecuteChanged(View target)
        {
            target.Enabled = CanExecute;
        }
    }
}
