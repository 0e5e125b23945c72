namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// A notification whose texts are fixed when it is made.
    /// </summary>
    public sealed class NotificationViewModel : INotificationViewModel
    {
        #region Construction

        public NotificationViewModel(string caption, string description)
        {
            Caption = caption;
            Description = description;
        }

        #endregion

        #region Properties

        public string Caption { get; }

        public string Description { get; }

        #endregion
    }
}
