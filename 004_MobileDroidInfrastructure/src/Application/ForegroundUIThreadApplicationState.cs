/*
 * Tracks whether the application is in the foreground by setting the base class's IsActive from
 * the lifecycle source's events: true on EnterForeground, false on EnterBackground. Each
 * transition is logged. Until the first event arrives, IsActive keeps the base class's initial
 * value. Dispose detaches both handlers from the source.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
    public class ForegroundUIThreadApplicationState : ApplicationStateBase, IForegroundUIThreadApplicationState, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ForegroundUIThreadApplicationState));

        #region Fields

        private readonly IApplicationLifecycleUIThreadEventsSource _applicationLifecycleUIThreadEventsSource;

        #endregion

        public ForegroundUIThreadApplicationState(IApplicationLifecycleUIThreadEventsSource applicationLifecycleUIThreadEventsSource)
        {
            _applicationLifecycleUIThreadEventsSource = applicationLifecycleUIThreadEventsSource;
            _applicationLifecycleUIThreadEventsSource.EnterForeground += ApplicationOnEnterForeground;
            _applicationLifecycleUIThreadEventsSource.EnterBackground += ApplicationOnEnterBackground;
        }

        private void ApplicationOnEnterForeground()
        {
            _logger.Info($"{nameof(ForegroundUIThreadApplicationState)} Activated");
            // The latest event wins; a repeated foreground event simply sets true again.
            IsActive = true;
        }

        private void ApplicationOnEnterBackground()
        {
            _logger.Info($"{nameof(ForegroundUIThreadApplicationState)} Deactivated");
            IsActive = false;
        }
        
        /// <summary>
        /// The source's event delegates hold references to this instance, so without this step it
        /// would keep being called after disposal.
        /// </summary>
        public void Dispose()
        {
            _applicationLifecycleUIThreadEventsSource.EnterForeground -= ApplicationOnEnterForeground;
            _applicationLifecycleUIThreadEventsSource.EnterBackground -= ApplicationOnEnterBackground;
        }
    }
}
