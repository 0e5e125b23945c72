/*
 * Starts the main bootstrapper's initialization either as a task on MainThread.TaskFactory or
 * directly on the calling thread, depending on the DroidMainThreadFeature switch.
 */
using Common.Domain.Async;
using Common.Domain.Threading;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.Infrastructure.Application
{
    public class DroidMainBootstrapperInitializationStrategy : IMainBootstrapperInitializationStrategy
    {
        #region Fields

        private readonly IMainBootstrapper _mainBootstrapper;
        
        #endregion
        
        #region FullConstructor

        public DroidMainBootstrapperInitializationStrategy(IMainBootstrapper mainBootstrapper)
        {
            _mainBootstrapper = mainBootstrapper;
        }
        
        #endregion

        #region Interface Implementations

        #region IMainBootstrapperInitializationStrategy

        /// <summary>
        /// Declared async void, so callers get no task to await. With the feature on, the method
        /// may return before Initialize runs. With it off, Initialize finishes before the method
        /// returns.
        /// </summary>
        public async void StartInitialization()
        {
            if (DroidMainThreadFeature.IsOn)
            {
                await MainThread.TaskFactory.StartNew(InitializeSynchronously);
            }
            else
            {
                InitializeSynchronously();
            }
        }

        #endregion
        
        #endregion

        #region Private Methods

        private void InitializeSynchronously()
        {
            _mainBootstrapper.Initialize();
        }

        #endregion

    }
}
