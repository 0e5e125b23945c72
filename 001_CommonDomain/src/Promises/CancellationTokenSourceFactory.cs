/*
 * Container singleton that returns a new, uncancelled CancellationTokenSource on each call and
 * keeps no reference to it, so disposing it falls to the caller.
 */
using System.Threading;
using Core.Container.Attributes;

namespace Common.Domain.Promises
{
    [Export(InstanceKind.Singleton, typeof(ICancellationTokenSourceFactory))]
    public sealed class CancellationTokenSourceFactory : ICancellationTokenSourceFactory
    {
        public CancellationTokenSource Create()
        {
            return new CancellationTokenSource();
        }
    }
}
