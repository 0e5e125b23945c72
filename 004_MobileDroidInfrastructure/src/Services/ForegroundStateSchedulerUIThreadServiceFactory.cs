/*
 * Builds scheduler instances from the application-state and dispatcher dependencies it was
 * constructed with. Each call to Create returns a new, separate instance with its own queue. That
 * instance subscribes to the states' Activated events in its constructor. Whoever calls Create
 * owns the returned object and should dispose it to remove those subscriptions.
 */
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;

namespace Mobile.Droid.Infrastructure.Services
{
    public class ForegroundStateSchedulerUIThreadServiceFactory : IForegroundStateSchedulerUIThreadServiceFactory
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly IMainActivityUIThreadApplicationState _mainActivityUIStartedApplicationState;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ForegroundStateSchedulerUIThreadServiceFactory(IForegroundUIThreadApplicationState foregroundUIThreadApplicationState,
                                                              IUIThreadDispatcher uiThreadDispatcher,
                                                              IMainActivityUIThreadApplicationState mainActivityUIStartedApplicationState)
        {
            _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainActivityUIStartedApplicationState = mainActivityUIStartedApplicationState;
        }

        public IForegroundStateSchedulerUIThreadService Create()
        {
            return new ForegroundStateSchedulerUIThreadService(_foregroundUIThreadApplicationState,
                                                               _uiThreadDispatcher,
                                                               _mainActivityUIStartedApplicationState);
        }
    }
}
