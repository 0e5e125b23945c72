/*
 * Exported as a stateless singleton; every Create returns a new, independent token, so cancelling
 * one never affects another.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Cancellation
{
    [Export(InstanceKind.Singleton, typeof(IPrivateCancellationTokenFactory))]
    public sealed class PrivateCancellationTokenFactory : IPrivateCancellationTokenFactory
    {
        public IPrivateCancellationToken Create()
        {
            return new PrivateCancellationToken();
        }
    }
}
