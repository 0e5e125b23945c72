// Stand-in for the Android device and its .NET bindings: a window over the screen. Nothing is drawn.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Its content view is attached to a window while the dialog shows. Cancel (the device's
    /// back key or an outside tap) tells the cancel listener, then dismisses.
    /// </summary>
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly FrameLayout _content;

        public Dialog(Context context)
        {
            Context = context;
            _content = new FrameLayout(context);
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        /// <summary>
        /// The owner's cancel and dismiss listeners (a DialogFragment's).
        /// </summary>
        internal Action<Dialog> Cancelled { get; set; }

        internal Action<Dialog> Dismissed { get; set; }

        public virtual void Cancel()
        {
            Cancelled?.Invoke(this);
            _cancelListener?.OnCancel(this);
            Dismiss();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            _shown.Remove(this);
            _content.DispatchDetachedFromWindow();
            Dismissed?.Invoke(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void SetContentView(View view)
        {
            _content.RemoveAllViews();
            _content.AddView(view);
        }

        public virtual void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;
                _shown.Add(this);
                _content.DispatchAttachedToWindow();
            }
        }
    }
}
