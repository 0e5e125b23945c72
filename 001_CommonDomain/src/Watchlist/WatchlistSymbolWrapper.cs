/*
 * Keeps one watchlist entry, which starts as a cached item built from a memento and is swapped for
 * a server-backed item once the symbol repository is ready. The constructor subscribes to the
 * repository's readiness event and then calls the handler directly. Each lookup replaces the
 * previous cancellation token. On success, the old item is disposed, the new one takes its sort
 * order, and SymbolItemChanged fires. Dispose unsubscribes, cancels the pending lookup and
 * disposes the current item.
 */
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using System;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolWrapper : IWatchlistSymbolWrapper
    {
        #region Private Fields

        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly string _symbolName;
        private readonly Symbols.ISymbolRepository _symbolRepository;
        private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;

        /// <summary>
        /// Token for the lookup in flight; null before the first lookup and after cancellation.
        /// </summary>
        private IPrivateCancellationToken _cancellationToken;
        private bool _isDisposed;
        private IWatchlistSymbolItem _watchlistSymbolItem;

        #endregion

        #region Constructor

        public WatchlistSymbolWrapper(WatchlistSymbolMemento memento, IWatchlistSymbolItemFactory watchlistSymbolItemFactory,
                                      Symbols.ISymbolRepository symbolRepository,
                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _watchlistSymbolItemFactory = watchlistSymbolItemFactory;
            _symbolRepository = symbolRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;

            _symbolName = memento.SymbolName;
            _symbolRepository.IsReadyChanged += OnSymbolRepositoryReadyChanged;

            _watchlistSymbolItem = _watchlistSymbolItemFactory.CreateCachedSymbol(memento);

            // The direct call means a repository that is already ready starts the lookup without
            // waiting for IsReadyChanged.
            OnSymbolRepositoryReadyChanged();
        }

        #endregion

        #region IWatchlistSymbolWrapper Members

        public event Action SymbolItemChanged;

        public IWatchlistSymbolItem WatchlistSymbolItem
        {
            get { return _watchlistSymbolItem; }
            private set
            {
                _watchlistSymbolItem = value;
                SymbolItemChanged.Raise();
            }
        }

        #endregion

        #region Private Methods

        private void OnSymbolRepositoryReadyChanged()
        {
            if (_isDisposed || _symbolRepository.IsNotReady())
            {
                return;
            }

            // The earlier request's token is cancelled first, so a repeated readiness change
            // replaces the pending lookup instead of adding a second one.
            CancelAndDisposeToken();
            _cancellationToken = _privateCancellationTokenFactory.Create();

            _symbolRepository.GetSymbolModelByName(_symbolName, _cancellationToken.PublicToken)
                             .OnSuccess(x => { SetServerModel(x.SymbolModel); });
        }

        private void SetServerModel(Symbols.ISymbol symbolModel)
        {
            symbolModel.NotNull("symbolModel");
            DisposeModel();

            var serverSymbol = _watchlistSymbolItemFactory.CreateServerSymbol(symbolModel);
            // The sort order is read from the item being replaced, after it was disposed, so the
            // entry keeps its place in the list.
            serverSymbol.SortOrder = WatchlistSymbolItem.SortOrder;

            WatchlistSymbolItem = serverSymbol;
        }

        private void CancelAndDisposeToken()
        {
            // The null-conditional call lets this run before any lookup and on a repeated Dispose.
            _cancellationToken?.Cancel();
            _cancellationToken = null;
        }

        private void DisposeModel()
        {
            _watchlistSymbolItem.Dispose();
        }

        #endregion

        #region Implementation Is Disposable

        public void Dispose()
        {
            _isDisposed = true;

            _symbolRepository.IsReadyChanged -= OnSymbolRepositoryReadyChanged;
            CancelAndDisposeToken();
            DisposeModel();
        }

        #endregion
    }
}
