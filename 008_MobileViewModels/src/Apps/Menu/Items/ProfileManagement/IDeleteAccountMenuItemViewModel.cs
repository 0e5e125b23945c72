namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    /// <summary>
    /// Menu item that deletes the user's account.
    /// </summary>
    public interface IDeleteAccountMenuItemViewModel : IMenuItemViewModel
    {
    }
}
