using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// The view is shown while the bound command can run, and gone otherwise.
    /// </summary>
    public class VisibilityFromCommandExecutabilityBinding : CommandTargetBinding<View>
    {
        public VisibilityFromCommandExecutabilityBinding(View target)
            : base(target)
        {
        }

        protected override void OnCanExecuteChanged(View target)
        {
            target.Visibility = CanExecute ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
