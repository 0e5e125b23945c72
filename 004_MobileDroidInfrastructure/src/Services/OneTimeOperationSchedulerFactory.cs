/*
 * Creates OneTimeOperationScheduler instances that share this factory's UI thread dispatcher but
 * each keep their own done-operation set and log label.
 */
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationSchedulerFactory : IOneTimeOperationSchedulerFactory
    {
        private readonly IUIThreadDispatcher _dispatcher;

        public OneTimeOperationSchedulerFactory(IUIThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public IOneTimeOperationScheduler Create(string labelForLogs)
        {
            return new OneTimeOperationScheduler(labelForLogs, _dispatcher);
        }
    }
}
