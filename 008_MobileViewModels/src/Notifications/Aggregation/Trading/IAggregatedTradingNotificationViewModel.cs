using Common.Domain.Application.Themes;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    /// <summary>
    /// The results of trading requests not yet closed: one notification, or counts of filled
    /// orders and errors when there are several.
    /// </summary>
    public interface IAggregatedTradingNotificationViewModel : IViewModel
    {
        bool HasSucceededOrders { get; }

        int SucceededOrdersCount { get; }

        bool HasErrors { get; }

        int ErrorsCount { get; }

        bool HasMultipleNotifications { get; }

        /// <summary>
        /// The oldest result, shown alone while it is the only one.
        /// </summary>
        INotificationViewModel FirstNotification { get; }

        /// <summary>
        /// Closes all the results at once.
        /// </summary>
        IMobileCommand CloseCommand { get; }

        Theme Theme { get; }
    }
}
