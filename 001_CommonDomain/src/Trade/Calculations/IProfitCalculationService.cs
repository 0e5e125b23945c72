using Common.Domain.Protection;
using Common.Domain.Symbols.Exchangers;

namespace Common.Domain.Trade.Calculations
{
    public interface IProfitCalculationService
    {
        /// <summary>
        /// Profit of closing the protection's trade at <paramref name="closePrice"/>, converted by
        /// the exchanger; null while the exchanger has no rate.
        /// </summary>
        decimal? CalculateProfit(IProtection protection, decimal closePrice, IAssetExchanger exchanger);
    }
}
