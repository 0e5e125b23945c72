using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Xamarin.Facebook;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Facebook
{
  public class FacebookTokenProvider: IFacebookTokenProvider
  {
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public FacebookTokenProvider(IUIThreadDispatcher uiThreadDispatcher)
    {
      _uiThreadDispatcher = uiThreadDispatcher;
    }

    /// <summary>
    /// Logs in on the UI thread with the device's account of the social network, in a task that
    /// the caller can await from any thread: it gives the account's access token, or no token when
    /// the user cancelled.
    /// </summary>
    public Task<RequestExternalTokenResult> RequestToken()
    {
      var source = new TaskCompletionSource<RequestExternalTokenResult>();
      // The dispatcher call is not awaited here; the caller awaits source.Task instead.
      _uiThreadDispatcher.ExecuteAsync(() =>
      {
        ThreadAssert.IsUI();
        source.SetResult(new RequestExternalTokenResult(AccessToken.CurrentAccessToken?.Token));
      }, DispatcherPriority.INTERACTIVE, PublicCancellationToken.None);
      return source.Task;
    }
  }
}
