/*
 * Keeps the current account's balance, equity, profit and bonus figures as the trading server
 * reports them, and looks up the account's deposit asset. The constructor wires three paths into
 * Update: trader updates the server pushes, the reply to a trader request sent on every
 * communicator Ready, and one request at once if the communicator is already ready. NotReady
 * clears IsReady, so the first Update after a reconnect looks the deposit asset up again. Changed
 * fires on every Update, even before that lookup completes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// The current account's figures as the trading server reports them: asked for each time the
    /// link is authorized, then sent after each change. The server's accounts are held in USD, so
    /// its figures are the balance line's. Ready once the deposit asset is known among the
    /// account's assets.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBalanceInUsdSource), typeof(IBonusesSource), typeof(IDepositAssetProvider))]
    public sealed class TraderRepository : ReadyStatusProviderBase, IBalanceInUsdSource, IBonusesSource, IDepositAssetProvider
    {
        #region Fields

        private readonly IAssetRepository _assetRepository;
        private readonly IServerCommunicator _communicator;

        #endregion

        #region Construction

        public TraderRepository(IServerCommunicator communicator, IAssetRepository assetRepository)
            : base(ThreadKind.Main)
        {
            _assetRepository = assetRepository;
            _communicator = communicator;
            _communicator.RegisterCallback<ProtoTraderUpdateEvent>((update, _) => Update(update.Trader));
            _communicator.Ready += Load;
            _communicator.NotReady += () => IsReady = false;
            // Ready may have fired before this subscription, so without this check nothing would
            // load until the next reconnect.
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Properties

        public decimal Balance { get; private set; }

        public decimal Equity { get; private set; }

        public decimal NetProfit { get; private set; }

        public decimal GrossProfit { get; private set; }

        public decimal TotalBonus { get; private set; }

        public decimal ActiveBonus { get; private set; }

        public decimal Converted { get; private set; }

        public IAsset DepositAsset { get; private set; }

        public event Action Changed;

        #endregion

        private void Load()
        {
            _communicator.SendRequest(new ProtoTraderReq()).Complete += answer =>
            {
                // A failed or unexpected answer is dropped, and the figures stay as they were
                // until a pushed update arrives.
                if (answer.TryGetResponse(out ProtoTraderRes response))
                {
                    Update(response.Trader);
                }
            };
        }

        private void Update(ProtoTrader trader)
        {
            // All seven figures are converted to decimal and set before Changed fires, so a
            // listener never reads a mix of old and new values.
            Balance = (decimal)trader.Balance;
            Equity = (decimal)trader.Equity;
            NetProfit = (decimal)trader.NetProfit;
            GrossProfit = (decimal)trader.GrossProfit;
            TotalBonus = (decimal)trader.TotalBonus;
            ActiveBonus = (decimal)trader.ActiveBonus;
            Converted = (decimal)trader.ConvertedBonus;
            Changed?.Invoke();
            // The asset is looked up only while not ready: on the first update, and on the first
            // update after NotReady. Updates that arrive before the lookup finishes start further
            // lookups, and each successful one sets DepositAsset and IsReady.
            if (!IsReady)
            {
                // On failure nothing is set here, so IsReady stays false and the next update tries
                // the lookup again.
                _assetRepository.GetAssetByNameAsync(trader.DepositAssetName, default).OnSuccess(result =>
                {
                    DepositAsset = result.Asset;
                    IsReady = true;
                });
            }
        }
    }
}
