namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Handles the back button; called on the UI thread.
    /// </summary>
    public interface IBackPressedUIThreadHandler
    {
        /// <param name="menuBackPressed">True for the back button of the app's own menu bar.</param>
        void OnBackPressed(bool menuBackPressed);
    }
}
