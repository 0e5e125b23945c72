using System;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// The web sign-in page of the build. It opens a CId connection first; once the server has
    /// given it a session, the page is loaded for that session (the build's address with the
    /// session id added). The view reports each page it visits, and the page whose address holds
    /// the build's finish text ends the sign-in.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(WebViewSignInViewModel))]
    public sealed class WebViewSignInViewModel : ViewModel, INavigatableViewModel, IAuthenticationViewModelBase
    {
        #region Fields

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IWebViewSignInConnection _connection;
        private string _currentUrl;
        private string _initialUrl;
        private bool _isFinished;

        #endregion

        #region Constructors

        /// <summary>
        /// Created on the main thread, where the connection lives.
        /// </summary>
        public WebViewSignInViewModel(IFactory<IWebViewSignInConnection> connectionFactory, IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _connection = connectionFactory.Create();
            _connection.ConnectedAndReceivedSessionId += OnConnectedAndReceivedSessionId;
            _connection.Connect();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null until the connection has a session.
        /// </summary>
        public string InitialUrl
        {
            get => _initialUrl;
            private set => SetProperty(ref _initialUrl, value);
        }

        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                if (SetProperty(ref _currentUrl, value) && IsFinishUrl(value))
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
            _connection.ConnectedAndReceivedSessionId -= OnConnectedAndReceivedSessionId;
            _connection.Dispose();
        }

        #endregion

        #region Private Methods

        private bool IsFinishUrl(string url)
        {
            var finish = _buildConfiguration.WebViewSignInFinishUrlSubstring;
            return !string.IsNullOrEmpty(finish) && url != null && url.Contains(finish, StringComparison.OrdinalIgnoreCase);
        }

        private void OnConnectedAndReceivedSessionId(string sessionId)
        {
            var url = _buildConfiguration.WebViewSignInUrl;
            InitialUrl = url + (url.Contains('?') ? "&" : "?") + "sessionId=" + Uri.EscapeDataString(sessionId);
        }

        #endregion
    }
}
