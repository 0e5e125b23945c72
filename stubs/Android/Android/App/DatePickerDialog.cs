// Stand-in for the Android device and its .NET bindings: a dialog that picks a date.
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class DatePickerDialog : Dialog
    {
        public DatePickerDialog(Context context) : base(context)
        {
        }

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}
