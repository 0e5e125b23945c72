/*
 * Turns single clicks into a double click. It remembers when an unmatched first click happened and
 * compares the next click against that time.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Two clicks within <see cref="DoubleClickInterval"/> run the bound command once.
    /// </summary>
    public class DoubleClickBinding : ClickBinding
    {
        public static readonly TimeSpan DoubleClickInterval = TimeSpan.FromMilliseconds(300);

        /// <summary>
        /// Time of the first click that is still waiting for a partner; null when no click is
        /// waiting.
        /// </summary>
        private DateTime? _firstClick;

        public DoubleClickBinding(View target)
            : base(target)
        {
        }

        protected override void OnClick()
        {
            // UTC is used so that a local clock shift, such as daylight saving, cannot change the
            // measured gap.
            var now = DateTime.UtcNow;
            // Example: clicks at 0 ms and 250 ms run the command. Clicks at 0 ms and 350 ms do
            // not, and the second click just becomes the new first click.
            if (_firstClick.HasValue && now - _firstClick.Value <= DoubleClickInterval)
            {
                // The time is cleared before executing, so a third quick click starts a new pair
                // instead of firing again.
                _firstClick = null;
                TryExecute();
                return;
            }

            _firstClick = now;
        }
    }
}
