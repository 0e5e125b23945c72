using System.Collections.ObjectModel;
using Common.Domain.Application.Themes;
using Common.Domain.PopupNotifications;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// The panel over the main screen that lists the notifications not yet closed: plain ones in a
    /// queue, trading results gathered into one aggregated item.
    /// </summary>
    public interface INotificationPanelViewModel : IViewModel
    {
        /// <summary>
        /// True while at least one item is listed.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// The queue item and the aggregated trading item, each at most once.
        /// </summary>
        ObservableCollection<object> Notifications { get; }

        /// <summary>
        /// Idle when nothing is shown, Error when a trading result failed, Success when all
        /// succeeded, Default for plain notifications only.
        /// </summary>
        PopupNotificationState State { get; }

        Theme Theme { get; }

        /// <summary>
        /// Queues a plain notification.
        /// </summary>
        void Show(INotificationViewModel notification);

        /// <summary>
        /// Adds the result of a trading request to the aggregated trading item.
        /// </summary>
        void ShowTradingResult(INotificationViewModel notification, bool succeeded);
    }
}
