// Stand-in for the Android device and its .NET bindings: a dialog that picks a date. The device's side picks one with PickDate.
using System;
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class DatePickerDialog : Dialog
    {
        private readonly IOnDateSetListener _listener;

        /// <summary>
        /// The month counts from 0, as on the device.
        /// </summary>
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            _listener = listener;
            DatePicker.DateTime = new DateTime(year, month + 1, dayOfMonth);
        }

        public DatePicker DatePicker { get; } = new DatePicker(Application.Context, null);

        /// <summary>
        /// The device's side: the user picks the date and confirms; the dialog closes.
        /// </summary>
        public void PickDate(DateTime date)
        {
            DatePicker.DateTime = date.Date;
            _listener?.OnDateSet(DatePicker, date.Year, date.Month - 1, date.Day);
            Dismiss();
        }

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}
