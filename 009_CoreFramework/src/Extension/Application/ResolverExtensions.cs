using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Application
{
    /// <summary>
    /// Work for code that the container does not create.
    /// </summary>
    public static class ResolverExtensions
    {
        /// <summary>
        /// Runs the action on the main thread after the work queued there, the app's start among it.
        /// </summary>
        public static Task ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action, IPublicCancellationToken cancellationToken)
        {
            return resolver.Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Background, cancellationToken);
        }
    }
}
