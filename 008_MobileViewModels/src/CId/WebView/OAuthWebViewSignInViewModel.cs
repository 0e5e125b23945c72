using System;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// The broker's OAuth sign-in page: it starts at the build's address, the view writes back
    /// each page it visits, and the page whose address holds the build's finish text ends it.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(OAuthWebViewSignInViewModel))]
    public sealed class OAuthWebViewSignInViewModel : ViewModel, INavigatableViewModel, IAuthenticationViewModelBase
    {
        #region Fields

        private readonly IBuildConfiguration _buildConfiguration;
        private string _currentUrl;
        private bool _isFinished;

        #endregion

        #region Constructors

        public OAuthWebViewSignInViewModel(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _currentUrl = buildConfiguration.OAuthSignInInitialUrl;
        }

        #endregion

        #region Properties

        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                var finish = _buildConfiguration.OAuthSignInFinishUrlSubstring;
                if (SetProperty(ref _currentUrl, value) && !string.IsNullOrEmpty(finish) && value != null && value.Contains(finish, StringComparison.OrdinalIgnoreCase))
                {
                    IsFinished = true;
                }
            }
        }

        public bool IsFinished
        {
            get => _isFinished;
            private set => SetProperty(ref _isFinished, value);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
        }

        #endregion
    }
}
