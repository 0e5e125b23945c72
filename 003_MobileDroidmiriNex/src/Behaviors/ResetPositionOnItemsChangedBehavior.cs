/*
 * Keeps a recycler view scrolled to its first item. It scrolls to position 0 once, through the UI
 * thread dispatcher, when attached, and again each time the adapter raises DataSetChanged. No
 * scroll happens while the adapter is empty. Disposing cancels a first scroll that is still
 * pending and unsubscribes from the adapter, so the caller must keep and dispose the returned
 * IDisposable.
 */
using System;
using Common.Domain.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Behaviors
{
    public sealed class ResetPositionOnItemsChangedBehavior : IDisposable
    {
        readonly DecoratedRecyclerViewAdapter _adapter;
        readonly PrivateCancellationToken _privateCancellationToken;
        readonly AndroidX.RecyclerView.Widget.RecyclerView _recyclerView;

        ResetPositionOnItemsChangedBehavior(DecoratedRecyclerView recyclerView, IUIThreadDispatcher uiThreadDispatcher)
        {
            _recyclerView = recyclerView;
            // The adapter must already be set and must be a DecoratedRecyclerViewAdapter;
            // otherwise the cast or the subscription below throws.
            _adapter = (DecoratedRecyclerViewAdapter)_recyclerView.GetAdapter();
            _privateCancellationToken = new PrivateCancellationToken();
            _adapter.DataSetChanged += ResetPosition;
            uiThreadDispatcher.ExecuteAsync(ResetPosition, DispatcherPriority.Send, _privateCancellationToken.PublicToken);
        }

        public static IDisposable Attach(DecoratedRecyclerView recyclerView)
        {
            var uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            return new ResetPositionOnItemsChangedBehavior(recyclerView, uiThreadDispatcher);
        }

        void ResetPosition()
        {
            if (_adapter.ItemCount > 0)
            {
                _recyclerView.ScrollToPosition(0);
            }
        }

        public void Dispose()
        {
            _privateCancellationToken.Cancel();
            _adapter.DataSetChanged -= ResetPosition;
        }
    }
}
