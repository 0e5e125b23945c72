/*
 * Base for live-account pages that hands the live-account creation settings to ReadyStatusWrapper
 * and keeps them for subclasses. IsLiveAccountCreationAllowed is false until the settings are
 * ready. Only after that does it read AllowCreationOfAdditionalLiveAccounts, so the section is
 * never read before readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.ViewModels.CreateAccount.Live
{
    public abstract class OpenLiveAccountPageBase : ReadyStatusWrapper
    {
        #region Construction

        protected OpenLiveAccountPageBase(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings) : base(createLiveAccountSettings)
        {
            CreateLiveAccountSettings = createLiveAccountSettings;
        }

        #endregion

        #region Properties

        public bool IsLiveAccountCreationAllowed => CreateLiveAccountSettings.IsReady && CreateLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts;

        #endregion
        
        #region Fields

        protected readonly IGuiSettings<CreateLiveAccountSettingsSection> CreateLiveAccountSettings;

        #endregion
    }
}
