/*
 * Supplies trading preconditions on mobile by returning a TradingPrecondition constructed with
 * true on every call, without checking anything.
 */
using Core.Container.Attributes;
using Common.Domain.Trading;
namespace Mobile.Infrastructure.Trading
{

    [Export(InstanceKind.Singleton, typeof(ITradingPreconditionService))]
    public class MobileTradingPreconditionService : ITradingPreconditionService
    {
        public TradingPrecondition CheckPrecondition()
        {
            return new TradingPrecondition(true);
        }
    }

}
