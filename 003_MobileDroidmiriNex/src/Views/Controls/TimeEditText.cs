/*
 * Hosts a non-focusable edit text inside a material text input layout and turns clicks on it into
 * a time picker dialog. The picked time flows back through a listener wrapper into Time. The Time
 * setter raises TimeChanged only when the value really changes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A text field for a time of day that is picked, never typed: a tap opens a 24-hour time
    /// picker titled <see cref="DialogTitle"/>, seeded with <see cref="Time"/> or midnight.
    /// </summary>
    [Register("mirinex.TimeEditText")]
    public sealed class TimeEditText : TextInputLayout
    {
        private TimeSpan? _time;

        public TimeEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Without focus and without the soft keyboard, the field can only be changed through
            // the dialog.
            var editText = new TextInputEditText(context) { Focusable = false, ShowSoftInputOnFocus = false };
            editText.Click += OnClick;
            AddView(editText);
        }

        public string DialogTitle { get; set; }

        public TimeSpan? Time
        {
            get => _time;
            set
            {
                if (_time == value)
                {
                    return;
                }

                _time = value;
                TimeChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public event EventHandler TimeChanged;

        private void OnClick(object sender, EventArgs e)
        {
            // A disabled control ignores clicks and opens no dialog.
            if (!Enabled)
            {
                return;
            }

            var listener = new OnTimeSetListenerWrapper();
            // A new listener is made on each click, so every dialog reports only to its own
            // handler.
            listener.TimeSet += (s, time) => Time = time;
            // With no time set, the picker opens at 00:00. The final true argument selects the
            // 24-hour view.
            var time = Time ?? TimeSpan.Zero;
            var dialog = new TimePickerDialog(Context, listener, time.Hours, time.Minutes, true);
            dialog.SetTitle(DialogTitle);
            dialog.Show();
        }
    }
}
