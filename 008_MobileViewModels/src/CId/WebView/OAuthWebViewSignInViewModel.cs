using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// The broker's OAuth sign-in page: it starts at the build's address, and the view writes back
    /// each page it visits.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(OAuthWebViewSignInViewModel))]
    public sealed class OAuthWebViewSignInViewModel : ViewModel, INavigatableViewModel, IAuthenticationViewModelBase
    {
        #region Fields

        private string _currentUrl;

        #endregion

        #region Constructors

        public OAuthWebViewSignInViewModel(IBuildConfiguration buildConfiguration)
        {
            _currentUrl = buildConfiguration.OAuthSignInInitialUrl;
        }

        #endregion

        #region Properties

        public string CurrentUrl
        {
            get => _currentUrl;
            set => SetProperty(ref _currentUrl, value);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
        }

        #endregion
    }
}
