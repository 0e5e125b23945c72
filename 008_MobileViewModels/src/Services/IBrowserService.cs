namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Opens web pages in the device's browser.
    /// </summary>
    public interface IBrowserService
    {
        void OpenUrl(string url);
    }
}
