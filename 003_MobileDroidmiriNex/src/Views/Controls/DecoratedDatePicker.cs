/*
 * Wraps a DatePickerDialog in a task: ShowAsync builds and shows the dialog and returns a task
 * that completes with the picked date or with a cancelled result, fed by the two listener
 * wrappers. Dispose dismisses the dialog and releases it and both listeners, so callers dispose
 * the picker after awaiting the task.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Shows a date picker dialog and gives back the picked date, or a cancelled result.
    /// </summary>
    public sealed class DecoratedDatePicker : IDisposable
    {
        #region Fields

        private readonly Context _context;
        private readonly bool _isMaxDateToday;
        private readonly OnDateSetListenerWrapper _dateSetListener = new OnDateSetListenerWrapper();
        private readonly OnCancelListenerEventWrapper _cancelListener = new OnCancelListenerEventWrapper();
        private DatePickerDialog _dialog;

        #endregion

        #region Constructors

        /// <param name="isMaxDateToday">No date after today can be picked.</param>
        public DecoratedDatePicker(Context context, bool isMaxDateToday)
        {
            _context = context;
            _isMaxDateToday = isMaxDateToday;
        }

        #endregion

        #region Public Methods

        public Task<DialogResult<DateTime>> ShowAsync(string title, DateTime dateTime)
        {
            var result = new TaskCompletionSource<DialogResult<DateTime>>();
            // TrySetResult lets only the first of date set and cancel complete the task; any later
            // event is ignored.
            _dateSetListener.DateSet += (sender, date) => result.TrySetResult(DialogResult<DateTime>.Success(date));
            _cancelListener.Canceled += (sender, e) => result.TrySetResult(DialogResult<DateTime>.Cancelled());

            // The Android picker counts months from 0, so March (Month 3) is passed as 2.
            _dialog = new DatePickerDialog(_context, _dateSetListener, dateTime.Year, dateTime.Month - 1, dateTime.Day);
            if (_isMaxDateToday)
            {
                // The cap is the current instant in Unix milliseconds, taken when the dialog
                // opens.
                _dialog.DatePicker.MaxDate = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            }

            _dialog.SetTitle(title);
            _dialog.SetOnCancelListener(_cancelListener);
            _dialog.Show();
            return result.Task;
        }

        public void Dispose()
        {
            // Both calls are null-conditional, so disposing before ShowAsync has run releases only
            // the listeners.
            _dialog?.Dismiss();
            _dialog?.Dispose();
            _dateSetListener.Dispose();
            _cancelListener.Dispose();
        }

        #endregion
    }
}
