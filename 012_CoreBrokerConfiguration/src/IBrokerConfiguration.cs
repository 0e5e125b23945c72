namespace Core.BrokerConfiguration
{
    /// <summary>
    /// The settings of one broker the build serves.
    /// </summary>
    public interface IBrokerConfiguration
    {
        string Name { get; }

        /// <summary>
        /// True when the apps are switched from a bottom menu rather than from the drawer.
        /// </summary>
        bool IsBottomMenuEnabled { get; }
    }
}
