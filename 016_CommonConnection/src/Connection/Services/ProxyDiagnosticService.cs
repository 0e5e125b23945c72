using System.Threading;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// Asks the server for the connection's session id: an answer proves the proxy passes CId
    /// requests.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProxyDiagnosticService))]
    public sealed class ProxyDiagnosticService : IProxyDiagnosticService
    {
        public IPromise<ValuePromiseResult<string>> CheckProxyStatusAsync(ICIdCommunicator communicator, CancellationToken cancellationToken)
        {
            return communicator.SendRequestAsPromise(new ProtoCHGetSessionIdReq(), cancellationToken)
                .ConvertResult(r => new ValuePromiseResult<string>(true, ((ProtoCHGetSessionIdRes) r.Response).SessionId),
                    r => new ValuePromiseResult<string>(false, null));
        }
    }
}
