namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Hides the soft keyboard; called on the UI thread.
    /// </summary>
    public interface IHideKeyboardUIThreadService
    {
        void HideKeyboard();
    }
}
