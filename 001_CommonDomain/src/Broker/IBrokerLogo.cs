namespace Common.Domain.Broker
{
    /// <summary>
    /// The broker's logo, as the encoded image the platform shows.
    /// </summary>
    public interface IBrokerLogo
    {
        byte[] ImageBytes { get; }
    }
}
