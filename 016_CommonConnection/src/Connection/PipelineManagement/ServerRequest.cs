/*
 * Keeps handlers for one request until SetResult stores the outcome, then runs them once. Complete
 * gets every outcome; Success gets only one with no exception and no ProtoErrorRes. The stored
 * result decides between keeping a new handler and calling it right away.
 */
using System;
using Common.Connection.Protobuf;
using Common.Domain.Server;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// A request waiting for its response at a pipeline manager. The response may come before a
    /// handler is added: a handler added after it is called at once.
    /// </summary>
    public sealed class ServerRequest : IServerRequest
    {
        private readonly object _sync = new object();
        private Action<OperationResultArgs> _complete;
        /// <summary>
        /// Null until SetResult; this null check is what tells a waiting request from a finished
        /// one.
        /// </summary>
        private OperationResultArgs _result;
        private Action _success;

        public ServerRequest(string clientMessageId)
        {
            ClientMessageId = clientMessageId;
        }

        public event Action<OperationResultArgs> Complete
        {
            add
            {
                lock (_sync)
                {
                    if (_result == null)
                    {
                        _complete += value;
                        return;
                    }
                }

                // Called outside the lock, on the thread that adds the handler.
                value(_result);
            }
            remove
            {
                lock (_sync)
                {
                    _complete -= value;
                }
            }
        }

        public event Action Success
        {
            add
            {
                lock (_sync)
                {
                    if (_result == null)
                    {
                        _success += value;
                        return;
                    }
                }

                if (_result.Exception == null && !(_result.Response is ProtoErrorRes))
                {
                    value();
                }
            }
            remove
            {
                lock (_sync)
                {
                    _success -= value;
                }
            }
        }

        public string ClientMessageId { get; }

        /// <summary>
        /// Raises <see cref="Complete"/>, and then <see cref="Success"/> for a response that is
        /// no <see cref="ProtoErrorRes"/>.
        /// </summary>
        public void SetResult(object response, Exception exception)
        {
            Action<OperationResultArgs> complete;
            Action success;
            lock (_sync)
            {
                _result = new OperationResultArgs(response, exception);
                (complete, success) = (_complete, _success);
                (_complete, _success) = (null, null);
            }

            // Complete handlers run before Success ones, both outside the lock.
            complete?.Invoke(_result);
            if (exception == null && !(response is ProtoErrorRes))
            {
                success?.Invoke();
            }
        }
    }
}
