/*
 * Creates a new DroidCancelableActionWithTask for each action and token, so every cancelable
 * action made through this factory gets the Android exception handling.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Callbacks;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
    public class DroidCancelableActionFactory : ICancelableActionFactory
    {
        #region Interface Implementations

        #region ICancelableActionFactory

        public ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken)
        {
            return new DroidCancelableActionWithTask(action, cancellationToken);
        }

        #endregion

        #endregion
    }
}
