namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Whether the main (drawer) menu is open.
    /// </summary>
    public interface IMainMenuVisibilityService
    {
        bool IsOpened { get; set; }
    }
}
