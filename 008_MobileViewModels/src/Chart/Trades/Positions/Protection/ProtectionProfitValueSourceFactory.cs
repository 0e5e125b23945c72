/*
 * Creates the profit value source for a protection. A position protection gets a
 * PositionProfitValueSource. Any other protection gets a PendingOrderProfitValueSource, which also
 * receives the exchanger factory and the trading account info. Each call returns a new source that
 * shares the injected services.
 */
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Protection;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;

using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.InstancePerDependency, "Chart", typeof(IProtectionProfitValueSourceFactory))]
    public class ProtectionProfitValueSourceFactory : IProtectionProfitValueSourceFactory
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ITradingAccountInfo _trader;

        public ProtectionProfitValueSourceFactory(IProfitCalculationService profitCalculationService,
                                                  IDeferExchangerFactory deferExchangerFactory,
                                                  IDepositAssetProvider depositAssetProvider,
                                                  ITradingAccountInfo trader)
        {
            _profitCalculationService = profitCalculationService;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _trader = trader;
        }


        public IValueSourcePerDependency<decimal?> Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            // A null protection fails this type test and falls through to the pending-order
            // branch, as does any protection that does not implement IPositionProtection.
            if (protection is IPositionProtection positionProtection)
            {
                return new PositionProfitValueSource(positionProtection, _profitCalculationService, protectionPriceValueSource, _depositAssetProvider);
            }
            return new PendingOrderProfitValueSource(protection, _profitCalculationService, protectionPriceValueSource, _deferExchangerFactory, _depositAssetProvider, _trader);
        }
    }
}
