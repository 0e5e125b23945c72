/*
 * Container singleton that builds a new SingularAsyncOperation on each call. It hands that object
 * the operation and the one private cancellation-token factory injected here. The operation itself
 * receives the public kind of token.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Singleton, typeof(ISingularAsyncOperationFactory))]
    public sealed class SingularAsyncOperationFactory : ISingularAsyncOperationFactory
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;

        public SingularAsyncOperationFactory(IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        public ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> operation)
        {
            return new SingularAsyncOperation(operation, _cancellationTokenFactory);
        }
    }
}
