/*
 * Raises a .NET TimeSet event from a time picker dialog's callback, with hour and minute packed
 * into a TimeSpan whose seconds are zero.
 */
using System;
using Android.App;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnTimeSetListenerWrapper : Java.Lang.Object, TimePickerDialog.IOnTimeSetListener
    {
        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // For example, hour 14 and minute 5 become a TimeSpan of 14:05:00.
            TimeSet?.Invoke(this, new TimeSpan(hourOfDay, minute, 0));
        }

        public event EventHandler<TimeSpan> TimeSet;
    }
}
