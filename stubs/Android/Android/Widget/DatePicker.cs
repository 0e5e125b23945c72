// Stand-in for the Android device and its .NET bindings: a date picker. Nothing is drawn.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    /// <summary>
    /// Keeps the date that is set or picked.
    /// </summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DateTime DateTime { get; set; } = DateTime.Today;

        /// <summary>
        /// The last date that can be picked, in milliseconds since 1970; kept only.
        /// </summary>
        public long MaxDate { get; set; }
    }
}
