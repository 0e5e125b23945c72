/*
 * Downloads a proxy list over HTTP GET and parses the body into a proxy configuration. The request
 * and the parsing continuation both run on the thread-pool scheduler, and the raw response is
 * logged in full before it is parsed.
 */
using System.Threading.Tasks;
using Common.Connection.Http;
using Common.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy.Json;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public class OldProxyListDownloader : IProxyListDownloader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NewBpaProxyListDownloader");

        private readonly IHttpGetRequestService _httpGetRequestService;
        private readonly IProxyCloudConfigurationParser _proxyCloudConfigurationParser;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public OldProxyListDownloader(
            IHttpGetRequestService httpGetRequestService,
            IProxyCloudConfigurationParser proxyCloudConfigurationParser,
            ITaskSchedulersProvider taskSchedulersProvider)
        {
            _httpGetRequestService = httpGetRequestService;
            _proxyCloudConfigurationParser = proxyCloudConfigurationParser;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public Task<IProxyConfiguration> GetProxyListAsync(string url, IPublicCancellationToken cancellationToken)
        {
            // The caller's token goes only to the HTTP request; ContinueWith gets no token, so the
            // continuation runs whatever state the request ended in.
            return _httpGetRequestService.Execute(url, _taskSchedulersProvider.ThreadPool, cancellationToken)
                .ContinueWith((task) =>
                    {
                        // If the request faulted or was canceled, reading Result throws here, and
                        // the returned task faults with that exception wrapped in an
                        // AggregateException.
                        var result = task.Result;
                        _logger.Info("Received proxy list response: \n" + result + ".");

                        return _proxyCloudConfigurationParser.Parse(result);
                    },
                    _taskSchedulersProvider.ThreadPool);
        }
    }
}
