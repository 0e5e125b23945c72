/*
 * Requests a Google sign-in token by running a receiver on the UI thread and passing its outcome
 * to the caller through a TaskCompletionSource. The returned task completes with the receiver's
 * result, is canceled on OperationCanceledException, or faults with any other exception. The
 * receiver is disposed once its task has finished.
 */
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  public class GoogleTokenProvider: IGoogleTokenProvider
  {
    private readonly IGoogleTokenReceiverFactory _googleTokenReceiverFactory;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public GoogleTokenProvider(IGoogleTokenReceiverFactory googleTokenReceiverFactory, IUIThreadDispatcher uiThreadDispatcher)
    {
      _googleTokenReceiverFactory = googleTokenReceiverFactory;
      _uiThreadDispatcher = uiThreadDispatcher;
    }

    public Task<RequestExternalTokenResult> RequestToken()
    {
      // The dispatcher call is not awaited, so this source is the caller's only view of the
      // outcome.
      var source = new TaskCompletionSource<RequestExternalTokenResult>();
      _uiThreadDispatcher.ExecuteAsync(async () =>
      {
        try
        {
          ThreadAssert.IsUI();
          using(var googleTokenReceiver = _googleTokenReceiverFactory.Create())
          {
            var externalTokenResult = await googleTokenReceiver.Task;
            source.SetResult(externalTokenResult);
          }
        }
        catch (System.OperationCanceledException)
        {
          // The TrySet variants do not throw if the source is already completed, for example when
          // SetResult ran and disposing the receiver then threw.
          source.TrySetCanceled();
        }
        catch (System.Exception exception)
        {
          source.TrySetException(exception);
        }
      }, DispatcherPriority.INTERACTIVE, PublicCancellationToken.None);
      return source.Task;
    }
  }
}
