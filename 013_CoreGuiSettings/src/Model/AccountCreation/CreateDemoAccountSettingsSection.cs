namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The broker's settings for creating demo accounts.
    /// </summary>
    public class CreateDemoAccountSettingsSection
    {
        public bool AllowCreationOfDemoAccounts { get; set; }
    }
}
