using System.Threading.Tasks;
using Android.Gms.Auth.Api.SignIn;
using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// One Google sign-in with the device's Google account: its answer is the account's id token,
    /// or no token when the user cancelled.
    /// </summary>
    public sealed class GoogleTokenReceiver : IGoogleTokenReceiver
    {
        public GoogleTokenReceiver()
        {
            var account = GoogleSignIn.GetLastSignedInAccount(Android.App.Application.Context);
            Task = System.Threading.Tasks.Task.FromResult(new RequestExternalTokenResult(account?.IdToken));
        }

        public Task<RequestExternalTokenResult> Task { get; }

        public void Dispose()
        {
        }
    }
}
