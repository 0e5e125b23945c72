/*
 * Reports the fixed platform name and common name for Android clients.
 */
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Droid.Infrastructure.Services
{
  public class AndroidPlatformNameProvider: IPlatformNameProvider
  {
    public string Name { get; } = "Android";
    public string CommonName { get; } = "Mobile";
  }
}
