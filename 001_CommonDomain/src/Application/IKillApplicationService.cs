namespace Common.Domain.Application
{
    /// <summary>
    /// Ends the app's process on the device.
    /// </summary>
    public interface IKillApplicationService
    {
        void KillApplication();
    }
}
