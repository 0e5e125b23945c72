using System;

namespace Mobile.Infrastructure.Pushes.Token.Sender
{
    /// <summary>
    /// Sends the device's push token to the server.
    /// </summary>
    public interface IPushTokenSender
    {
        /// <summary>
        /// Raised after each successful send.
        /// </summary>
        event Action TokenSent;

        string LastSentToken { get; }
    }
}
