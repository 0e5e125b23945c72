using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Connection.Http
{
    /// <summary>
    /// Fetches text over HTTP.
    /// </summary>
    public interface IHttpGetRequestService
    {
        /// <summary>
        /// Gives the body of the answer to a GET of <paramref name="url"/>, started on
        /// <paramref name="taskScheduler"/>; faults on a status that is no success.
        /// </summary>
        Task<string> Execute(string url, TaskScheduler taskScheduler, IPublicCancellationToken cancellationToken);
    }
}
