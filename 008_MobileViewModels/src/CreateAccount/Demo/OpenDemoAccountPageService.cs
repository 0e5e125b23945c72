/*
 * Tells the app whether demo accounts may be created and how the creation tab behaves, and opens
 * the demo account page through the browser service. The demo account settings are passed to the
 * base wrapper, so the service is ready when those settings are ready.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    /// <summary>
    /// The demo account's creation page of the broker's web platform, opened as the live one is;
    /// ready with its creation settings.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOpenDemoAccountPageService))]
    public sealed class OpenDemoAccountPageService : ReadyStatusWrapper, IOpenDemoAccountPageService
    {
        #region Fields

        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;

        #endregion

        #region Construction

        public OpenDemoAccountPageService(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings, IBuildConfiguration buildConfiguration, IBrowserService browserService)
            : base(createDemoAccountSettings)
        {
            _createDemoAccountSettings = createDemoAccountSettings;
            _buildConfiguration = buildConfiguration;
            _browserService = browserService;
        }

        #endregion

        #region Implementation of IOpenDemoAccountPageService

        /// <summary>
        /// True only when the build configuration sets the embedded browser behaviour; every other
        /// behaviour gives false.
        /// </summary>
        public bool CreateAccountTabOpensWebPage => _buildConfiguration.DemoAccountCreationBrowserBehavior == AccountCreationBrowserBehavior.Embedded;

        /// <summary>
        /// False until the settings are ready.
        /// </summary>
        public bool IsDemoAccountCreationAllowed => _createDemoAccountSettings.IsReady && _createDemoAccountSettings.Section.AllowCreationOfDemoAccounts;

        public void ShowOpenDemoAccountPage()
        {
            // The path is appended to the configured web URL as it stands, with no check. A base
            // URL that ends in a slash therefore yields a double slash, and an empty base yields a
            // bare path.
            _browserService.OpenUrl(_buildConfiguration.MiriNexWebUrl + "/accounts/demo/new");
        }

        #endregion
    }
}
