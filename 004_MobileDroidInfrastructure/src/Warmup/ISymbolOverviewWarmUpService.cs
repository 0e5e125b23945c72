using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Warmup
{
    /// <summary>
    /// Loads the symbol overview ahead of use.
    /// </summary>
    public interface ISymbolOverviewWarmUpService
    {
        Task WarmUpAsync();
    }
}
