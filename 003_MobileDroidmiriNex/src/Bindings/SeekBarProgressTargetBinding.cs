/*
 * Binds a seek bar's progress both ways: source values set the bar, and the user's drags are sent
 * back as new values.
 */
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Binds a seek bar's progress, two-way by default: the user's drags go back to the source.
    /// </summary>
    public class SeekBarProgressTargetBinding : MvxTargetBinding<SeekBar, int>
    {
        /// <summary>
        /// Records whether SubscribeToEvents ran, so that Dispose only removes a handler that was
        /// actually added.
        /// </summary>
        private bool _isSubscribed;

        public SeekBarProgressTargetBinding(SeekBar target)
            : base(target)
        {
        }

        public override BindingMode DefaultMode => BindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            Target.ProgressChanged += OnProgressChanged;
            _isSubscribed = true;
        }

        protected override void SetValueImpl(SeekBar target, int value)
        {
            target.Progress = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_isSubscribed)
            {
                Target.ProgressChanged -= OnProgressChanged;
            }
        }

        private void OnProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Only the user's drags are sent back. Setting Progress from the source also raises
            // ProgressChanged, and passing that on would send the value back to its own source.
            if (e.FromUser)
            {
                FireValueChanged(e.Progress);
            }
        }
    }
}
