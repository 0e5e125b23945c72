/*
 * Runs an HTTP GET for a URL, started on the given scheduler, and yields the response body as a
 * string. All calls share the one static HttpClient. The same token stops a start that has not
 * begun and cancels the request.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Connection.Http
{
    [Export(InstanceKind.Singleton, typeof(IHttpGetRequestService))]
    public sealed class HttpGetRequestService : IHttpGetRequestService
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        public Task<string> Execute(string url, TaskScheduler taskScheduler, IPublicCancellationToken cancellationToken)
        {
            var token = cancellationToken.SystemThreadingToken;
            // Unwrap turns the task of a task into one that ends with the body, or with the
            // request's failure or cancellation.
            return Task.Factory.StartNew(() => _httpClient.GetStringAsync(url, token), token, TaskCreationOptions.None, taskScheduler).Unwrap();
        }
    }
}
