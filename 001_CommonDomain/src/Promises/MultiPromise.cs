/*
 * Merges a list of child promises into one promise that completes after every child reports. Each
 * result is stored at its child's index and arrivals are counted. When the count reaches the list
 * size, it completes, succeeding only if all results succeeded. An empty list completes at once as
 * a success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Common.Domain.Promises
{
    public class MultiPromise<TResult> : Promise<MultiPromiseResult<TResult>>
        where TResult : PromiseResult
    {
        private readonly ICollection<IPromise<TResult>> _promises;
        private readonly TResult[] _results;

        private int _resultsCount;

        public MultiPromise([NotNull] IList<IPromise<TResult>> promises, CancellationToken cancellationToken) : base(cancellationToken)
        {
            _promises = promises;
            _results = new TResult[promises.Count];
            if (_promises.IsEmpty())
            {
                // With no children no callback would ever fire, so completion must happen here.
                RaiseCompleted(new MultiPromiseResult<TResult>(true, _results));
                return;
            }


            for (var i = 0; i < promises.Count; i++)
            {
                // A per-iteration copy, so each callback keeps its own index rather than the
                // shared loop variable.
                var position = i;
                promises[position].OnCompleted(result => OnPromiseCompleted(position, result));
            }
        }

        public MultiPromise([NotNull] IList<IPromise<TResult>> promises, IPublicCancellationToken publicCancellationToken) : this(promises, publicCancellationToken.SystemThreadingToken)
        {
        }

        private void OnPromiseCompleted(int position, TResult result)
        {
            _results[position] = result;
            IncreaseCountAndTryToComplete();
        }

        private void IncreaseCountAndTryToComplete()
        {
            _resultsCount++;

            // With three children, the third report makes the count 3 and triggers completion,
            // whatever order they arrive in.
            if (_resultsCount == _promises.Count)
                RaiseCompleted(new MultiPromiseResult<TResult>(_results.All(r => r.Succeed), _results));
        }
    }
}
