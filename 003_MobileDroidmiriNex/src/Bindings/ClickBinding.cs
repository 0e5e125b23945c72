/*
 * Hooks a view's Click event to the bound command. The EventHandler overload forwards to a virtual
 * OnClick, so subclasses can change what a click does.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A click runs the bound command, when it can.
    /// </summary>
    public class ClickBinding : CommandTargetBinding<View>
    {
        public ClickBinding(View target)
            : base(target)
        {
            target.Click += OnClick;
        }

        protected virtual void OnClick()
        {
            TryExecute();
        }

        protected override void Dispose(bool isDisposing)
        {
            // This unhooks the handler that the constructor added, so the view no longer holds
            // this binding after disposal.
            Target.Click -= OnClick;
            base.Dispose(isDisposing);
        }

        private void OnClick(object sender, EventArgs e)
        {
            OnClick();
        }
    }
}
