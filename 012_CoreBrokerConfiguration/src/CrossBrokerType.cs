namespace Core.BrokerConfiguration
{
    /// <summary>
    /// How a build works across brokers.
    /// </summary>
    public enum CrossBrokerType
    {
        None
    }
}
