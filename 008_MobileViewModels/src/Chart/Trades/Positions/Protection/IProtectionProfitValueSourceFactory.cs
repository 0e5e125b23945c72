using Common.Domain.Protection;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public interface IProtectionProfitValueSourceFactory
    {
        /// <summary>
        /// The profit, in the deposit asset, of the protection's trade closed at the protection
        /// price; null while it cannot be told. The caller owns both value sources.
        /// </summary>
        IValueSourcePerDependency<decimal?> Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
    }
}
