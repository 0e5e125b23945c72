using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Whether the web view shown has a page to go back to; the web view container sets it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICanGoBackOnWebViewService), typeof(CanGoBackOnWebViewService))]
    public sealed class CanGoBackOnWebViewService : ICanGoBackOnWebViewService
    {
        public bool CanGoBack { get; set; }
    }
}
