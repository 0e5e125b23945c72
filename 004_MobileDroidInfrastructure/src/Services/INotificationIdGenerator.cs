namespace Mobile.Droid.Infrastructure.Services
{
    public interface INotificationIdGenerator
    {
        /// <summary>
        /// An id for a new notification on the device.
        /// </summary>
        int GenerateNotificationId();
    }
}
