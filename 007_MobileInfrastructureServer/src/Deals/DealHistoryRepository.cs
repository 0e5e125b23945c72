/*
 * Keeps the account's deal list from the trading server. Each readiness of the link, and each
 * execution event that carries a deal, runs Load. Load clears ready, asks for the deal list,
 * translates it, replaces Deals and sets ready again. Losing the link clears ready but keeps the
 * old deals, so Deals may be stale whenever IsReady is false.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// The account's deals, from the trading server's deal list, translated with their symbols.
    /// The list is asked for each time the link is authorized and again after each fill, and is
    /// not ready until it has come.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDealHistoryRepository))]
    public sealed class DealHistoryRepository : ReadyStatusProviderBase, IDealHistoryRepository
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly IProtoDealToDealTranslator _translator;

        #endregion

        #region Construction

        public DealHistoryRepository(IServerCommunicator communicator, IProtoDealToDealTranslator translator)
            : base(ThreadKind.Main)
        {
            _communicator = communicator;
            _translator = translator;
            _communicator.Ready += Load;
            // Only the flag changes here. The last loaded deals stay readable.
            _communicator.NotReady += () => IsReady = false;
            _communicator.RegisterCallback<ProtoExecutionEvent>(OnExecution);
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        #endregion

        public IReadOnlyList<IDeal> Deals { get; private set; } = Array.Empty<IDeal>();

        #region Methods

        private void Load()
        {
            // Cleared first so that ready turns true only with a list from this load. A failed
            // answer or a failed translation leaves it false until the next load.
            IsReady = false;
            _communicator.SendRequest(new ProtoDealListReq()).Complete += answer =>
            {
                if (answer.TryGetResponse(out ProtoDealListRes list))
                {
                    // Translation completes through a callback. If two loads overlap, each success
                    // writes Deals, and the last one to finish wins.
                    _translator.ToDomain(list.Deal).OnSuccess(result =>
                    {
                        Deals = result.Items;
                        IsReady = true;
                    });
                }
            };
        }

        private void OnExecution(ProtoExecutionEvent execution, string clientMessageId)
        {
            // Execution events without a deal cause no reload.
            if (execution.Deal != null)
            {
                Load();
            }
        }

        #endregion
    }
}
