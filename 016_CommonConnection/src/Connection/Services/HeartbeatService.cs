/*
 * Owns at most one timer, created by Start and disposed by Stop. The heartbeat goes out through
 * the manager's SendMessage, so it takes no client message id and waits for no answer.
 */
using System;
using System.Threading;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Protobuf;
using Core.Container.Attributes;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// Sends a heartbeat on the pipeline manager's link every ten seconds while started.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IHeartbeatService))]
    public sealed class HeartbeatService : IHeartbeatService
    {
        private static readonly TimeSpan _interval = TimeSpan.FromSeconds(10);

        private readonly IPipelineManager _pipelineManager;
        private Timer _timer;

        public HeartbeatService(IPipelineManager pipelineManager)
        {
            _pipelineManager = pipelineManager;
        }

        public void Start()
        {
            // The first heartbeat is sent ten seconds after Start, not at once. A second Start
            // while running keeps the existing timer.
            _timer ??= new Timer(_ => _pipelineManager.SendMessage(new ProtoHeartbeatEvent()), null, _interval, _interval);
        }

        public void Stop()
        {
            _timer?.Dispose();
            // Cleared so that a later Start makes a new timer.
            _timer = null;
        }
    }
}
