// Stand-in for the Android device and its .NET bindings: a Google account signed in with. The host gives
// its e-mail and, if it likes, its id token; with no token given, the id token is "google:" + the e-mail,
// from which the identity server's stand-in reads the e-mail.
namespace Android.Gms.Auth.Api.SignIn
{
    public class GoogleSignInAccount : Java.Lang.Object
    {
        public GoogleSignInAccount(string email, string idToken = null)
        {
            IdToken = idToken ?? "google:" + email;
        }

        /// <summary>
        /// The token that the app hands to its identity server.
        /// </summary>
        public string IdToken { get; }
    }
}
