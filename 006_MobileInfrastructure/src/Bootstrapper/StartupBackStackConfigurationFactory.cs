/*
 * A singleton holding one back stack configuration factory for the trade app view model type. The
 * factory is created once, together with the instance.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Infrastructure.Bootstrapper
{
    [Export(InstanceKind.Singleton, typeof(IStartupBackStackConfigurationFactory))]
    public sealed class StartupBackStackConfigurationFactory : IStartupBackStackConfigurationFactory
    {
        public IAppBackStackConfigurationFactory TradeApp { get; } = new AppBackStackConfigurationFactory(typeof(ITradeAppViewModel));
    }
}
