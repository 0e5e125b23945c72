using System.Threading.Tasks;

namespace Common.Domain.Async
{
    /// <summary>
    /// An asynchronous operation that runs once at a time: a start while it runs is dropped.
    /// </summary>
    public interface IBusyAsyncOperationWithParameter<in T>
    {
        /// <summary>
        /// Runs the operation with <paramref name="parameter"/> unless it is running already; the
        /// task completes when this start is done or dropped.
        /// </summary>
        Task TryStartAsync(T parameter);
    }
}
