using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A check box with a third, indeterminate state (null); a tap checks an unchecked or
    /// indeterminate box and unchecks a checked one.
    /// </summary>
    public class IndeterminateCheckBox : FrameLayout
    {
        private bool? _state = false;

        public IndeterminateCheckBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Click += OnClick;
        }

        public event EventHandler StateChanged;

        public bool? State
        {
            get => _state;
            set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                StateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            State = State != true;
        }
    }
}
