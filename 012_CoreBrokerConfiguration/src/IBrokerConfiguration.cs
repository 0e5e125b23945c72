namespace Core.BrokerConfiguration
{
    /// <summary>
    /// The settings of one broker the build serves.
    /// </summary>
    public interface IBrokerConfiguration
    {
        string Name { get; }
    }
}
