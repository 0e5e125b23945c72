// Stand-in for the Android device and its .NET bindings: a popup list anchored to a view. Nothing is drawn; while shown, its list holds the adapter's rows.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListPopupWindow : Java.Lang.Object
    {
        public const int PositionPromptAbove = 0;

        private static readonly List<ListPopupWindow> _shown = new List<ListPopupWindow>();

        private readonly Context _context;
        private BaseAdapter _adapter;

        public ListPopupWindow(Context context, IAttributeSet attrs)
        {
            _context = context;
        }

        public event EventHandler DismissEvent;

        public View AnchorView { get; set; }

        public bool Modal { get; set; }

        public int PromptPosition { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int HorizontalOffset { get; set; }

        public int VerticalOffset { get; set; }

        public ListPopupWindowInputMethodMode InputMethodMode { get; set; }

        public bool IsShowing { get; private set; }

        /// <summary>
        /// The stand-in's record of the popups showing, oldest first, for the host to see.
        /// </summary>
        public static IReadOnlyList<ListPopupWindow> Shown => _shown.ToArray();

        /// <summary>
        /// The list of the shown popup; null until it is first shown.
        /// </summary>
        public ListView ListView { get; private set; }

        public void SetAdapter(BaseAdapter adapter)
        {
            _adapter = adapter;
        }

        public void SetBackgroundDrawable(Drawable drawable)
        {
        }

        public void Show()
        {
            ListView ??= new ListView(_context);
            ListView.RemoveAllViews();

            for (var i = 0; i < (_adapter?.Count ?? 0); i++)
            {
                ListView.AddView(_adapter.GetView(i, null, ListView));
            }

            if (!IsShowing)
            {
                IsShowing = true;
                _shown.Add(this);
            }
        }

        public void SetSelection(int position)
        {
            ListView?.SetSelection(position);
        }

        public void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            _shown.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
