using Common.Domain.Application.Ready;

namespace Common.Domain.Extensions
{
    public static class ReadyStatusProviderExtensions
    {
        public static bool IsNotReady(this IReadyStatusProvider provider)
        {
            return !provider.IsReady;
        }
    }
}
