/*
 * Defers an action until a provider reports it is initialized, then runs it on the main thread,
 * logging the wait and turning cancellation into a warning.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.InitializeStatus;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class InitializeStatusProviderExtensions
    {
        #region Constants

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(InitializeStatusProviderExtensions));

        #endregion

        #region Methods

        /// <summary>
        /// Declared async void: the caller gets no task, and exceptions other than
        /// OperationCanceledException escape to the synchronization context. The token is passed
        /// only to the dispatch, so the wait on Initialized cannot be cancelled.
        /// </summary>
        public static async void ExecuteInMainThreadWhenInitialized(this IInitializedStatusProvider initializedStatusProvider,
            Action action,
            CancellationToken cancellationToken)
        {
            _logger.Info($"Begin waiting for initialization of {initializedStatusProvider.GetType().Name}");
            await initializedStatusProvider.Initialized;
            _logger.Info($"End waiting for initialization of {initializedStatusProvider.GetType().Name}");

            // Resolved after the wait, so the resolver is consulted only once initialization has
            // finished.
            var mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();

            try
            {
                await mainThreadDispatcher.ExecuteAsync(action,
                    DispatcherPriority.Normal,
                    cancellationToken);
            }
            catch (OperationCanceledException)
            {
                _logger.Warn("Task has been canceled");
            }
        }

        #endregion
    }
}
