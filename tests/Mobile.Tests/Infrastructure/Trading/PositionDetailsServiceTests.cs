/*
 * Drives PositionDetailsService with a server that holds its one request until the test answers
 * it, and a translator that turns any response into the string details. The test subscribes to
 * SuccessWithResult before answering, because PendingRequest raises Complete only when Answer is
 * called and only to handlers already attached.
 */
using Common.Domain.Promises;
using Common.Domain.Server;
using Core.Connection.Protobuf.Server.Common;
using Mobile.Infrastructure.Server.Deals;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Domain;
using Xunit;

namespace Mobile.Tests.Infrastructure.Trading
{
    public class PositionDetailsServiceTests
    {
        private sealed class DetailsTranslator : IPositionDetailsTranslator<string>
        {
            public IPromise<TranslatedItemResult<string>> ToDomain(ProtoPositionDetailsRes proto)
                => new Promise<TranslatedItemResult<string>>(new TranslatedItemResult<string>(true, "details"));
        }

        private sealed class PendingRequest : IServerRequest
        {
            public event System.Action<OperationResultArgs> Complete;
            /// <summary>
            /// Success is never raised; adding or removing a handler does nothing.
            /// </summary>
            public event System.Action Success { add { } remove { } }
            /// <summary>
            /// A fixed message id; only one request is ever in flight here.
            /// </summary>
            public string ClientMessageId => "1";

            public void Answer(object response) => Complete?.Invoke(new OperationResultArgs(response, null));
        }

        private sealed class PendingServer : TestReadyStatus, Common.Domain.Connection.IServerCommunicator
        {
            public readonly PendingRequest Request = new PendingRequest();
            /// <summary>
            /// Keeps the last request sent so the test can read the position id from it.
            /// </summary>
            public object Sent;

            public IServerRequest SendRequest(object request)
            {
                Sent = request;
                return Request;
            }

            public void RegisterCallback<TResponse>(System.Action<TResponse, string> callback)
            {
            }
        }

        [Fact]
        public void DetailsOfThePositionAskedForComeTranslated()
        {
            var server = new PendingServer();
            var service = new PositionDetailsService<string>(server, new DetailsTranslator(), new ServerRequestWithResultFactory<ProtoPositionDetailsRes, string>());
            string result = null;

            var request = service.GetPositionDetails(42);
            request.SuccessWithResult += r => result = r;
            server.Request.Answer(new ProtoPositionDetailsRes());

            // The service turns the id into a ProtoPositionDetailsReq carrying it.
            Assert.Equal(42, ((ProtoPositionDetailsReq) server.Sent).PositionId);
            Assert.Equal("details", result);
        }
    }
}
