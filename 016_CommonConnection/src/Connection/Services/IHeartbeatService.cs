namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// Keeps a connection's link open while it is idle.
    /// </summary>
    public interface IHeartbeatService
    {
        void Start();

        void Stop();
    }
}
