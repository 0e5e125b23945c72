using Common.Domain.Assets.DepositAsset;
using Common.Domain.Protection;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Profit of an open position at its protection price, converted by the position's own
    /// exchanger; recalculated when the price or the deposit asset changes.
    /// </summary>
    public class PositionProfitValueSource : ValueSourcePerDependency<decimal?>
    {
        #region Construction

        public PositionProfitValueSource(IPositionProtection protection, IProfitCalculationService profitCalculationService,
                                         IProtectionPriceValueSource protectionPriceValueSource, IDepositAssetProvider depositAssetProvider)
            : base(ThreadKind.Ui)
        {
            _protection = protection;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _depositAssetProvider = depositAssetProvider;
            _protectionPriceValueSource.ValueChanged += Invalidate;
            _depositAssetProvider.IsReadyChanged += Invalidate;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Null without a price, or while the deposit asset the profit is given in is not known.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            var price = _protectionPriceValueSource.Value;
            if (price == null || !_depositAssetProvider.IsReady)
            {
                return null;
            }

            return _profitCalculationService.CalculateProfit(_protection, price.Value, _protection.ProfitExchanger);
        }

        public override void Dispose()
        {
            _protectionPriceValueSource.ValueChanged -= Invalidate;
            _depositAssetProvider.IsReadyChanged -= Invalidate;
            base.Dispose();
        }

        #endregion

        #region Fields

        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IPositionProtection _protection;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;

        #endregion
    }
}
