using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Warmup
{
    /// <summary>
    /// Loads the order-entry screen ahead of use.
    /// </summary>
    public interface ICreateOrderViewModelWarmUpService
    {
        Task WarmUpAsync();
    }
}
