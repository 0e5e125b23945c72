/*
 * Contract for obtaining a CancellationTokenSource from a factory instead of constructing one
 * directly.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    public interface ICancellationTokenSourceFactory
    {
        CancellationTokenSource Create();
    }
}
