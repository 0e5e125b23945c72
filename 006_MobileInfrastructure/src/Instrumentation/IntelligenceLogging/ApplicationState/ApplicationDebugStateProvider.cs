using System;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    /// <summary>
    /// Describes the app's state for the logs sent with an error report.
    /// </summary>
    public abstract class ApplicationDebugStateProvider
    {
        /// <summary>
        /// How long a caller off the main thread waits for the main thread's answer.
        /// </summary>
        private static readonly TimeSpan _mainThreadTimeout = TimeSpan.FromSeconds(2);

        /// <summary>
        /// The container the state is read from; null until <see cref="Initialize"/>.
        /// </summary>
        protected IResolver ComponentContext { get; private set; }

        public void Initialize(IResolver componentContext)
        {
            ComponentContext = componentContext;
        }

        public abstract string GetApplicationState();

        /// <summary>
        /// Reads the state directly; only for callers on the main thread.
        /// </summary>
        protected string GetApplicationStateInMainThread(IResolver componentContext)
        {
            var topScreen = componentContext.Resolve<ITopViewModelService>().TypeOfNavigatableViewModel;
            return $"Top screen: {topScreen?.Name ?? "none"}";
        }

        /// <summary>
        /// Reads the state on the main thread and waits a bounded time for it.
        /// </summary>
        protected string GetApplicationStateInternal(IResolver componentContext)
        {
            string state = null;
            var read = componentContext.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(() => state = GetApplicationStateInMainThread(componentContext));
            return read.Wait(_mainThreadTimeout) ? state : "The main thread did not answer in time";
        }
    }
}
