using System;
using Common.Connection.Protobuf;
using Common.Domain.Server;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// A request waiting for its response at a pipeline manager.
    /// </summary>
    public sealed class ServerRequest : IServerRequest
    {
        public ServerRequest(string clientMessageId)
        {
            ClientMessageId = clientMessageId;
        }

        public event Action<OperationResultArgs> Complete;

        public event Action Success;

        public string ClientMessageId { get; }

        /// <summary>
        /// Raises <see cref="Complete"/>, and then <see cref="Success"/> for a response that is
        /// no <see cref="ProtoErrorRes"/>.
        /// </summary>
        public void SetResult(object response, Exception exception)
        {
            Complete?.Invoke(new OperationResultArgs(response, exception));
            if (exception == null && !(response is ProtoErrorRes))
            {
                Success?.Invoke();
            }
        }
    }
}
