using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public interface ISingularAsyncOperationFactory
    {
        /// <summary>
        /// Wraps <paramref name="operation"/>, which is given the token of its run and should stop
        /// doing anything once that token is cancelled.
        /// </summary>
        ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> operation);
    }
}
