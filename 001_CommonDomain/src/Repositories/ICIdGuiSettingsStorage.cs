namespace Common.Domain.Repositories
{
    /// <summary>
    /// The settings sections that the identity server keeps for the app's screens.
    /// </summary>
    public interface ICIdGuiSettingsStorage
    {
        TSection GetSection<TSection>();
    }
}
