// Stand-in for the Android device and its .NET bindings: a dialog that picks a time.
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class TimePickerDialog : Dialog
    {
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
        }

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
