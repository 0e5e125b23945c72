/*
 * Connects a CompoundButton's Checked property to a bool. Values from the source are written
 * through SetValueImpl. Once SubscribeToEvents has run, CheckedChange events go back through
 * FireValueChanged.
 */
using Android.Widget;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a compound button's checked state, two-way by default: the user's toggles go back to
    /// the source.
    /// </summary>
    public class MvxCompoundButtonCheckedTargetBinding : MvxTargetBinding<CompoundButton, bool>
    {
        /// <summary>
        /// Records whether the handler was attached, so Dispose removes it only when
        /// SubscribeToEvents actually ran.
        /// </summary>
        private bool _isSubscribed;

        public MvxCompoundButtonCheckedTargetBinding(CompoundButton target)
            : base(target)
        {
        }

        public override BindingMode DefaultMode => BindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            Target.CheckedChange += OnCheckedChange;
            _isSubscribed = true;
        }

        protected override void SetValueImpl(CompoundButton target, bool value)
        {
            // Android raises CheckedChange when Checked actually changes, so a write from the
            // source also reaches OnCheckedChange once subscribed.
            target.Checked = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_isSubscribed)
            {
                Target.CheckedChange -= OnCheckedChange;
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FireValueChanged(e.IsChecked);
        }
    }
}
