/*
 * Container singleton whose Initialized task completes on the first Initialize call. TrySetResult
 * ignores later calls, and awaiters resume asynchronously rather than inline inside Initialize.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Connection
{
    [Export(InstanceKind.Singleton, typeof(IDelayedInitializationProvider))]
    public sealed class DelayedInitializationProvider : IDelayedInitializationProvider
    {
        private readonly TaskCompletionSource<object> _initialized =
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task Initialized => _initialized.Task;

        public void Initialize()
        {
            _initialized.TrySetResult(null);
        }
    }
}
