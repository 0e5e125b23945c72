using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A control whose touches come from an inner view rather than from the control itself.
    /// </summary>
    public interface ICustomTouchEvent
    {
        event EventHandler<View.TouchEventArgs> CustomTouch;
    }
}
