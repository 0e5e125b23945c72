/*
 * Contract for a one-shot signal marking initialization finished.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{
    public interface IMvxInitializationTask
    {
        Task Instance { get; }

        void TrySetCompleted();
    }
}
