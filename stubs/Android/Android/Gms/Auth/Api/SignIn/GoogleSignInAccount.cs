// Stand-in for the Android device and its .NET bindings: a Google account signed in with. The host gives
// its e-mail; its id token is "google:" + the e-mail, from which the identity server's stand-in reads the
// e-mail.
namespace Android.Gms.Auth.Api.SignIn
{
    public class GoogleSignInAccount : Java.Lang.Object
    {
        public GoogleSignInAccount(string email)
        {
            IdToken = "google:" + email;
        }

        /// <summary>
        /// The token that the app hands to its identity server.
        /// </summary>
        public string IdToken { get; }
    }
}
