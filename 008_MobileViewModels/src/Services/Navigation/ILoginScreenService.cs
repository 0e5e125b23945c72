namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Opens the sign-in screen.
    /// </summary>
    public interface ILoginScreenService
    {
        void ShowLoginScreen();
    }
}
