/*
 * Fills the Apple sign-in slot on Android: requesting a token throws InvalidOperationException at
 * once instead of returning a task.
 */
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using System;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication
{
  public class AppleTokenProvider: IAppleTokenProvider
  {
    public Task<RequestExternalTokenResult> RequestToken()
    {
      throw new InvalidOperationException("Android app does not support apple sign in");
    }
  }
}
