using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels
{
    public static class ViewModelInitializationExtensions
    {
        /// <summary>
        /// Completes when an <see cref="IInitializableViewModel"/> is initialized, or when the token is
        /// cancelled (without throwing); at once for any other view model.
        /// </summary>
        public static async Task AwaitInitializationIfNeededAsync<T>(this T viewModel, IPublicCancellationToken cancellationToken)
        {
            if (viewModel is IInitializableViewModel initializable && !initializable.Initialization.IsCompleted)
            {
                await Task.WhenAny(initializable.Initialization, Task.Delay(Timeout.Infinite, cancellationToken.SystemThreadingToken));
            }
        }
    }
}
