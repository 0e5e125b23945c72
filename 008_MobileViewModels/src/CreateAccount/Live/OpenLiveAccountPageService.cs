using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.CreateAccount.Live
{
    /// <summary>
    /// The live account's creation page of the broker's web platform. The build's
    /// <see cref="AccountCreationBrowserBehavior.Embedded"/> opens it in the device's browser over
    /// the app, so it is a web page.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOpenLiveAccountPageService))]
    public sealed class OpenLiveAccountPageService : OpenLiveAccountPageBase, IOpenLiveAccountPageService
    {
        #region Fields

        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;

        #endregion

        #region Construction

        public OpenLiveAccountPageService(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings, IBuildConfiguration buildConfiguration, IBrowserService browserService)
            : base(createLiveAccountSettings)
        {
            _buildConfiguration = buildConfiguration;
            _browserService = browserService;
        }

        #endregion

        #region Implementation of IOpenLiveAccountPageService

        public bool CreateAccountTabOpensWebPage => _buildConfiguration.LiveAccountCreationBrowserBehavior == AccountCreationBrowserBehavior.Embedded;

        public void ShowOpenLiveAccountPage()
        {
            _browserService.OpenUrl(_buildConfiguration.MiriNexWebUrl + "/accounts/live/new");
        }

        #endregion
    }
}
