/*
 * A text field that holds a nullable date and edits it through a date picker dialog instead of the
 * soft keyboard. A click or a gain of focus calls ShowDatePickerAsync with the current Date. A
 * confirmed pick is written back through the Date setter, which raises DateChanged. While the
 * field holds no date, neither path opens the picker, so something outside the control must assign
 * Date before the user can edit it. SetDefaultValues turns off the text selection menu and the
 * keyboard-on-focus behaviour in both public constructors.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.MaterialDateInputEditText")]
    public sealed class MaterialDateInputEditText : TextInputEditText
    {
        /// <summary>
        /// Backing value for Date. Null means no date has been assigned yet, and that also keeps
        /// the picker from opening.
        /// </summary>
        private DateTime? _date;

        /// <summary>
        /// Constructor the Android runtime uses to wrap an existing Java instance. It skips
        /// SetDefaultValues, so the handlers and settings made there are not added again.
        /// </summary>
        private MaterialDateInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public MaterialDateInputEditText(Context context) : base(context)
        {
            SetDefaultValues();
        }
        public MaterialDateInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetDefaultValues();
        }

        public DateTime? Date
        {
            get => _date;
            [UsedImplicitly]
            set
            {
                // Returning early on an equal value keeps DateChanged from firing when a binding
                // writes back the same date.
                if (_date == value)
                {
                    return;
                }

                _date = value;
                // The event is raised with a null sender argument.
                DateChanged.Raise(null);
            }
        }

        [UsedImplicitly]
        public event EventHandler DateChanged;

        /// <summary>
        /// Returns the picked date, or null when there is no Context, the input view is disabled,
        /// the dialog is not successful, or it is cancelled.
        /// </summary>
        private async Task<DateTime?> ShowDatePickerAsync(View inputView, string title, DateTime dateTime)
        {
            if (Context is null || !inputView.Enabled)
            {
                return null;
            }

            // The view is marked Selected only while the dialog is open. The finally block clears
            // it on every exit path, including cancellation.
            inputView.Selected = true;
            try
            {
                // The picker is disposed when the method leaves this block, whatever the outcome
                // of the dialog.
                using var datePicker = new DecoratedDatePicker(Context, true);
                DialogResult<DateTime> result = await datePicker.ShowAsync(title, dateTime);
                if (result.IsSuccess)
                {
                    return result.Value;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                inputView.Selected = false;
            }

            return null;
        }

        /// <summary>
        /// Called from both public constructors, so each managed-created instance gets the same
        /// input behaviour and exactly one Click subscription.
        /// </summary>
        private void SetDefaultValues()
        {
            // The callback returns false from OnCreateActionMode, so no copy or paste menu can
            // appear on a text selection.
            CustomSelectionActionModeCallback = new NonCopyPasteCustomSelectionActionModeCallback();
            // Set false, because in other way hide keyboard logic doesnot work.
            ShowSoftInputOnFocus = false;
            Click += OnClick;
        }

        private async void OnClick(object sender, EventArgs e)
        {
            if (!Date.HasValue)
            {
                return;
            }

            // The picker starts at the current date. A cancelled or failed dialog gives null and
            // leaves Date unchanged.
            DateTime? date = await ShowDatePickerAsync(Parent as View, MobileStrings.To, Date.Value);
            if (date.HasValue)
            {
                Date = date.Value;
            }
        }

        /// <summary>
        /// Runs the same picker flow as OnClick when focus arrives, so the picker can open through
        /// either path.
        /// </summary>
        protected override async void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

            // Losing focus, or having no date, only runs the base focus handling.
            if (!gainFocus || !Date.HasValue)
            {
                return;
            }

            DateTime? date = await ShowDatePickerAsync(Parent as View, MobileStrings.To, Date.Value);
            if (date.HasValue)
            {
                Date = date.Value;
            }
        }

        /// <summary>
        /// Action mode callback that refuses to create or prepare any menu, which disables the
        /// selection toolbar.
        /// </summary>
        public class NonCopyPasteCustomSelectionActionModeCallback : ActionMode.Callback2
        {
            public override bool OnActionItemClicked(ActionMode mode, IMenuItem item)
            {
                return false;
            }
            public override bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }
            public override void OnDestroyActionMode(ActionMode mode)
            {
            }
            public override bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }
        }
    }
}
