namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Whether the web view on screen has a page to go back to.
    /// </summary>
    public interface ICanGoBackOnWebViewService
    {
        bool CanGoBack { get; }
    }
}
