// Stand-in for the Android device and its .NET bindings: a button with a checked state.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    /// <summary>
    /// Keeps its checked state, from android:checked when inflated; a click toggles it, and a
    /// change raises CheckedChange.
    /// </summary>
    public abstract partial class CompoundButton : Button
    {
        private bool _checked;

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _checked = XmlAttributeSet.Get(attrs, context, "checked") == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }
}
