using Core.Container;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    /// <summary>
    /// Describes the app's state for logs and error reports.
    /// </summary>
    public abstract class ApplicationDebugStateProvider
    {
        /// <summary>
        /// Null until <see cref="Initialize"/>.
        /// </summary>
        protected IResolver ComponentContext { get; private set; }

        public void Initialize(IResolver componentContext)
        {
            ComponentContext = componentContext;
        }

        public abstract string GetApplicationState();

        /// <summary>
        /// Adds what may only be read on the main thread.
        /// </summary>
        protected string GetApplicationStateInMainThread(IResolver componentContext)
        {
            var isActive = componentContext.Resolve<IForegroundApplicationState>().IsActive;
            return $"{GetApplicationStateInternal(componentContext)}; foreground: {isActive}";
        }

        protected string GetApplicationStateInternal(IResolver componentContext)
        {
            var topViewModelType = componentContext.Resolve<ITopViewModelService>().TypeOfNavigatableViewModel;
            return $"top screen: {topViewModelType?.Name ?? "none"}";
        }
    }
}
