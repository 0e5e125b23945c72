/*
 * Reports a fixed application-type string for the Android client.
 */
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Droid.Infrastructure.Services
{
  public class AndroidApplicationTypeStringProvider : IApplicationTypeStringProvider
  {
    public string ApplicationType => "MIRINEX_ANDROID";
  }
}
