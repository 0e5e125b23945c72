namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// A kind of link the device is connected through.
    /// </summary>
    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }
}
