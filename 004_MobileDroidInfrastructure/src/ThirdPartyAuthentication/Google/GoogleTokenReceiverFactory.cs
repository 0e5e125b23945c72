namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// Each sign-in gets a new receiver.
    /// </summary>
    public class GoogleTokenReceiverFactory : IGoogleTokenReceiverFactory
    {
        public IGoogleTokenReceiver Create()
        {
            return new GoogleTokenReceiver();
        }
    }
}
