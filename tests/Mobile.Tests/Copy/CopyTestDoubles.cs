using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Roi;
using Common.Domain.Time;
using Core.Framework.Extension.Cancellation;
using Mobile.Tests.Domain;

namespace Mobile.Tests.Copy
{
    /// <summary>
    /// The app's main thread for a test: while entered, awaits resume on it, and the test runs what
    /// they left queued with <see cref="RunPending"/>. A test enters it with a using inside its own
    /// body, so the test framework never awaits on it.
    /// </summary>
    public sealed class TestMainThread : SynchronizationContext
    {
        private readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue((d, state));

        public IDisposable Enter()
        {
            var previous = Current;
            SetSynchronizationContext(this);
            return new Exit(previous);
        }

        public void RunPending()
        {
            while (_queue.Count > 0)
            {
                var (callback, state) = _queue.Dequeue();
                callback(state);
            }
        }

        private sealed class Exit : IDisposable
        {
            private readonly SynchronizationContext _previous;

            public Exit(SynchronizationContext previous) => _previous = previous;

            public void Dispose() => SetSynchronizationContext(_previous);
        }
    }

    /// <summary>
    /// A request made to a ROI service double; the test answers it through <see cref="Answer"/>.
    /// </summary>
    public sealed class RoiRequest<TResult>
    {
        public RoiRequest(StrategyRoiPeriod period, DateTime? serverUtcNow, IPublicCancellationToken cancellationToken)
        {
            Period = period;
            ServerUtcNow = serverUtcNow;
            CancellationToken = cancellationToken;
        }

        public StrategyRoiPeriod Period { get; }
        public DateTime? ServerUtcNow { get; }
        public IPublicCancellationToken CancellationToken { get; }
        public TaskCompletionSource<TResult> Answer { get; } = new TaskCompletionSource<TResult>();
    }

    /// <summary>
    /// Stands for the copy-trading server's follower ROI: each request waits for the test's answer.
    /// </summary>
    public sealed class TestFollowerRoiService : TestReadyStatus, IFollowerRoiService
    {
        public readonly List<(IFollower Follower, RoiRequest<Roi[]> Request)> Requests = new List<(IFollower, RoiRequest<Roi[]>)>();

        public Task<Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod period, DateTime serverUtcNow, IPublicCancellationToken cancellationToken)
        {
            var request = new RoiRequest<Roi[]>(period, serverUtcNow, cancellationToken);
            Requests.Add((follower, request));
            return request.Answer.Task;
        }
    }

    /// <summary>
    /// Stands for the copy-trading server's strategy ROI: each request waits for the test's answer.
    /// </summary>
    public sealed class TestStrategyProviderRoiService : TestReadyStatus, IStrategyProviderRoiService
    {
        public readonly List<(IStrategyProvider StrategyProvider, RoiRequest<IReadOnlyList<Roi>> Request)> Requests = new List<(IStrategyProvider, RoiRequest<IReadOnlyList<Roi>>)>();

        public Task<IReadOnlyList<Roi>> GetRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod period, IPublicCancellationToken cancellationToken)
        {
            var request = new RoiRequest<IReadOnlyList<Roi>>(period, null, cancellationToken);
            Requests.Add((strategyProvider, request));
            return request.Answer.Task;
        }
    }

    public sealed class TestTimeService : TestReadyStatus, ITimeService
    {
        public DateTime? ServerUtcNow { get; set; }
    }

    /// <summary>
    /// Local time is a fixed moment, and the user's time zone is UTC+2.
    /// </summary>
    public sealed class TestClock : ILocalTimeService, IUserTimeService
    {
        public static readonly TimeSpan UserOffset = TimeSpan.FromHours(2);

        public DateTime LocalNow { get; set; } = new DateTime(2024, 3, 15, 10, 30, 0);

        public DateTime LocalUtcNow => LocalNow;

        public DateTime UtcToUserTime(DateTime utcTime) => utcTime + UserOffset;

        public DateTime? UtcToUserTime(DateTime? utcTime) => utcTime + UserOffset;
    }

    public sealed record TestFollower(DateTime StartCopyingUtcDateTime, FollowerStatus Status = FollowerStatus.Active, bool IsCollateralOver = false) : IFollower;

    public sealed record TestStrategyProvider(IStrategyProviderDetails Details, string Name = null, bool IsDeleted = false, bool IsFavorite = false) : IStrategyProvider;

    public sealed record TestStrategyProviderDetails(DateTime CreationUtcTime, IReadOnlyList<StrategyProviderPeriodRoi> PeriodTwroi) : IStrategyProviderDetails;
}
