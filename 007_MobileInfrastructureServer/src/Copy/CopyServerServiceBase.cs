using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.Connection.Copy;
using Common.Domain.Copy.Roi;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Connection.Copy.States;

namespace Mobile.Infrastructure.Server.Copy
{
    /// <summary>
    /// A service of the copy-trading server, asked over the copy link. It is ready while that link
    /// is signed in. Used on the main thread.
    /// </summary>
    public abstract class CopyServerServiceBase : ReadyStatusProviderBase
    {
        #region Fields

        private readonly ICopyConnection _connection;
        private readonly ICopyStateMachine _stateMachine;

        #endregion

        #region Construction

        protected CopyServerServiceBase(ICopyConnection connection, ICopyStateMachine stateMachine)
            : base(ThreadKind.Main)
        {
            _connection = connection;
            _stateMachine = stateMachine;
            _stateMachine.StateChanged += OnStateChanged;
            InitializeIsReadyWithoutTriggeringEvents(IsSignedIn);
        }

        #endregion

        #region Properties

        private bool IsSignedIn => _stateMachine.ConnectionState == CIdMainConnectionState.Authenticated;

        #endregion

        #region Methods

        /// <summary>
        /// Completes with the server's answer; fails with its error's description, and is
        /// cancelled with the token.
        /// </summary>
        protected Task<TResponse> SendAsync<TResponse>(object request, IPublicCancellationToken cancellationToken = null)
        {
            var answer = new TaskCompletionSource<TResponse>();
            var token = cancellationToken?.SystemThreadingToken ?? CancellationToken.None;
            token.Register(() => answer.TrySetCanceled());
            _connection.SendRequestAsPromise(request, token).OnCompleted(result =>
            {
                if (result.Succeed)
                {
                    answer.TrySetResult((TResponse)result.Response);
                }
                else
                {
                    answer.TrySetException(new InvalidOperationException(result.Error.Description));
                }
            });
            return answer.Task;
        }

        /// <summary>
        /// The ROI points that the server computed, oldest first, at their UTC times.
        /// </summary>
        protected async Task<Roi[]> GetRoiAsync(ProtoCopyRoiReq request, StrategyRoiPeriod period, IPublicCancellationToken cancellationToken)
        {
            request.Period = (ProtoCopyRoiPeriod)period;
            var response = await SendAsync<ProtoCopyRoiRes>(request, cancellationToken);
            return response.Roi.Select(roi => new Roi(DateTimeOffset.FromUnixTimeMilliseconds(roi.Timestamp).UtcDateTime, roi.RoiInPercent)).ToArray();
        }

        private void OnStateChanged()
        {
            IsReady = IsSignedIn;
        }

        #endregion
    }
}
