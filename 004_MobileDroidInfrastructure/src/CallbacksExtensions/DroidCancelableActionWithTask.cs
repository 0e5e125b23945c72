/*
 * A cancelable action that, on failure, suppresses the base exception logging and forces garbage
 * collection both on the main thread and on the current thread.
 */
using System;
using System.Threading;
using Common.Domain.Application;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
    public class DroidCancelableActionWithTask : CancelableActionWithTask
    {
        public DroidCancelableActionWithTask(Action action, CancellationToken cancellationToken)
            : base(action, cancellationToken)
        {
        }

        protected override void OnException()
        {
            base.OnException();

            CollectGarbageToSummonCrash();
        }
        
        protected override void LogException(Exception exception)
        {
            // do nothing
        }

        private static void CollectGarbageToSummonCrash()
        {
            // The main-thread collection is queued at high priority and not awaited, so it runs
            // later. The dispatcher is looked up through RootResolver because this class receives
            // no dependencies.
            RootResolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(GC.Collect,
                DispatcherPriority.High,
                PublicCancellationToken.None);

            //  this sequential garbage collection summons useful crashes:
            GC.Collect();
        }
    }
}
