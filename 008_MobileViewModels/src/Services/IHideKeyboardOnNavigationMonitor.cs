namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Hides the soft keyboard when the app navigates.
    /// </summary>
    public interface IHideKeyboardOnNavigationMonitor
    {}
}
