namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// The state of a popup notification: its delivery (Scheduled ... Failed) or its kind of message (Idle ... Default).
    /// </summary>
    public enum PopupNotificationState
    {
        Default,
        Idle,
        Success,
        Warning,
        Error,
        Scheduled,
        Showed,
        Skipped,
        Cancelled,
        Failed
    }
}
