// Stand-in for the Android device and its .NET bindings: a dialog that picks a time. The device's side picks one with PickTime.
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class TimePickerDialog : Dialog
    {
        private readonly IOnTimeSetListener _listener;

        public TimePickerDialog(Context context) : base(context)
        {
        }

        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _listener = listener;
        }

        /// <summary>
        /// The device's side: the user picks the time and confirms; the dialog closes.
        /// </summary>
        public void PickTime(int hourOfDay, int minute)
        {
            _listener?.OnTimeSet(new TimePicker(Context, null), hourOfDay, minute);
            Dismiss();
        }

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
