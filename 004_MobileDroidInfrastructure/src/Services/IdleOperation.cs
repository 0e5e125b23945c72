/*
 * Immutable record of one queued idle operation: the action to run, the label used in its
 * performance log entry, and the token checked just before it runs.
 */
using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    internal class IdleOperation
    {
        public IdleOperation(Action action, string label, IPublicCancellationToken cancellationToken)
        {
            Action = action;
            Label = label;
            CancellationToken = cancellationToken;
        }

        public Action Action { get; }

        public string Label { get; }

        public IPublicCancellationToken CancellationToken { get; }
    }
}
