/*
 * Holds plain notifications in a first-in, first-out queue and exposes only the head as
 * CurrentNotification. Enqueue adds at the tail, and CloseCommand drops the head. When the queue
 * runs dry, the emptied callback receives this instance so the owner can remove it.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Themes;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    /// <summary>
    /// Keeps the plain notifications in their order of arrival and tells its owner when the last
    /// one is closed.
    /// </summary>
    public sealed class NotificationsQueueViewModel : ViewModel, INotificationsQueueViewModel
    {
        #region Construction

        public NotificationsQueueViewModel(Theme theme, Action<object> emptied)
        {
            Theme = theme;
            _emptied = emptied;
            CloseCommand = new MobileRelayCommand(CloseCurrent, null, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null while the queue is empty.
        /// </summary>
        public INotificationViewModel CurrentNotification => _queue.Count == 0 ? null : _queue.Peek();

        public IMobileCommand CloseCommand { get; }

        public Theme Theme { get; }

        #endregion

        #region Methods

        public void Enqueue(INotificationViewModel notification)
        {
            _queue.Enqueue(notification);
            // Only the first item becomes the head; items added behind it leave
            // CurrentNotification unchanged, so no change is raised for them.
            if (_queue.Count == 1)
            {
                RaisePropertyChanged(nameof(CurrentNotification));
            }
        }

        private void CloseCurrent()
        {
            // Ignores a close with nothing to close, such as a repeated tap after the last item
            // has left.
            if (_queue.Count == 0)
            {
                return;
            }

            _queue.Dequeue();
            // Raised before the emptied callback, so listeners see CurrentNotification become null
            // before the owner removes this queue.
            RaisePropertyChanged(nameof(CurrentNotification));
            if (_queue.Count == 0)
            {
                _emptied(this);
            }
        }

        #endregion

        #region Fields

        private readonly Action<object> _emptied;
        private readonly Queue<INotificationViewModel> _queue = new Queue<INotificationViewModel>();

        #endregion
    }
}
