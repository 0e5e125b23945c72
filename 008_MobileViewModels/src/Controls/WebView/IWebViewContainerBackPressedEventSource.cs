using System;

namespace Mobile.ViewModels.Controls.WebView
{
    /// <summary>
    /// Tells the web view on screen to go back a page.
    /// </summary>
    public interface IWebViewContainerBackPressedEventSource
    {
        /// <summary>
        /// Raised by <see cref="Raise"/>; the web view goes back a page.
        /// </summary>
        event Action BackPressed;

        void Raise();
    }
}
