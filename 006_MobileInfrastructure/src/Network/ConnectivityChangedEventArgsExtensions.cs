/*
 * Renders connectivity event arguments as a single line for logging.
 */
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Network
{
    public static class ConnectivityChangedEventArgsExtensions
    {
        public static string FormatForLog(this ConnectivityChangedEventArgs eventArgs)
        {
            // The result has the form "HasInternetAccess: True, ConnectionProfiles: [a, b],
            // ProtocolType: x". Each profile is written with its ToString and joined with a comma
            // and a space.
            return $"{nameof(eventArgs.HasInternetAccess)}: {eventArgs.HasInternetAccess}, " +
                   $"ConnectionProfiles: [{string.Join(", ", eventArgs.ConnectionProfiles)}], " +
                   $"{nameof(eventArgs.ProtocolType)}: {eventArgs.ProtocolType}";
        }
    }
}
