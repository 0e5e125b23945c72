namespace Mobile.ViewModels.Controls.WebView
{
    /// <summary>
    /// A view model whose screen hosts a web view.
    /// </summary>
    public interface IWebViewContainer
    {}
}
