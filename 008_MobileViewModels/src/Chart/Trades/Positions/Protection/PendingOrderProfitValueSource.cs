/*
 * Computes, on the UI thread, the deposit-asset profit of a pending order's trade closed at its
 * protection price. The constructor subscribes to price changes and to the deposit asset's
 * readiness, then tries to build an exchanger at once. Each readiness change replaces the
 * exchanger and invalidates the value, and the exchanger's Ready event invalidates it again.
 * Dispose removes both subscriptions and releases the exchanger before the base is disposed.
 */
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Protection;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Profit of a pending order's trade at its protection price. The order has no exchanger of its
    /// own, so one from the symbol's quote asset into the deposit asset is made for the trader
    /// whenever the deposit asset is known; the value is null until that exchanger is ready.
    /// </summary>
    public class PendingOrderProfitValueSource : ValueSourcePerDependency<decimal?>
    {
        #region Construction

        public PendingOrderProfitValueSource(IProtection protection, IProfitCalculationService profitCalculationService,
                                             IProtectionPriceValueSource protectionPriceValueSource, IDeferExchangerFactory deferExchangerFactory,
                                             IDepositAssetProvider depositAssetProvider, ITradingAccountInfo trader)
            : base(ThreadKind.Ui)
        {
            _protection = protection;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _trader = trader;
            _protectionPriceValueSource.ValueChanged += Invalidate;
            _depositAssetProvider.IsReadyChanged += OnDepositAssetIsReadyChanged;
            // Builds the exchanger now if the deposit asset is already known, since the readiness
            // event covers only later changes.
            TryToCreateExchanger();
        }

        #endregion

        #region Overrides

        protected override decimal? CalculateValue()
        {
            var price = _protectionPriceValueSource.Value;
            // Without a price or an exchanger, there is nothing to convert, so the profit is null.
            if (price == null || _exchanger == null)
            {
                return null;
            }

            return _profitCalculationService.CalculateProfit(_protection, price.Value, _exchanger);
        }

        public override void Dispose()
        {
            _protectionPriceValueSource.ValueChanged -= Invalidate;
            _depositAssetProvider.IsReadyChanged -= OnDepositAssetIsReadyChanged;
            // Unhooks and disposes the exchanger this source made, so its Ready event no longer
            // reaches Invalidate.
            ReleaseExchanger();
            base.Dispose();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The deposit asset may have changed with the account, so the exchanger is made again.
        /// </summary>
        private void OnDepositAssetIsReadyChanged()
        {
            // The old exchanger is detached and disposed before the field is overwritten by a new
            // one.
            ReleaseExchanger();
            TryToCreateExchanger();
            // Runs even when no exchanger was made, so the value falls back to null while the
            // deposit asset is not ready.
            Invalidate();
        }

        private void TryToCreateExchanger()
        {
            if (!_depositAssetProvider.IsReady)
            {
                return;
            }

            _exchanger = _deferExchangerFactory.Create(_protection.Symbol.QuoteAsset, _depositAssetProvider.DepositAsset, _trader);
            // The exchanger is deferred, so its Ready event recalculates the profit once it can
            // convert.
            _exchanger.Ready += Invalidate;
        }

        private void ReleaseExchanger()
        {
            // No exchanger exists before the deposit asset is ready, so Dispose and repeated
            // readiness changes return here.
            if (_exchanger == null)
            {
                return;
            }

            _exchanger.Ready -= Invalidate;
            _exchanger.Dispose();
            _exchanger = null;
        }

        #endregion

        #region Fields

        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtection _protection;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ITradingAccountInfo _trader;
        /// <summary>
        /// Made by TryToCreateExchanger, disposed by ReleaseExchanger; null while the deposit asset
        /// is not ready.
        /// </summary>
        private IDeferExchanger _exchanger;

        #endregion
    }
}
