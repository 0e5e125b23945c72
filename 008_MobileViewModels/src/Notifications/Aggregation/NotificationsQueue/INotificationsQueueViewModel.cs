using Common.Domain.Application.Themes;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    /// <summary>
    /// Plain notifications shown one at a time; closing the current one shows the next.
    /// </summary>
    public interface INotificationsQueueViewModel : IViewModel
    {
        /// <summary>
        /// The oldest notification not yet closed; null once the queue is empty.
        /// </summary>
        INotificationViewModel CurrentNotification { get; }

        IMobileCommand CloseCommand { get; }

        Theme Theme { get; }
    }
}
