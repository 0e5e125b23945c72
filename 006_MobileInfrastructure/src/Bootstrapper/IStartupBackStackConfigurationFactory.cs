namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Creates the back stacks that startup opens.
    /// </summary>
    public interface IStartupBackStackConfigurationFactory
    {
        IAppBackStackConfigurationFactory TradeApp { get; }
    }
}
