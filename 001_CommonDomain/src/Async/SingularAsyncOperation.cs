using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Async
{
    /// <summary>
    /// Runs the operation on the caller's thread up to its first await; the rest runs where the
    /// operation's awaits resume. A run that fails is logged and ends; a later start runs anew.
    /// </summary>
    public sealed class SingularAsyncOperation : ISingularAsyncOperation
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SingularAsyncOperation));

        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly Func<IPublicCancellationToken, Task> _operation;
        private IPrivateCancellationToken _currentRun;
        private bool _isDisposed;

        public SingularAsyncOperation(Func<IPublicCancellationToken, Task> operation, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _operation = operation;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        public bool IsRunning => _currentRun != null;

        public void Start(IPublicCancellationToken cancellationToken = null)
        {
            ThreadAssert.IsMain();

            if (_isDisposed)
            {
                return;
            }

            Cancel();

            var run = _cancellationTokenFactory.Create();
            _currentRun = run;
            // RunAsync catches every fault itself, so its task is not awaited.
            _ = RunAsync(run, cancellationToken);
        }

        public void Cancel()
        {
            ThreadAssert.IsMain();

            var run = _currentRun;
            _currentRun = null;
            run?.Cancel();
        }

        public void Dispose()
        {
            Cancel();
            _isDisposed = true;
        }

        private async Task RunAsync(IPrivateCancellationToken run, IPublicCancellationToken outerToken)
        {
            // The outer token cancels only this run; the registration ends with it.
            using (outerToken?.SystemThreadingToken.Register(run.Cancel) ?? default(CancellationTokenRegistration))
            {
                try
                {
                    await _operation(run.PublicToken);
                }
                catch (OperationCanceledException) when (run.PublicToken.IsCanceled)
                {
                }
                catch (Exception exception)
                {
                    _logger.Error($"The operation failed: {exception}");
                }
            }

            if (_currentRun == run)
            {
                _currentRun = null;
            }
        }
    }
}
