/*
 * Plays both link interfaces with one object. Connect and Disconnect only record the call. Each
 * request is stored with a pending promise that the test completes later. Connected and
 * Disconnected fire only when the test calls the matching Raise method.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Connection.Copy;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Mobile.Tests.Infrastructure.CopyConnection
{
    /// <summary>
    /// The identity-server link as the test plays it: it records what is asked and raises what the
    /// test says.
    /// </summary>
    public sealed class TestCIdConnection : ICopyConnection, ICIdConnection
    {
        public int ConnectCalls { get; private set; }
        public List<DisconnectReason> Disconnects { get; } = new List<DisconnectReason>();
        /// <summary>
        /// Each entry pairs a request with its unresolved promise; completing Answer is what
        /// delivers the response to whoever sent the request.
        /// </summary>
        public List<(object Request, Promise<PromiseResultWithResponse> Answer)> Requests { get; } = new();

        public event Action Connected;
        public event Action<DisconnectReason> Disconnected;

        public void Connect() => ConnectCalls++;

        public void Disconnect(DisconnectReason disconnectReason) => Disconnects.Add(disconnectReason);

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            var answer = new Promise<PromiseResultWithResponse>();
            Requests.Add((request, answer));
            return answer;
        }

        /// <summary>
        /// The null-conditional skips the raise when nothing is subscribed.
        /// </summary>
        public void RaiseConnected() => Connected?.Invoke();

        public void RaiseDisconnected(DisconnectReason reason) => Disconnected?.Invoke(reason);
    }
}
