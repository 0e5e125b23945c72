using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Watchlist;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Server.Watchlist
{
    /// <summary>
    /// The account's watchlist, which the trading server keeps: asked for each time the link is
    /// authorized, and sent back whole when it is saved. A save holds at once.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICurrentWatchlistRepository))]
    public sealed class CurrentWatchlistRepository : ReadyStatusProviderBase, ICurrentWatchlistRepository
    {
        #region Fields

        private readonly IServerCommunicator _communicator;

        #endregion

        #region Construction

        public CurrentWatchlistRepository(IServerCommunicator communicator)
            : base(ThreadKind.Main)
        {
            _communicator = communicator;
            _communicator.Ready += Load;
            _communicator.NotReady += OnNotReady;
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        #endregion

        public IWatchlist Current { get; private set; }

        #region Methods

        public void Save(IReadOnlyList<string> symbols)
        {
            Current = new CurrentWatchlist(symbols);
            var request = new ProtoSaveWatchlistReq();
            request.SymbolName.AddRange(symbols);
            _communicator.SendRequest(request);
        }

        private void Load()
        {
            _communicator.SendRequest(new ProtoWatchlistReq()).Complete += answer =>
            {
                if (answer.TryGetResponse(out ProtoWatchlistRes watchlist))
                {
                    Current = new CurrentWatchlist(watchlist.SymbolName.ToArray());
                    IsReady = true;
                }
            };
        }

        /// <summary>
        /// The last list stays, for a reader that was told the repository was ready just before.
        /// </summary>
        private void OnNotReady()
        {
            IsReady = false;
        }

        #endregion

        private sealed class CurrentWatchlist : IWatchlist
        {
            public CurrentWatchlist(IReadOnlyList<string> symbols)
            {
                Symbols = symbols;
            }

            public IReadOnlyList<string> Symbols { get; }
        }
    }
}
