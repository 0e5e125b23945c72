namespace Common.Domain.Parameters
{
    /// <summary>
    /// Facts about the device the app runs on.
    /// </summary>
    public interface IDeviceInfoService
    {
        /// <summary>
        /// The platform's name, e.g. "Android".
        /// </summary>
        string Platform { get; }
    }
}
