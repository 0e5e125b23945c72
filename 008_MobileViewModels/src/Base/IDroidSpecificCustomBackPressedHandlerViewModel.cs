namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model that handles the Android back button itself instead of being closed.
    /// </summary>
    public interface IDroidSpecificCustomBackPressedHandlerViewModel
    {
        void HandleBackPressed();
    }
}
