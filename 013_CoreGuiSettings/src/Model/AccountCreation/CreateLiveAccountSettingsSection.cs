namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The broker's settings for creating live accounts.
    /// </summary>
    public class CreateLiveAccountSettingsSection
    {
        /// <summary>
        /// Whether a user who has a live account may create more.
        /// </summary>
        public bool AllowCreationOfAdditionalLiveAccounts { get; set; }
    }
}
