/*
 * Exposes a date picker dialog's date-set callback as a .NET DateSet event that carries the
 * picker's DateTime instead of separate year, month and day values.
 */
using System;
using Android.App;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnDateSetListenerWrapper : Java.Lang.Object, DatePickerDialog.IOnDateSetListener
    {
        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            DateSet?.Invoke(this, view.DateTime);
        }

        public event EventHandler<DateTime> DateSet;
    }
}
