using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.WebView;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Opens the build's sign-in screen in place of every screen shown: the web sign-in page when
    /// the build enables it, else the sign-in form.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILoginScreenService))]
    public sealed class LoginScreenService : ILoginScreenService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly INavigationService _navigationService;

        public LoginScreenService(INavigationService navigationService, IBuildConfiguration buildConfiguration)
        {
            _navigationService = navigationService;
            _buildConfiguration = buildConfiguration;
        }

        public void ShowLoginScreen()
        {
            var viewModelType = _buildConfiguration.IsWebViewSignInEnabled ? typeof(WebViewSignInViewModel) : typeof(ISolsatoCIdLoginViewModel);
            _navigationService.Navigate(new BackStackConfiguration(null, viewModelType, null));
        }
    }
}
