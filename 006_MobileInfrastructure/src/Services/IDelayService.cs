/*
 * Asynchronous delay, given in milliseconds or as a TimeSpan, that a public cancellation token can
 * cut short.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Services
{
    public interface IDelayService
    {
        Task Delay(int milliseconds, IPublicCancellationToken publicCancellationToken);
        Task Delay(TimeSpan timeSpan, IPublicCancellationToken publicCancellationToken);
    }
}
