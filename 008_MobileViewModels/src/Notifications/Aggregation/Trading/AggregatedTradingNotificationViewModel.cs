/*
 * Collects trading result notifications in arrival order and keeps a success count and an error
 * count beside them. Each Add raises the changed counter and its flag. FirstNotification stays the
 * first one added, and HasMultipleNotifications tells the view that more followed. The close
 * command hands this instance to the owner's closed callback.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Themes;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    /// <summary>
    /// Gathers trading results, counting the filled orders and the errors among them.
    /// </summary>
    public sealed class AggregatedTradingNotificationViewModel : ViewModel, IAggregatedTradingNotificationViewModel
    {
        #region Construction

        public AggregatedTradingNotificationViewModel(Theme theme, Action<object> closed)
        {
            Theme = theme;
            _closed = closed;
            // The command clears neither the list nor the counts; the owner decides what closing
            // does with the instance it receives.
            CloseCommand = new MobileRelayCommand(() => _closed(this), null, true);
        }

        #endregion

        #region Properties

        public bool HasSucceededOrders => SucceededOrdersCount > 0;

        public int SucceededOrdersCount { get; private set; }

        public bool HasErrors => ErrorsCount > 0;

        public int ErrorsCount { get; private set; }

        public bool HasMultipleNotifications => _notifications.Count > 1;

        public INotificationViewModel FirstNotification => _notifications.Count == 0 ? null : _notifications[0];

        public IMobileCommand CloseCommand { get; }

        public Theme Theme { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Every notification goes into exactly one counter: a success increments
        /// SucceededOrdersCount, anything else increments ErrorsCount.
        /// </summary>
        public void Add(INotificationViewModel notification, bool succeeded)
        {
            _notifications.Add(notification);
            if (succeeded)
            {
                SucceededOrdersCount++;
                RaisePropertyChanged(nameof(SucceededOrdersCount));
                RaisePropertyChanged(nameof(HasSucceededOrders));
            }
            else
            {
                ErrorsCount++;
                RaisePropertyChanged(nameof(ErrorsCount));
                RaisePropertyChanged(nameof(HasErrors));
            }

            // At a count of one, only FirstNotification has changed. From the second add on, the
            // first notification stays item 0, and HasMultipleNotifications is the property that
            // can change, turning true at two.
            RaisePropertyChanged(_notifications.Count == 1 ? nameof(FirstNotification) : nameof(HasMultipleNotifications));
        }

        #endregion

        #region Fields

        private readonly Action<object> _closed;
        private readonly List<INotificationViewModel> _notifications = new List<INotificationViewModel>();

        #endregion
    }
}
