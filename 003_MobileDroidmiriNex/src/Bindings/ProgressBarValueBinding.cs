/*
 * Pushes an int into a progress bar's Progress, one way only. Android clamps any value outside the
 * bar's range.
 */
using Android.Widget;
using Core.Binding.Bindings.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the bar's progress.
    /// </summary>
    public class ProgressBarValueBinding : MvxTargetBinding<ProgressBar, int>
    {
        public ProgressBarValueBinding(ProgressBar target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ProgressBar target, int value)
        {
            target.Progress = value;
        }
    }
}
