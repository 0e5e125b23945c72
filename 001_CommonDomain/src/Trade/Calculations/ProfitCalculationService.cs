using Common.Domain.Protection;
using Common.Domain.Symbols.Exchangers;
using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(typeof(IProfitCalculationService))]
    public sealed class ProfitCalculationService : IProfitCalculationService
    {
        /// <summary>
        /// The price move times the volume is the profit in the quote asset: a buy gains when the
        /// price rises, a sell when it falls.
        /// </summary>
        public decimal? CalculateProfit(IProtection protection, decimal closePrice, IAssetExchanger exchanger)
        {
            var priceMove = protection.IsBuy ? closePrice - protection.OpenPrice : protection.OpenPrice - closePrice;
            return exchanger.Exchange(priceMove * protection.Volume);
        }
    }
}
