using System;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Tells, on the UI thread, when the soft keyboard of the main window comes up or goes.
    /// </summary>
    public interface IKeyboardUIThreadEventsSource
    {
        /// <summary>
        /// Raised with the keyboard's height, in pixels, before it shows.
        /// </summary>
        event Action<float> KeyboardWillShowWithHeight;

        event Action KeyboardWillHide;
    }
}
