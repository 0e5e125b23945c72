/*
 * Raises RefreshSymbolModel for one symbol at a time, going through the symbols in turn. RaiseNext
 * does not schedule itself again, so the next step needs a call to TryMoveNext; without one the
 * loop stops after a single symbol. The symbol list, the next index and the running flag are
 * shared between callers and delay continuations under one lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Goes round the symbols, one every <see cref="RefreshInterval"/>: the wait starts when the
    /// first symbol is added and again at each <see cref="TryMoveNext"/>. The loop stops when it
    /// runs out of symbols and starts again with the next one added.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IRefreshMarketDepthLoop))]
    public sealed class RefreshMarketDepthLoop : IRefreshMarketDepthLoop
    {
        public static readonly TimeSpan RefreshInterval = TimeSpan.FromSeconds(1);

        private readonly object _lock = new object();
        private readonly List<ISymbol> _symbols = new List<ISymbol>();
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private int _nextIndex;
        private bool _isRunning;

        public event Action<ISymbol> RefreshSymbolModel;

        public void AddSymbol(ISymbol symbolModel)
        {
            lock (_lock)
            {
                // Duplicate symbols are ignored. Only an add made while the loop is idle starts
                // it; an add during a run just joins the list.
                if (_symbols.Contains(symbolModel))
                {
                    return;
                }

                _symbols.Add(symbolModel);
                if (_isRunning)
                {
                    return;
                }

                _isRunning = true;
            }

            // Called outside the lock, and the running flag set above stops a second AddSymbol
            // from starting a parallel delay.
            TryMoveNext();
        }

        public void RemoveSymbol(ISymbol symbolModel)
        {
            lock (_lock)
            {
                var index = _symbols.IndexOf(symbolModel);
                if (index < 0)
                {
                    return;
                }

                _symbols.RemoveAt(index);
                // This keeps the next symbol unchanged. With [A, B, C] and a next index of 2 (C),
                // removing A gives [B, C] and an index of 1, which is still C.
                if (index < _nextIndex)
                {
                    _nextIndex--;
                }
            }
        }

        public void TryMoveNext()
        {
            var token = _cancellationTokenSource.Token;
            // The continuation runs on the thread pool, and only when the delay finishes
            // uncancelled; cancelling the token through Clear or Dispose drops it.
            Task.Delay(RefreshInterval, token).ContinueWith(_ => RaiseNext(), token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }

        public void Clear()
        {
            lock (_lock)
            {
                _symbols.Clear();
                _isRunning = false;
                // Cancels any pending delay, then swaps in a fresh source so that later
                // TryMoveNext calls do not start already cancelled.
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();
            }
        }

        public void Dispose()
        {
            RefreshSymbolModel = null;
            _cancellationTokenSource.Cancel();
        }

        private void RaiseNext()
        {
            ISymbol symbol;
            lock (_lock)
            {
                if (_symbols.Count == 0)
                {
                    _isRunning = false;
                    return;
                }

                // Wraps to the start after the last symbol, or when removals have shrunk the list
                // below the stored index.
                if (_nextIndex >= _symbols.Count)
                {
                    _nextIndex = 0;
                }

                symbol = _symbols[_nextIndex++];
            }

            // Raised outside the lock, so the lock is not held while the handler runs.
            RefreshSymbolModel?.Invoke(symbol);
        }
    }
}
