// Stand-in for the Android device and its .NET bindings: the social network's login. The user logs in with
// the device's account of the social network, which the host sets by its e-mail; its access token is then
// "facebook:" + the e-mail, from which the identity server's stand-in reads the e-mail. With none set, the
// user cancels.
namespace Xamarin.Facebook
{
    public class AccessToken : Java.Lang.Object
    {
        /// <summary>
        /// The access token of the device's account with this e-mail.
        /// </summary>
        public AccessToken(string email)
        {
            Token = "facebook:" + email;
        }

        /// <summary>
        /// The token of the device's account, which the user logs in with; the host sets it, and
        /// it is null (the default) when the device has no account.
        /// </summary>
        public static AccessToken CurrentAccessToken { get; set; }

        public string Token { get; }
    }
}
