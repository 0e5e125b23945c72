// Stand-in for the Android device and its .NET bindings: a fragment shown in a dialog.
using Android.App;
using Android.Content;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Show adds it without a container; its view goes into the Dialog from OnCreateDialog, which
    /// shows from OnStart. Dismiss, or the dialog's own dismissal, removes it; a cancel first
    /// calls OnCancel. Added into a container instead, it is a plain fragment. The flow follows
    /// the device's DialogFragment.
    /// </summary>
    public class DialogFragment : Fragment
    {
        #region Fields

        private bool _dismissed = true;
        private bool _viewDestroyed;

        #endregion

        public virtual bool Cancelable { get; set; } = true;

        public Dialog Dialog { get; private set; }

        #region Public Methods

        public virtual void Dismiss()
        {
            if (_dismissed)
            {
                return;
            }

            _dismissed = true;
            if (Dialog != null)
            {
                Dialog.Dismissed = null;
                Dialog.Dismiss();
                OnDismiss(Dialog);
            }

            _viewDestroyed = true;
            Manager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_viewDestroyed)
            {
                Dismiss();
            }
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            _viewDestroyed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        #endregion

        #region Lifecycle

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (Dialog != null)
            {
                _viewDestroyed = true;
                Dialog.Dismissed = null;
                Dialog.Dismiss();
                if (!_dismissed)
                {
                    OnDismiss(Dialog);
                }

                Dialog = null;
            }
        }

        /// <summary>
        /// Added into a container, it is a plain fragment there, with no dialog.
        /// </summary>
        internal override void CreateView()
        {
            if (ContainerId != 0)
            {
                base.CreateView();
                return;
            }

            Dialog = OnCreateDialog(null);
            Dialog.Cancelled = OnCancel;
            Dialog.Dismissed = OnDismiss;
            base.CreateView();
            if (View != null)
            {
                Dialog.SetContentView(View);
            }
        }

        #endregion
    }
}
