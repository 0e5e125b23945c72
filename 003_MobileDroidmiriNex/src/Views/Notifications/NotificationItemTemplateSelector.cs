/*
 * Gives the shared template selector base three tables for the notifications list. An item's data
 * context type picks a view kind, and that view kind picks both the row layout id and the factory
 * that builds its view holder. Each kind needs an entry in both of the last two tables.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    /// <summary>
    /// The panel's rows: the queue of plain notifications and the aggregated trading results.
    /// </summary>
    public sealed class NotificationItemTemplateSelector : TemplateSelectorBase<NotificationItemTemplateSelector.ViewKind>
    {
        public enum ViewKind
        {
            Queue,
            Trading
        }

        protected override Dictionary<ViewKind, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<ViewKind, int>
        {
            { ViewKind.Queue, NotificationsRecyclerViewHolder.LayoutId },
            { ViewKind.Trading, AggregatedTradingNotificationsRecyclerViewHolder.LayoutId }
        };

        protected override Dictionary<ViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new Dictionary<ViewKind, ViewHolderFactory>
        {
            { ViewKind.Queue, (view, context) => new NotificationsRecyclerViewHolder(view, context) },
            { ViewKind.Trading, (view, context) => new AggregatedTradingNotificationsRecyclerViewHolder(view, context) }
        };

        /// <summary>
        /// The keys here are interface types, unlike the concrete view model classes used by the
        /// profile properties selector.
        /// </summary>
        protected override Dictionary<Type, ViewKind> DataContextToViewKindDictionary { get; } = new Dictionary<Type, ViewKind>
        {
            { typeof(INotificationsQueueViewModel), ViewKind.Queue },
            { typeof(IAggregatedTradingNotificationViewModel), ViewKind.Trading }
        };
    }
}
