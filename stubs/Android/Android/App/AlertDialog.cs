// Stand-in for the Android device and its .NET bindings: a dialog with a title, a message and buttons. Nothing is drawn.
using System;
using Android.Content;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Its content is a column of the title, the message and the buttons given (positive
    /// android:id/button1, negative button2). A tap on a button tells its listener, then dismisses.
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly LinearLayout _column;

        private AlertDialog(Context context) : base(context)
        {
            _column = new LinearLayout(context);
            SetContentView(_column);
        }

        public Button GetButton(int whichButton) => _column.FindViewById<Button>(whichButton == (int)DialogButtonType.Positive ? Resource.Id.Button1 : Resource.Id.Button2);

        private void AddText(string text, int id = 0, EventHandler<DialogClickEventArgs> handler = null)
        {
            if (text == null)
            {
                return;
            }

            var view = id == 0 ? new TextView(Context) : new Button(Context) { Id = id };
            view.Text = text;
            if (id != 0)
            {
                view.Click += (sender, e) =>
                {
                    handler?.Invoke(this, new DialogClickEventArgs());
                    Dismiss();
                };
            }

            _column.AddView(view);
        }

        /// <summary>
        /// Gathers what the dialog shows.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private (string Text, EventHandler<DialogClickEventArgs> Handler) _negative;
            private (string Text, EventHandler<DialogClickEventArgs> Handler) _positive;
            private string _message;
            private string _title;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _positive = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _negative = (text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.AddText(_title);
                dialog.AddText(_message);
                dialog.AddText(_positive.Text, Resource.Id.Button1, _positive.Handler);
                dialog.AddText(_negative.Text, Resource.Id.Button2, _negative.Handler);
                return dialog;
            }
        }
    }
}
