namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Texts whose wording differs between the platforms.
    /// </summary>
    public interface IPlatformSpecificStringProvider
    {
        string AddOrRemoveSymbols { get; }
    }
}
