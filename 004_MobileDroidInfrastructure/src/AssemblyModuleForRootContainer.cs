/*
 * Registers three Android services for the root container. CacheUIThreadService clears its cache
 * when the foreground application state registered here raises Deactivated.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure
{
  public class AssemblyModuleForRootContainer: IAssemblyModule
  {
    public void RegisterServices(IContainerBuilder builder)
    {
      builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
      builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
      builder.RegisterSingleInstance<TrimMemoryStatusService, ITrimMemoryStatusService>();
    }
  }
}
