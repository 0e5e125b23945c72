namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// The icon a menu item shows.
    /// </summary>
    public enum MenuIconType
    {
        TrashBin
    }
}
