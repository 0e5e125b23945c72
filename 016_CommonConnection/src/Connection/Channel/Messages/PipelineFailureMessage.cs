using System;

namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// The link failed or could not be opened; it reads nothing more.
    /// </summary>
    public class PipelineFailureMessage : IInboundPipelineMessage
    {
        public PipelineFailureMessage(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
