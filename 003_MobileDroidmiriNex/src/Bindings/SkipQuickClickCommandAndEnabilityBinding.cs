using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// As <see cref="ClickAndEnabilityBinding"/>, but a click that comes within
    /// <see cref="QuickClickInterval"/> of the last click that ran the command is dropped, so a
    /// double tap runs it once.
    /// </summary>
    public class SkipQuickClickCommandAndEnabilityBinding : ClickAndEnabilityBinding
    {
        public static readonly TimeSpan QuickClickInterval = TimeSpan.FromMilliseconds(500);

        private DateTime _lastExecution = DateTime.MinValue;

        public SkipQuickClickCommandAndEnabilityBinding(View target)
            : base(target)
        {
        }

        protected override void OnClick()
        {
            var now = DateTime.UtcNow;
            if (now - _lastExecution >= QuickClickInterval && TryExecute())
            {
                _lastExecution = now;
            }
        }
    }
}
