/*
 * Waits the given time through Task.Delay, handing it the system token behind the caller's public
 * cancellation token, so firing that token ends the wait as a cancelled task.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Singleton, typeof(IDelayService))]
    public sealed class DelayService : IDelayService
    {
        /// <summary>
        /// Task.Delay treats -1 as waiting until cancelled, and throws for any other negative
        /// count.
        /// </summary>
        public Task Delay(int milliseconds, IPublicCancellationToken publicCancellationToken)
        {
            return Task.Delay(milliseconds, publicCancellationToken.SystemThreadingToken);
        }

        public Task Delay(TimeSpan timeSpan, IPublicCancellationToken publicCancellationToken)
        {
            return Task.Delay(timeSpan, publicCancellationToken.SystemThreadingToken);
        }
    }
}
