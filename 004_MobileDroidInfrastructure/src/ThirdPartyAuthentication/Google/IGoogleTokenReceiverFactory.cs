namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// Starts Google sign-ins; called on the UI thread.
    /// </summary>
    public interface IGoogleTokenReceiverFactory
    {
        IGoogleTokenReceiver Create();
    }
}
