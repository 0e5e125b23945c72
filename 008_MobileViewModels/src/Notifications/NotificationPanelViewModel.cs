/*
 * Singleton panel holding at most one notifications queue and one trading aggregate, which Show
 * and ShowTradingResult create on first use. Each child gets Remove as its callback, so an emptied
 * queue or a closed aggregate takes itself out of Notifications. Every change of the collection
 * re-raises IsVisible and State.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Application.Themes;
using Common.Domain.PopupNotifications;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// The one notification panel of the app. A closed item leaves the list, and the panel hides
    /// when the list is empty.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(INotificationPanelViewModel))]
    public sealed class NotificationPanelViewModel : ViewModel, INotificationPanelViewModel
    {
        #region Construction

        public NotificationPanelViewModel(IThemeProvider themeProvider)
        {
            _themeProvider = themeProvider;
            // Covers adds and removals from every path, including the children's callbacks, so
            // those paths never raise visibility or state themselves.
            Notifications.CollectionChanged += (sender, args) => Refresh();
        }

        #endregion

        #region Properties

        public bool IsVisible => Notifications.Count > 0;

        public ObservableCollection<object> Notifications { get; } = new ObservableCollection<object>();

        public PopupNotificationState State
        {
            get
            {
                // When a trading aggregate is present it decides the state: Error if any of its
                // results failed, otherwise Success, even while a queue is also showing.
                var trading = Notifications.OfType<AggregatedTradingNotificationViewModel>().FirstOrDefault();
                if (trading != null)
                {
                    return trading.HasErrors ? PopupNotificationState.Error : PopupNotificationState.Success;
                }

                // Without an aggregate, the state is Default while a queue shows and Idle when the
                // panel is empty.
                return IsVisible ? PopupNotificationState.Default : PopupNotificationState.Idle;
            }
        }

        public Theme Theme => _themeProvider.Theme;

        #endregion

        #region Methods

        public void Show(INotificationViewModel notification)
        {
            var queue = Notifications.OfType<NotificationsQueueViewModel>().FirstOrDefault();
            if (queue == null)
            {
                // Remove is passed as the emptied callback, so the queue leaves the list after its
                // last notification closes.
                queue = new NotificationsQueueViewModel(Theme, Remove);
                Notifications.Add(queue);
            }

            queue.Enqueue(notification);
        }

        public void ShowTradingResult(INotificationViewModel notification, bool succeeded)
        {
            var trading = Notifications.OfType<AggregatedTradingNotificationViewModel>().FirstOrDefault();
            if (trading == null)
            {
                trading = new AggregatedTradingNotificationViewModel(Theme, Remove);
                // Inserted at index 0 so trading results come before the plain queue, which is
                // appended at the end.
                Notifications.Insert(0, trading);
            }

            trading.Add(notification, succeeded);
            // The insert raises State before Add has counted the first result, and later results
            // can flip HasErrors without touching the collection. This raise is what carries the
            // counted result.
            RaisePropertyChanged(nameof(State));
        }

        private void Remove(object item)
        {
            // Removes by reference. ObservableCollection.Remove ignores an item that is not in the
            // list and then raises no change.
            Notifications.Remove(item);
        }

        private void Refresh()
        {
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(State));
        }

        #endregion

        #region Fields

        private readonly IThemeProvider _themeProvider;

        #endregion
    }
}
