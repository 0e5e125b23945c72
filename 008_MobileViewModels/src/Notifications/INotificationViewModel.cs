namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// One notification as the panel shows it: a caption and a line of description.
    /// </summary>
    public interface INotificationViewModel
    {
        string Caption { get; }

        string Description { get; }
    }
}
