/*
 * A material text layout that holds a single edit text which cannot take focus or show a keyboard,
 * so a tap is its only input. The tap opens a date picker; a confirmed pick goes through the Date
 * setter, which raises DateChanged only when the stored value actually differs.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A text field for a date that is picked, never typed: a tap opens a date picker titled
    /// <see cref="DialogTitle"/>, seeded with <see cref="Date"/> or today.
    /// </summary>
    [Register("mirinex.DateEditText")]
    public sealed class DateEditText : TextInputLayout
    {
        private DateTime? _date;

        public DateEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Not focusable and no soft keyboard on focus, so the field cannot be typed into;
            // Click is its only input.
            var editText = new TextInputEditText(context) { Focusable = false, ShowSoftInputOnFocus = false };
            editText.Click += OnClick;
            AddView(editText);
        }

        public string DialogTitle { get; set; }

        public DateTime? Date
        {
            get => _date;
            set
            {
                // The same value, including null on both sides, returns early, so DateChanged
                // fires only on a real change.
                if (_date == value)
                {
                    return;
                }

                _date = value;
                DateChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public event EventHandler DateChanged;

        private async void OnClick(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                return;
            }

            // The using declaration disposes the picker when this method ends, dismissing and
            // releasing the dialog once the user has answered.
            using var datePicker = new DecoratedDatePicker(Context, false);
            DialogResult<DateTime> result = await datePicker.ShowAsync(DialogTitle, Date ?? DateTime.Today);
            // A cancelled dialog leaves Date as it was and raises nothing.
            if (result.IsSuccess)
            {
                Date = result.Value;
            }
        }
    }
}
