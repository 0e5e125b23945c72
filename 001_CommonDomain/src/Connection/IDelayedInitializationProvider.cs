using Core.Framework.Extension.Application.InitializeStatus;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Holds back the initialization that can wait until the first data has come from the server.
    /// </summary>
    public interface IDelayedInitializationProvider : IInitializedStatusProvider
    {
        /// <summary>
        /// Completes <see cref="IInitializedStatusProvider.Initialized"/>; later calls do nothing.
        /// </summary>
        void Initialize();
    }
}
