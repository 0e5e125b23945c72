/*
 * Declares the factory that hands out new private cancellation tokens.
 */
namespace Core.Framework.Extension.Cancellation
{
    public interface IPrivateCancellationTokenFactory
    {
        IPrivateCancellationToken Create();
    }
}
